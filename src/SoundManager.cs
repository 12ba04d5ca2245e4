/*
 * Keeps one music object alive across scene loads and applies the saved volume of 0 or 1 to the
 * AudioListener. It starts one random track, and in the two game scenes fades every track from 1
 * to 0.2 over the first second after the scene loads.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	public static SoundManager instance;
	public GameObject[] sounds;
	private static bool created = false;
	public int randomNumber;

	public Sprite soundOn;
	public Sprite soundOff;

	public float sound;
	public float sound2;

	void Awake(){
		instance = this;
		// The static flag makes copies that appear in later scene loads destroy themselves.
		if (!created) {
			DontDestroyOnLoad(this.gameObject);
			created = true;
		}else{
			Destroy(this.gameObject);
		}
		if (PlayerPrefs.GetFloat ("SoundVolume") == 0f) {
			AudioListener.volume = PlayerPrefs.GetFloat ("SoundVolume");
		} else if (PlayerPrefs.GetFloat ("SoundVolume") == 1f) {
			AudioListener.volume = PlayerPrefs.GetFloat ("SoundVolume");
		}
	}
	
	// Use this for initialization
	void Start () {
		PlayASong ();
	}
	
	// Update is called once per frame
	void Update () {
		if (Application.loadedLevelName == "GamePVCPU" || Application.loadedLevelName == "GamePVP") {
			foreach(GameObject go in sounds){
				// Lerp clamps its time argument to 1, so the volume is 0.6 at 0.5 s and stays at
				// 0.2 from 1 s on.
				go.GetComponent<AudioSource>().volume = Mathf.Lerp(1, 0.2f, Time.timeSinceLevelLoad);
			}
		} else {
			foreach(GameObject go in sounds){
				go.GetComponent<AudioSource>().volume = 1;
			}
		}
	}

	public void PlayASong () {
		randomNumber = Random.Range (0, sounds.Length);
		sounds [randomNumber].GetComponent<AudioSource> ().Play ();

	}
}
