using UnityEngine;
using System;
using System.Globalization;

//Save here all the game data, on the PlayerPrefs, with the default values of the first launch
public static class GameData {

	public const float adsCooldown=180f; //Time in seconds between ads of type "video"

	//Ads cooldown
	public static void ResetAdsCooldown(){
		PlayerPrefs.SetFloat("adsCooldown",adsCooldown);
	}
	public static float GetAdsCooldown(){
		return PlayerPrefs.GetFloat("adsCooldown",adsCooldown);
	}

	//Sign in to the game services, true until a sign in fails
	public static bool GetGameServicesAuthenticate(){
		return PlayerPrefs.GetInt("gameServicesAuthenticate",1)==1;
	}
	public static void SetGameServicesAuthenticate(bool authenticate){
		PlayerPrefs.SetInt("gameServicesAuthenticate",authenticate?1:0);
	}

	//First day played, today on the first launch
	public static DateTime GetFirstTimePlayed(){
		if(!PlayerPrefs.HasKey("firstTimePlayed")){
			SetFirstTimePlayed();
		}
		return GetDay("firstTimePlayed");
	}
	public static void SetFirstTimePlayed(){
		SetToday("firstTimePlayed");
	}
	//Last day played
	public static DateTime GetLastTimePlayed(){
		return GetDay("lastTimePlayed");
	}
	public static void SetLastTimePlayed(){
		SetToday("lastTimePlayed");
	}

	//Days are saved as year-month-day
	static DateTime GetDay(string key){
		return DateTime.ParseExact(PlayerPrefs.GetString(key,"0001-01-01"),"yyyy-MM-dd",CultureInfo.InvariantCulture);
	}
	static void SetToday(string key){
		PlayerPrefs.SetString(key,DateTime.Today.ToString("yyyy-MM-dd",CultureInfo.InvariantCulture));
	}

	//Daily counters
	public static float GetBestDistanceToday(){
		return PlayerPrefs.GetFloat("bestDistanceToday",0);
	}
	public static void SetBestDistanceToday(float distance){
		PlayerPrefs.SetFloat("bestDistanceToday",distance);
	}
	public static int GetNumPlaysToday(){
		return PlayerPrefs.GetInt("numPlaysToday",0);
	}
	public static void SetNumPlaysToday(int numPlays){
		PlayerPrefs.SetInt("numPlaysToday",numPlays);
	}

	//Cash on the account
	public static int GetCash(){
		return PlayerPrefs.GetInt("cash",0);
	}
	public static void SetCash(int cash){
		PlayerPrefs.SetInt("cash",cash);
	}

	//Show the rate us dialog, until it is set to not show again
	public static bool GetShowRateUsDialog(){
		return PlayerPrefs.GetInt("showRateUsDialog",1)==1;
	}

	//Sound settings, on and full volume by default
	public static bool GetSound(){
		return PlayerPrefs.GetInt("sound",1)==1;
	}
	public static float GetSoundVolume(){
		return PlayerPrefs.GetFloat("soundVolume",1);
	}
}
