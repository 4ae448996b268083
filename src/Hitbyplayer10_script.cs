/*
 * Gives player 10 possession of the ball and shows a one-time instruction screen while it holds
 * it. OnTriggerEnter claims the ball when an object tagged "cube" enters the trigger and the
 * shared GameController.collidercount is zero. It then clears every radar's selection flag and the
 * other players' hasball flags, and records who passed from radar1_script.sendingplayer. Update
 * reads the static hasball together with GameController.show_instruction_4, and pauses play until
 * the first touch ends.
 */
using UnityEngine;
using UnityEngine.UI;

public class Hitbyplayer10_script : MonoBehaviour {

	/// <summary>
	/// Static possession flag, read by radar10_script each frame. Set here on a catch and cleared
	/// by the other Hitbyplayer scripts when they take the ball.
	/// </summary>
	public static bool hasball;

	private void Start() 
	{
		hasball = false;	
	}

	private void Update() 
	{
		// Runs every frame while the condition holds, so the components below are disabled again
		// each frame until the touch releases them.
		if (hasball && GameController.show_instruction_4 && !GameController.is_scene_changed) 
		{
			GameController.paused_by_button = true;
			// The popup is shown by moving it to y = 1 and hidden by moving it back to y = -1.
			GameController.instruction_popup.GetComponent<Renderer> ().material = Resources.Load ("Instructions-Screen-4", typeof(Material)) as Material;
			GameController.instruction_popup.transform.position = new Vector3 (0, 1, 0.5f);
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
			if (Input.touchCount > 0) 
			{
				// Only the first touch counts, and only on release. Clearing show_instruction_4
				// stops this screen from appearing on any later catch.
				if (Input.GetTouch (0).phase == TouchPhase.Ended) 
				{
					GameController.instruction_popup.transform.position = new Vector3 (0, -1, 0.5f);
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
		
	private void OnTriggerEnter(Collider other) 
	{
		// Only the first entry counts while collidercount is above zero. radar10_script sets it
		// back to 0 when it kicks, which lets a trigger accept the ball again.
		if (GameController.collidercount == 0) 
		{
			if (other.tag == "cube") 
			{
				GameController.collidercount += 1;
				hasball = true;	
				// Clearing every radar's selected flag makes each radar script pick a new pass
				// target on its next Update.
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
				Hitbyplayer1_script.hasball = false;
				Hitbyplayer2_script.hasball = false;
				Hitbyplayer3_script.hasball = false;
				Hitbyplayer4_script.hasball = false;
				Hitbyplayer5_script.hasball = false;
				Hitbyplayer6_script.hasball = false;
				Hitbyplayer7_script.hasball = false;
				Hitbyplayer8_script.hasball = false;
				Hitbyplayer9_script.hasball = false;
				Hitbyplayer11_script.hasball = false;
				// radar1_script.sendingplayer holds the last passer, and its value is copied into
				// PlayerController.previous_player. In every case the ball's and the user's
				// MoveCube are disabled, so the ball stops following input.
				if (radar1_script.sendingplayer == "player1") 
				{
					Hitbyplayer1_script.hasball = false;
					other.GetComponent<MoveCube>().enabled = false;
					MoveCube.user.GetComponent<MoveCube>().enabled = false;
					PlayerController.previous_player = "player1";
				} 
				else if (radar1_script.sendingplayer == "player2") 
				{
					Hitbyplayer2_script.hasball = false;
					other.GetComponent<MoveCube>().enabled = false;
					MoveCube.user.GetComponent<MoveCube>().enabled = false;
					PlayerController.previous_player = "player2";
				} 
				else if (radar1_script.sendingplayer == "player3") 
				{
					Hitbyplayer3_script.hasball = false;
					other.GetComponent<MoveCube>().enabled = false;
					MoveCube.user.GetComponent<MoveCube>().enabled = false;
					PlayerController.previous_player = "player3";
				} 
				else if (radar1_script.sendingplayer == "player4") 
				{
					Hitbyplayer4_script.hasball = false;
					other.GetComponent<MoveCube>().enabled = false;
					MoveCube.user.GetComponent<MoveCube>().enabled = false;
					PlayerController.previous_player = "player4";
				} 
				else if (radar1_script.sendingplayer == "player5") 
				{
					Hitbyplayer5_script.hasball = false;
					other.GetComponent<MoveCube>().enabled = false;
					MoveCube.user.GetComponent<MoveCube>().enabled = false;
					PlayerController.previous_player = "player5";
				} 
				else if (radar1_script.sendingplayer == "player6") 
				{
					Hitbyplayer6_script.hasball = false;
					other.GetComponent<MoveCube>().enabled = false;
					MoveCube.user.GetComponent<MoveCube>().enabled = false;
					PlayerController.previous_player = "player6";
				} 
				else if (radar1_script.sendingplayer == "player7") 
				{
					Hitbyplayer7_script.hasball = false;
					other.GetComponent<MoveCube>().enabled = false;
					MoveCube.user.GetComponent<MoveCube>().enabled = false;
					PlayerController.previous_player = "player7";
				} 
				else if (radar1_script.sendingplayer == "player8") 
				{
					Hitbyplayer8_script.hasball = false;
					other.GetComponent<MoveCube>().enabled = false;
					MoveCube.user.GetComponent<MoveCube>().enabled = false;
					PlayerController.previous_player = "player8";
				} 
				else if (radar1_script.sendingplayer == "player9") 
				{
					Hitbyplayer9_script.hasball = false;
					other.GetComponent<MoveCube>().enabled = false;
					MoveCube.user.GetComponent<MoveCube>().enabled = false;
					PlayerController.previous_player = "player9";
				} 
				else if (radar1_script.sendingplayer == "player11") 
				{
					Hitbyplayer11_script.hasball = false;
					other.GetComponent<MoveCube>().enabled = false;
					MoveCube.user.GetComponent<MoveCube>().enabled = false;
					PlayerController.previous_player = "player11";
				} 
				else 
				{
					// Reached when the passer is none of the listed AI players. The user is
					// treated as the passer: the user sprite is parked at y = -2, and the user's
					// kick and possession flags are cleared.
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
