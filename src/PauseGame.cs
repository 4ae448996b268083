/*
 * Button handlers for the pause menu and restart. Pausing and resuming switch the ball, the user
 * and all eleven radar scripts off or on, together with GameController's pause flags. Restarting
 * resets the difficulty flags and reloads the scene. isclicked ends false after a pause and true
 * after a resume; resetgame is only set, in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseGame : MonoBehaviour {

	public static bool resetgame;
	public static bool isclicked; 
	void Start () {
		resetgame = false;
		isclicked = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Disabling these components stops their Update calls, which freezes movement and passing
	/// while the menu is up. paused_by_button marks the pause as coming from the button.
	/// </summary>
	public void pauseallscripts(){

		MoveCube.cube.GetComponent<MoveCube> ().enabled = false;
		MoveCube.user.GetComponent<SetUser> ().enabled = false;
		MoveCube.user.GetComponent<MoveCube> ().enabled = false;
		radar1_script.radar1.GetComponent<radar1_script> ().enabled = false;
		radar2_script.radar2.GetComponent<radar2_script> ().enabled = false;
		radar3_script.radar3.GetComponent<radar3_script> ().enabled = false;
		radar4_script.radar4.GetComponent<radar4_script> ().enabled = false;
		radar5_script.radar5.GetComponent<radar5_script> ().enabled = false;
		radar6_script.radar6.GetComponent<radar6_script> ().enabled = false;
		radar7_script.radar7.GetComponent<radar7_script> ().enabled = false;
		radar8_script.radar8.GetComponent<radar8_script> ().enabled = false;
		radar9_script.radar9.GetComponent<radar9_script> ().enabled = false;
		radar10_script.radar10.GetComponent<radar10_script> ().enabled = false;
		radar11_script.radar11.GetComponent<radar11_script> ().enabled = false; 
		GameController.pausemenushown = true;
		GameController.paused_by_button = true;
		isclicked = false;
	
	}
	/// <summary>
	/// Mirror of pauseallscripts: it clears paused_by_button and pausemenushown.
	/// </summary>
	public void resumeallscripts(){
		MoveCube.cube.GetComponent<MoveCube> ().enabled = true;
		MoveCube.user.GetComponent<SetUser> ().enabled = true;
		MoveCube.user.GetComponent<MoveCube> ().enabled = true;
		radar1_script.radar1.GetComponent<radar1_script> ().enabled = true;
		radar2_script.radar2.GetComponent<radar2_script> ().enabled = true;
		radar3_script.radar3.GetComponent<radar3_script> ().enabled = true;
		radar4_script.radar4.GetComponent<radar4_script> ().enabled = true;
		radar5_script.radar5.GetComponent<radar5_script> ().enabled = true;
		radar6_script.radar6.GetComponent<radar6_script> ().enabled = true;
		radar7_script.radar7.GetComponent<radar7_script> ().enabled = true;
		radar8_script.radar8.GetComponent<radar8_script> ().enabled = true;
		radar9_script.radar9.GetComponent<radar9_script> ().enabled = true;
		radar10_script.radar10.GetComponent<radar10_script> ().enabled = true;
		radar11_script.radar11.GetComponent<radar11_script> ().enabled = true;
		isclicked = true;
		GameController.paused_by_button = false;
		GameController.pausemenushown = false;

	}
	/// <summary>
	/// Clearing each settings_set flag makes those scripts apply the chosen difficulty again.
	/// Static fields keep their values across a scene load, so they are cleared before reloading.
	/// </summary>
	public void restartgame(){
		radar1_script.settings_set = false;
		radar2_script.settings_set = false;
		radar3_script.settings_set = false;
		radar4_script.settings_set = false;
		radar5_script.settings_set = false;
		radar6_script.settings_set = false;
		radar7_script.settings_set = false;
		radar8_script.settings_set = false;
		radar9_script.settings_set = false;
		radar10_script.settings_set = false;
		radar11_script.settings_set = false;
		MoveCube.settings_set = false;
		SetUser.settings_set = false;
		// Sensitivity and orientation are copied into MoveCube's static fields before loading, so
		// the reloaded scene starts with them.
		MoveCube.xsenstivity = OneMinuteGUIMessage.xsenstivity;
		MoveCube.ysenstivity = OneMinuteGUIMessage.ysenstivity;
		// A nonzero reading from DeviceOrientation wins; exactly 0.0 falls back to the value
		// stored in OneMinuteGUIMessage.
		if (DeviceOrientation.verticalorientaion != 0.0f) {
			MoveCube.yorientation = DeviceOrientation.verticalorientaion;
		} else if (DeviceOrientation.verticalorientaion == 0.0f) {
			MoveCube.yorientation = OneMinuteGUIMessage.verticalorientation;
		}
		Application.LoadLevel ("Test");
		
	}
}
