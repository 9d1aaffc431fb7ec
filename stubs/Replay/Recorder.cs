// Stand-in for the gameplay replay recorder: start and stop are printed.
using System;

namespace Replay
{
	public static class Recorder
	{
		public static void StartRecording()
		{
			Console.WriteLine("[replay] recording started");
		}

		public static void StopRecording()
		{
			Console.WriteLine("[replay] recording stopped");
		}
	}
}
