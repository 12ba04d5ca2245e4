/*
 * Handles the robot-head selection buttons. In Selection2P, the first release saves Player 1's
 * robot, rotates the listed objects 180° and prompts Player 2; the second release saves Player 2's
 * robot and loads GamePVP. In any other scene, one release saves Player 1's robot and loads
 * GamePVCPU.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectRobot : ButtonManager {

	/// <summary>
	/// This flag is static, so it is shared by every head button. A second click on any head counts
	/// as Player 2's pick, and Awake clears the flag whenever the scene loads.
	/// </summary>
	public static bool isPlayer1Select;
	public GameObject[] objectsToTurn;
	public Text selectText;

	void Awake(){
		isPlayer1Select = false;
	}

	void OnMouseDown()
	{		
		Click(true);
	}
	
	void OnMouseUp()
	{		
		Click(false);
		if(Application.loadedLevelName == "Selection2P")
			SelectionRobots(false);
		else
			SelectionRobots(true);
	}

	void SelectionRobots(bool isOnePlayer){
		if(!isOnePlayer){
			if(!isPlayer1Select){
			
				// A name other than Head01 or Head02 saves nothing but still moves the turn to
				// Player 2.
				if (this.gameObject.name == "Head01") {
					PlayerPrefs.SetInt ("Player1SelectedRobot", 1);
				}
				if(this.gameObject.name == "Head02") {
					PlayerPrefs.SetInt ("Player1SelectedRobot", 2);
				}
			
				isPlayer1Select = true;
				//Show select text
				if(selectText!=null){
					selectText.text = "PLAYER 2, SELECT YOUR ROBOT";
					selectText.transform.GetChild(0).GetComponent<Text>().text = "PLAYER 2, SELECT YOUR ROBOT";
					foreach(GameObject go in objectsToTurn)
						go.transform.localRotation = Quaternion.Euler(0,0,180);
				}
				
				
			}else{
				if (this.gameObject.name == "Head01") {
					PlayerPrefs.SetInt ("Player2SelectedRobot", 1);
				}
				if(this.gameObject.name == "Head02") {
					PlayerPrefs.SetInt ("Player2SelectedRobot", 2);
				}
				Application.LoadLevel ("GamePVP");
			}
		}else{
			if (this.gameObject.name == "Head01") {
				PlayerPrefs.SetInt ("Player1SelectedRobot", 1);
			}
			if(this.gameObject.name == "Head02") {
				PlayerPrefs.SetInt ("Player1SelectedRobot", 2);
			}
			Application.LoadLevel ("GamePVCPU");
		}
	}
}
