using UnityEngine;
using System;

//Save here all the data about my repeated plays indepently of my game score
public class NumPlaysData : MonoBehaviour {
	
	/// <summary>
	/// Loaded after the day check, so it is 0 on the first launch of a new day.
	/// </summary>
	[HideInInspector]public int numPlays; //The num of runs today
	[HideInInspector]public int numDays=1; //The num of days playing (the first is day 1)
	
	public static NumPlaysData instance;
	
	void Awake () {
		
		//Don't destroy this object
		if(instance!=null && instance!=this){
			Destroy(gameObject);
		}else{
			instance=this;
			DontDestroyOnLoad(gameObject);
		
			//Check num days
			DateTime firstTime=GameData.GetFirstTimePlayed();
			DateTime today=DateTime.Today;
			TimeSpan time=today.Subtract(firstTime);
			// Counts calendar days from the first play including today, so the first day is 1.
			numDays=time.Days+1;
		
			//Check last day played
			DateTime lastTimePlayed=GameData.GetLastTimePlayed();
			// Daily counters reset when the last saved play date is not today.
			if(lastTimePlayed.Date!=DateTime.Today){
				//Reset last time played
				GameData.SetLastTimePlayed();
			
				//Reset best distance today
				GameData.SetBestDistanceToday(0);
				//Reset num plays today
				GameData.SetNumPlaysToday(0);
			}
		
			//Get num plays today
			numPlays=GameData.GetNumPlaysToday();
		}
		
	}

	//Reset num days and save today as the first day played
	public void ResetNumDays(){
		// Only resets the in-memory count and the saved first day; the daily counters are
		// untouched.
		numDays=1;
		GameData.SetFirstTimePlayed();
	}
}
