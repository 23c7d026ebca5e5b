using UnityEngine;
using UnityEngine.Analytics;
using System.Collections.Generic;

//Unity analytics integration. Go to services tab on the editor to activate analytics
public class AnalyticsIntegration : MonoBehaviour {

	/// <summary>
	/// Persistent singleton; duplicates from later scene loads destroy themselves.
	/// </summary>
	public static AnalyticsIntegration instance;
	
	/// <summary>
	/// Replaced with a new dictionary for each event so no keys carry over from an earlier event.
	/// </summary>
	private static Dictionary<string, object> dict = new Dictionary<string, object>();

	void Awake () {
		//Don't destroy this object
		if(instance!=null && instance!=this){
			Destroy(gameObject);
		}else{
			instance=this;
			DontDestroyOnLoad(gameObject);
		}
	}

	//Report event to analytcis
	//Run start event
	public void EventRunStarted(string character,string location){
		// Each event sends its own fixed key set to Unity Analytics under its event name.
		dict = new Dictionary<string, object>();
		dict["character"] = character;
		dict["location"] = location;
		CustomEvent("RunStarted",dict);
    }
	//Run finish
	public void EventRunFinished(float distance,int score,int closeCalls,int cash){
		// Distance arrives already divided by 1000 from the caller, so 5000 m is reported as 5.
		dict = new Dictionary<string, object>();
		dict["distance"] = distance;
		dict["score"] = score;
		dict["closeCalls"] = closeCalls;
		dict["cash"] = cash;
		CustomEvent("RunFinished",dict);
	}
	//Car purchased
	public void EventCarPurchased(string car){
		dict = new Dictionary<string, object>();
		dict["car"] = car;
		CustomEvent("CarPurchased",dict);
	}
	//Location purchased
	public void EventLocationPurchased(string location){
		dict = new Dictionary<string, object>();
		dict["location"] = location;
		CustomEvent("LocationPurchased",dict);
	}
	//Push getcash ads button
	public void EventGetCashRewardedVideoPushed(bool pushed){
		// Only the pushed flag is sent, so the event records the button press without any reward
		// amount.
		dict = new Dictionary<string, object>();
		dict["pushed"] = pushed;
		CustomEvent("GetCashRewardedVideoPushed",dict);
	}
	//Push more games button
	public void EventMoreGamesPushed(bool pushed){
		dict = new Dictionary<string, object>();
		dict["pushed"] = pushed;
		CustomEvent("MoreGamesPushed",dict);
	}

	//Function to report events o the unity dasobard
	private void CustomEvent (string eventName, Dictionary<string, object> eventData){
		//Custom events (event name , content)
		Analytics.CustomEvent (eventName, eventData);
	}
	
}
