/*
 * Deactivates or destroys its object time seconds after each enable, depending on OnlyDeactivate.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class DestroyEffect : MonoBehaviour {
	
	public float time; //Time
	public bool OnlyDeactivate; //Only deactivate, do not destroy
	
	void OnEnable(){
		StartCoroutine ("CheckIfAlive");
	}
	
	IEnumerator CheckIfAlive () {
		
		while(true){
			
			yield return new WaitForSeconds(time);
			if(OnlyDeactivate){
				gameObject.SetActive(false);
			}else{
				Destroy(gameObject);
			}
			
			// Ends the loop after one pass, so the coroutine acts only once.
			break;
		}
	}
}
