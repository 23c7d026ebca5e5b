// Stand-in for the Heyzap ad SDK (Heyzap): a fetch caches one ad of its kind (for Chartboost, of its
// location); Show logs the ad that would be shown and empties that cache; a video or incentivized ad
// is closed in the next frame. No ad network is reached.
using System.Collections.Generic;
using UnityEngine;

namespace Heyzap {

	public static class HeyzapAds {
		public const int FLAG_NO_OPTIONS = 0;

		public static void Start(string publisherId, int flags) { Debug.Log("Ads started for " + publisherId); }
	}

	public static class HZVideoAd {
		public delegate void AdDisplayListener(string adState, string adTag);

		static AdDisplayListener listener;
		public static bool cached;

		public static void SetDisplayListener(AdDisplayListener displayListener) { listener = displayListener; }
		public static void Fetch() { cached = true; }
		public static bool IsAvailable() { return cached; }

		//The listener hears the ad open, and close when the player closes it in the next frame
		public static void Show() {
			if (!cached) return;
			cached = false;
			Debug.Log("Ad shown: video");
			listener?.Invoke("show", "");
			Engine.nextFrame += () => listener?.Invoke("hide", "");
		}
	}

	public static class HZInterstitialAd {
		public static bool cached;
		public static readonly HashSet<string> chartboostCached = new HashSet<string>();

		public static void Fetch() { cached = true; }
		public static bool IsAvailable() { return cached; }

		public static void Show() {
			if (!cached) return;
			cached = false;
			Debug.Log("Ad shown: interstitial");
		}

		public static void ChartboostFetchForLocation(string location) { chartboostCached.Add(location); }
		public static bool ChartboostIsAvailableForLocation(string location) { return chartboostCached.Contains(location); }

		public static void ChartboostShowForLocation(string location) {
			if (chartboostCached.Remove(location)) Debug.Log("Ad shown: Chartboost interstitial at " + location);
		}
	}

	public static class HZIncentivizedAd {
		public delegate void AdDisplayListener(string adState, string adTag);

		static AdDisplayListener listener;
		public static bool cached;

		public static void SetDisplayListener(AdDisplayListener displayListener) { listener = displayListener; }
		public static void Fetch() { cached = true; }
		public static bool IsAvailable() { return cached; }

		public static void Show() {
			if (!cached) return;
			cached = false;
			Debug.Log("Ad shown: incentivized");
			listener?.Invoke("show", "");
			Engine.nextFrame += () => listener?.Invoke("hide", "");
		}
	}
}
