/*
 * Checks the title-side features one at a time: the sign-in flow with its saved choice and
 * settings buttons, which scores, achievements and screens go out, the analytics lines, the day
 * and play counters kept in PlayerPrefs, sound volume and muting, effect lifetimes, the title car
 * and camera, the mirrored camera, and F9 screenshots. Each test builds GameObjects by hand or
 * loads a scene, advances frames, and reads component fields, saved values, recorded results or
 * the log.
 */
using System;
using System.IO;
using System.Linq;
using Assets.Scripts;
using UnityEngine;
using Xunit;

public class TitleTests : World {

	[Fact]
	public void SignInAtStartWhereSavedAndARefusalIsSaved() {
		// A refused sign-in at start is expected to save that sign-in is off.
		Social.localUser.refuse = true;
		new GameObject().AddComponent<GameServices>();
		Assert.False(GameData.GetGameServicesAuthenticate());
		//Next launch: no sign-in is tried; the settings' buttons sign in and out
		Engine.Reset();
		Social.localUser.refuse = false;
		new GameObject().AddComponent<GameServices>();
		Settings settings = new GameObject().AddComponent<Settings>();
		settings.signInButton = new GameObject();
		settings.signOutButton = new GameObject();
		Frames(1);
		// While signed out, only the sign-in button is active. Each call below is expected to swap
		// the buttons at once, without a frame.
		Assert.True(settings.signInButton.activeSelf && !settings.signOutButton.activeSelf);
		GameServicesManager.SignIn();
		Assert.True(GameData.GetGameServicesAuthenticate());
		Assert.True(settings.signOutButton.activeSelf && !settings.signInButton.activeSelf);
		GameServicesManager.SignOut();
		Assert.False(Social.localUser.authenticated);
		Assert.True(settings.signInButton.activeSelf);
	}

	[Fact]
	public void ScoresAndAchievementsGoOutOnlyWhenSignedInAndTheScreensSignInFirst() {
		// While not signed in, reports and unlocks are dropped. Opening the leaderboards signs in
		// first, and the next report of 10.6 is then recorded rounded to 11.
		GameServicesManager.ReportHighScore(10.6f);
		GameServicesManager.UnlockAchievement(GameServicesManager.achievement_speedy);
		Assert.Empty(Social.scores);
		Assert.Empty(Social.achievements);
		GameServicesManager.ShowLeaderboardUI();
		Assert.Equal(1, Count("Leaderboards:"));
		GameServicesManager.ReportHighScore(10.6f);
		GameServicesManager.UnlockAchievement(GameServicesManager.achievement_speedy);
		Assert.Equal(11, Social.scores[GameServicesManager.leaderboard_high_score]);
		Assert.Contains(GameServicesManager.achievement_speedy, Social.achievements);
		GameServicesManager.SignOut();
		Social.localUser.refuse = true;
		// Signed out, with the sign-in refused, the achievements screen is not expected to open.
		GameServicesManager.ShowAchievementsUI();
		Assert.Equal(0, Count("Achievements:"));
	}

	[Fact]
	public void EventsGoOutUnderTheirNamesWithOnlyTheirOwnKeys() {
		AnalyticsIntegration analytics = new GameObject().AddComponent<AnalyticsIntegration>();
		analytics.EventRunStarted("van", "city");
		analytics.EventCarPurchased("van");
		analytics.EventLocationPurchased("desert");
		analytics.EventGetCashRewardedVideoPushed(true);
		analytics.EventMoreGamesPushed(false);
		// Empty lines are dropped from the log before comparing, so exactly these five lines must
		// appear, in this order.
		Assert.Equal(new[] { "Analytics: RunStarted character=van, location=city", "Analytics: CarPurchased car=van", "Analytics: LocationPurchased location=desert",
			"Analytics: GetCashRewardedVideoPushed pushed=True", "Analytics: MoreGamesPushed pushed=False" }, log.ToString().Split(Environment.NewLine).Where(l => l != ""));
	}

	[Fact]
	public void DaysCountFromTheFirstDayAndDailyCountersResetOnANewDay() {
		NumPlaysData data = new GameObject().AddComponent<NumPlaysData>();
		// A first launch counts as day 1.
		Assert.Equal(1, data.numDays);
		GameData.SetNumPlaysToday(3);
		Engine.Reset();
		Assert.Equal(3, new GameObject().AddComponent<NumPlaysData>().numPlays);
		// First played two days ago and last played yesterday, so the next start counts day 3,
		// resets today's plays, the play counter and today's best distance, and saves today as
		// last played.
		PlayerPrefs.SetString("firstTimePlayed", Day(-2));
		PlayerPrefs.SetString("lastTimePlayed", Day(-1));
		GameData.SetBestDistanceToday(500);
		Engine.Reset();
		data = new GameObject().AddComponent<NumPlaysData>();
		Assert.Equal(new object[] { 3, 0, 0, 0f, DateTime.Today }, new object[] { data.numDays, data.numPlays, GameData.GetNumPlaysToday(), GameData.GetBestDistanceToday(), GameData.GetLastTimePlayed() });
		// ResetNumDays restarts the count at day 1, with today as the first day.
		data.ResetNumDays();
		Assert.Equal(1, data.numDays);
		Assert.Equal(DateTime.Today, GameData.GetFirstTimePlayed());
	}

