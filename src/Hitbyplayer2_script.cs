/*
 * Marks player 2 as the ball holder when the ball cube enters its trigger, and shows an
 * instruction popup that freezes play until the screen is touched. OnTriggerEnter runs only while
 * GameController.collidercount is 0. It raises that count to 1, sets hasball, clears the holder
 * flags of the user and the other players, and records the sender in
 * PlayerController.previous_player. radar2_script reads hasball each frame to start its own pass,
 * and puts collidercount back to 0 when it kicks.
 */
using UnityEngine;
using UnityEngine.UI;

public class Hitbyplayer2_script : MonoBehaviour {
	
	/// <summary>
	/// Static so that radar2_script and the other Hitbyplayer scripts can read and clear it. It
	/// stays true from a catch here until other code clears it.
	/// </summary>
	public static bool hasball;
	
	void Start () {
		// Reset on each Start because a static field keeps its value across scene loads.
		hasball = false;
	}
	
	void Update () {
		// The popup appears only while show_instruction_4 is true, and dismissing the popup clears
		// that flag.
		if (hasball && GameController.show_instruction_4 && !GameController.is_scene_changed){
			GameController.paused_by_button = true;
			// The popup takes a material loaded from Resources and is moved to y = 1 to bring it
			// into view. The dismiss branch hides it again at y = -1.
			GameController.instruction_popup.GetComponent<Renderer>().material = Resources.Load("Instructions-Screen-4", typeof(Material)) as Material;
			GameController.instruction_popup.transform.position = new Vector3(0.0f, 1.0f, 0.5f);
			
			//Fully Freeze the game screen
			MoveCube.cube.GetComponent<MoveCube>().enabled = false;
			// These components are disabled on every frame while the popup is up, not just once.
			// Anything that re-enables them in between is overridden until the touch ends.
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
			
			//Close the popup and unpause the game
			if (Input.touchCount > 0)
			{
				// Only the end of the first touch dismisses the popup, so a touch that is still
				// held keeps the game frozen.
				if (Input.GetTouch(0).phase == TouchPhase.Ended){
					GameController.instruction_popup.transform.position = new Vector3(0.0f, -1.0f, 0.5f);
					GameController.paused_by_button = false;
					// Clearing this flag keeps the outer condition false afterwards, so later
					// catches do not show the popup again.
					GameController.show_instruction_4 = false;
					
					//Unfreeze the game screen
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

	void OnTriggerEnter(Collider other) 
	{
		// collidercount works as a one-shot latch. After the first cube entry sets it to 1,
		// further entries are ignored until radar2_script resets it to 0 on a kick.
		if (GameController.collidercount == 0){
			if (other.tag == "cube") 
			{
				GameController.collidercount +=1;
				hasball = true;
				
				// Clearing selected makes each radar pick a new random target. radar2_script only
				// reruns its selection while selected is false.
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
				
				// Only one holder is kept: the user and players 1 and 3 to 11 lose the ball here.
				MoveCube.userhasball = false;
				Hitbyplayer1_script.hasball = false;
				Hitbyplayer3_script.hasball = false;
				Hitbyplayer4_script.hasball = false;
				Hitbyplayer5_script.hasball = false;
				Hitbyplayer6_script.hasball = false;
				Hitbyplayer7_script.hasball = false;
				Hitbyplayer8_script.hasball = false;
				Hitbyplayer9_script.hasball = false;
				Hitbyplayer10_script.hasball = false;
				Hitbyplayer11_script.hasball = false;

				// sendingplayer holds the last kicker, and radar2_script writes "player2" into it
				// when passing. Each matched branch stops the ball's and the user's MoveCube and
				// stores the sender as previous_player.
				if (radar1_script.sendingplayer == "player1"){
					Hitbyplayer1_script.hasball = false;
					other.GetComponent<MoveCube>().enabled = false;
					MoveCube.user.GetComponent<MoveCube>().enabled = false;
					PlayerController.previous_player = "player1";
				}
				
				else if (radar1_script.sendingplayer == "player3"){
					Hitbyplayer3_script.hasball = false;
					other.GetComponent<MoveCube>().enabled = false;
					MoveCube.user.GetComponent<MoveCube>().enabled = false;
					PlayerController.previous_player = "player3";
				}
				
				else if (radar1_script.sendingplayer == "player4"){
					Hitbyplayer4_script.hasball = false;
					other.GetComponent<MoveCube>().enabled = false;
					MoveCube.user.GetComponent<MoveCube>().enabled = false;
					PlayerController.previous_player = "player4";
				}
				
				else if (radar1_script.sendingplayer == "player5"){
					Hitbyplayer5_script.hasball = false;
					other.GetComponent<MoveCube>().enabled = false;
					MoveCube.user.GetComponent<MoveCube>().enabled = false;
					PlayerController.previous_player = "player5";
				}
				
				else if (radar1_script.sendingplayer == "player6"){
					Hitbyplayer6_script.hasball = false;
					other.GetComponent<MoveCube>().enabled = false;
					MoveCube.user.GetComponent<MoveCube>().enabled = false;
					PlayerController.previous_player = "player6";
				}
				
				else if (radar1_script.sendingplayer == "player7"){
					Hitbyplayer7_script.hasball = false;
					other.GetComponent<MoveCube>().enabled = false;
					MoveCube.user.GetComponent<MoveCube>().enabled = false;
					PlayerController.previous_player = "player7";
				}
				
				else if (radar1_script.sendingplayer == "player8"){
					Hitbyplayer8_script.hasball = false;
					other.GetComponent<MoveCube>().enabled = false;
					MoveCube.user.GetComponent<MoveCube>().enabled = false;
					PlayerController.previous_player = "player8";
				}
				
				else if (radar1_script.sendingplayer == "player9"){
					Hitbyplayer9_script.hasball = false;
					other.GetComponent<MoveCube>().enabled = false;
					MoveCube.user.GetComponent<MoveCube>().enabled = false;
					PlayerController.previous_player = "player9";
				}
				
				else if (radar1_script.sendingplayer == "player10"){
					Hitbyplayer10_script.hasball = false;
					other.GetComponent<MoveCube>().enabled = false;
					MoveCube.user.GetComponent<MoveCube>().enabled = false;
					PlayerController.previous_player = "player10";
				}
				
				else if (radar1_script.sendingplayer == "player11"){
					Hitbyplayer11_script.hasball = false;
					other.GetComponent<MoveCube>().enabled = false;
					MoveCube.user.GetComponent<MoveCube>().enabled = false;
					PlayerController.previous_player = "player11";
				}
				
				else{
					// Any sendingplayer value not listed above ends here, including "player2". The
					// user is moved to y = -2, kick is cleared, and previous_player becomes
					// "user". radar2_script checks that value to choose its pass branch.
					GameController.othermusic.PlayOneShot((AudioClip)Resources.Load("Disappear_Sound"));
					MoveCube.userhasball = false;
					SetUser.kick = false;
					other.GetComponent<MoveCube>().enabled = false;
					MoveCube.user.GetComponent<MoveCube>().enabled = false;
					MoveCube.user.transform.position = new Vector3(0.0f, -2.0f, 0.0f);
					PlayerController.previous_player = "user";
				}
			}
		}
	}
}
