using UnityEngine;

public class ButtonManager : MonoBehaviour {

	public Vector3 oScale;
	public GameObject text;

	void Start () {
		if(text != null)
			oScale = text.transform.localScale;
		else
			oScale = this.gameObject.transform.localScale;
	}

	/// <summary>
	/// Each press multiplies the scale by 1.1 and each release divides it by 1.1.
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
