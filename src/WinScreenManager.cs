/*
 * Shows the end-of-match screen. It names the side with more round wins in EndGame, colours the
 * two banners in that side's light and dark pair, and after 0.4 s passes each side's win count to
 * its stars animator.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class WinScreenManager : MonoBehaviour {
	
	public static WinScreenManager instance;
	public Color lightBlueColor;
	public Color darkBlueColor;
	public Color lightRedColor;
	public Color darkRedColor;
	public GameObject winScreen;
	public GameObject bannerLight;
	public GameObject bannerDark;
	public Text colorWin;
	public GameObject blueStars;
	public GameObject redStars;
	public int winBleu = 0;
	public int winRouge = 0;


	void Start () {
	
	}
	
	void Awake(){
		instance = this;
	}

	public void WinScreen(){
		winScreen.SetActive (true);
		// Only a strictly higher blue count shows blue, so a tie is shown as a red win.
		if (EndGame.instance.blueWins > EndGame.instance.redWins) {
			colorWin.text = "BLUE WIN";
			ChangeBannerColor (lightBlueColor, darkBlueColor);
			StartCoroutine (ActiveStars (blueStars, EndGame.instance.blueWins));
			StartCoroutine (ActiveStars (redStars, EndGame.instance.redWins));
		} else {
			colorWin.text = "RED  WIN";
			ChangeBannerColor (lightRedColor, darkRedColor);
			StartCoroutine (ActiveStars (redStars, EndGame.instance.redWins));
			StartCoroutine (ActiveStars (blueStars, EndGame.instance.blueWins));
		}

	}

	public void ChangeBannerColor( Color light, Color dark){
		bannerLight.GetComponent<SpriteRenderer> ().color = light;
		bannerDark.GetComponent<SpriteRenderer> ().color = dark;

	}
	
	/// <summary>
	/// Both star coroutines start in the same frame, so the two animators receive their counts
	/// together after the delay.
	/// </summary>
	IEnumerator ActiveStars(GameObject starsColor, int wins){
		yield return new WaitForSeconds (0.4f);
		starsColor.GetComponent<Animator> ().SetInteger ("wins", wins);
	}
}
