/*
 * Marks outfield player 9 as holding the ball when an object tagged "cube" enters its trigger, and
 * pauses play behind a one-time instruction screen until a touch ends. The catch is accepted only
 * while GameController.collidercount is zero, and the count then goes to one. That shuts out
 * Hitbyplayer8_script, which checks the same counter. The catch clears every other holder flag and
 * every radar's selected flag, and maps radar1_script.sendingplayer to
 * PlayerController.previous_player. Update reacts each frame to the shared hasball flag.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Hitbyplayer9_script : MonoBehaviour
{
/// <summary>
/// One static flag for all instances, readable from other scripts. Hitbyplayer8_script clears it
/// when player 8 catches the ball.
/// </summary>
public static bool hasball;


    // Start is called before the first frame update
    void Start()
    {
        // Reset when the scene starts, because a static value would otherwise survive from an
        // earlier scene.
        hasball = false;      
    }

    // Update is called once per frame
    void Update()
    {

// The popup logic runs while player 9 holds the ball, instruction 4 has not been dismissed and no
// scene change is under way. The same popup is driven by Hitbyplayer8_script, and whichever script
// sees the ending touch first clears the shared show_instruction_4.
if(hasball == true && GameController.show_instruction_4 == true && GameController.is_scene_changed == false)
   {
           // Pausing the game
             GameController.paused_by_button = true;
            // Reloads and reassigns the fourth instruction material on each frame that the popup
            // stays up.
            GameController.instruction_popup.GetComponent<Renderer> ().material = Resources.Load("Instructions-Screen-4", typeof (Material)) as Material;
          // Moves the popup up to y = 1.0, where it is shown; the touch branch returns it to y =
          // -1.
          GameController.instruction_popup.transform.position = new Vector3 (0, 1.0f, 0.5f);
         // Turns off the MoveCube and SetUser scripts on the ball and the user for the whole wait.
         MoveCube.cube.GetComponent<MoveCube>().enabled = false;
       MoveCube.user.GetComponent<SetUser>().enabled = false;
       MoveCube.user.GetComponent<MoveCube>().enabled = false;
         // Disabled radars get no Update calls, so every outfield player freezes while the popup
         // is shown.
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

            
            // Checks only touch index 0 and closes on its Ended phase. A touch that has only begun
            // or moved keeps the game paused.
            if (Input.touchCount > 0) {
   if(Input.GetTouch (0).phase == TouchPhase.Ended)
          {
 // Lowering the popup, clearing paused_by_button and clearing show_instruction_4 together end the
 // pause for good.
 GameController.instruction_popup.transform.position = new Vector3 (0, -1, 0.5f);
                GameController.paused_by_button = false;
                GameController.show_instruction_4 = false; 
                // Turns back on each component switched off above; both lists have to stay in
                // step.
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
/// Accepts the ball only while GameController.collidercount is zero. A kick in a radar script such
/// as radar8_script sets it back to zero and reopens the catch.
/// </summary>
void OnTriggerEnter(Collider other)
{
if(GameController.collidercount == 0)
    {
 // Colliders not tagged "cube" are ignored here.
 if (other.tag == "cube")
    {
         // From now on any other catch waits, because this script and Hitbyplayer8_script check
         // collidercount == 0.
         GameController.collidercount++;
        hasball = true;

        // Every radar's selected flag is cleared. radar8_script then sets its own back to true and
        // reapplies its scales on a later frame.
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

            // Player 9 now has the ball, so the user does not.
            MoveCube.userhasball = false;

            // All other holder flags are cleared, which leaves player 9 as the only holder among
            // these scripts.
            Hitbyplayer1_script.hasball = false;
            Hitbyplayer2_script.hasball = false;
            Hitbyplayer3_script.hasball = false;
            Hitbyplayer4_script.hasball = false;
            Hitbyplayer5_script.hasball = false;
            Hitbyplayer6_script.hasball = false;
            Hitbyplayer7_script.hasball = false;
             Hitbyplayer8_script.hasball = false;
            Hitbyplayer10_script.hasball = false;
            Hitbyplayer11_script.hasball = false;

          // sendingplayer holds whichever radar script last wrote its name while holding the ball.
          // This chain has a "player8" case but none for "player9", so "player9" or any unknown
          // value falls through to the final else.
          if(radar1_script.sendingplayer == "player1")
          {
            // Each sender branch clears that player's flag, freezes MoveCube on ball and user, and
            // stores the sender in previous_player.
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
          else if(radar1_script.sendingplayer == "player8")
          {
               Hitbyplayer8_script.hasball = false;
            other.GetComponent<MoveCube>().enabled = false;
                       MoveCube.user.GetComponent<MoveCube>().enabled = false;
                       PlayerController.previous_player = "player8";             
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

                       // When the sender matches no listed player, the catch counts as taken from
                       // the user. A sound plays, userhasball and SetUser.kick are cleared, and
                       // the user is moved to (0, -2, 0).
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
