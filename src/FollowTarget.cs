using UnityEngine;
using System.Collections;

/// <summary>
/// Follows the target on z only; x and y keep their own values so the tunnel coroutines can change
/// height.
/// </summary>
public class FollowTarget : MonoBehaviour {
	[HideInInspector]public Transform target; //Target where the camera must follow

	public Vector3 offset=new Vector3(0,0,0);

	public Vector3 cameraPosition=new Vector3 (0,6,-5); //Save camera position out of a tunel, in local space
	public Vector3 cameraRotation=new Vector3 (36f,0,0); //Save camera ratation out of a tunel, in local space

	public Vector3 cameraPositionTunnel=new Vector3 (0,4,-5); //Save camera position into a tunel, in local space
	public Vector3 cameraRotationTunnel=new Vector3 (33f,0,0);	//Save camera rotation into a tunel, in local space
	
	/// <summary>
	/// Needs target to be set before the first frame, as it is not null-checked here.
	/// </summary>
	void  LateUpdate (){
		
		//Follow the target
		transform.position=new Vector3(transform.position.x,transform.position.y,target.position.z+offset.z);
	}
     
	//Tunnel help function, to activate when player enter into a tunnel
	public void EnterTunnel(){
		//Rotate camera into a tunnel
		StopCoroutine("RotateMe");
		// Any running transition is stopped first so entering and leaving a tunnel quickly do not
		// fight over the camera.
		StartCoroutine("RotateMe",true);
		StopCoroutine("ChangeCameraPosition");
		StartCoroutine("ChangeCameraPosition",true);
		
	}
	//Tunnel help function, to activate when player exit into a tunnel
	public void ExitTunnel(){
		//Rotate camera out of a tunnel
		StopCoroutine("RotateMe");
		StartCoroutine("RotateMe",false);
		StopCoroutine("ChangeCameraPosition");
		StartCoroutine("ChangeCameraPosition",false);

	}
	
	IEnumerator RotateMe(bool tunnel){
		// Example: 36 minus 33 gives 3 degrees, made negative when entering the tunnel.
		float numAnglesToRotate=cameraRotation.x-cameraRotationTunnel.x;
		
		if(tunnel){
			numAnglesToRotate*=-1;
		}
		
		Quaternion fromAngle = transform.rotation;
		float rotateSeconds=1;
		
		// Relative to the current rotation, so an interrupted transition ends offset from the
		// preset angles.
		Quaternion toAngle=Quaternion.Euler(transform.eulerAngles+new Vector3(numAnglesToRotate,0,0));
		
		for(float t=0f;t<1f;t+=Time.deltaTime/rotateSeconds){
			transform.rotation = Quaternion.Lerp (fromAngle, toAngle, t);
			yield return null;
		}
	}
	
	IEnumerator ChangeCameraPosition(bool tunnel){
		float yObjective=0;
		// Moves 0.1 per frame and stops on the target, whatever the start and target heights.
		float yChangeStep=0.1f;

		if(tunnel){
			yObjective=cameraPositionTunnel.y;
		}else{
			yObjective=cameraPosition.y;
		}
		
		while(!Mathf.Approximately(transform.position.y,yObjective)){	
			transform.position=new Vector3(transform.position.x,Mathf.MoveTowards(transform.position.y,yObjective,yChangeStep),transform.position.z);
			yield return 0;
		}
	}
}
