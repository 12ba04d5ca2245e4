/*
 * Base class that turns touches landing on this object's 2D collider into virtual down, up and
 * drag callbacks for subclasses to override.
 */
using UnityEngine;

public class TouchesSystem : MonoBehaviour {

	[HideInInspector]
	public Vector3 wp;
	[HideInInspector]
	public Vector2 touchPos;
	[HideInInspector]
	public int fingerCount;

	void Update() {
		if(Input.touches.Length <= 0) {		} else {
			for(int i=0;i<Input.touchCount;i++) {
				wp = Camera.main.ScreenToWorldPoint(Input.GetTouch(i).position);
				touchPos = new Vector2(wp.x, wp.y);

				// OverlapPoint reports a single collider, so where colliders overlap, only the one
				// it returns receives the callback.
				if(this.gameObject.GetComponent<Collider2D>() == Physics2D.OverlapPoint(touchPos)) {
					if(Input.GetTouch(i).phase == TouchPhase.Began) {
						OnTouchDown();
					} if(Input.GetTouch(i).phase == TouchPhase.Ended) {
						OnTouchUp();
					} if(Input.GetTouch(i).phase == TouchPhase.Moved || Input.GetTouch(i).phase == TouchPhase.Stationary) {
						OnTouchDrag();
					}
				}
			}
		}
	}
	
	public virtual void OnTouchDown() { }
	public virtual void OnTouchUp() { }
	public virtual void OnTouchDrag() { }
}
