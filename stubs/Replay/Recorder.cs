// Stand-in for the gameplay replay recorder: start and stop are printed.
using System;

namespace Replay
{
	public static class Recorder
	{
		public static bool recording;

		public static void StartRecording()
		{
			recording = true;
			Console.WriteLine("[replay] recording started");
		}

		public static void StopRecording()
		{
			recording = false;
			Console.WriteLine("[replay] recording stopped");
		}
	}
}
