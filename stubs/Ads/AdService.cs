// Stand-in for the ad network: a rewarded video is ready once initialised and, when shown,
// reports that it was watched to the end; banners are printed.
using System;

namespace Ads
{
	public static class AdService
	{
		static bool initialised, testMode;

		public static void Initialize(string gameID, bool inTestMode)
		{
			initialised = true;
			testMode = inTestMode;
			Console.WriteLine("[ads] initialised " + gameID + (testMode ? " in test mode" : string.Empty));
		}

		public static bool IsReady() { return initialised; }

		public static void Show(string placement, Action<bool> finished)
		{
			Console.WriteLine("[ads] video " + placement + (testMode ? " (test)" : string.Empty) + " watched");
			finished(true);
		}

		public static void Banner(bool show) { Console.WriteLine("[ads] banner " + (show ? "shown" : "hidden")); }
	}
}
