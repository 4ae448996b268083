/*
 * Reacts when the object tagged "cube" enters this trigger, and only when
 * GameController.collidercount is 0. It marks player 5 as holding the ball and clears the holder
 * flag of the user and of every other player. It also clears every radar's `selected` flag, so
 * each radar picks a new pass target on its next Update. It records in
 * PlayerController.previous_player who kicked the ball, read from radar1_script.sendingplayer.
 * Update shows instruction screen 4 the first time player 5 has the ball, freezing movement and
 * radar scripts until a touch ends.
 */
using UnityEngine;
using UnityEngine.UI;
public class Hitbyplayer5_script : MonoBehaviour {
	/// <summary>
	/// Static, so other scripts such as radar5_script read it directly; set only by this trigger,
	/// cleared by the other players' trigger scripts.
	/// </summary>
	public static bool hasball;

	void Start () {
		hasball = false;
	}

	void Update () {
		// Instruction 4 is cleared only when a touch ends, so this block runs each frame until the
		// user dismisses it, disabling the same scripts again every frame.
		if(hasball == true){
			if(GameController.show_instruction_4 == true && GameController.is_scene_changed == false){
				GameController.paused_by_button = true;
				// The material is loaded from Resources on every waiting frame, not cached.
				GameController.instruction_popup.GetComponent<Renderer>().material = Resources.Load("Instructions-Screen-4", typeof(Material))as Material;
				// The popup is raised to y 1 here and lowered back to y -1 when dismissed.
				GameController.instruction_popup.transform.position = new Vector3(0,1,0.5f);
				MoveCube.cube.GetComponent<MoveCube>().enabled = false;
				MoveCube.user.GetComponent<SetUser>().enabled = false;
				MoveCube.user.GetComponent<MoveCube>().enabled = false;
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
				// Only the first touch counts, and only in its Ended phase; a touch still moving
				// or held keeps everything paused.
				if (Input.touchCount > 0 )
				{
					if (Input.GetTouch(0).phase == TouchPhase.Ended)
					{
						GameController.instruction_popup.transform.position = new Vector3(0,-1,0.5f);
						GameController.paused_by_button = false;
						GameController.show_instruction_4 = false;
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
	}
	void OnTriggerEnter(Collider other) {
		// Incremented below, so later entries are ignored until collidercount is set back to 0;
		// radar5_script does this when it kicks.
		if(GameController.collidercount == 0){
			if(other.tag == "cube"){
				GameController.collidercount++;
				hasball = true;
				// Clearing every `selected` flag makes each radar pick a new random pass target on
				// its next frame.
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
				// Player 5's own flag is not in this list, so it stays true.
				Hitbyplayer1_script.hasball = false;
				Hitbyplayer2_script.hasball = false;
				Hitbyplayer3_script.hasball = false;
				Hitbyplayer4_script.hasball = false;
				Hitbyplayer6_script.hasball = false;
				Hitbyplayer7_script.hasball = false;
				Hitbyplayer8_script.hasball = false;
				Hitbyplayer9_script.hasball = false;
				Hitbyplayer10_script.hasball = false;
				Hitbyplayer11_script.hasball = false;
				// Any sendingplayer value other than player1–4 and player6–11, "player5" included,
				// falls to the final branch, which treats the pass as coming from the user.
				if(radar1_script.sendingplayer == "player1"){
					Hitbyplayer1_script.hasball = false;
					// MoveCube is turned off on both the ball and the user, so neither keeps
					// moving the ball while player 5 holds it.
					other.GetComponent<MoveCube>().enabled = false;
					MoveCube.user.GetComponent<MoveCube>().enabled = false;
					PlayerController.previous_player = "player1";
				}else if(radar1_script.sendingplayer == "player2"){
					Hitbyplayer2_script.hasball = false;
					other.GetComponent<MoveCube>().enabled = false;
					MoveCube.user.GetComponent<MoveCube>().enabled = false;
					PlayerController.previous_player = "player2";
				}else if(radar1_script.sendingplayer == "player3"){
					Hitbyplayer3_script.hasball = false;
					other.GetComponent<MoveCube>().enabled = false;
					MoveCube.user.GetComponent<MoveCube>().enabled = false;
					PlayerController.previous_player = "player3";
				}else if(radar1_script.sendingplayer == "player4"){
					Hitbyplayer4_script.hasball = false;
					other.GetComponent<MoveCube>().enabled = false;
					MoveCube.user.GetComponent<MoveCube>().enabled = false;
					PlayerController.previous_player = "player4";
				}else if(radar1_script.sendingplayer == "player6"){
					Hitbyplayer6_script.hasball = false;
					other.GetComponent<MoveCube>().enabled = false;
					MoveCube.user.GetComponent<MoveCube>().enabled = false;
					PlayerController.previous_player = "player6";
				}else if(radar1_script.sendingplayer == "player7"){
					Hitbyplayer7_script.hasball = false;
					other.GetComponent<MoveCube>().enabled = false;
					MoveCube.user.GetComponent<MoveCube>().enabled = false;
					PlayerController.previous_player = "player7";
				}else if(radar1_script.sendingplayer == "player8"){
					Hitbyplayer8_script.hasball = false;
					other.GetComponent<MoveCube>().enabled = false;
					MoveCube.user.GetComponent<MoveCube>().enabled = false;
					PlayerController.previous_player = "player8";
				}else if(radar1_script.sendingplayer == "player9"){
					Hitbyplayer9_script.hasball = false;
					other.GetComponent<MoveCube>().enabled = false;
					MoveCube.user.GetComponent<MoveCube>().enabled = false;
					PlayerController.previous_player = "player9";
				}else if(radar1_script.sendingplayer == "player10"){
					Hitbyplayer10_script.hasball = false;
					other.GetComponent<MoveCube>().enabled = false;
					MoveCube.user.GetComponent<MoveCube>().enabled = false;
					PlayerController.previous_player = "player10";
				}else if(radar1_script.sendingplayer == "player11"){
					Hitbyplayer11_script.hasball = false;
					other.GetComponent<MoveCube>().enabled = false;
					MoveCube.user.GetComponent<MoveCube>().enabled = false;
					PlayerController.previous_player = "player11";
				}else{
					// In this branch the user is also moved to (0,-2,0), its kick flag is cleared
					// and a sound plays, besides the steps the other branches take.
					GameController.othermusic.PlayOneShot((AudioClip)Resources.Load("Disappear_Sound"));
					MoveCube.userhasball = false;
					SetUser.kick = false;
					other.GetComponent<MoveCube>().enabled = false;
					MoveCube.user.GetComponent<MoveCube>().enabled = false;
					MoveCube.user.transform.position = new Vector3(0,-2,0);
					PlayerController.previous_player = "user";
				}
			}
		}
	}
}
