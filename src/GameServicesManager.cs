using UnityEngine;
using System;

#if UNITY_ANDROID

using GooglePlayGames;

#endif

public static class GameServicesManager {

	//Leaderboards and achievements keys
	public const string leaderboard_high_score="YOUR_LEADERBOARD_HIGH_SCORE_ID";
	public const string leaderboard_max_distance="YOUR_LEADERBOARD_MAX_DISTANCE_ID";
	public const string leaderboard_max_overtakes="YOUR_LEADERBOARD_MAX_OVERTAKES_ID";

	public const string achievement_first_step="YOUR_ACHIEVEMENT_FIRST_STEP_ID";
	public const string achievement_overtaker_jr="YOUR_ACHIEVEMENT_OVERTAKER_JR_ID";
	public const string achievement_speedy="YOUR_ACHIEVEMENT_SPEEDY_ID";
	public const string achievement_the_overtaker="YOUR_ACHIEVEMENT_THE_OVERTAKER_ID";
	public const string achievement_sense_of_speed="YOUR_ACHIEVEMENT_SENSE_OF_SPEED_ID";
	public const string achievement_master_overtaker="YOUR_ACHIEVEMENT_MASTER_OVERTAKER_ID";
	public const string achievement_bronze_medal="YOUR_ACHIEVEMENT_BRONZE_MEDAL_ID";
	public const string achievement_you_got_the_courage="YOUR_ACHIEVEMENT_YOU_GOT_THE_COURAGE_ID";
	public const string achievement_no_kidding="YOUR_ACHIEVEMENT_NO_KIDDING_ID";
	public const string achievement_insane_overtaker="YOUR_ACHIEVEMENT_INSANE_OVERTAKER_ID";
	public const string achievement_silver_medal="YOUR_ACHIEVEMENT_SILVER_MEDAL_ID";
	public const string achievement_overtake_addict="YOUR_ACHIEVEMENT_OVERTAKE_ADDICT_ID";
	public const string achievement_out_of_control="YOUR_ACHIEVEMENT_OUT_OF_CONTROL_ID";
	public const string achievement_gold_medal="YOUR_ACHIEVEMENT_GOLD_MEDAL_ID";
	public const string achievement_platinum_medal="YOUR_ACHIEVEMENT_PLATINUM_MEDAL_ID";


	//Start call function
	public static void Start(){		

		#if UNITY_ANDROID 
			PlayGamesPlatform.Activate();
         #endif

			
		if (GameData.GetGameServicesAuthenticate()) {
			//Sign in
			Social.localUser.Authenticate((bool success) => {
				if(!success){
					//Save that this fail
					GameData.SetGameServicesAuthenticate(false);
				}else{
					//Save that is done
					GameData.SetGameServicesAuthenticate(true);
				}
			});
		}
	}
	
	//Sign in (call from setting button press)
	public static void SignIn(){		
		Social.localUser.Authenticate((bool success) => {
			
			if(!success){
				//Save that this fail
				GameData.SetGameServicesAuthenticate(false);
			}else{
				//Save that is done
				GameData.SetGameServicesAuthenticate(true);
			}

			//Show the new status once it is known
			if(Settings.instance!=null){
				Settings.instance.SetGoogleAuthenticatedStatus ();
			}
		});
	}

	//Sigh out (call from setting button press)
	public static void SignOut(){		
		#if UNITY_ANDROID
			PlayGamesPlatform.Instance.SignOut ();
		#endif

		if(Settings.instance!=null){
			Settings.instance.SetGoogleAuthenticatedStatus ();
		}
	}

	//Score functions
	public static void ReportHighScore(float score){
		//Convert to long
		long numericScore=Mathf.RoundToInt(score);

		//Report
		ReportScore (numericScore,leaderboard_high_score);
	}
	public static void ReportMaxDistance(float distance){
		//Convert meters to decimeters
		distance=distance*10;
		long numericDistance=(long)distance;

		//Report
		ReportScore (numericDistance,leaderboard_max_distance);
	}
	public static void ReportMaxOvertakes(int overtakes){
		//Report
		ReportScore (overtakes,leaderboard_max_overtakes);
	}

	private static void ReportScore(long value, string leaderboardId){
		if (Social.localUser.authenticated) {
			Social.ReportScore (value,leaderboardId,(bool success) => {
				
			});
		}
	}

	//Show leaderboard UI
	public static void ShowLeaderboardUI(){
		//Check if authenticated
		if (Social.localUser.authenticated) {
			//Call the UI
			Social.ShowLeaderboardUI();
		}else{
			//Authenticate
			Social.localUser.Authenticate((bool success) => {
				if (success) {
					//When authenticate is correct show UI
					Social.ShowLeaderboardUI();
				}
			});
		}
	}
	
	//Unlock achievements
	public static void UnlockAchievement(string achiId){
		//Check if authenticated
		if (Social.localUser.authenticated) {
			
			// 100% - Unlock achievaemnts now!
			Social.ReportProgress(achiId,100,(bool success) => {
				
			});
			
		}
	}

	//Show achievemnt
	public static void ShowAchievementsUI(){
		//Check if authenticated
		if (Social.localUser.authenticated) {
			//Call the UI
			Social.ShowAchievementsUI();
		}else{
			//Authenticate
			Social.localUser.Authenticate((bool success) => {
				if (success) {
					//When authenticate is correct show UI
					Social.ShowAchievementsUI();
				}
			});
		}
	}
	
}
