/*
 * Keeps a single instance alive across scene loads; only that first instance calls
 * GameServicesManager.Start.
 */
using UnityEngine;

namespace Assets.Scripts {
	public class GameServices : MonoBehaviour {

		public static GameServices instance;

		void Awake () {
			//Don't destroy this object
			if(instance!=null && instance!=this){
				Destroy(gameObject);
			}else{
				instance=this;
				DontDestroyOnLoad(gameObject);

				//Start call function
				GameServicesManager.Start();
			}
        }
	}
}
