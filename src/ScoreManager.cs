using UnityEngine;

/// <summary>
/// Singleton-by-assignment: the last ScoreManager to wake becomes instance. Score, timers and
/// counters run only while the game state is playing.
/// </summary>
public class ScoreManager : MonoBehaviour {

	//The speed is explained in meters per second
	//1 m/s = 3.6 km/h
	//50 km/h = 13.888 m/s
	float minSpeedToScore = 50f; //Minimum speed to score points, in km/h, converted to m/s on start
	/// <summary>
	/// Stored in km/h here and divided by 3.6 in Start, so 100 becomes about 27.78 m/s; setting it
	/// in m/s would divide it twice.
	/// </summary>
	float highSpeed = 100f; //To be considered a high speed, in km/h, converted to m/s on start
	int closeCallPoints = 100; //Point to give in a close call
	int maxCloseCallPoints = 2500; //The maximum points to give in a close call
	/// <summary>
	/// Counted down in Update by deltaTime*10 once per 10 frames, so it roughly tracks seconds.
	/// </summary>
	float closeCallMaxTime = 5; //The combo will disappear if pass this time after a close call
	
	//Current speed. The speed is frame dependent and we need it for some calcs, but the ui need different values, that why we
	//do all the calcs with speed and convert it to other types
	float speed;

	float score; //Store the score
	float timeOnHighSpeed;
	float totalTimeOnHighSpeed;

	public static ScoreManager instance;

	int closeCallCombo; //Combo, close calls inmediate after other close call
	float closeCallTimer; //Timer to detect that a combo end
	int totalCloseCalls; //Store the total count of the close calls, this always increments onyl to show it in the game over screen

	/// <summary>
	/// Counts frames between score updates; every accumulation below runs once per 10 frames, not
	/// per frame.
	/// </summary>
	int frames; //To control if the behaviour of the object should change, we will change in 10 frames

	int speedInKmH; //Store the speed in km/h of the Player to detect the achievemnets pof speed

	//Reference to CarControl
	CarControl playerControl;

	void Awake () {
		instance = this;
	}

	/// <summary>
	/// The km/h to m/s division runs once here, so Start must not run twice on the same instance.
	/// </summary>
	void Start () {
		playerControl=CarControl.instance;

		//Convert from km/h to m/s
		minSpeedToScore=minSpeedToScore/3.6f;
		highSpeed=highSpeed/3.6f;
	}

	void Update () {
		//Process the score if we are playing
		if (GameController.instance.gameState == GameController.GameState.playing) {
			//We process frames/min speed to optimize it
			frames++;
			// Because work happens every 10th frame, time sums multiply deltaTime by 10 to
			// approximate the elapsed time of the skipped frames.
			if(frames>=10){
				frames=0;
				
				// Speed is sampled only here, so AddCloseCall sees the value from the last
				// 10-frame tick, not the current frame.
				speed=playerControl.speed.z;

				// Sampled speed is in m/s; the achievement check converts it back to km/h.
				CheckUnlockSpeedAchievement (speed); //Check if we need to unlock some speed achievement in this frame

				if(speed>=minSpeedToScore){

					//Increase the score to the moment it contain 800 points after 30 seconds, increasing 0.5 or more
					//points every 10 frames
					//The idea is to do a constant progress, so the person earns the same in the same time,
					//independently of the speed, but increasing more and more by frame if the speed increase
					score+=0.5f+speed/2; 
				}
				//If we are on high speed
				if(speed>=highSpeed){

					//Increase the timer, this is just for show it on the game over screen
					timeOnHighSpeed+=Time.deltaTime*10;
					// Kept for the whole run and turned into cash at game over, unlike
					// timeOnHighSpeed which resets on slowing down.
					totalTimeOnHighSpeed+=Time.deltaTime*10;

					//Add more score for speed
					score+=speed-highSpeed;

				}else{ //If we loose the high speed, reset the timer and the combo
					// Dropping below high speed also kills the close call combo, even if its timer
					// is still running.
					timeOnHighSpeed=0;
					closeCallCombo=0;
				}
				
				//Reduce the combo time, if it end, reset the combo
				if(closeCallTimer>0){
					// Example: at 60 fps one tick covers about 0.167 s, so a 5 s combo timer lasts
					// about 30 ticks.
					closeCallTimer-=Time.deltaTime*10;
				}else{
					closeCallCombo=0;
				}

				//Update the UI
				UIManager.instance.UpdateHighSpeedTime (timeOnHighSpeed);
				UIManager.instance.UpdateScore (score);
				UIManager.instance.UpdateCloseCallCombo(closeCallCombo);

				//Check achievemnets
				CheckUnlockScoreAchievement(score);
			}
		}
	}

