using System;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using Heyzap;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

//Each test starts from a clean world, cleared saved data and fresh stand-ins, and reads what they log
public abstract class World {
	protected readonly StringWriter log = new StringWriter();

	protected World() {
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		Social.localUser = new LocalUser();
		Social.scores.Clear();
		Social.achievements.Clear();
		HZVideoAd.ad.cached = HZInterstitialAd.ad.cached = HZIncentivizedAd.ad.cached = false;
		HZInterstitialAd.chartboostCached.Clear();
		AdsManager.isStarted = false;
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Console.SetOut(log);
	}

	protected static void Frames(int count, float seconds = 0.1f) {
		for (int i = 0; i < count; i++) Engine.RunFrame(seconds);
	}

	//The title scene's first frame, then the game scene at this speed in m/s
	protected static CloseCall Run(float speed) {
		Scenes.Title();
		Frames(1);
		Engine.EndScene();
		return Scenes.Game(new Vector3(0, 0, speed));
	}

	protected static void Pass(CloseCall closeCall) {
		Engine.Send(closeCall.gameObject, "OnTriggerExit", Scenes.Traffic().GetComponent<Collider>());
	}

	protected static void Crash() {
		Engine.Send(CarControl.instance.gameObject, "OnCollisionEnter", new Collision { gameObject = Scenes.Traffic() });
	}

	protected int Count(string text) {
		return Regex.Matches(log.ToString(), Regex.Escape(text)).Count;
	}

	protected static string Day(int days) {
		return DateTime.Today.AddDays(days).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
	}
}
