// Stand-in for the Everyplay video recorder: nothing is recorded; it prints, and keeps whether it records and whether a
// last recording exists.
using System;

public static class Everyplay {
	public static bool recordingSupported = true;
	public static bool recording;
	public static bool hasLastRecording;

	public static bool IsRecordingSupported () { return recordingSupported; }
	public static void StartRecording () { Console.WriteLine ("Everyplay.StartRecording"); recording = true; }
	public static void StopRecording () { Console.WriteLine ("Everyplay.StopRecording"); hasLastRecording |= recording; recording = false; }
	public static void PlayLastRecording () { Console.WriteLine ("Everyplay.PlayLastRecording: " + (hasLastRecording ? "playing" : "no recording")); }
	public static void ShowSharingModal () { Console.WriteLine ("Everyplay.ShowSharingModal"); }
	public static void Show () { Console.WriteLine ("Everyplay.Show"); }
}
