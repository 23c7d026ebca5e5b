/*
 * Keeps one persistent sound player that reads the saved sound toggle and volume on start, and
 * plays button and crash clips.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	public bool soundEnabled;

	public AudioClip clipButton;
	public AudioClip clipCrash;

	[HideInInspector]
	public AudioSource audioSource;

	public static SoundManager instance;

	void Awake () {
		
		//Don't destroy this object
		if(instance!=null && instance!=this){
			Destroy(gameObject);
		}else{
			instance=this;
			DontDestroyOnLoad(gameObject);
			
			//Get the audiosource
			audioSource=gameObject.GetComponent<AudioSource>();
		}
		
	}

	void Start () {
		//Enable/disable sound
		soundEnabled=GameData.GetSound();

		//Volume
		float volume=GameData.GetSoundVolume();
		audioSource.volume=volume;
	}

	public void PlayClipButton(){
		PlayClip(clipButton);
	}
	public void PlayClipCrash(){
		PlayClip(clipCrash);
	}

	//Play an audio clip
	void PlayClip(AudioClip clip){
		//Play clip
		if(soundEnabled && clip!=null){
			// A missing clip or disabled sound plays nothing; otherwise a one-shot source is
			// placed at the main camera.
			AudioSource.PlayClipAtPoint(clip,Camera.main.transform.position);
		}
	}

}
