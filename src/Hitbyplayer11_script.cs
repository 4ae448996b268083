/*
 * Registers a catch when the ball enters this player's trigger and makes this player the only
 * holder by clearing every other hasball flag and every radar's selection. While the player holds
 * the ball and instruction 4 is still pending, Update shows a popup and disables the ball, user
 * and radar scripts each frame until a touch ends, then restores them. The static hasball is read
 * by radar11_script to start the pass. GameController.collidercount is a shared latch: while
 * nonzero no further catch registers, and the kicking radar script sets it back to 0.
 */
using UnityEngine;

public class Hitbyplayer11_script : MonoBehaviour {

	/// <summary>
	/// Static, so the radar scripts and the other scripts can read which player holds the ball;
	/// OnTriggerEnter clears the other ten player scripts' flags when this one is set.
	/// </summary>
	public static bool hasball;

	public GameObject effect;

	void Start () 
	{
		// Cleared at scene start so a value left over from a previous scene cannot trigger the
		// instruction block.
		hasball = false;
	}
	void Update () 
	{
		// Evaluated every frame, so the pause below is re-applied on each frame until the popup is
		// dismissed; clearing show_instruction_4 on dismissal keeps it from appearing again.
		if (hasball == true && GameController.show_instruction_4 == true && GameController.is_scene_changed == false ) {
			
			GameController.paused_by_button = true;

			GameController.instruction_popup.GetComponent<Renderer> ().material = Resources.Load ("Instructions-Screen-4", typeof(Material)) as Material;
			// Moves the popup into view at y = 1; dismissal moves it back to y = -1, which hides
			// it again.
			GameController.instruction_popup.transform.position = new Vector3 (0.0f, 1.0f, 0.5f);
			// Disabling these components freezes the ball, the user and all eleven radars while
			// the instruction is shown.
			MoveCube.cube.GetComponent<MoveCube>().enabled = false;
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



			// Only the first touch is checked, and the popup closes when that finger lifts (phase
			// Ended), not when it first touches.
			if (Input.touchCount > 0) {
				if (Input.GetTouch (0).phase == TouchPhase.Ended) {

						GameController.instruction_popup.transform.position = new Vector3 (0.0f, -1.0f, 0.5f);
						GameController.paused_by_button = false;
						// Clearing this flag is what stops the outer condition from pausing the
						// game again on the next frame.
						GameController.show_instruction_4 = false;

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


					}
				}
		}

	}


	void OnTriggerEnter(Collider other)
	{
		// Acts as a latch: only the first cube contact counts until a kicking script sets
		// collidercount back to 0 (radar11_script does this once it starts a kick).
		if (GameController.collidercount == 0) {
			if (other.tag == "cube") {

				GameController.collidercount = GameController.collidercount + 1;

				hasball = true;
			
				// With selected false, each radar script picks a new pass target on its next
				// Update.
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
				// The user no longer holds the ball, which also stops radar11_script from chasing
				// it.
				MoveCube.userhasball = false;

				Hitbyplayer1_script.hasball = false;
				Hitbyplayer2_script.hasball = false;
				Hitbyplayer3_script.hasball = false;
				Hitbyplayer4_script.hasball = false;
				Hitbyplayer5_script.hasball = false;
				Hitbyplayer6_script.hasball = false;
				Hitbyplayer7_script.hasball = false;
				Hitbyplayer8_script.hasball = false;
				Hitbyplayer9_script.hasball = false;
				Hitbyplayer10_script.hasball = false;



				// sendingplayer holds the last player who kicked; matching it records that player
				// in previous_player and stops the ball's and the user's MoveCube so the ball
				// rests with this player.
				if (radar1_script.sendingplayer == "player1") {
					Hitbyplayer1_script.hasball = false; 
					other.GetComponent<MoveCube> ().enabled = false;
					MoveCube.user.GetComponent<MoveCube> ().enabled = false;
					PlayerController.previous_player = "player1";
				} else if (radar1_script.sendingplayer == "player2") {
					Hitbyplayer2_script.hasball = false; 
					other.GetComponent<MoveCube> ().enabled = false;
					MoveCube.user.GetComponent<MoveCube> ().enabled = false;
					PlayerController.previous_player = "player2";
				} else if (radar1_script.sendingplayer == "player3") {
					Hitbyplayer3_script.hasball = false; 
					other.GetComponent<MoveCube> ().enabled = false;
					MoveCube.user.GetComponent<MoveCube> ().enabled = false;
					PlayerController.previous_player = "player3";
				} else if (radar1_script.sendingplayer == "player4") {
					Hitbyplayer4_script.hasball = false; 
					other.GetComponent<MoveCube> ().enabled = false;
					MoveCube.user.GetComponent<MoveCube> ().enabled = false;
					PlayerController.previous_player = "player4";
				} else if (radar1_script.sendingplayer == "player5") {
					Hitbyplayer5_script.hasball = false; 
					other.GetComponent<MoveCube> ().enabled = false;
					MoveCube.user.GetComponent<MoveCube> ().enabled = false;
					PlayerController.previous_player = "player5";
				} else if (radar1_script.sendingplayer == "player6") {
					Hitbyplayer6_script.hasball = false; 
					other.GetComponent<MoveCube> ().enabled = false;
					MoveCube.user.GetComponent<MoveCube> ().enabled = false;
					PlayerController.previous_player = "player6";
				} else if (radar1_script.sendingplayer == "player7") {
					Hitbyplayer7_script.hasball = false; 
					other.GetComponent<MoveCube> ().enabled = false;
					MoveCube.user.GetComponent<MoveCube> ().enabled = false;
					PlayerController.previous_player = "player7";
				} else if (radar1_script.sendingplayer == "player8") {
					Hitbyplayer8_script.hasball = false; 
					other.GetComponent<MoveCube> ().enabled = false;
					MoveCube.user.GetComponent<MoveCube> ().enabled = false;
					PlayerController.previous_player = "player8";
				} else if (radar1_script.sendingplayer == "player9") {
					Hitbyplayer9_script.hasball = false; 
					other.GetComponent<MoveCube> ().enabled = false;
					MoveCube.user.GetComponent<MoveCube> ().enabled = false;
					PlayerController.previous_player = "player9";
				} else if (radar1_script.sendingplayer == "player10") {
					Hitbyplayer10_script.hasball = false; 
					other.GetComponent<MoveCube> ().enabled = false;
					MoveCube.user.GetComponent<MoveCube> ().enabled = false;
					PlayerController.previous_player = "player10";
				} else {
					GameController.othermusic.PlayOneShot (Resources.Load ("Disappear_Sound") as AudioClip);

					MoveCube.userhasball = false;
					SetUser.kick = false;

					other.GetComponent<MoveCube> ().enabled = false;
					MoveCube.user.GetComponent<MoveCube> ().enabled = false;
					// Moves the user object to y = -2, below the field, after the disappear sound
					// plays.
					MoveCube.user.transform.position = new Vector3 (0.0f, -2.0f, 0.0f);
					// radar11_script reads this to decide which kick branch to run.
					PlayerController.previous_player = "user";

				}

			}

		}

	}


}
