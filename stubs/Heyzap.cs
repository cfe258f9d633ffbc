// Stand-in for the Heyzap ad SDK, an ad service: it shows nothing, uses no network and logs each call.
using UnityEngine;

namespace Heyzap
{
	public static class HeyzapAds
	{
		public static void Start(string publisherId, int options)
		{
			Debug.Log("Heyzap: started with id " + publisherId);
		}
	}

	public static class HZInterstitialAd
	{
		static bool available;

		public static void Fetch()
		{
			available = true;
			Debug.Log("Heyzap: interstitial fetched");
		}

		public static bool IsAvailable()
		{
			return available;
		}

		public static void Show()
		{
			available = false;
			Debug.Log("Heyzap: interstitial shown");
		}
	}

	public static class HZIncentivizedAd
	{
		public static void Fetch()
		{
			Debug.Log("Heyzap: rewarded ad fetched");
		}
	}

	public class HZBannerShowOptions
	{
	}

	public static class HZBannerAd
	{
		public static void ShowWithOptions(HZBannerShowOptions options)
		{
			Debug.Log("Heyzap: banner shown");
		}

		public static void Hide()
		{
			Debug.Log("Heyzap: banner hidden");
		}
	}
}
