using UnityEngine;

/// <summary>
/// Keeps a static handle to the options panel. While the panel is active, Update turns off the
/// colliders of the three Title-scene buttons every frame, so they cannot be clicked through it.
/// Exit turns them back on before hiding the panel.
/// </summary>
public class OptionPanel : MonoBehaviour {

	public static OptionPanel instance;
	public GameObject[] colliderToDisable;

	void Awake () {
		instance = this;
	}

	void Update () {
		DisableCollider (false);
	}

	public void DisableCollider(bool enabled){
	
		//Scene name
		string loadedLevelName = Application.loadedLevelName;

		if (loadedLevelName == "Title") {
			colliderToDisable[0] = GameObject.Find("Button/Title/Play");
			colliderToDisable[1] = GameObject.Find("Button/Title/Option");
			colliderToDisable[2] = GameObject.Find("Button/Title/Canvas/Infos");
			foreach(GameObject go in colliderToDisable)
				go.GetComponent<BoxCollider2D>().enabled = enabled;
		}

	}
}
