/*
 * Picks one random entry of colorList and tints every child sprite with it. The list needs at
 * least one color.
 */
using UnityEngine;
using System.Collections.Generic;

public class BgManager : MonoBehaviour
{
	public List<Color> colorList = new List<Color>();

	void Start ()
	{
		int colorIndex = Random.Range(0, colorList.Count);
		foreach(Transform child in transform)
		{
			child.GetComponent<SpriteRenderer>().color = colorList[colorIndex];
		}
	}
	
	void Update ()
	{
	
	}

}
