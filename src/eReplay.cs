using UnityEngine;
using Replay;

/// <summary>
/// Gameplay recording: primed first, started when the next screen shows, stopped on request.
/// </summary>
public static class eReplay
{
	public static bool isPrimed = false;

	public static void Prime()
	{
		isPrimed = true;
	} //Prime

	public static void StartRecording()
	{
		Recorder.StartRecording();
	} //StartRecording

	public static void StopRecording()
	{
		Recorder.StopRecording();
		isPrimed = false;
	} //StopRecording
} //eReplay
