/*
 * Drives one options-panel button, chosen by its GameObject name: it closes the panel, toggles
 * sound, or saves a difficulty preset to PlayerPrefs and moves a coloured marker line to that
 * preset. On load it restores the sound icon and the marker from the saved preferences. A press
 * enlarges the label, or the button itself if there is no label, and the release shrinks it back.
 */
using UnityEngine;

public class OptionButton : MonoBehaviour {

	public static OptionButton instance;
	public GameObject greenLine;
	public GameObject soundIcon;
	public Vector3 oScale;
	public GameObject text;

	void Awake(){
		instance = this;
		// Only the exact values 0 and 1 change the icon; any other saved volume leaves the sprite
		// as it is.
		if (PlayerPrefs.GetFloat("SoundVolume") == 0f) {
			soundIcon.GetComponent<SpriteRenderer> ().sprite = SoundManager.instance.soundOff;
		} else if (PlayerPrefs.GetFloat ("SoundVolume") == 1) {
			soundIcon.GetComponent<SpriteRenderer> ().sprite = SoundManager.instance.soundOn;
		}
	}

	void Start () {
		if(text!= null)
			oScale = text.transform.localScale;
		else
			oScale = this.gameObject.transform.localScale;
		// These exact float checks match only the PunchMin values that SetDifficulty stores for
		// the three presets, so the marker is restored only for one of those presets.
		if (PlayerPrefs.GetFloat ("PunchMin") == 0.1f) {
			MoveGreenLine (new Vector3 (0f, -2.42f, 0f), new Color (0.4078431f, 0.6627451f, 0.2627451f));
		}
		if (PlayerPrefs.GetFloat ("PunchMin") == 0.05f) {
			MoveGreenLine (new Vector3 (0f, -3.13f, 0f), new Color (1f, 0.4745098f, 0f));
		}
		if (PlayerPrefs.GetFloat ("PunchMin") == 0.025f) {
			MoveGreenLine (new Vector3 (0f, -3.88f, 0f), new Color (1f, 0f, 0f));
		}
	}
	
	void OnMouseDown(){
		print(this.gameObject.name);
		Click (true);
	}

	void OnMouseUp(){
		// The branch comes from the GameObject name, so renaming a button in the scene silently
		// removes its action.
		switch(this.gameObject.name) {
			case "Exit":            
				OptionPanel.instance.DisableCollider(true);
				OptionPanel.instance.gameObject.SetActive(false);
				break;
			case "Time":
			break;
			case "Sound":
				SetVolume();
				break;
			case "Normal":
				SetDifficulty(0.1f, 0.5f, 0.15f, 0.5f, 1);
				MoveGreenLine (new Vector3(0f, -2.42f, 0f), new Color( 0.4078431f , 0.6627451f , 0.2627451f));
				break;
			case "Medium":
				SetDifficulty(0.05f, 0.25f, 0.1f, 0.25f, 2);
				MoveGreenLine(new Vector3(0f, -3.13f, 0f), new Color(1f,0.4745098f,0f));
				break;
			case "Hard":
				SetDifficulty(0.025f, 0.1f, 0.05f, 0.1f, 3);
				MoveGreenLine(new Vector3(0f, -3.88f, 0f), new Color(1f,0f,0f));                
				break;
			}
		Click(false);
	}

	/// <summary>
	/// All five values go to PlayerPrefs; punchSpeed is saved as a float even though the presets
	/// pass 1, 2 and 3.
	/// </summary>
	public void SetDifficulty(float punchMin, float punchMax, float moveMin, float moveMax, float punchSpeed){
		PlayerPrefs.SetFloat ("PunchMin", punchMin);
		PlayerPrefs.SetFloat ("PunchMax", punchMax);
		PlayerPrefs.SetFloat ("MoveMin", moveMin);
		PlayerPrefs.SetFloat ("MoveMax", moveMax);
		PlayerPrefs.SetFloat ("PunchSpeed", punchSpeed);
	}

	void MoveGreenLine(Vector3 pos, Color color){
		greenLine.transform.position = pos;
		// The three-argument Color sets alpha to 1, so any transparency in the passed colour is
		// dropped.
		greenLine.GetComponent<SpriteRenderer>().color = new Color(color.r,color.g,color.b);
	}

	/// <summary>
	/// Flips the volume between 1 and 0 and updates the listener and the icon together; a stored
	/// value other than 0 or 1 is left unchanged.
	/// </summary>
	public void SetVolume() {
		if (PlayerPrefs.GetFloat ("SoundVolume") == 1) {
			PlayerPrefs.SetFloat ("SoundVolume", 0f);
			AudioListener.volume = PlayerPrefs.GetFloat ("SoundVolume");
			soundIcon.GetComponent<SpriteRenderer> ().sprite = SoundManager.instance.soundOff;
		} else if (PlayerPrefs.GetFloat ("SoundVolume") == 0) {
			PlayerPrefs.SetFloat ("SoundVolume", 1f);
			AudioListener.volume = PlayerPrefs.GetFloat ("SoundVolume");
			soundIcon.GetComponent<SpriteRenderer> ().sprite = SoundManager.instance.soundOn;
		}
	}

	/// <summary>
	/// oScale holds the current scale, so a press followed by a release returns it to the start,
	/// for example 1 → 1.1 → 1. This depends on Start capturing the scale before the first press.
	/// </summary>
	public void Click(bool down) {
		float a = 1.1f;
		if (down) {
			oScale = new Vector3 (oScale.x * a, oScale.y * a, oScale.z * a);
		} else {
			oScale = new Vector3 (oScale.x / a, oScale.y / a, oScale.z / a);
		}
		if(text != null)
			text.transform.localScale = oScale;
		else
			this.gameObject.transform.localScale = oScale;
	}
}
