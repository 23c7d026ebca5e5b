/*
 * Moves its rigidbody forward along z at a constant 10 km/h each physics step.
 */
using UnityEngine;

public class PlayerTitle : MonoBehaviour {
	
	private float carSpeed=10f;
	
	private Vector3 speed;
	
	private Rigidbody rigidbodyObj;


	void Awake () {
		
		//convert from km/h to m/s
		carSpeed=carSpeed/3.6f;
		
		speed=new Vector3(0,0,carSpeed);
		
		rigidbodyObj=gameObject.GetComponent<Rigidbody>();
	}

	
	void  FixedUpdate (){
		
		rigidbodyObj.MovePosition (rigidbodyObj.position+speed*Time.deltaTime);


	}
	
	
	
	
}
