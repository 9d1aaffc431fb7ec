// Stand-in for the ad network: a rewarded video is ready once initialised and, when shown,
// reports that it was watched to the end; the next one loads 30 s of game time later. Banners are
// printed.
using System;
using UnityEngine;

namespace Ads
{
	public static class AdService
	{
		static bool initialised, testMode, loading;
		static float loadedAt;

		public static void Initialize(string gameID, bool inTestMode)
		{
			initialised = true;
			testMode = inTestMode;
			loading = false;
			Console.WriteLine("[ads] initialised " + gameID + (testMode ? " in test mode" : string.Empty));
		}

		public static bool IsReady()
		{
			if (loading && Time.realtimeSinceStartup >= loadedAt)
			{
				loading = false;
				Console.WriteLine("[ads] video loaded");
			}
			return initialised && !loading;
		}

		public static void Show(string placement, Action<bool> finished)
		{
			Console.WriteLine("[ads] video " + placement + (testMode ? " (test)" : string.Empty) + " watched");
			loading = true;
			loadedAt = Time.realtimeSinceStartup + 30f;
			finished(true);
		}

		public static void Banner(bool show) { Console.WriteLine("[ads] banner " + (show ? "shown" : "hidden")); }
	}
}
