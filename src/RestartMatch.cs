using UnityEngine;

public class RestartMatch : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown(){
		// Any press on this object returns to the title scene.
		Application.LoadLevel ("Title");
	}
}
