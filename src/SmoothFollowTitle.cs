using UnityEngine;

/// <summary>
/// Title camera that sits a set distance behind the target along cameraRotation, with smoothed
/// height.
/// </summary>
public class SmoothFollowTitle : MonoBehaviour {
	
	public Transform target;	
	public float distance = 10.0f;
	public float height = 5.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	public Vector3 cameraRotation;
	
	void  LateUpdate (){
		
		if(target==null){
			return;
		}

		// Calculate the wanted and current height
		float wantedHeight = target.position.y + height;
		float currentHeight = transform.position.y;
		
		// Only height is damped; horizontal position snaps to the target each frame.
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		Quaternion currentRotation=Quaternion.Euler(cameraRotation);
		
		// Set the position of the camera 
		transform.position = target.position;
		// Offset backwards along the rotated forward axis, 10 units by default.
		transform.position -= currentRotation * Vector3.forward * distance;
		
		// Set the height of the camera
		transform.position=new Vector3(transform.position.x,currentHeight,transform.position.z);

		// Looking at the target after the height change keeps it centred.
		transform.LookAt(target);
	}
}
