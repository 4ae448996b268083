/*
 * Marks player1 as the ball holder when the ball enters its trigger. On a possession while the
 * fourth instruction is pending, it also freezes play behind an instruction popup until a touch
 * ends. OnTriggerEnter writes the shared static possession flags that radar1_script reads: it
 * gives possession to player1, clears the other holders and every radar's selected flag, and
 * records the passer in PlayerController.previous_player. GameController.collidercount acts as a
 * gate, so the trigger acts only once until a kicker sets the count back to zero.
 */
using UnityEngine;

public class Hitbyplayer1_script : MonoBehaviour {
	/// <summary>
	/// Static so radar1_script can read possession without holding a reference; Start resets it to
	/// false on each scene load.
	/// </summary>
	public static bool hasball;

	// Use this for initialization
	void Start () {
		hasball = false;
	}
	
	// Update is called once per frame
	void Update () {
		// Runs every frame while this condition holds, so the popup material, its position and the
		// disabled scripts are reapplied each frame until a touch clears show_instruction_4.
		if(hasball && GameController.show_instruction_4 && !GameController.is_scene_changed){
			GameController.paused_by_button = true;
			GameController.instruction_popup.GetComponent<Renderer>().material = Resources.Load("Instructions-Screen-4", typeof(Material)) as Material; //changing the instructions popup
			// Raises the popup to y 1 so it shows; dismissing it moves it down to y -1.
			GameController.instruction_popup.transform.position = new Vector3(0.0f, 1.0f, 0.5f);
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
			// Only the first touch dismisses the popup, and only in its Ended phase, so the finger
			// must be lifted. Clearing show_instruction_4 stops this block from running again.
			if (Input.touchCount > 0) {
				if (Input.GetTouch (0).phase == TouchPhase.Ended) {
					GameController.instruction_popup.transform.position = new Vector3(0.0f, -1.0f, 0.5f);
					GameController.paused_by_button = false;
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
	void OnTriggerEnter (Collider other){
		// collidercount works as a latch: this sets it to 1, and radar1_script sets it back to 0
		// when it kicks, so further trigger entries from the same contact are ignored.
		if(GameController.collidercount==0 && other.tag == "cube"){
			GameController.collidercount++;
			hasball=true;
			// Clearing selected makes each radar script pick a new pass target on its next Update.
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
			// Leaves player1 as the only holder among these flags.
			MoveCube.userhasball = false;
			Hitbyplayer2_script.hasball = false;
			Hitbyplayer3_script.hasball = false;
			Hitbyplayer4_script.hasball = false;
			Hitbyplayer5_script.hasball = false;
			Hitbyplayer6_script.hasball = false;
			Hitbyplayer7_script.hasball = false;
			Hitbyplayer8_script.hasball = false;
			Hitbyplayer9_script.hasball = false;
			Hitbyplayer10_script.hasball = false;
			Hitbyplayer11_script.hasball = false;
			// The passer is read from radar1_script.sendingplayer. A match stops the ball's and
			// the user's MoveCube and records that player as previous_player, which radar1_script
			// uses to pick the kicking material.
			if(radar1_script.sendingplayer == "player2"){
				Hitbyplayer2_script.hasball = false;
				other.GetComponent<MoveCube>().enabled = false;
				MoveCube.user.GetComponent<MoveCube>().enabled = false;
				PlayerController.previous_player = "player2";
			}
			else if(radar1_script.sendingplayer == "player3"){
				Hitbyplayer3_script.hasball = false;
				other.GetComponent<MoveCube>().enabled = false;
				MoveCube.user.GetComponent<MoveCube>().enabled = false;
				PlayerController.previous_player = "player3";
			}
			else if(radar1_script.sendingplayer == "player4"){
				Hitbyplayer4_script.hasball = false;
				other.GetComponent<MoveCube>().enabled = false;
				MoveCube.user.GetComponent<MoveCube>().enabled = false;
				PlayerController.previous_player = "player4";
			}
			else if(radar1_script.sendingplayer == "player5"){
				Hitbyplayer5_script.hasball = false;
				other.GetComponent<MoveCube>().enabled = false;
				MoveCube.user.GetComponent<MoveCube>().enabled = false;
				PlayerController.previous_player = "player5";
			
			}
			else if(radar1_script.sendingplayer == "player6"){
				Hitbyplayer6_script.hasball = false;
				other.GetComponent<MoveCube>().enabled = false;
				MoveCube.user.GetComponent<MoveCube>().enabled = false;
				PlayerController.previous_player = "player6";
			}
			else if(radar1_script.sendingplayer == "player7"){
				Hitbyplayer7_script.hasball = false;
				other.GetComponent<MoveCube>().enabled = false;
				MoveCube.user.GetComponent<MoveCube>().enabled = false;
				PlayerController.previous_player = "player7";
			
			}
			else if(radar1_script.sendingplayer == "player8"){
				Hitbyplayer8_script.hasball = false;
				other.GetComponent<MoveCube>().enabled = false;
				MoveCube.user.GetComponent<MoveCube>().enabled = false;
				PlayerController.previous_player = "player8";
			}
			else if(radar1_script.sendingplayer == "player9"){
				Hitbyplayer9_script.hasball = false;
				other.GetComponent<MoveCube>().enabled = false;
				MoveCube.user.GetComponent<MoveCube>().enabled = false;
				PlayerController.previous_player = "player9";
			
			}
			else if(radar1_script.sendingplayer == "player10"){
				Hitbyplayer10_script.hasball = false;
				other.GetComponent<MoveCube>().enabled = false;
				MoveCube.user.GetComponent<MoveCube>().enabled = false;
				PlayerController.previous_player = "player10";
			
			}
			else if(radar1_script.sendingplayer == "player11"){
				Hitbyplayer11_script.hasball = false;
				other.GetComponent<MoveCube>().enabled = false;
				MoveCube.user.GetComponent<MoveCube>().enabled = false;
				PlayerController.previous_player = "player11";
			
			}
			else{
				// Any other sender counts as a pass from the user, including player1 itself or an
				// unset value. The disappear sound plays, the user's kick flag clears, the user is
				// moved down to y -2, and previous_player becomes user.
				GameController.othermusic.PlayOneShot((AudioClip)Resources.Load ("Disappear_Sound"));
				MoveCube.userhasball = false;
				SetUser.kick = false;
				other.GetComponent<MoveCube>().enabled = false;
				MoveCube.user.GetComponent<MoveCube>().enabled = false;
				MoveCube.user.transform.position = new Vector3(0.0f,-2.0f,0.0f);
				PlayerController.previous_player = "user";
			}
		}
	}
	
}
