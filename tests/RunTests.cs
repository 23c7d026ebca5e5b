/*
 * Drives whole runs. Run loads the title and then the game scene with the car at a given speed in
 * m/s, Pass and Crash send trigger-exit and collision messages with traffic, and Frames advances
 * 0.1 s steps. The tests then read UI texts, saved cash and play counts, recorded leaderboard
 * scores and achievements, analytics log lines and the camera's transform, so each expected number
 * follows from the speeds and frame counts set here.
 */
using UnityEngine;
using Xunit;

public class RunTests : World {

	[Fact]
	public void CloseCallsCountAtHighSpeedWithComboPointsCapped() {
		// At 20 m/s a pass leaves the close-call text null. At 30 m/s the same pass shows +100, so
		// close calls count only above some speed between the two.
		CloseCall closeCall = Run(20);
		Frames(10);
		Pass(closeCall);
		Assert.Null(UIManager.instance.closeCallText.text);
		CarControl.instance.speed = new Vector3(0, 0, 30);
		Frames(10);
		Pass(closeCall);
		Assert.Equal("+100", UIManager.instance.closeCallText.text);
		// Twenty-three more passes bring the combo to 24, which is expected to unlock two
		// achievements.
		for (int i = 0; i < 23; i++) Pass(closeCall);
		Frames(10);
		Assert.Equal("x24", UIManager.instance.closeCallComboText.text);
		Assert.Contains(GameServicesManager.achievement_overtaker_jr, Social.achievements);
		Assert.Contains(GameServicesManager.achievement_bronze_medal, Social.achievements);
		// The 26th pass shows +2500, which is 25 times the first pass's +100, so the points stop
		// growing with the combo.
		Pass(closeCall);
		Pass(closeCall);
		Assert.Equal("+2500", UIManager.instance.closeCallText.text);
		Assert.Contains(GameServicesManager.achievement_the_overtaker, Social.achievements);
	}

	[Fact]
	public void ScoresOnlyWhilePlayingAboveTheMinimumSpeed() {
		CloseCall closeCall = Run(13);
		Frames(10);
		// At 13 m/s nothing is scored. At 21 m/s, ten 0.1 s frames give a score of 11.
		Assert.Equal("0", UIManager.instance.scoreText.text);
		CarControl.instance.speed = new Vector3(0, 0, 21);
		Frames(10);
		Assert.Equal("11", UIManager.instance.scoreText.text);
		CarControl.instance.speed = new Vector3(0, 0, 30);
		Frames(20);
		// Twenty frames at 30 m/s count 2.0 s of high-speed time.
		Assert.Equal("2.0 s", UIManager.instance.highSpeedTimeText.text);
		Assert.Contains(GameServicesManager.achievement_first_step, Social.achievements);
		//The combo ends when its timer runs out, or at once on slowing down
		Pass(closeCall);
		// Fifty frames (5 s) leave the combo at x1 and ten more end it, so its timer runs out
		// between 5 and 6 s after the pass.
		Frames(50);
		Assert.Equal("x1", UIManager.instance.closeCallComboText.text);
		Frames(10);
		Assert.Equal("x0", UIManager.instance.closeCallComboText.text);
		Pass(closeCall);
		// Dropping to 21 m/s right after a pass clears both the combo and the high-speed time
		// without waiting for the timer.
		CarControl.instance.speed = new Vector3(0, 0, 21);
		Frames(10);
		Assert.Equal("x0", UIManager.instance.closeCallComboText.text);
		Assert.Equal("0.0 s", UIManager.instance.highSpeedTimeText.text);
		string score = UIManager.instance.scoreText.text;
		// In the game-over state, further frames no longer add to the score.
		GameController.instance.gameState = GameController.GameState.gameOver;
		Frames(10);
		Assert.Equal(score, UIManager.instance.scoreText.text);
	}

