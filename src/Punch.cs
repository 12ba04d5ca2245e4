/*
 * Acts as a fist trigger: when it touches the collider named like its enemy, it spawns a bang,
 * plays a hit sound, takes GameManager's damage off that head's life in PlayerPrefs, and knocks
 * the head back briefly.
 */
using UnityEngine;
using System.Collections;

public class Punch : MonoBehaviour {

	public GameObject enemy;
	public GameObject bang;
	private float soundPitch = 1;

	void OnTriggerEnter(Collider col) {
		// The match is by name, not by object reference, so any collider with the same name counts
		// as a hit.
		if(col.name == enemy.name) {
			Hit (enemy);
		}
	}

	void Hit(GameObject playerHitted){
		if (playerHitted.name == "HeadPlayer2") {
			// Player 2's bang sits above it at y 0.95 unrotated; Player 1's sits below at -0.95,
			// turned 180°.
			Instantiate(bang, new Vector3(Random.Range(0.05f, -0.05f) + playerHitted.transform.position.x, 0.95f, -1.6f), Quaternion.Euler(0, 0, 0));
			PlayerPrefs.SetInt ("Player2Life", PlayerPrefs.GetInt("Player2Life") - GameManager.instance.damage);
			if(GetComponent<AudioSource>() != null){
				// With soundPitch 1, each hit plays at a pitch between 1 and 1.2.
				GetComponent<AudioSource>().pitch = Random.Range(soundPitch, soundPitch + 0.2f);
				GetComponent<AudioSource>().Play();
			}
			StartCoroutine(GetHit(playerHitted, 0.3f));
		} if (playerHitted.name == "HeadPlayer1") {
			Instantiate(bang, new Vector3(Random.Range(0.05f, -0.05f) + playerHitted.transform.position.x, -0.95f, -1.6f), Quaternion.Euler(0, 0, 180f));
			PlayerPrefs.SetInt ("Player1Life", PlayerPrefs.GetInt ("Player1Life") - GameManager.instance.damage);
			if(GetComponent<AudioSource>() != null){
				GetComponent<AudioSource>().pitch = Random.Range(soundPitch, soundPitch + 0.2f);
				GetComponent<AudioSource>().Play();
			}
			StartCoroutine(GetHit(playerHitted, -0.3f));
		}
	}

	/// <summary>
	/// The head moves by distanceKnockback on y and, 0.1 s later, moves back by the same amount
	/// from wherever it is then. Player 2 is pushed +0.3 and Player 1 -0.3.
	/// </summary>
	IEnumerator GetHit(GameObject playerHitted, float distanceKnockback){
		playerHitted.transform.position = new Vector3 (playerHitted.transform.position.x, playerHitted.transform.position.y + distanceKnockback, playerHitted.transform.position.z);
		yield return new WaitForSeconds (0.1f);
		playerHitted.transform.position = new Vector3 (playerHitted.transform.position.x, playerHitted.transform.position.y-distanceKnockback, playerHitted.transform.position.z);
	}
}
