/*
 * Marks outfield player 8 as holding the ball when the object tagged "cube" enters its trigger,
 * and shows a one-time instruction screen that pauses play until a touch ends. OnTriggerEnter runs
 * only while GameController.collidercount is zero and raises it to one. It sets the shared hasball
 * flag and clears every other holder flag and every radar's selected flag. It also turns
 * radar1_script.sendingplayer into PlayerController.previous_player. Update reads hasball each
 * frame, radar8_script reads it to steer player 8, and radar8_script resets collidercount to zero
 * when it kicks.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Hitbyplayer8_script : MonoBehaviour
{
/// <summary>
/// Static, so one flag is shared by every instance and read from other scripts. It stays true from
/// a cube entry until another script clears it; Hitbyplayer9_script does so on its own catch.
/// </summary>
public static bool hasball;


    // Start is called before the first frame update
    void Start()
    {
        // Static fields outlive scene loads, so the flag is reset at scene start to keep a
        // previous scene's value from carrying over.
        hasball = false;      
    }

    // Update is called once per frame
    void Update()
    {
 
 // Runs only while player 8 holds the ball, the fourth instruction is still pending and the scene
 // is not changing. Once a touch clears show_instruction_4 below, the block stays off unless that
 // flag becomes true again.
 if(hasball == true && GameController.show_instruction_4 == true && GameController.is_scene_changed == false)
   {
           // Pausing the game
             GameController.paused_by_button = true;
            // The material is loaded from Resources and reassigned on every frame the popup waits,
            // not only on the first.
            GameController.instruction_popup.GetComponent<Renderer> ().material = Resources.Load("Instructions-Screen-4", typeof (Material)) as Material;
          // y = 1.0 lifts the popup into view; the release branch below sends it back down to y =
          // -1.
          GameController.instruction_popup.transform.position = new Vector3 (0, 1.0f, 0.5f);
         // Ball and user scripts are switched off on every waiting frame, so nothing moves until
         // the touch ends.
         MoveCube.cube.GetComponent<MoveCube>().enabled = false;
       MoveCube.user.GetComponent<SetUser>().enabled = false;
       MoveCube.user.GetComponent<MoveCube>().enabled = false;
         // All eleven radar scripts are disabled, which stops their Update and with it any
         // chasing, returning or kicking by those players.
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

            
            // Only the first touch is checked, and the popup closes when that touch ends, not when
            // it begins. In that same frame the disables above have already run and are undone
            // here.
            if (Input.touchCount > 0) {
   if(Input.GetTouch (0).phase == TouchPhase.Ended)
          {
 // Clearing show_instruction_4 is what keeps the block above from pausing again on the next frame.
 GameController.instruction_popup.transform.position = new Vector3 (0, -1, 0.5f);
                GameController.paused_by_button = false;
                GameController.show_instruction_4 = false; 
                // Re-enables exactly the set of components disabled above, so a change to one list
                // must be matched in the other.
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


/// <summary>
/// Only the first qualifying entry counts. Later entries do nothing until collidercount returns to
/// zero, which radar8_script does when player 8 kicks.
/// </summary>
void OnTriggerEnter(Collider other)
{
if(GameController.collidercount == 0)
    {
 // Only objects tagged "cube" are treated as the ball; anything else leaves collidercount
 // unchanged.
 if (other.tag == "cube")
    {
         // Raising the count to one also closes the guard for Hitbyplayer9_script, which checks
         // the same counter, so two players cannot take the ball in one exchange.
         GameController.collidercount++;
        hasball = true;

        // radar8_script reacts to selected being false on its next Update after frame 10. It sets
        // selected back to true and reapplies its radar and boundary scale.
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

            // Once player 8 has the ball, the user no longer does.
            MoveCube.userhasball = false;

            // Clears the other players' holder flags, so among these scripts only this player's
            // flag stays true.
            Hitbyplayer1_script.hasball = false;
            Hitbyplayer2_script.hasball = false;
            Hitbyplayer3_script.hasball = false;
            Hitbyplayer4_script.hasball = false;
            Hitbyplayer5_script.hasball = false;
            Hitbyplayer6_script.hasball = false;
            Hitbyplayer7_script.hasball = false;
            Hitbyplayer9_script.hasball = false;
            Hitbyplayer10_script.hasball = false;
            Hitbyplayer11_script.hasball = false;

          // radar1_script.sendingplayer names the last holder, and radar8_script writes "player8"
          // into it on every frame player 8 holds the ball. There is no "player8" case here, so
          // that value, like any unlisted one, reaches the final else branch.
          if(radar1_script.sendingplayer == "player1")
          {
            // Each named branch does the same three things: clears that sender's flag, stops
            // MoveCube on the ball and on the user, and records the sender as previous_player.
            Hitbyplayer1_script.hasball = false;
            other.GetComponent<MoveCube>().enabled = false;
                       MoveCube.user.GetComponent<MoveCube>().enabled = false;
                       PlayerController.previous_player = "player1";
          }
          else if(radar1_script.sendingplayer == "player2")
          {
               Hitbyplayer2_script.hasball = false;
            other.GetComponent<MoveCube>().enabled = false;
                       MoveCube.user.GetComponent<MoveCube>().enabled = false;
                       PlayerController.previous_player = "player2";
          }
          else if(radar1_script.sendingplayer == "player3")
          {
               Hitbyplayer3_script.hasball = false;
            other.GetComponent<MoveCube>().enabled = false;
                       MoveCube.user.GetComponent<MoveCube>().enabled = false;
                       PlayerController.previous_player = "player3";             
          }
          else if(radar1_script.sendingplayer == "player4")
          {
               Hitbyplayer4_script.hasball = false;
            other.GetComponent<MoveCube>().enabled = false;
                       MoveCube.user.GetComponent<MoveCube>().enabled = false;
                       PlayerController.previous_player = "player4";             
          }
          else if(radar1_script.sendingplayer == "player5")
          {
               Hitbyplayer5_script.hasball = false;
            other.GetComponent<MoveCube>().enabled = false;
                       MoveCube.user.GetComponent<MoveCube>().enabled = false;
                       PlayerController.previous_player = "player5";             
          }
          else if(radar1_script.sendingplayer == "player6")
          {
               Hitbyplayer6_script.hasball = false;
            other.GetComponent<MoveCube>().enabled = false;
                       MoveCube.user.GetComponent<MoveCube>().enabled = false;
                       PlayerController.previous_player = "player6";             
          }
          else if(radar1_script.sendingplayer == "player7")
          {
               Hitbyplayer7_script.hasball = false;
            other.GetComponent<MoveCube>().enabled = false;
                       MoveCube.user.GetComponent<MoveCube>().enabled = false;
                       PlayerController.previous_player = "player7";             
          }
          else if(radar1_script.sendingplayer == "player9")
          {
               Hitbyplayer9_script.hasball = false;
            other.GetComponent<MoveCube>().enabled = false;
                       MoveCube.user.GetComponent<MoveCube>().enabled = false;
                       PlayerController.previous_player = "player9";             
          } 
          else if(radar1_script.sendingplayer == "player10")
          {
               Hitbyplayer10_script.hasball = false;
            other.GetComponent<MoveCube>().enabled = false;
                       MoveCube.user.GetComponent<MoveCube>().enabled = false;
                       PlayerController.previous_player = "player10";             
          } 
          else if(radar1_script.sendingplayer == "player11")
          {
               Hitbyplayer11_script.hasball = false;
            other.GetComponent<MoveCube>().enabled = false;
                       MoveCube.user.GetComponent<MoveCube>().enabled = false;
                       PlayerController.previous_player = "player11";             
          } 
     else
     {

                       // Fallback for a sender that matches none of the listed players. It plays a
                       // sound, clears both user-side ball flags, stops MoveCube on ball and user,
                       // moves the user to (0, -2, 0), and records "user" as previous holder.
                       GameController.othermusic.PlayOneShot((AudioClip)Resources.Load("Disappear_Sound"));
   
           MoveCube.userhasball = false;
           SetUser.kick = false;
      
         other.GetComponent<MoveCube>().enabled = false;
                       MoveCube.user.GetComponent<MoveCube>().enabled = false;
                       MoveCube.user.transform.position = new Vector3(0, -2f, 0);
                       PlayerController.previous_player = "user";
     
     }
    }
}
}



}
