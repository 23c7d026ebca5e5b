/*
 * Turns a run's figures into the strings of the UI texts, and shows the game over window and the
 * rate us dialog by activating them. It keeps no state of its own beyond the static instance set
 * in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the run on the UI texts, the game over window and the rate us dialog.
/// </summary>
public class UIManager : MonoBehaviour {

	public static UIManager instance;

	//Texts while playing
	public Text scoreText;
	public Text highSpeedTimeText;
	public Text closeCallComboText;
	public Text closeCallText;

	//Game over window and its texts
	public GameObject gameOverWindow;
	public Text gameOverScoreText;
	public Text gameOverDistanceText;
	public Text gameOverCloseCallsText;
	public Text gameOverHighSpeedTimeText;
	public Text scoreCashText;
	public Text closeCashText;
	public Text highspeedCashText;
	public Text totalCashText;
	public Text accountCashText;

	public GameObject rateUsDialog;

	void Awake () {
		instance=this;
	}

	public void UpdateScore(float score){
		// Halves round to the even integer, so 12.5 shows as 12.
		scoreText.text=Mathf.RoundToInt(score).ToString();
	}
	public void UpdateHighSpeedTime(float time){
		// One decimal, in the current culture's format: 3.14 shows as 3.1 s.
		highSpeedTimeText.text=time.ToString("0.0")+" s";
	}
	public void UpdateCloseCallCombo(int combo){
		closeCallComboText.text="x"+combo;
	}
	public void UpdateCloseCall(int points){
		closeCallText.text="+"+points;
	}

	/// <summary>
	/// Each cash figure is shown exactly as given; nothing is summed or checked here.
	/// </summary>
	public void ShowGameOverWindow(float score,float distance,int totalCloseCalls,float totalTimeOnHighSpeed,int scoreCash,int closeCash,int highspeedCash,int totalCash,int accountCash){
		gameOverScoreText.text=Mathf.RoundToInt(score).ToString();
		gameOverDistanceText.text=Mathf.RoundToInt(distance)+" m";
		gameOverCloseCallsText.text=totalCloseCalls.ToString();
		gameOverHighSpeedTimeText.text=totalTimeOnHighSpeed.ToString("0.0")+" s";
		scoreCashText.text=scoreCash.ToString();
		closeCashText.text=closeCash.ToString();
		highspeedCashText.text=highspeedCash.ToString();
		totalCashText.text=totalCash.ToString();
		accountCashText.text=accountCash.ToString();
		gameOverWindow.SetActive(true);
	}

	public void ShowRateUsDialog(){
		rateUsDialog.SetActive(true);
	}
}
