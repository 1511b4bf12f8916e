// Stand-in for Unity Ads (UnityEngine.Advertisements): no ad network here; Show prints the ad
// and reports how it ended.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public bool pause;
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool isSupported = true;
		public static bool allowPrecache;
		static bool initialized;

		public static void Initialize(string appId, bool testMode)
		{
			initialized = true;
		}

		public static void Show(string zoneId, ShowOptions options)
		{
			if (!initialized) {
				Console.WriteLine("Unity Ads: not initialized, no ad");
				options.resultCallback(ShowResult.Failed);
				return;
			}
			Console.WriteLine("Unity Ads: ad shown, game " + (options.pause ? "paused" : "running"));
			options.resultCallback(ShowResult.Finished);
		}
	}
}
