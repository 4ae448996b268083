/*
 * Marks player 3 as the ball holder when the ball enters this trigger, and shows the fourth
 * instruction screen while it holds the ball. OnTriggerEnter accepts the ball only while
 * GameController.collidercount is 0. It then raises that count, sets hasball, clears the other
 * holders' flags and every radar's selected flag, and copies the sender named in
 * radar1_script.sendingplayer into PlayerController.previous_player. The radar scripts read these
 * statics to pick a new pass target and to kick, and the kick resets collidercount so the next
 * receiver can take the ball. Update freezes the movement and radar scripts until a touch ends.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sits on player 3's collider and takes the ball when it arrives. It clears every other holder's
/// flag and pauses play for the fourth instruction screen.
/// </summary>
public class Hitbyplayer3_script : MonoBehaviour
{
    /// <summary>
    /// Static so the radar scripts and the other Hitbyplayer scripts can read and clear it without
    /// a reference to this component.
    /// </summary>
    public static bool hasball;

    private void Start()
    {
        // Reset when the scene starts, because static fields keep their values across scene loads
        // and a leftover true would count as possession.
        hasball = false;
    }

    private void Update()
    {
        // Runs every frame while all three conditions hold, so the disabling below is repeated
        // each frame until a touch clears show_instruction_4. If that flag is never set,
        // possession never pauses play.
        if (hasball && GameController.show_instruction_4 && !GameController.is_scene_changed)
        {
            //disable cube and user controlling scripts
            GameController.paused_by_button = true;
            // Loads the material for the fourth screen from a Resources folder on every paused
            // frame. The as-cast gives null if no Material of that name is found.
            GameController.instruction_popup.GetComponent<Renderer>().material = Resources.Load("Instructions-Screen-4", typeof(Material)) as Material;
            // Raising the popup to y = 1 brings it into view, and the release below lowers it to y
            // = -1.
            GameController.instruction_popup.transform.position = new Vector3(0, 1, 0.5f);
            // Stops MoveCube on the ball and the user, SetUser, and all eleven radar scripts, so
            // no player chases, kicks or picks a target while the screen is up.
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

            //Hide instruction when player touch screen and enable all scripts

            if (Input.touchCount > 0)
            {
                // Only the first touch is checked, and only on the frame the finger lifts, so a
                // completed tap resumes play.
                if (Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    GameController.instruction_popup.transform.position = new Vector3(0, -1, 0.5f);
                    GameController.paused_by_button = false;
                    // Clearing this flag is what ends the pause. Without it the condition above
                    // would hold again next frame and disable everything right after the re-enable
                    // below.
                    GameController.show_instruction_4 = false;
                    // Re-enables exactly the components that the block above disabled.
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
        // Only the first receiver after a kick is accepted. The kicking radar script sets
        // collidercount back to 0 when it plays its kick sound, which reopens this gate for the
        // next catch.
        if (GameController.collidercount == 0)
        {
            // Only the object tagged cube counts as a catch. The radar kicks move that object as
            // the football.
            if (other.tag == "cube")
            {
                GameController.collidercount += 1;
                // From here radar3_script's Update starts its wait-and-kick sequence for player 3,
                // capturing the current elapsed time on its first frame of possession.
                hasball = true;
                //Resets the pass target selection of all players.
                radar1_script.selected = false;
                // With selected false, each radar script reruns its next-player search on its next
                // Update, so the pass target reflects where players stand at this catch.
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
                // Only one holder may be flagged at a time, so the user and players 1, 2 and 4 to
                // 11 all lose the ball here.
                MoveCube.userhasball = false;
                Hitbyplayer1_script.hasball = false;
                Hitbyplayer2_script.hasball = false;
                Hitbyplayer4_script.hasball = false;
                Hitbyplayer5_script.hasball = false;
                Hitbyplayer6_script.hasball = false;
                Hitbyplayer7_script.hasball = false;
                Hitbyplayer8_script.hasball = false;
                Hitbyplayer9_script.hasball = false;
                Hitbyplayer10_script.hasball = false;
                Hitbyplayer11_script.hasball = false;

                // Each radar script writes its own player name into sendingplayer while kicking.
                // The matched branch stops MoveCube on the ball and on the user so neither drives
                // it any more, and stores the sender in previous_player, which radar3_script reads
                // to pick its from-user or from-player branch.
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
                    hasball = false;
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

                else if (radar1_script.sendingplayer == "player10")
                {
                    Hitbyplayer10_script.hasball = false;
                    other.GetComponent<MoveCube>().enabled = false;
                    MoveCube.user.GetComponent<MoveCube>().enabled = false;
                    PlayerController.previous_player = "player10";
                }

                else if (radar1_script.sendingplayer == "player11")
                {
                    Hitbyplayer11_script.hasball = false;
                    other.GetComponent<MoveCube>().enabled = false;
                    MoveCube.user.GetComponent<MoveCube>().enabled = false;
                    PlayerController.previous_player = "player11";
                }

                //The ball came from the user.

                else
                {
                    //plays sound and hides the user.
                    GameController.othermusic.PlayOneShot((AudioClip)Resources.Load("Disappear_Sound"));
                    // Reached for any sendingplayer value other than player1 to player11, which
                    // counts as a pass from the user. The user loses possession and its kick flag,
                    // is moved to y = -2 under the pitch, and previous_player becomes user.
                    MoveCube.userhasball = false;
                    SetUser.kick = false;
                    other.GetComponent<MoveCube>().enabled = false;
                    MoveCube.user.GetComponent<MoveCube>().enabled = false;
                    MoveCube.user.transform.position = new Vector3(0, -2, 0);
                    PlayerController.previous_player = "user";
                }
            }
        }
    }
}