	//Add close call
	public void AddCloseCall(){
		//Only count close calls if we are at hight speed
		if(speed>=highSpeed){
			//Restart combo timer and increments close call combo
			closeCallTimer=closeCallMaxTime;
			// Combo is counted before the points, so the first close call gives 100, the second
			// 200, and so on.
			closeCallCombo++;

			totalCloseCalls++;

			//Multiply points
			int originalPoints=closeCallCombo*closeCallPoints;
			// Capped at 2500, reached from the 25th close call in a combo onward.
			if(originalPoints>maxCloseCallPoints){
				originalPoints=maxCloseCallPoints;
			}

			//Add points on ui manager and to the score
			UIManager.instance.UpdateCloseCall(originalPoints);
			// Points are added to score directly, outside the 10-frame tick, so the UI total
			// updates on the next tick.
			score=score+originalPoints;

			//Check achievemnets
			CheckUnlockOvertakeAchievement();
		}
	}

	//Stop scoring and show the game over screen
	public void SetGameOver(){
		//Convert meters to score
		float distance=playerControl.transform.position.z;

		//Trasform (multiply) distance into points
		int scoreCash=Mathf.RoundToInt(distance*0.12f);

		//Transform (multiply) close calls into points
		int closeCash=totalCloseCalls*10;

		//Transform (divide) the time on high speed into points
		int highspeedCash=Mathf.RoundToInt(totalTimeOnHighSpeed/0.2f);

		//Total cash
		int totalCash=scoreCash+closeCash+highspeedCash;

		//Get total cash on the account
		int accountCash=GameData.GetCash();
		// Example: 5000 m gives 600, 20 close calls give 200 and 12 s at high speed gives 60, so
		// 860 is added to the saved cash.
		accountCash+=totalCash;
		GameData.SetCash(accountCash);

		//Show Gameover screen
		UIManager.instance.ShowGameOverWindow(score,distance,totalCloseCalls,totalTimeOnHighSpeed,scoreCash,closeCash,highspeedCash,totalCash,accountCash);

		//Report score and distance to services
		GameServicesManager.ReportHighScore(score);
		GameServicesManager.ReportMaxDistance (distance);
		GameServicesManager.ReportMaxOvertakes (totalCloseCalls);

		//Report event to unity analytics integration
		AnalyticsIntegration.instance.EventRunFinished(distance/1000,Mathf.RoundToInt(score),totalCloseCalls,totalCash);

		//Increase the num of plays of the day
		NumPlaysData.instance.numPlays++;
		// The play count is increased before the rate-us check, so the current run already counts
		// towards the 2-play rule.
		GameData.SetNumPlaysToday(NumPlaysData.instance.numPlays);

		//Show rate us dialog?
		bool showAd=true;
		// The rate-us dialog needs a new daily best distance, at least 2 plays today and at least
		// 2 days of play.
		if(GameData.GetShowRateUsDialog()){
			float bestDistanceToday=GameData.GetBestDistanceToday();
			if(distance>bestDistanceToday){
				GameData.SetBestDistanceToday(distance);

				if(NumPlaysData.instance.numPlays>=2 && NumPlaysData.instance.numDays>=2){
					UIManager.instance.ShowRateUsDialog();
					// Showing the rate-us dialog suppresses the ad for this game over.
					showAd=false; //Not show call interstitial ad
				}
			}
		}

		//Show interstitial ad before go to title screen
		if(AdsInit.instance.adsCoolDown<=0 && showAd){
			// Game over uses the video ad path, which falls back to an interstitial when no video
			// is ready.
			AdsManager.ShowVideoAd ();
			AdsInit.instance.ResetAdsCoolDown ();
		}

	}

