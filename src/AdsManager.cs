using UnityEngine;

//Ads manager for the Heyzap integration
public static class AdsManager {

	/// <summary>
	/// Guards Start so the SDK initialises once; it stays false if the device was offline when
	/// Start ran.
	/// </summary>
	public static bool isStarted; //Only start one time

	//Listener for the ad state
	static Heyzap.HZVideoAd.AdDisplayListener videoAdListener;

	//Call this when the game load for integrate ads on the game
	public static void Start(){

		//Try/cathc probably here is not needed, but this is not so big, so is more safe to keep it
		try{
			//Only when the interet connection is available and we don't have started the ads yet
			if(!isStarted && Application.internetReachability != NetworkReachability.NotReachable){

				//Start
				Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID",Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
				// Set right after the SDK start call and before the listener is registered; an
				// exception after this point still leaves it true.
				isStarted=true; //So we don't have to init more than one time

				//Create listener to add events to the ad state
				videoAdListener = delegate(string adState, string adTag)
				{
					// The listener handles video and incentivized ad events; interstitial shows do
					// not pause or resume the sound.
					AdListener(adState,adTag);
				};
				//Register ad listener
				Heyzap.HZVideoAd.SetDisplayListener( videoAdListener );
				//Incentivized ads resume the sound through the same listener
				Heyzap.HZIncentivizedAd.SetDisplayListener( AdListener );

				//Cache chartboost intarstitial ad for location Default
				Heyzap.HZInterstitialAd.ChartboostFetchForLocation("Default");

				//Fetch ad, to ad cache ads
				Fetch();
			}
		}catch(System.Exception e){
			Debug.Log("fail start ads : "+e);
		}
	}

	//Ad Listener
	static void AdListener( string adState, string adTag ){

		//If show
		if(adState.Equals("show") || adState.Equals("audio_starting")){
			//Pause music
			MusicSoundManager.instance.Pause();
			//Pause player sound engine
			if(PlayerSoundManager.instance!=null){
				// PlayerSoundManager may be missing outside a run, so it is null-checked;
				// MusicSoundManager is assumed to exist.
				PlayerSoundManager.instance.Pause();
			}

		}else if(adState.Equals("hide") || adState.Equals("audio_finished") || adState.Equals("failed")){ //If ad closed or failed
			//Play music
			MusicSoundManager.instance.Play();
			//Play player sound engine
			if(PlayerSoundManager.instance!=null){
				PlayerSoundManager.instance.Play();
			}

			//We need call fetch again to prepare the next show
			Fetch();
		}
	}

	//Call fetch always after an ad close, the ads filter don't always work, and if we don't call fetch again when see a repeated ad,
	//on the next call show, the ads willnot show nothing

	//Ad fetch, to cache ads between show ads
	public static void Fetch(){
		// Does nothing until Start has succeeded or while offline; exceptions are logged and
		// swallowed.
		try{
			//Only when internet is available and is started sdk is started
			if(isStarted && Application.internetReachability != NetworkReachability.NotReachable){
				Heyzap.HZVideoAd.Fetch();//video True Ad Listener

				//On this game we use the video ad (true video ad), if this game fail,
				//we try with intarstitial ad (false video ad)
				Heyzap.HZInterstitialAd.Fetch();//normal intarstitial ad false Ad Listener
			}
		}catch(System.Exception e){
			Debug.Log("fail fetch ads : "+e);
		}
	}

	//Ad fetch Incentivized Ad, to cache Incentivized ads between show Incentivized ad's
	public static void FetchIncentivizedAd(){
		try{
			//Only when internet is available and is started sdk is started
			if(isStarted && Application.internetReachability != NetworkReachability.NotReachable){
				Heyzap.HZIncentivizedAd.Fetch();//Incentivized ad
			}
		}catch(System.Exception e){
			Debug.Log("fail fetch Incentivized Ad: "+e);
		}
	}

	//Show intarstitial ad (normal intarstitial ad, not video ad)
	public static void ShowInterstitialAd(){
		// Fetches again right after showing so the next interstitial is cached.
		try{
			//Check if intarstitial ad is available here _> Heyzap.HZInterstitialAd.IsAvailable()
			if(isStarted && Application.internetReachability != NetworkReachability.NotReachable && Heyzap.HZInterstitialAd.IsAvailable()){
				//Show normal intarstitial ad
				Heyzap.HZInterstitialAd.Show();

				//Cache next ad
				Fetch();
			}
		}catch(System.Exception e){
			Debug.Log("fail show intarstitial ad : "+e);
		}
	}

	//Show video ad (true video ad, video watch until the end, not a video image like other kind of ads)
	public static void ShowVideoAd(){
		// Video ads fetch again through the listener on hide or fail; the interstitial fallback
		// fetches here instead.
		try{
			//Check if video ad is available, if not and we have normal ad avialable, show normal ad
			if(isStarted && Application.internetReachability != NetworkReachability.NotReachable){
				if(Heyzap.HZVideoAd.IsAvailable()){
					//Show normal video ad
					Heyzap.HZVideoAd.Show();
				}else if(Heyzap.HZInterstitialAd.IsAvailable()){ //See video ads first, if fail, see normal ads
					Heyzap.HZInterstitialAd.Show();

					//Cache next ad
					Fetch();
				}
			}
		}catch(System.Exception e){
			Debug.Log("fail show video ad : "+e);
		}
	}

	//Show Incentivized  ad (when the player win coins or something like this)
	public static void ShowIncentivizedAd(){
		// Sound is paused here directly; resuming depends on the display listener events.
		try{
			//Check if Incentivized ad is available here _> Heyzap.HZIncentivizedAd.IsAvailable()
			if(isStarted && Application.internetReachability != NetworkReachability.NotReachable && Heyzap.HZIncentivizedAd.IsAvailable()){
				//Show Incentivized ad
				Heyzap.HZIncentivizedAd.Show();

				//Pause sounds
				MusicSoundManager.instance.Pause();

				//Pause player sound engine
				if(PlayerSoundManager.instance!=null){
					PlayerSoundManager.instance.Pause();
				}
			}
		}catch(System.Exception e){
			Debug.Log("fail show Incentivized ad : "+e);
		}
	}

	//Show Chartboost intarstitial ad (normal intarstitial ad, not video ad)
	public static void ShowChartboostInterstitialAd(){
		try{
			//Check if intarstitial ad is available in location "Default" here-> Heyzap.HZInterstitialAd.ChartboostIsAvailableForLocation("Default")
			if(isStarted && Application.internetReachability != NetworkReachability.NotReachable && Heyzap.HZInterstitialAd.ChartboostIsAvailableForLocation("Default")){
				//Show chartboost intarstitial ad in location "Default"
				Heyzap.HZInterstitialAd.ChartboostShowForLocation("Default");
			}
		}catch(System.Exception e){
			Debug.Log("fail show charboost intarstitial ad : "+e);
		}
	}

	//To know if we can call show ad for HZInterstitialAd
	public static bool IsInterstitialAdAvailable(){
		// Unlike the other members, this does not check isStarted or connectivity.
		return Heyzap.HZInterstitialAd.IsAvailable();
	}

}
