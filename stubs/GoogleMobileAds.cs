// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api, AdMob): no ad network here; an
// interstitial loads at once and Show prints its ad unit.
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}

	public class InterstitialAd
	{
		string adUnitId;
		bool loaded;

		public InterstitialAd(string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request)
		{
			loaded = true;
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		// An interstitial shows once.
		public void Show()
		{
			loaded = false;
			Console.WriteLine("AdMob: interstitial shown for " + adUnitId);
		}
	}
}
