/*
 * Every frame, the bar on the object named LifeBarP1 or LifeBarP2 shows that player's PlayerPrefs
 * life as a fraction of 100, and either life at zero ends the match.
 */
using UnityEngine;
using UnityEngine.UI;

public class LifeBar : MonoBehaviour
{		
	void Start () {
		PlayerPrefs.SetInt("Player1Life", 100);	
		PlayerPrefs.SetInt("Player2Life", 100);	
	}
	
	void Update () 
	{
		if(this.gameObject.name == "LifeBarP1")
		{
		
			// A life of 75 gives a bar size of 0.75.
			GetComponent<Scrollbar>().size = PlayerPrefs.GetInt("Player1Life") / 100f;
		}

		if(this.gameObject.name == "LifeBarP2")
		{
		
			GetComponent<Scrollbar>().size = PlayerPrefs.GetInt("Player2Life") / 100f;
		}

		if(PlayerPrefs.GetInt("Player1Life") == 0 || PlayerPrefs.GetInt("Player2Life") == 0)
		{
			EndGame.instance.EndMatch();
		}
	}
}
