using UnityEngine;

/// <summary>
/// The music. Survives scene loads; a duplicate created by a reloaded scene destroys itself in Awake.
/// </summary>
public class MusicSoundManager : MonoBehaviour {

	[HideInInspector]
	public AudioSource audioSource;

	public static MusicSoundManager instance;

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
		Play();
	}

	//Play the music, only when the sound is enabled
	public void Play(){
		if(GameData.GetSound()){
			audioSource.Play();
		}
	}
	public void Pause(){
		audioSource.Pause();
	}
}
