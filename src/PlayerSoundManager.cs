using UnityEngine;

/// <summary>
/// The player car's engine sound, which lives with the car in the game scene.
/// </summary>
public class PlayerSoundManager : MonoBehaviour {

	private AudioSource audioSource;

	public static PlayerSoundManager instance;

	void Awake () {
		instance=this;
		audioSource=gameObject.GetComponent<AudioSource>();
	}

	void Start () {
		Play();
	}

	//Play the engine, only when the sound is enabled
	public void Play(){
		if(GameData.GetSound()){
			audioSource.Play();
		}
	}
	public void Pause(){
		audioSource.Pause();
	}
}
