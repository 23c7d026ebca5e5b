using UnityEngine;

/// <summary>
/// Runs the game scene: playing from the start until the player car crashes.
/// </summary>
public class GameController : MonoBehaviour {

	public enum GameState {playing,gameOver}

	public static GameController instance;

	[HideInInspector] public GameState gameState=GameState.playing; //The game scene starts playing

	void Awake () {
		instance=this;
	}

	void Start () {
		//The camera follows the player car
		Camera.main.GetComponent<FollowTarget>().target=CarControl.instance.transform;
	}

	//Stop playing, play the crash and show the game over screen
	public void GameOver(){
		gameState=GameState.gameOver;
		SoundManager.instance.PlayClipCrash();
		ScoreManager.instance.SetGameOver();
	}
}
