using UnityEngine;

/// <summary>
/// Title screen interstitial, shown only once the shared cooldown has run out.
/// </summary>
public class AdsTitle : MonoBehaviour {

	// Use this for initialization
	void Start () {
		//Show inteetistial ad when title screen load, also check cooldown
		if(AdsInit.instance.adsCoolDown<=0){
			// The cooldown is reset even if no interstitial is available to show.
			AdsInit.instance.ResetAdsCoolDown ();
			AdsManager.ShowInterstitialAd ();
		}
	}

}
