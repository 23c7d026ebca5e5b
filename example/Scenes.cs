/*
 * Builds the objects of the title and game scenes in code, with the fields a scene would set.
 * AddComponent on an active object runs Awake and OnEnable at once, but Start waits for the next
 * RunFrame. So a field set after AddComponent is seen by Start but not by Awake. Texts finds
 * UIManager's Text fields by reflection, so Game can fill them and Program can print them.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The objects that the game's scenes hold, created as the engine creates them when a scene loads,
/// with their inspector fields set.
/// </summary>
public static class Scenes {

	//Title scene, with the persistent objects that the first load keeps
	public static void Title(){
		new GameObject("AdsInit").AddComponent<AdsInit>();
		new GameObject("Analytics").AddComponent<AnalyticsIntegration>();
		new GameObject("GameServices").AddComponent<Assets.Scripts.GameServices>();
		new GameObject("NumPlaysData").AddComponent<NumPlaysData>();
		GameObject sound=new GameObject("SoundManager");
		sound.AddComponent<AudioSource>();
		SoundManager soundManager=sound.AddComponent<SoundManager>();
		// These are set after SoundManager's Awake has already run, so only its Start and later
		// calls see these clips.
		soundManager.clipButton=new AudioClip{name="button"};
		soundManager.clipCrash=new AudioClip{name="crash"};
		GameObject music=new GameObject("Music");
		music.AddComponent<AudioSource>();
		music.AddComponent<MusicSoundManager>();

		GameObject car=new GameObject("Car");
		car.AddComponent<Rigidbody>();
		car.AddComponent<PlayerTitle>();
		GameObject camera=Camera("TitleCamera");
		SmoothFollowTitle follow=camera.AddComponent<SmoothFollowTitle>();
		follow.target=car.transform;
		follow.cameraRotation=new Vector3(20,0,0);
		camera.AddComponent<InvertCamera>();
		camera.AddComponent<TakeScreenshot>();
		new GameObject("AdsTitle").AddComponent<AdsTitle>();
		Settings settings=new GameObject("Settings").AddComponent<Settings>();
		// Settings.Start runs in the next frame and toggles these two buttons from
		// Social.localUser.authenticated, so both must be set before any frame runs.
		settings.signInButton=new GameObject("SignInButton");
		settings.signOutButton=new GameObject("SignOutButton");
	}

	//Game scene; returns the road's close call trigger
	public static CloseCall Game(Vector3 speed){
		// GameController.Start reads CarControl.instance and Camera.main's FollowTarget, which are
		// made further down. This works only because Start waits for the next frame.
		new GameObject("GameController").AddComponent<GameController>();
		new GameObject("ScoreManager").AddComponent<ScoreManager>();
		UIManager ui=new GameObject("UI").AddComponent<UIManager>();
		foreach(FieldInfo field in Texts()){
			// Each public Text field gets its own Text, named after the field, so a new Text field
			// in UIManager is filled without changing this code.
			field.SetValue(ui,new GameObject(field.Name).AddComponent<Text>());
		}
		ui.gameOverWindow=Inactive("GameOverWindow");
		ui.rateUsDialog=Inactive("RateUsDialog");

		GameObject player=new GameObject("Player");
		player.AddComponent<Rigidbody>();
		// Speed is in metres per second: (0,0,42) moves the car 0.84 m in each 0.02 s FixedUpdate.
		player.AddComponent<CarControl>().speed=speed;
		player.AddComponent<AudioSource>();
		player.AddComponent<PlayerSoundManager>();
		GameObject camera=Camera("GameCamera");
		camera.transform.position=new Vector3(0,6,-5);
		camera.transform.rotation=Quaternion.Euler(new Vector3(36,0,0));
		camera.AddComponent<FollowTarget>();

		// Components added while the object is inactive wait for SetActive(true) to run Awake, so
		// DestroyEffect wakes with time already at 2.
		GameObject effect=Inactive("Effect");
		effect.AddComponent<DestroyEffect>().time=2;
		effect.SetActive(true);
		return new GameObject("CloseCall").AddComponent<CloseCall>();
	}

	//A traffic car
	public static GameObject Traffic(){
		// CarControl ends the game only on a collision with an object tagged Car.
		GameObject car=new GameObject("Traffic"){tag="Car"};
		car.AddComponent<Collider>();
		return car;
	}

	//The UI texts that the inspector sets on UIManager
	public static FieldInfo[] Texts(){
		return typeof(UIManager).GetFields().Where(field => field.FieldType==typeof(Text)).ToArray();
	}

	static GameObject Camera(string name){
		// Camera.main returns the first active object with this tag, so the title camera must be
		// destroyed before the game camera is found.
		GameObject camera=new GameObject(name){tag="MainCamera"};
		camera.AddComponent<Camera>();
		return camera;
	}

	static GameObject Inactive(string name){
		GameObject inactive=new GameObject(name);
		inactive.SetActive(false);
		return inactive;
	}
}
