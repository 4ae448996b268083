/*
 * Runs on player 7's trigger and records when the ball, a collider tagged "cube", is caught.
 * OnTriggerEnter makes player 7 the only holder through shared static flags. It also records who
 * passed in PlayerController.previous_player and disables the ball's MoveCube component.
 * radar7_script reads hasball each frame to decide whether to follow the ball or kick it. While
 * player 7 holds the ball and instruction 4 is pending, Update freezes the user and all eleven
 * radar scripts until a touch ends.
 */
using UnityEngine;
using UnityEngine.UI;

public class Hitbyplayer7_script : MonoBehaviour {

	/// <summary>
	/// Static, so every instance and other scripts share one value; radar7_script reads it to
	/// choose between following and kicking.
	/// </summary>
	public static bool hasball;  //determines if player has ball

	// Use this for initialization
	void Start () {

		// Static fields keep their value across scene loads, so it is cleared on each Start.
		hasball = false;  //initializing to false
	}
	
	// Update is called once per frame
	void Update () {

		//pause game to show balloon instruction to backpass ball

		if (hasball == true && GameController.show_instruction_4 == true && GameController.is_scene_changed == false) {

			// This is set again on every frame the condition holds, and cleared only when the
			// touch ends.
			GameController.paused_by_button = true;

			//display instruction panel
			GameController.instruction_popup.GetComponent<Renderer>().material = Resources.Load ("Instructions-Screen-4",typeof(Material)) as Material;
			// Moves the panel into view at y = 1; hiding it moves it to y = -1.
			GameController.instruction_popup.transform.position = new Vector3 (0.0f, 1.0f, 0.5f);

			//pause game
			MoveCube.cube.GetComponent<MoveCube>().enabled = false;
			MoveCube.user.GetComponent<SetUser>().enabled = false;
			MoveCube.user.GetComponent<MoveCube>().enabled = false;

			// Disabling each radar script stops its Update, so radar7_script cannot kick the ball
			// while the panel is shown.
			radar1_script.radar1.GetComponent<radar1_script>().enabled = false;
			radar2_script.radar2.GetComponent<radar2_script>().enabled = false;
			radar3_script.radar3.GetComponent<radar3_script>().enabled = false;
			radar4_script.radar4.GetComponent<radar4_script>().enabled = false;
			radar5_script.radar5.GetComponent<radar5_script>().enabled = false;
			radar6_script.radar6.GetComponent<radar6_script>().enabled = false;
			radar7_script.radar7.GetComponent<radar7_script>().enabled = false;
			radar8_script.radar8.GetComponent<radar8_script>().enabled = false;
			radar9_script.radar9.GetComponent<radar9_script>().enabled = false;
			radar10_script.radar10.GetComponent<radar10_script>().enabled = false;
			radar11_script.radar11.GetComponent<radar11_script>().enabled = false;

			// Only the first touch is checked, and the panel closes only when that touch lifts.
			if (Input.touchCount > 0) {
				if (Input.GetTouch (0).phase == TouchPhase.Ended) {      //check if player touches the screen to hide the instruction panel
					GameController.instruction_popup.transform.position = new Vector3 (0.0f, -1.0f, 0.5f);     //hide the instruction panel       

					//un-pause game
					GameController.paused_by_button = false;
					// Clearing this makes the outer condition false, so the pause block stops
					// running on later frames.
					GameController.show_instruction_4 = false;

					// Re-enables the same components that were disabled above.
					MoveCube.cube.GetComponent<MoveCube>().enabled = true;
					MoveCube.user.GetComponent<SetUser>().enabled = true;
					MoveCube.user.GetComponent<MoveCube>().enabled = true;

					radar1_script.radar1.GetComponent<radar1_script>().enabled = true;
					radar2_script.radar2.GetComponent<radar2_script>().enabled = true;
					radar3_script.radar3.GetComponent<radar3_script>().enabled = true;
					radar4_script.radar4.GetComponent<radar4_script>().enabled = true;
					radar5_script.radar5.GetComponent<radar5_script>().enabled = true;
					radar6_script.radar6.GetComponent<radar6_script>().enabled = true;
					radar7_script.radar7.GetComponent<radar7_script>().enabled = true;
					radar8_script.radar8.GetComponent<radar8_script>().enabled = true;
					radar9_script.radar9.GetComponent<radar9_script>().enabled = true;
					radar10_script.radar10.GetComponent<radar10_script>().enabled = true;
					radar11_script.radar11.GetComponent<radar11_script>().enabled = true;
				}
			}
		}
	}

