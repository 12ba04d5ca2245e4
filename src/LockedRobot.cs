/*
 * Sends press and release to the inherited Click, and fires the animator's play trigger on press.
 */
using UnityEngine;

public class LockedRobot : ButtonManager
{

	void OnMouseDown()
	{
		Click(true);
		GetComponent<Animator>().SetTrigger("play");
	}

	void OnMouseUp()
	{
		Click(false);
	}
	
	void Update () {
	
	}
}
