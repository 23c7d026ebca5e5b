using UnityEngine;

/// <summary>
/// Scores a close call when a collider tagged Car leaves this trigger.
/// </summary>
public class CloseCall : MonoBehaviour {

	void OnTriggerExit(Collider col){ 
		
		//Get player and traffic car and check the overtaken
		if(col.tag=="Car"){
			
			// The score manager ignores this unless the last sampled speed is high enough.
			ScoreManager.instance.AddCloseCall();
			
		}
	}
}
