using UnityEngine;

/// <summary>
/// Persistent holder of the ad cooldown, counted down in seconds every frame.
/// </summary>
public class AdsInit : MonoBehaviour {

	public static AdsInit instance;
	[HideInInspector] public bool adShowed;
	[HideInInspector] public float adsCoolDown; //Each ad of type "video" has to respect this cooldown, not show the ads without respect it
	
	/// <summary>
	/// Ads are started and the cooldown is reset only for the first instance, so each app launch
	/// begins with a full cooldown.
	/// </summary>
	void Awake () {
		//Don't destroy this object
		if(instance!=null && instance!=this){
			Destroy(gameObject);
		}else{
			instance=this;
			DontDestroyOnLoad(gameObject);

			//Start ads
			AdsManager.Start();

			//Reset ads cooldown time
			GameData.ResetAdsCooldown ();

			//Get ads time
			adsCoolDown= GameData.GetAdsCooldown ();
		}
	}

	/// <summary>
	/// The cooldown keeps decreasing below zero; callers only test it for being at or under zero.
	/// </summary>
	void Update () {
		//Decrease ads cooldown in each frame
		adsCoolDown-=Time.deltaTime;

		//Try to show the ad ;Only when the game first load (splash screen)
		if(!adShowed){
			// The launch interstitial is retried every frame until one becomes available, then
			// never again.
			if(AdsManager.IsInterstitialAdAvailable()){
				adShowed=true;
				ResetAdsCoolDown ();
				AdsManager.ShowInterstitialAd();
			}
		}
	}

	//Reset cooldown time, to show ads again in X time
	public void ResetAdsCoolDown(){
		GameData.ResetAdsCooldown ();
		adsCoolDown= GameData.GetAdsCooldown ();
	}
}
