using UnityEngine;

/// <summary>
/// The player car: drives at its speed while the game is playing and ends the game when it hits a car.
/// </summary>
public class CarControl : MonoBehaviour {

	public static CarControl instance;

	public Vector3 speed; //In meters per second

	private Rigidbody rigidbodyObj;

	void Awake () {
		instance=this;
		rigidbodyObj=gameObject.GetComponent<Rigidbody>();
	}

	void FixedUpdate (){
		if(GameController.instance.gameState==GameController.GameState.playing){
			rigidbodyObj.MovePosition (rigidbodyObj.position+speed*Time.deltaTime);
		}
	}

	//Crash with the traffic
	void OnCollisionEnter(Collision col){
		if(col.gameObject.tag=="Car" && GameController.instance.gameState==GameController.GameState.playing){
			GameController.instance.GameOver();
		}
	}
}
