// The start: loads GameScene on the engine stand-in and plays one round with scripted frames and pointer input,
// printing what a player would see.
using System;
using System.Linq;
using UnityEngine;

public static class Program {
	public static void Main () {
		var scene = new GameScene ();
		var game = scene.manager;
		var arrow = scene.arrow.transform;
		// This is a lazy query, so each Count or First below searches Host.scene again and sees
		// pixels as they are spawned and destroyed.
		var pixels = Host.scene.Where (go => go.name == "BloodPixel(Clone)");
		GameScene.Run (0.6f);
		Console.WriteLine ($"== count-in over, round started: {game.isGame}; {game.scoreText.text}, {game.bestText.text}, timer {game.timerText.text}");
		// This is the centre of the 480 by 800 screen, which maps to the camera's own x and y. The
		// drag to 300, 470 moves 60 and 70 pixels, which is 0.75 and 0.875 world units at 10/800
		// of a unit per pixel.
		Host.Pointer (240f, 400f, true);
		GameScene.Run (0.1f);
		Host.Pointer (300f, 470f, true);
		GameScene.Run (0.1f);
		Console.WriteLine ($"== press and drag: arrow shown {arrow.GetComponent<SpriteRenderer> ().enabled}, length {arrow.localScale.y:F2}, turned to {arrow.eulerAngles.z:F0} degrees");
		Host.Pointer (300f, 470f, false);
		GameScene.Run (0.5f);
		Console.WriteLine ($"== release: thrown {game.isLaunched}; camera at {scene.cameraPush.transform.position}, over the body at {scene.body.transform.position}");
		GameScene.Hit (scene.body, scene.asteroid);
		GameScene.Run (0.2f);
		Console.WriteLine ($"== asteroid hit: {game.scoreText.text}; {pixels.Count ()} blood pixels, alpha {pixels.First ().GetComponent<SpriteRenderer> ().color.a:F2}");
		GameScene.Run (1f);
		Console.WriteLine ($"== blood pixels left: {pixels.Count ()}; timer {game.timerText.text}");
		GameScene.Hit (scene.head, scene.ground);
		Console.WriteLine ($"== ground hit: over UI shown {game.overUI.activeSelf}, round over {game.isOver}; {game.scoreText.text}, {game.bestText.text}");
		Console.WriteLine ("== exit tapped");
		// The loop after this call runs 0.1 s at a time until Application.Quit sets Host.quit.
		// AdsTests expects the quit between 1.9 and 2.1 s after the call.
		game.adsCaller.ShowChartBoostOnExit ();
		while (!Host.quit) GameScene.Run (0.1f);
		Console.WriteLine ($"== the game quit; best kept: {PlayerPrefs.GetInt ("best")}");
	}
}