	void OnTriggerEnter (Collider other){

		// With collidercount at 0, only one catch registers, because the first catch raises it to
		// 1. A kicking radar script resets it to 0 when it plays the kick sound, which re-arms
		// catching. For example, if two triggers fire before any kick, the second one is ignored.
		if(GameController.collidercount == 0 && other.tag == "cube") {
			GameController.collidercount++;
			// Each radar's selected flag is cleared so that, as radar7_script shows, it picks a
			// fresh pass target on its next Update.
			hasball = true;

			//setting other players bool variables to false
			radar1_script.selected = false;

			radar2_script.selected = false;

			radar3_script.selected = false;

			radar4_script.selected = false;

			radar5_script.selected = false;

			radar6_script.selected = false;

			radar7_script.selected = false;

			radar8_script.selected = false;

			radar9_script.selected = false;

			radar10_script.selected = false;

			radar11_script.selected = false;

			MoveCube.userhasball = false;

			// Hitbyplayer7_script is skipped here because player 7 is now the holder.
			Hitbyplayer1_script.hasball = false;

			Hitbyplayer2_script.hasball = false;

			Hitbyplayer3_script.hasball = false;

			Hitbyplayer4_script.hasball = false;

			Hitbyplayer5_script.hasball = false;

			Hitbyplayer6_script.hasball = false;

			Hitbyplayer8_script.hasball = false;

			Hitbyplayer9_script.hasball = false;

			Hitbyplayer10_script.hasball = false;

			Hitbyplayer11_script.hasball = false;


			// sendingplayer is one shared string, written by whichever radar script last kicked.
			// Any value not matched below, "player7" among them, reaches the final branch, which
			// treats the user as the passer.
			if(radar1_script.sendingplayer == "player1") {
				Hitbyplayer1_script.hasball = false;
				// Turns off the ball's and the user's MoveCube so only radar7_script moves the
				// ball from now on.
				other.GetComponent<MoveCube> ().enabled = false;
				MoveCube.user.GetComponent<MoveCube> ().enabled = false;
				// radar7_script compares previous_player with "user" to choose the move1 or move2
				// material while kicking.
				PlayerController.previous_player = "player1";
			}

			else if(radar1_script.sendingplayer == "player2") {
				Hitbyplayer2_script.hasball = false;
				other.GetComponent<MoveCube> ().enabled = false;
				MoveCube.user.GetComponent<MoveCube> ().enabled = false;
				PlayerController.previous_player = "player2";
			}

			else if(radar1_script.sendingplayer == "player3") {
				Hitbyplayer3_script.hasball = false;
				other.GetComponent<MoveCube> ().enabled = false;
				MoveCube.user.GetComponent<MoveCube> ().enabled = false;
				PlayerController.previous_player = "player3";
			}

			else if(radar1_script.sendingplayer == "player4") {
				Hitbyplayer4_script.hasball = false;
				other.GetComponent<MoveCube> ().enabled = false;
				MoveCube.user.GetComponent<MoveCube> ().enabled = false;
				PlayerController.previous_player = "player4";
			}

			else if(radar1_script.sendingplayer == "player5") {
				Hitbyplayer5_script.hasball = false;
				other.GetComponent<MoveCube> ().enabled = false;
				MoveCube.user.GetComponent<MoveCube> ().enabled = false;
				PlayerController.previous_player = "player5";
			}

			else if(radar1_script.sendingplayer == "player6") {
				Hitbyplayer6_script.hasball = false;
				other.GetComponent<MoveCube> ().enabled = false;
				MoveCube.user.GetComponent<MoveCube> ().enabled = false;
				PlayerController.previous_player = "player6";
			}

			else if (radar1_script.sendingplayer == "player8") {
				Hitbyplayer8_script.hasball = false;
				other.GetComponent<MoveCube> ().enabled = false;
				MoveCube.user.GetComponent<MoveCube> ().enabled = false;
				PlayerController.previous_player = "player8";
			}

			else if(radar1_script.sendingplayer == "player9") {
				Hitbyplayer9_script.hasball = false;
				other.GetComponent<MoveCube> ().enabled = false;
				MoveCube.user.GetComponent<MoveCube> ().enabled = false;
				PlayerController.previous_player = "player9";
			}

			else if(radar1_script.sendingplayer == "player10") {
				Hitbyplayer10_script.hasball = false;
				other.GetComponent<MoveCube> ().enabled = false;
				MoveCube.user.GetComponent<MoveCube> ().enabled = false;
				PlayerController.previous_player = "player10";
			}

			else if(radar1_script.sendingplayer == "player11") {
				Hitbyplayer11_script.hasball = false;
				other.GetComponent<MoveCube> ().enabled = false;
				MoveCube.user.GetComponent<MoveCube> ().enabled = false;
				PlayerController.previous_player = "player11";
			}

			else {
				// The user lost the ball, so a sound plays and the user's ball and kick flags are
				// cleared.
				GameController.othermusic.PlayOneShot ((AudioClip)Resources.Load("Disappear_Sound"));
				MoveCube.userhasball = false;
				SetUser.kick = false;
				other.GetComponent<MoveCube> ().enabled = false;
				MoveCube.user.GetComponent<MoveCube> ().enabled = false;
				// Sends the user out of view below the field at y = -2.
				MoveCube.user.transform.position = new Vector3 (0.0f,-2.0f,0.0f);
				// Selects the "user" branch in radar7_script's kick logic.
				PlayerController.previous_player = "user";

			}

		}

	}

}