	//Check if we need to unlock some overtake achievement
	public void CheckUnlockOvertakeAchievement(){
		// Each window is 2 wide because this runs on every close call; the achievement is reported
		// at 10 and again at 11 in case the first report is missed.
		if(totalCloseCalls>=10 && totalCloseCalls<12){
			//Unlock overtaker_jr achievement
			GameServicesManager.UnlockAchievement (GameServicesManager.achievement_overtaker_jr);
		}else if(totalCloseCalls>=25 && totalCloseCalls<27){
			//Unlock the_overtaker achievement
			GameServicesManager.UnlockAchievement (GameServicesManager.achievement_the_overtaker);
		}else if(totalCloseCalls>=50 && totalCloseCalls<52){
			//Unlock master_overtaker achievement
			GameServicesManager.UnlockAchievement (GameServicesManager.achievement_master_overtaker);
		}else if(totalCloseCalls>=100 && totalCloseCalls<102){
			//Unlock insane_overtaker achievement
			GameServicesManager.UnlockAchievement (GameServicesManager.achievement_insane_overtaker);
		}else if(totalCloseCalls>=200 && totalCloseCalls<202){
			//Unlock overtake_addict achievement
			GameServicesManager.UnlockAchievement (GameServicesManager.achievement_overtake_addict);
		}
	}

	//Check if we need to unlock some speed achievement
	public void CheckUnlockSpeedAchievement(float speed){
		// Rounded km/h; the 10 km/h windows mean a car that jumps past a window between ticks does
		// not unlock that achievement.
		speedInKmH=Mathf.RoundToInt(speed*3.6f);
		
		if(speedInKmH>=100 && speedInKmH<110){
			//Unlock first_step achievement
			GameServicesManager.UnlockAchievement (GameServicesManager.achievement_first_step);
		}else	if(speedInKmH>=120 && speedInKmH<130){
			//Unlock speedy achievement
			GameServicesManager.UnlockAchievement (GameServicesManager.achievement_speedy);
		}else	if(speedInKmH>=150 && speedInKmH<160){
			//Unlock you_got_the_courage achievement
			GameServicesManager.UnlockAchievement (GameServicesManager.achievement_you_got_the_courage);
		}else	if(speedInKmH>=175 && speedInKmH<185){
			//Unlock out_of_control achievement
			GameServicesManager.UnlockAchievement (GameServicesManager.achievement_out_of_control);
		}else	if(speedInKmH>=200 && speedInKmH<210){
			//Unlock sense_of_speed achievement
			GameServicesManager.UnlockAchievement (GameServicesManager.achievement_sense_of_speed);
		}else	if(speedInKmH>=220 && speedInKmH<230){
			//Unlock no_kidding achievement
			GameServicesManager.UnlockAchievement (GameServicesManager.achievement_no_kidding);
		}
	}
	//Check if we need to unlock some score achievement
	public void CheckUnlockScoreAchievement(float score){
		// Score windows are 10000 wide and use strict comparisons, so exactly 25000 or 35000 does
		// not unlock bronze.
		if(score>25000 && score<35000){
			//Unlock bronze_medal achievement
			GameServicesManager.UnlockAchievement (GameServicesManager.achievement_bronze_medal);
		}else	if(score>50000 && score<60000){
			//Unlock silver_medal achievement
			GameServicesManager.UnlockAchievement (GameServicesManager.achievement_silver_medal);
		}else	if(score>100000 && score<110000){
			//Unlock gold_medal achievement
			GameServicesManager.UnlockAchievement (GameServicesManager.achievement_gold_medal);
		}else	if(score>250000 && score<260000){
			//Unlock platinum_medal achievement
			GameServicesManager.UnlockAchievement (GameServicesManager.achievement_platinum_medal);
		}
	}
}
