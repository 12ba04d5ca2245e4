/*
 * Runs the countdown at the start of each round and keeps both lives at 100 until the fight
 * begins.
 */
using UnityEngine;
using System.Collections;

public class StartFightManager : MonoBehaviour {

	public static StartFightManager instance;
	public GameObject[] objectsToEnable;
	public GameObject startTimer;
	public bool fightOnPause;

	void Awake () {
		instance = this;
	}
		
	// Use this for initialization
	void Start () {

		AdsController.showAdsTime--;

		StartCoroutine (StartTimer ());
	}
	
	void Update () {
		// While paused, lives are reset every frame, so hits landed during the countdown have no
		// lasting effect.
		if(fightOnPause){
			PlayerPrefs.SetInt ("Player1Life", 100);
			PlayerPrefs.SetInt ("Player2Life", 100);
		}
	}

	public void StartFight(){
		startTimer.SetActive (false);
		EndGame.instance.EndFight (false);
		fightOnPause = false;
	}

	/// <summary>
	/// Sets EndRound on both animators, calls EndFight(true) and shows the timer. After 3.2 s it
	/// clears EndRound, and after 0.8 s more it starts the fight, 4 s in total.
	/// </summary>
	public IEnumerator StartTimer(){
		EndGame.instance.player1.GetComponent<Animator>().SetBool("EndRound", true);
		EndGame.instance.player2.GetComponent<Animator>().SetBool("EndRound", true);
		EndGame.instance.EndFight (true);
		startTimer.SetActive(true);
		yield return new WaitForSeconds(3.2f);
		EndGame.instance.player1.GetComponent<Animator>().SetBool("EndRound", false);
		EndGame.instance.player2.GetComponent<Animator>().SetBool("EndRound", false);
		yield return new WaitForSeconds(0.8f);
		StartFight ();
	}
}
