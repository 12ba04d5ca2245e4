using UnityEngine;

public class EndGame : MonoBehaviour {

	public static EndGame instance;
	public GameObject player1;
	public GameObject player2;
	// Player 1 is blue and player 2 red.
	public int blueWins;
	public int redWins;

	void Awake () {
		instance = this;
	}

	public void EndFight(bool end){
		StartFightManager.instance.fightOnPause = end;
	}

	public void EndMatch(){
		// Both life bars call this every frame while a life is 0; the pause makes a knockout count once.
		if (StartFightManager.instance.fightOnPause)
			return;
		if (PlayerPrefs.GetInt ("Player1Life") == 0)
			redWins++;
		else
			blueWins++;
		EndFight (true);
		if (blueWins == 2 || redWins == 2)
			WinScreenManager.instance.WinScreen ();
		else
			StartCoroutine (StartFightManager.instance.StartTimer ());
	}
}
