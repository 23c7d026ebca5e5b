using UnityEngine;

/// <summary>
/// Settings screen: shows the sign in button, or the sign out button when signed in.
/// </summary>
public class Settings : MonoBehaviour {

	public static Settings instance;

	public GameObject signInButton;
	public GameObject signOutButton;

	void Awake () {
		instance=this;
	}

	void Start () {
		SetGoogleAuthenticatedStatus();
	}

	public void SetGoogleAuthenticatedStatus(){
		bool authenticated=Social.localUser.authenticated;
		signInButton.SetActive(!authenticated);
		signOutButton.SetActive(authenticated);
	}
}
