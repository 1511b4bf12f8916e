// Stand-in for Unity Ads (UnityEngine.Advertisements): no ad network here; the ad fetched after
// Initialize is ready from the next frame on, and Show prints it and reports how it ended.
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
		internal static bool initialized, ready;

		public static void Initialize(string appId, bool testMode)
		{
			initialized = true;
		}

		public static bool isReady()
		{
			return ready;
		}

		public static void Show(string zoneId, ShowOptions options)
		{
			if (!ready) {
				Console.WriteLine("Unity Ads: no ad ready");
				options.resultCallback(ShowResult.Failed);
				return;
			}
			Console.WriteLine("Unity Ads: ad shown, game " + (options.pause ? "paused" : "running"));
			options.resultCallback(ShowResult.Finished);
		}
	}
}
