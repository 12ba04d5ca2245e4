using UnityEngine;

public class GameManager : MonoBehaviour {

	public static GameManager instance;
	// What one hit takes off a life of 100; only an exact zero ends a round, so it must divide 100.
	public int damage = 10;

	void Awake () {
		instance = this;
	}
}