	[Fact]
	public void SoundPlaysClipsOnlyWhenOnAtTheSetVolumeAndADuplicateDestroysItself() {
		PlayerPrefs.SetFloat("soundVolume", 0.5f);
		Scenes.Title();
		Frames(1);
		// At a saved volume of 0.5, the click plays at that volume.
		SoundManager.instance.PlayClipButton();
		Assert.Equal(0.5f, SoundManager.instance.audioSource.volume);
		Engine.EndScene();
		// The duplicate manager made by loading the title again is expected to destroy itself,
		// leaving one button sound logged and the music playing.
		Scenes.Title();
		Frames(1);
		Assert.Equal(1, Count("Sound: button at"));
		Assert.True(MusicSoundManager.instance.audioSource.isPlaying);
		// With sound saved as 0, a click adds no further "Sound:" line, and neither the music nor
		// the engine plays.
		PlayerPrefs.SetInt("sound", 0);
		Engine.Reset();
		Run(30);
		Frames(1);
		SoundManager.instance.PlayClipButton();
		Assert.Equal(1, Count("Sound:"));
		Assert.False(MusicSoundManager.instance.audioSource.isPlaying || CarControl.instance.GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void EffectIsDestroyedAfterItsTimeOrDeactivatedAndTimedAgain() {
		// With time set to 1, nine 0.1 s frames leave both effects active. The tenth destroys one
		// and deactivates the other, and reactivating it restarts its timer for another second.
		GameObject destroyed = Effect(false), pooled = Effect(true);
		Frames(9);
		Assert.True(destroyed != null && pooled.activeSelf);
		Frames(1);
		Assert.True(destroyed == null);
		Assert.False(pooled.activeSelf);
		pooled.SetActive(true);
		Frames(9);
		Assert.True(pooled.activeSelf);
		Frames(1);
		Assert.False(pooled.activeSelf);
	}

	/// <summary>
	/// The effect is built inactive so that time and OnlyDeactivate are set before the component's
	/// Awake or OnEnable runs on SetActive(true).
	/// </summary>
	GameObject Effect(bool onlyDeactivate) {
		GameObject effect = new GameObject();
		effect.SetActive(false);
		DestroyEffect destroy = effect.AddComponent<DestroyEffect>();
		destroy.time = 1;
		destroy.OnlyDeactivate = onlyDeactivate;
		effect.SetActive(true);
		return effect;
	}

	[Fact]
	public void TitleCarDrivesAtTenKmH() {
		GameObject car = new GameObject();
		car.AddComponent<Rigidbody>();
		car.AddComponent<PlayerTitle>();
		// Thirty-six 0.1 s frames are 3.6 s, and 10 km/h is 10/3.6 m/s, so the car reaches z = 10.
		Frames(36);
		Assert.Equal(10, car.transform.position.z, 1e-3);
	}

	[Fact]
	public void TitleCameraSitsBehindAndAboveTheTargetLookingAtIt() {
		GameObject target = new GameObject();
		target.transform.position = new Vector3(1, 0, 20);
		SmoothFollowTitle follow = new GameObject().AddComponent<SmoothFollowTitle>();
		follow.target = target.transform;
		follow.cameraRotation = new Vector3(0, 90, 0);
		// With the camera turned 90 degrees about y, it ends 10 back along x and 5 above the
		// target at (1, 0, 20), which is (-9, 5, 20). Looking from there to the target gives (10,
		// -5, 0), normalized to (2, -1, 0)/sqrt(5).
		Frames(100);
		Assert.Equal(new Vector3(-9, 5, 20).ToString(), follow.transform.position.ToString());
		Vector3 look = follow.transform.rotation * Vector3.forward;
		Assert.Equal(new[] { 2 / Math.Sqrt(5), -1 / Math.Sqrt(5), 0 }, new double[] { look.x, look.y, look.z }, (a, b) => Math.Abs(a - b) < 1e-4);
	}

	/// <summary>
	/// Records whether culling is inverted at pre-render time, which the test compares with the
	/// value seen between frames.
	/// </summary>
	class CullingProbe : MonoBehaviour {
		public bool inverted;
		void OnPreRender() { inverted = GL.invertCulling; }
	}

	[Fact]
	public void ProjectionIsMirroredEachFrameWithoutStackingAndCullingInvertedOnlyWhileRendering() {
		GameObject go = new GameObject();
		Camera camera = go.AddComponent<Camera>();
		go.AddComponent<InvertCamera>();
		CullingProbe probe = go.AddComponent<CullingProbe>();
		Matrix4x4 plain = camera.projectionMatrix;
		// After two frames the projection is mirrored in x once, not twice. Culling was inverted
		// during rendering and is off again afterwards.
		Frames(2);
		Assert.Equal(plain * Matrix4x4.Scale(new Vector3(-1, 1, 1)), camera.projectionMatrix);
		Assert.True(probe.inverted);
		Assert.False(GL.invertCulling);
	}

	[Fact]
	public void F9WritesANewScreenshotWithoutOverwritingOne() {
		// A fresh folder holds one earlier screenshot1.png. Two F9 presses should add screenshot2
		// and screenshot3 and leave the first file's text unchanged.
		if (Directory.Exists("Screenshots")) Directory.Delete("Screenshots", true);
		Directory.CreateDirectory("Screenshots");
		File.WriteAllText("Screenshots/screenshot1.png", "earlier");
		new GameObject().AddComponent<TakeScreenshot>();
		Frames(1);
		Engine.PressKey(KeyCode.F9);
		Frames(2);
		Engine.PressKey(KeyCode.F9);
		Frames(1);
		Assert.Equal("earlier", File.ReadAllText("Screenshots/screenshot1.png"));
		Assert.Equal(new[] { "screenshot1.png", "screenshot2.png", "screenshot3.png" }, Directory.GetFiles("Screenshots").Select(Path.GetFileName).OrderBy(f => f));
	}
}
