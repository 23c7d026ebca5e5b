// The start: plays the engine's part for the game's scripts. It loads the scenes, runs frames, presses
// keys, delivers the road's triggers and collisions and presses the menus' buttons; the game's rules
// all run in src/. The engine, the ad SDK and the sign-in service are the stand-ins in stubs/.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

void Frames(float seconds){
	for(float t=0;t<seconds;t+=0.05f){
		Engine.RunFrame(0.05f);
	}
}

void Show(string title){
	Console.WriteLine("== "+title);
	if(UIManager.instance!=null){
		Console.WriteLine(string.Join(", ",Scenes.Texts().Select(field => field.Name+": "+((Text)field.GetValue(UIManager.instance)).text)));
	}
	Console.WriteLine("Cash "+GameData.GetCash()+", plays today "+NumPlaysData.instance.numPlays+", days "+NumPlaysData.instance.numDays
		+", signed in "+Social.localUser.authenticated+", music playing "+MusicSoundManager.instance.audioSource.isPlaying);
}

Console.WriteLine("== Title scene");
Scenes.Title();
Frames(3);
Engine.PressKey(KeyCode.F9);
Frames(0.05f);
//The menus' buttons
GameServicesManager.SignOut();
Console.WriteLine("Sign in button shown "+Settings.instance.signInButton.activeSelf);
GameServicesManager.SignIn();
Console.WriteLine("Sign out button shown "+Settings.instance.signOutButton.activeSelf);
SoundManager.instance.PlayClipButton();
AnalyticsIntegration.instance.EventCarPurchased("sports car");
AnalyticsIntegration.instance.EventLocationPurchased("desert");
AnalyticsIntegration.instance.EventGetCashRewardedVideoPushed(true);
AnalyticsIntegration.instance.EventMoreGamesPushed(true);
AdsManager.FetchIncentivizedAd();
AdsManager.ShowIncentivizedAd();
AdsManager.ShowChartboostInterstitialAd();
//The player closes the ad
Frames(0.05f);
Show("Title, after the menus");

Engine.EndScene();
CloseCall closeCall=Scenes.Game(new Vector3(0,0,42));
AnalyticsIntegration.instance.EventRunStarted("sports car","city");
Frames(4);
Show("Running");
for(int i=0;i<3;i++){
	Engine.Send(closeCall.gameObject,"OnTriggerExit",Scenes.Traffic().GetComponent<Collider>());
	Frames(1);
}
Show("Close calls");
FollowTarget camera=Camera.main.GetComponent<FollowTarget>();
camera.EnterTunnel();
Frames(3);
Console.WriteLine("In the tunnel the camera is at "+camera.transform.position+", turned "+camera.transform.eulerAngles);
camera.ExitTunnel();
Frames(3);
Console.WriteLine("Out of the tunnel the camera is at "+camera.transform.position+", turned "+camera.transform.eulerAngles);
Engine.Send(CarControl.instance.gameObject,"OnCollisionEnter",new Collision{gameObject=Scenes.Traffic()});
Frames(1);
Show("Game over");
GameServicesManager.ShowLeaderboardUI();
GameServicesManager.ShowAchievementsUI();

while(AdsInit.instance.adsCoolDown>0){
	Engine.RunFrame(1);
}
Engine.EndScene();
Scenes.Title();
Frames(1);
Show("Title again");
