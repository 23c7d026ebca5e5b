// Stand-in for the Heyzap ad SDK (Heyzap): a fetch caches one ad of its kind (for Chartboost, of its
// location); Show logs the ad that would be shown and empties that cache; a video or incentivized ad
// is closed in the next frame. No ad network is reached.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Heyzap {

	public static class HeyzapAds {
		public const int FLAG_NO_OPTIONS = 0;

		public static void Start(string publisherId, int flags) { Debug.Log("Ads started for " + publisherId); }
	}

	//One kind of ad, with its cache and the listener that hears it open, and close when the player closes it in the next frame
	public class Ad {
		readonly string kind;
		public bool cached;
		internal Action<string, string> listener;

		internal Ad(string kind) { this.kind = kind; }

		internal void Show() {
			if (!cached) return;
			cached = false;
			Debug.Log("Ad shown: " + kind);
			listener?.Invoke("show", "");
			Engine.nextFrame += () => listener?.Invoke("hide", "");
		}
	}

	public static class HZVideoAd {
		public delegate void AdDisplayListener(string adState, string adTag);

		public static readonly Ad ad = new Ad("video");

		public static void SetDisplayListener(AdDisplayListener displayListener) { ad.listener = displayListener.Invoke; }
		public static void Fetch() { ad.cached = true; }
		public static bool IsAvailable() { return ad.cached; }
		public static void Show() { ad.Show(); }
	}

	public static class HZInterstitialAd {
		public static readonly Ad ad = new Ad("interstitial");
		public static readonly HashSet<string> chartboostCached = new HashSet<string>();

		public static void Fetch() { ad.cached = true; }
		public static bool IsAvailable() { return ad.cached; }
		public static void Show() { ad.Show(); }

		public static void ChartboostFetchForLocation(string location) { chartboostCached.Add(location); }
		public static bool ChartboostIsAvailableForLocation(string location) { return chartboostCached.Contains(location); }

		public static void ChartboostShowForLocation(string location) {
			if (chartboostCached.Remove(location)) Debug.Log("Ad shown: Chartboost interstitial at " + location);
		}
	}

	public static class HZIncentivizedAd {
		public delegate void AdDisplayListener(string adState, string adTag);

		public static readonly Ad ad = new Ad("incentivized");

		public static void SetDisplayListener(AdDisplayListener displayListener) { ad.listener = displayListener.Invoke; }
		public static void Fetch() { ad.cached = true; }
		public static bool IsAvailable() { return ad.cached; }
		public static void Show() { ad.Show(); }
	}
}