	[Fact]
	public void CrashEndsTheRunWithCashLeaderboardsAndThePlayCounted() {
		GameData.SetCash(100);
		// Cash starts at 100. The run earns 12 from score, 20 from two close calls and 10 from 2 s
		// at speed, which is 42 in all, so the account shows 142.
		CloseCall closeCall = Run(50);
		Frames(10);
		Pass(closeCall);
		Pass(closeCall);
		Frames(10);
		// The second Crash is expected to change nothing: one crash sound, one play counted and
		// one payout.
		Crash();
		Crash();
		UIManager ui = UIManager.instance;
		Assert.True(ui.gameOverWindow.activeSelf);
		Assert.Equal(new[] { "100 m", "2", "2.0 s", "12", "20", "10", "42", "142" }, new[] { ui.gameOverDistanceText.text, ui.gameOverCloseCallsText.text,
			ui.gameOverHighSpeedTimeText.text, ui.scoreCashText.text, ui.closeCashText.text, ui.highspeedCashText.text, ui.totalCashText.text, ui.accountCashText.text });
		Assert.Equal(142, GameData.GetCash());
		// The 100 m run goes to the leaderboard as 1000, while analytics logs it as distance=0.1.
		Assert.Equal(1000, Social.scores[GameServicesManager.leaderboard_max_distance]);
		Assert.Equal(2, Social.scores[GameServicesManager.leaderboard_max_overtakes]);
		Assert.Equal(ui.gameOverScoreText.text, Social.scores[GameServicesManager.leaderboard_high_score].ToString());
		Assert.Contains("Analytics: RunFinished distance=0.1, score=" + ui.gameOverScoreText.text + ", closeCalls=2, cash=42", log.ToString());
		Assert.Equal(1, Count("Sound: crash"));
		Assert.Equal(1, GameData.GetNumPlaysToday());
		Assert.False(ui.rateUsDialog.activeSelf);
		Assert.Equal(0, Count("Ad shown: video"));
		Frames(10);
		// Ten frames after the crash, the car is at z = 100, matching the 100 m shown.
		Assert.Equal(100, CarControl.instance.transform.position.z);
	}

	[Fact]
	public void RateUsDialogTakesThePlaceOfTheAdOnANewBestAfterTwoPlaysOnTwoDays() {
		// Setup: first played yesterday, last played now, one play and a best of 40 today. The run
		// is therefore the second play on a second day and is expected to beat 40.
		PlayerPrefs.SetString("firstTimePlayed", Day(-1));
		GameData.SetLastTimePlayed();
		GameData.SetNumPlaysToday(1);
		GameData.SetBestDistanceToday(40);
		Run(50);
		Frames(10);
		// The cooldown is set to zero so that an ad would be due, yet the rate-us dialog shows
		// instead.
		AdsInit.instance.adsCoolDown = 0;
		Crash();
		Assert.True(UIManager.instance.rateUsDialog.activeSelf);
		Assert.Equal(0, Count("Ad shown: video"));
		//Not a new best: the ad, as the cooldown has run out
		Engine.EndScene();
		Scenes.Game(new Vector3(0, 0, 50));
		Frames(1);
		Crash();
		Assert.False(UIManager.instance.rateUsDialog.activeSelf);
		Assert.Equal(1, Count("Ad shown: video"));
		// After the video, the cooldown is back to the full GameData.adsCooldown.
		Assert.Equal(GameData.adsCooldown, AdsInit.instance.adsCoolDown);
	}

	[Fact]
	public void CameraFollowsOnZAndDropsAndTurnsInTunnels() {
		Run(50);
		// The car sits at x 2 and y 1, but the camera ends at x 0 and y 6, so only z is taken from
		// the car.
		CarControl.instance.transform.position = new Vector3(2, 1, 0);
		Frames(10);
		Transform camera = Camera.main.transform;
		Assert.Equal(new Vector3(0, 6, 50), camera.position);
		Camera.main.GetComponent<FollowTarget>().EnterTunnel();
		Frames(30);
		// Thirty frames in a tunnel bring the camera down to height 4 with about 33 degrees of
		// pitch. After leaving, it returns to 6 and 36.
		Assert.Equal(4, camera.position.y, 1e-4);
		Assert.Equal(33, camera.eulerAngles.x, 0.35);
		Camera.main.GetComponent<FollowTarget>().ExitTunnel();
		Frames(30);
		Assert.Equal(6, camera.position.y, 1e-4);
		Assert.Equal(36, camera.eulerAngles.x, 0.35);
	}
}
