/*
 * Handles the win-screen buttons by GameObject name: replay the current scene, return to Title, or
 * share a screenshot. Sharing hides some HUD objects and shows others, waits for the frame to
 * finish, captures the screen above photoSize.y and restores the HUD. It then saves a timestamped
 * PNG to persistent storage and, outside the editor, opens an Android share chooser for it.
 * isProcessing stops a second share coroutine from starting while one runs.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System;

public class WinScreenButton : ButtonManager {
		
	bool isProcessing ;
	string textPicture;
	string titlePicture;
	string shareText;

	public GameObject[] hideGOs;
	public GameObject[] showGOs;

	public Rect photoSize;
	
	void Awake(){
		textPicture =  "Boxing Robots";
		titlePicture = "Boxing Robots";
		shareText = "Boxing Robots";
	}
		
	void OnMouseDown(){
		Click (true);
	}
	
	void OnMouseUp(){
		Click(false);
		switch(this.gameObject.name) {
		case "PLAY AGAIN":
			Application.LoadLevel(Application.loadedLevel);
			break;
		case "MENU":
			Application.LoadLevel("Title");
			break;
		case "SHARE":
			HideShowHUD(false);
			if(!isProcessing){
				StartCoroutine(ShareScreenshot());
			}
			break;
		}
	}

	/// <summary>
	/// Passing false hides hideGOs and shows showGOs, and true reverses both. Only a Text is
	/// toggled if there is one, otherwise a SpriteRenderer; objects with neither are left
	/// untouched.
	/// </summary>
	public void HideShowHUD(bool enabled){
		foreach (GameObject GO in hideGOs) {
			if(GO.GetComponent<UnityEngine.UI.Text>()!= null)
				GO.GetComponent<UnityEngine.UI.Text> ().enabled = enabled;
			else if(GO.GetComponent<SpriteRenderer>()!= null)
				GO.GetComponent<SpriteRenderer> ().enabled = enabled;
				
		}
		foreach (GameObject GO in showGOs) {
			if(GO.GetComponent<UnityEngine.UI.Text>()!= null)
				GO.GetComponent<UnityEngine.UI.Text> ().enabled = !enabled;
			else if(GO.GetComponent<SpriteRenderer>()!= null)
				GO.GetComponent<SpriteRenderer> ().enabled = !enabled;
		}
	}

	public IEnumerator ShareScreenshot() 
	{
		isProcessing = true;
		// Waiting for the end of the frame makes ReadPixels capture a fully rendered frame that
		// already has the HUD swap applied.
		yield return new WaitForEndOfFrame();
		
		// The capture keeps the full width and drops photoSize.y rows from the bottom; for
		// example, a screen 1920 high with y 200 yields 1720 rows.
		Texture2D screenTexture = new Texture2D(Screen.width, Screen.height - (int)photoSize.y, TextureFormat.RGB24, true);
		screenTexture.ReadPixels(new Rect ((int)photoSize.x, (int)photoSize.y, Screen.width, Screen.height - (int)photoSize.y), 0, 0);
		screenTexture.Apply();

		print("picture");
		HideShowHUD(true);


		byte[] dataToSave = screenTexture.EncodeToPNG();
		// Only the encoded bytes are needed after this, so the texture is freed immediately.
		Destroy(screenTexture);
		// The name has one-second resolution, so two shares within the same second write to the
		// same path.
		string destination = System.IO.Path.Combine(Application.persistentDataPath, System.DateTime.Now.ToString("yyyy-MM-dd-HHmmss") + ".png");
		System.IO.File.WriteAllBytes(destination, dataToSave);
		
		if(!Application.isEditor)
		{
			AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
			AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
			intentObject.Call<AndroidJavaObject>("setAction",intentClass.GetStatic<string>("ACTION_SEND"));
			AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
			// Other apps can't read a file in the app's own storage, so it is shared as a content URI
			// from the file provider that Plugins/Android declares, with a read grant.
			AndroidJavaClass fileProviderClass = new AndroidJavaClass("androidx.core.content.FileProvider");
			// The authority string must match the one the provider declares, or getUriForFile
			// cannot resolve the file.
			AndroidJavaObject uriObject = fileProviderClass.CallStatic<AndroidJavaObject>("getUriForFile", currentActivity, Application.identifier + ".fileprovider", new AndroidJavaObject("java.io.File", destination));
			intentObject.Call<AndroidJavaObject>("putExtra",intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
			intentObject.Call<AndroidJavaObject>("addFlags", intentClass.GetStatic<int>("FLAG_GRANT_READ_URI_PERMISSION"));
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), textPicture);
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), titlePicture);			
			intentObject.Call<AndroidJavaObject>("setType","image/png");
			AndroidJavaObject jChooser = intentClass.CallStatic<AndroidJavaObject>("createChooser",intentObject, shareText);
			currentActivity.Call("startActivity", jChooser);
		}
		// The flag is cleared as soon as the chooser is launched, not when the user finishes
		// sharing.
		isProcessing = false;
	}
	
}
