/*
 * Tracks whether player 4 holds the ball, and the first time it does, pauses play behind an
 * instruction popup. OnTriggerEnter claims the ball when a "cube"-tagged collider enters while the
 * shared GameController.collidercount is zero. It then clears every other holder flag, stops the
 * ball's and the user's MoveCube scripts, and records the passer from radar1_script.sendingplayer.
 * Update reads the static hasball each frame and holds the popup and the input lock until a touch
 * ends. SetUser resets collidercount to zero once the user holds the ball, which lets the next
 * claim through.
 */
using UnityEngine;

public class Hitbyplayer4_script : MonoBehaviour {


    //Bools
    public static bool hasball;


    /// <summary>
    /// hasball is static, so it keeps its value between scene loads; clearing it here stops a
    /// previous round's holder from triggering the popup.
    /// </summary>
    void Start()
    {
        //Set the haball to false
        hasball = false;

    }

    /// <summary>
    /// The whole block runs again every frame while its condition holds, so the popup and the
    /// disabled scripts are reapplied each frame. Clearing show_instruction_4 on release is what
    /// makes it appear only once.
    /// </summary>
    void Update()
    {
        //Instructions popup showing when player 4 got the ball
        if (hasball && GameController.show_instruction_4 && !GameController.is_scene_changed)
        {
            //Pause the game
            GameController.paused_by_button = true;

            //Set the material for instruction popup
            GameController.instruction_popup.GetComponent<Renderer>().material = Resources.Load("Instructions-Screen-4", typeof(Material)) as Material;


            //Set the transform position of the instructions
            GameController.instruction_popup.transform.position = new Vector3(0f, 1f, 0.5f);

            //Disable the all user input game objects
            MoveCube.cube.GetComponent<MoveCube>().enabled = false;
            // SetUser reads touches in its own Update, so it is turned off here; otherwise the tap
            // that dismisses the popup could also place the user or start a kick.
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


            //Resume the game if player touch the screen
            if (Input.touchCount > 0)
            {

                // Only the release of the first touch resumes play; a touch that is still held or
                // moving keeps the pause.
                if (Input.GetTouch(0).phase == TouchPhase.Ended)
                {

                    //Set the transform position of the instructions
                    GameController.instruction_popup.transform.position = new Vector3(0f, -1f, 0.5f);

                    //Disable the game pause
                    GameController.paused_by_button = false;

                    //Set the current instruction done
                    GameController.show_instruction_4 = false;


                    //Enable the all user input game objects
                    MoveCube.cube.GetComponent<MoveCube>().enabled = true;
                    // This list mirrors the disable list above. A script added to one list and not
                    // the other stays off, or is never locked, after the popup closes.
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

    //This function is called when the another game objects comes into region of ball
    void OnTriggerEnter(Collider other)
    {

        // collidercount works as a latch. The first collider that claims the ball raises it from 0
        // to 1, and every later trigger that checks for zero is ignored until SetUser sets it back
        // to 0.
        if (GameController.collidercount == 0 && other.tag == "cube")
        {

            GameController.collidercount++;

            //Player 4 holds the ball
            hasball = true;

            //Set all the other toggle variables as false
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

            // Together with userhasball above, this leaves player 4 as the only holder among these
            // static flags.
            Hitbyplayer1_script.hasball = false;
            Hitbyplayer2_script.hasball = false;
            Hitbyplayer3_script.hasball = false;
            Hitbyplayer5_script.hasball = false;
            Hitbyplayer6_script.hasball = false;
            Hitbyplayer7_script.hasball = false;
            Hitbyplayer8_script.hasball = false;
            Hitbyplayer9_script.hasball = false;
            Hitbyplayer10_script.hasball = false;
            Hitbyplayer11_script.hasball = false;



            // sendingplayer names whoever last kicked the ball. Each branch clears that player's
            // flag, which was already cleared above, and stores the name in
            // PlayerController.previous_player; for example, "player7" gives previous_player
            // "player7". There is no "player4" branch, so that value, null or "user" all fall
            // through to the final else.
            if (radar1_script.sendingplayer == "player1")
            {

                Hitbyplayer1_script.hasball = false;

                // other is the ball here; turning off its MoveCube and the user's stops both from
                // being moved while player 4 holds it.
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

            else
            {

                //Play user remove audio
                GameController.othermusic.PlayOneShot((AudioClip)Resources.Load("Disappear_Sound"));


                //Set the user and cube false
                MoveCube.userhasball = false;
                // SetUser only moves the ball toward its target while kick is true, so clearing it
                // ends any kick still in flight.
                SetUser.kick = false;


                //Disable the other move script
                other.GetComponent<MoveCube>().enabled = false;
                MoveCube.user.GetComponent<MoveCube>().enabled = false;


                //Put the user to the back area of scene
                MoveCube.user.transform.position = new Vector3(0f, -2f, 0f);

                // Any sendingplayer value not matched above, including "user" (which SetUser
                // writes on every kick), is recorded as the user.
                PlayerController.previous_player = "user";

            }

        }

    }

}
