/*
 * Gives player 6 possession when the ball enters this player's trigger, and shows instruction
 * screen 4 the first time that happens. OnTriggerEnter accepts the ball only while
 * GameController.collidercount is 0 and then sets it to 1. It sets this script's static hasball
 * and clears every other holder and each radar's selected flag. It then stops the ball's MoveCube
 * and records the sender in PlayerController.previous_player. Update reads hasball every frame to
 * pause play under the instruction popup until a touch ends.
 */
using UnityEngine;
using UnityEngine.UI;

public class Hitbyplayer6_script : MonoBehaviour
{
    /// <summary>
    /// Static, so one flag is shared by all instances and read by other scripts such as
    /// radar6_script; it stays true until another receiver's OnTriggerEnter clears it.
    /// </summary>
    public static bool hasball;

	void Start()
	{
		// Resetting here matters because the static value would otherwise carry over from a
		// previous run of the scene.
		hasball = false;
    }
    void Update()
    {
        // The popup shows only while show_instruction_4 is still true, so it appears on the first
        // reception after the flag is set and not again once it is cleared below.
        if (hasball == true && GameController.show_instruction_4 == true && GameController.is_scene_changed == false)
        {
            // While paused, the movement and all eleven radar scripts are disabled again on every
            // frame, so nothing moves until the touch below re-enables them.
            GameController.paused_by_button = true;
            // The material is loaded by name from a Resources folder each frame the popup is up,
            // and the popup quad is moved to y = 1 to bring it into place.
            GameController.instruction_popup.GetComponent<Renderer>().material = Resources.Load("Instructions-Screen-4", typeof(Material)) as Material;
            GameController.instruction_popup.transform.position = new Vector3(0, 1f, 0.5f);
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
                // Only touch index 0 finishing releases the pause. The disable lines above ran
                // earlier in this same frame, so the re-enable lines here are the ones that stay
                // in effect.
                if (Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    // Moving the popup back to y = -1 hides it. Clearing show_instruction_4 keeps
                    // the whole block from running again.
                    GameController.instruction_popup.transform.position = new Vector3(0, -1f, 0.5f);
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
        // collidercount works as a one-shot latch: after one receiver increments it, later cube
        // contacts are ignored until a kicking radar script sets it back to 0 with the kick sound.
        if (GameController.collidercount == 0 && other.tag == "cube")
        {
            GameController.collidercount++;
            hasball = true;
            // Clearing selected on every radar makes each radar script pick a fresh pass target on
            // its next Update, because radar6_script reselects whenever selected is false.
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
            // Possession is exclusive: the user and all other ten Hitbyplayer scripts lose it, and
            // only this script's hasball stays true.
            MoveCube.userhasball = false;
            Hitbyplayer1_script.hasball = false;
            Hitbyplayer2_script.hasball = false;
            Hitbyplayer3_script.hasball = false;
            Hitbyplayer4_script.hasball = false;
            Hitbyplayer5_script.hasball = false;
            Hitbyplayer7_script.hasball = false;
            Hitbyplayer8_script.hasball = false;
            Hitbyplayer9_script.hasball = false;
            Hitbyplayer10_script.hasball = false;
            Hitbyplayer11_script.hasball = false;
            // radar1_script.sendingplayer names whoever kicked last, and each radar script writes
            // its own name there while passing. Each branch stops the ball's MoveCube and the
            // user's MoveCube and stores the sender as previous_player, which radar6_script uses
            // to choose its kick material.
            if (radar1_script.sendingplayer == "player1")
            {
                Hitbyplayer1_script.hasball = false;
                // Disabling the ball's MoveCube stops its own movement script, so only the
                // receiving radar script's MoveTowards calls move it from here on.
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
            else
            {
                // The sound is loaded from Resources by name and played on the shared othermusic
                // source.
                GameController.othermusic.PlayOneShot((AudioClip)Resources.Load("Disappear_Sound"));
                MoveCube.userhasball = false;
                SetUser.kick = false;
                other.GetComponent<MoveCube>().enabled = false;
                MoveCube.user.GetComponent<MoveCube>().enabled = false;
                // The user object is moved to y = -2, and previous_player is set to "user", which
                // makes radar6_script use its move1 kick material.
                MoveCube.user.transform.position = new Vector3(0, -2f, 0);
                PlayerController.previous_player = "user";
            }
        }
    }
}
