/*
 * Checks the ad flow through AdsInit, AdsTitle and AdsManager by setting which Heyzap ad types are
 * cached, stepping frames (0.1 s each by default) and then reading AdsInit's cooldown and flags,
 * whether the music and engine audio play, and how often each ad line appears in the log.
 */
using Heyzap;
using UnityEngine;
using Xunit;

public class AdsTests : World {

	[Fact]
	public void LaunchAdShowsOnceOneIsAvailableAndResetsTheCooldown() {
		AdsInit ads = new GameObject().AddComponent<AdsInit>();
		HZInterstitialAd.ad.cached = false;
		Frames(10);
		Assert.False(ads.adShowed);
		// Ten 0.1 s frames with nothing cached take exactly 1 off GameData.adsCooldown, so the
		// cooldown counts down even while no ad can show.
		Assert.Equal(GameData.adsCooldown - 1, ads.adsCoolDown, 1e-3);
		HZInterstitialAd.ad.cached = true;
		Frames(10);
		Assert.True(ads.adShowed);
		// Another ten frames would give adsCooldown - 2. Expecting adsCooldown - 0.9 means the
		// cooldown went back to full when the ad showed, and nine more 0.1 s frames then counted
		// down.
		Assert.Equal(GameData.adsCooldown - 0.9f, ads.adsCoolDown, 1e-3);
		// A second AdsInit is expected to be destroyed at once, which Unity's overloaded ==
		// reports as null. The counts below show it neither started ads again nor showed a second
		// interstitial.
		Assert.True(new GameObject().AddComponent<AdsInit>() == null);
		Frames(10);
		Assert.Equal(1, Count("Ad shown: interstitial"));
		Assert.Equal(1, Count("Ads started"));
	}

	[Fact]
	public void TitleShowsTheInterstitialOnlyOnceTheCooldownRunsOut() {
		AdsInit ads = new GameObject().AddComponent<AdsInit>();
		Frames(1);
		new GameObject().AddComponent<AdsTitle>();
		// Frames(n, 1) steps one second per frame. By here only 0.1 + adsCooldown - 1 seconds have
		// passed, so the cooldown has not yet run out and one interstitial is logged.
		Frames((int)GameData.adsCooldown - 1, 1);
		Assert.Equal(1, Count("Ad shown: interstitial"));
		// One more second passes the full cooldown, so the second title shows another
		// interstitial. A second after that the cooldown reads adsCooldown - 1, so it was reset on
		// showing.
		Frames(1, 1);
		new GameObject().AddComponent<AdsTitle>();
		Frames(1, 1);
		Assert.Equal(2, Count("Ad shown: interstitial"));
		Assert.Equal(GameData.adsCooldown - 1, ads.adsCoolDown, 1e-3);
	}

	[Fact]
	public void VideoAdPausesAndResumesTheSoundOrFallsBackToAnInterstitial() {
		Run(0);
		Frames(1);
		AudioSource engine = CarControl.instance.GetComponent<AudioSource>(), music = MusicSoundManager.instance.audioSource;
		AdsManager.ShowVideoAd();
		// The sound stops within the same call that starts the video and comes back after one
		// frame.
		Assert.False(music.isPlaying || engine.isPlaying);
		Frames(1);
		// IsAvailable() staying true means that showing a video leaves it cached.
		Assert.True(music.isPlaying && engine.isPlaying && HZVideoAd.IsAvailable());
		//Outside a run there is no engine sound
		Engine.EndScene();
		AdsManager.ShowVideoAd();
		Assert.False(music.isPlaying);
		Frames(1);
		Assert.True(music.isPlaying);
		Assert.Equal(2, Count("Ad shown: video"));
		// With no video cached, the call is expected to show an interstitial instead and to leave
		// the music playing.
		HZVideoAd.ad.cached = false;
		AdsManager.ShowVideoAd();
		Assert.Equal(2, Count("Ad shown: interstitial"));
		Assert.True(music.isPlaying);
	}

	[Fact]
	public void IncentivizedAndChartboostAdsShowOnlyOnceStartedAndOnline() {
		HZInterstitialAd.chartboostCached.Add("Default");
		HZIncentivizedAd.ad.cached = true;
		AdsManager.ShowIncentivizedAd();
		AdsManager.ShowChartboostInterstitialAd();
		Scenes.Title();
		Frames(1);
		Application.internetReachability = NetworkReachability.NotReachable;
		AdsManager.ShowIncentivizedAd();
		AdsManager.ShowChartboostInterstitialAd();
		// Only one "Ad shown" line is expected in the log so far, although four show calls were
		// made before ads started or while offline.
		Assert.Equal(1, Count("Ad shown"));
		Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
		// Back online, the incentivized ad is fetched and shown, and like the video it stops the
		// music until the next frame.
		AdsManager.FetchIncentivizedAd();
		AdsManager.ShowIncentivizedAd();
		Assert.False(MusicSoundManager.instance.audioSource.isPlaying);
		Frames(1);
		Assert.True(MusicSoundManager.instance.audioSource.isPlaying);
		AdsManager.ShowChartboostInterstitialAd();
		// The repeat call is expected to show nothing, so the single cached Default location
		// serves one Chartboost ad.
		AdsManager.ShowChartboostInterstitialAd();
		Assert.Equal(1, Count("Ad shown: incentivized"));
		Assert.Equal(1, Count("Ad shown: Chartboost interstitial at Default"));
	}
}
