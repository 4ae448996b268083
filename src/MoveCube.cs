/*
 * Drives the cube that serves as the ball and the "user" object that moves beside it, using device
 * tilt. Start resets the shared static state, puts the cube at the field centre with the user 0.65
 * units to its left, and picks the user's three materials. Each frame, Update reads the max speed
 * once from the difficulty tables and reads the cube's x and z through Getlocation. It then calls
 * Move, handles a foul when the cube leaves the field, or shows and dismisses two instruction
 * popups that pause the user and radar scripts. Move turns accelerometer readings into per-frame
 * offsets, moves the user to the side of the cube it pushes from, and swaps its materials.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MoveCube : MonoBehaviour
{
    /// <summary>
    /// Found by tag in Start and read by other scripts through these statics; both must exist in
    /// the scene, or Start throws when it first uses them.
    /// </summary>
    public static GameObject cube;
    public static GameObject user;

    /// <summary>
    /// Field bounds in world units: x within ±8.8, and z (held under the y names) within ±5.7.
    /// Leaving them counts as a foul.
    /// </summary>
    public static float xmin, xmax, ymin, ymax;
    /// <summary>
    /// xloc and yloc mirror the cube's x and z each frame. The two sensitivities are half-widths of
    /// the accelerometer dead zone, and zero on either one makes Start fall back to 0.08 and 0.10.
    /// yorientation is the resting y tilt that the vertical dead zone is centred on.
    /// </summary>
    public static float xloc, yloc, xsenstivity, ysenstivity, yorientation;

    /// <summary>
    /// Per-frame displacement at full tilt. It stays 0 until Update copies it from a difficulty
    /// table, so Move produces no movement before then.
    /// </summary>
    float maxspeed;
    /// <summary>
    /// The newspeed values are what Move computes from tilt; the speed values are the copies
    /// actually added to positions.
    /// </summary>
    public static float xnewspeed, xspeed;
    public static float ynewspeed, yspeed;

    /// <summary>
    /// True while tilt drives the axis. Move clears it only on a dead-zone frame where the speed is
    /// already near zero, and that is what lets the still material return.
    /// </summary>
    bool y_ismoving;
    bool x_ismoving;

    /// <summary>
    /// settings_set makes the difficulty lookup in Update run only once.
    /// </summary>
    public static bool userhasball, settings_set;

    /// <summary>
    /// totalcount is a side-switch request: +5 after the x speed rises to a new nonzero value, -5
    /// after it falls to one, and 0 once handled. previousvaule keeps the last nonzero x speed, so
    /// stopping and restarting in the same direction requests nothing.
    /// </summary>
    public static int totalcount;
    public static float previousvaule;
    public static Vector3 currentposition;
    /// <summary>
    /// Which side of the cube the user stands on. Every place that sets them sets exactly one to
    /// true, and the gap to the cube is 0.65 units.
    /// </summary>
    public static bool atleft;
    public static bool atright;

    /// <summary>
    /// Two moving frames, alternated every 10th frame while moving, and a standing frame. Start may
    /// replace all three from Resources.
    /// </summary>
    public Material usermove1;
    public Material usermove2;
    public Material userstill;

    /// <summary>
    /// Records which moving material is currently on the user, "move1" or "move2".
    /// </summary>
    string select_material = "";

    public static bool ispopuphide;

    /// <summary>
    /// True while instruction popup 2 or 3 is up; either one blocks Move until a touch ends.
    /// </summary>
    private bool is_2nd_message_shown;
    private bool is_3rd_message_shown;

    /// <summary>
    /// Found by name. Update parks it at (0,-2,0) on every frame the user has the ball.
    /// </summary>
    private GameObject circle;

	//-------------------------------------
	// Start method definition.
	//-------------------------------------
	void Start () {
        // Static fields keep their values across scene loads, so every shared flag is reset here
        // before other code reads it.
        is_2nd_message_shown = false;
        is_3rd_message_shown = false;
        y_ismoving = false;
        x_ismoving = false;
        userhasball = true;
        select_material = "move1";
        totalcount = 0;
        previousvaule = 0;
        currentposition = new Vector3();
        atleft = true;
        atright = false;
        settings_set = false;
        ispopuphide = false;

        circle = GameObject.Find("Circle");

        cube = GameObject.FindWithTag("cube"); // find the cube as the object of interest
        user = GameObject.FindWithTag("user");

        xmin = -8.8f;
        xmax = 8.8f;
        ymin = -5.7f;
        ymax = 5.7f;

        // The cube starts at the field centre; Move later holds its height at 0.3.
        cube.transform.position = new Vector3(0f, 0.5f, 0f);

        xspeed = 0;
        yspeed = 0;

        xnewspeed = 0;
        ynewspeed = 0;

        // The defaults apply only while a value is still zero, so sensitivities already stored in
        // these statics are kept.
        if (xsenstivity == 0 || ysenstivity == 0)
        {
            xsenstivity = 0.08f;
            ysenstivity = 0.10f;
        }

        // atleft was just set true, so this block runs. Unless the gap is exactly 0.65, the user
        // moves to cube.x - 0.65; for example, a cube at x 0 puts the user at -0.65.
        if (atleft)
        {
            if (cube.transform.position.x - user.transform.position.x < 0.65f || cube.transform.position.x - user.transform.position.x > 0.65f)
            {
                user.transform.position = new Vector3(cube.transform.position.x - 0.65f, user.transform.position.y, user.transform.position.z);
            }
        }
        // Mirror case for the right side: here the cube is moved to 0.65 left of the user.
        if (atright)
        {
            if (user.transform.position.x - cube.transform.position.x < 0.65f || user.transform.position.x - cube.transform.position.x > 0.65f)
            {
                cube.transform.position = new Vector3(user.transform.position.x - 0.65f, cube.transform.position.y, cube.transform.position.z);
            }
        }

        //set material here
        if (GameController.opponent_team == "ITALY" || GameController.opponent_team == "ARG")
        {
            // Each listed opponent loads the same three material resources. For any other
            // opponent, the materials assigned on the component are kept.
            usermove1 = Resources.Load("Ninja-Player-Character-1", typeof(Material)) as Material;
            usermove2 = Resources.Load("Ninja-Player-Character-2", typeof(Material)) as Material;
            userstill = Resources.Load("Ninja-Player-Character-still", typeof(Material)) as Material;
        }
        else if (GameController.opponent_team == "SPAIN" || GameController.opponent_team == "CHILE")
        {
            usermove1 = Resources.Load("Ninja-Player-Character-1", typeof(Material)) as Material;
            usermove2 = Resources.Load("Ninja-Player-Character-2", typeof(Material)) as Material;
            userstill = Resources.Load("Ninja-Player-Character-still", typeof(Material)) as Material;
        }
        else if (GameController.opponent_team == "NED")
        {
            usermove1 = Resources.Load("Ninja-Player-Character-1", typeof(Material)) as Material;
            usermove2 = Resources.Load("Ninja-Player-Character-2", typeof(Material)) as Material;
            userstill = Resources.Load("Ninja-Player-Character-still", typeof(Material)) as Material;
        }
        else if (GameController.opponent_team == "GERMANY" || GameController.opponent_team == "JAPAN")
        {
            usermove1 = Resources.Load("Ninja-Player-Character-1", typeof(Material)) as Material;
            usermove2 = Resources.Load("Ninja-Player-Character-2", typeof(Material)) as Material;
            userstill = Resources.Load("Ninja-Player-Character-still", typeof(Material)) as Material;
        }
        else if (GameController.opponent_team == "AUS" || GameController.opponent_team == "BRAZIL")
        {
            usermove1 = Resources.Load("Ninja-Player-Character-1", typeof(Material)) as Material;
            usermove2 = Resources.Load("Ninja-Player-Character-2", typeof(Material)) as Material;
            userstill = Resources.Load("Ninja-Player-Character-still", typeof(Material)) as Material;
        }
        else if (GameController.opponent_team == "MEXICO")
        {
            usermove1 = Resources.Load("Ninja-Player-Character-1", typeof(Material)) as Material;
            usermove2 = Resources.Load("Ninja-Player-Character-2", typeof(Material)) as Material;
            userstill = Resources.Load("Ninja-Player-Character-still", typeof(Material)) as Material;
        }

        // Starts in the standing material; Move swaps in the moving frames once the speed is
        // nonzero.
        user.GetComponent<Renderer>().material = userstill;
    }

    //-------------------------------------
    // Update method definition.
    //-------------------------------------
    void Update () {
        
        // Waits until frame 10 has passed. Index 3 of the chosen table is the max speed, and if
        // several flags are set, easy beats normal and normal beats hard. If no flag is set, the
        // lookup retries every frame and maxspeed stays 0.
        if (Time.frameCount > 10 && !settings_set)
        {

            if (SetDifficultyLevel.seteasylevel && !settings_set)
            {
                maxspeed = SetDifficultyLevel.VariablesSettingsforeasylevel[3];
                settings_set = true;
            }

            if (SetDifficultyLevel.setnormallevel && !settings_set)
            {
                maxspeed = SetDifficultyLevel.VariablesSettingsfornormallevel[3];
                settings_set = true;
            }
            if (SetDifficultyLevel.sethardlevel && !settings_set)
            {
                maxspeed = SetDifficultyLevel.VariablesSettingsforhardlevel[3];
                settings_set = true;
            }
        }
        // Must run before the checks below, so they test this frame's cube position.
        Getlocation();

        if (userhasball)
        {
            circle.transform.position = new Vector3(0, -2, 0);
            // Marks the user as holder for PlayerController and clears the previous holder.
            PlayerController.current_player = "user";
            PlayerController.previous_player = "";

            // Move runs only inside the field with no popup open. While a popup is open the cube
            // is inside the field, so neither branch runs and the cube stays where it is.
            if (xloc >= xmin && xloc <= xmax && yloc >= ymin && yloc <= ymax && (!is_2nd_message_shown && !is_3rd_message_shown))
            {
                Move();
            }
            else if (xloc < xmin || xloc > xmax || yloc < ymin || yloc > ymax)
            {
                // Foul path: it sets the foul material for GameController and resets the side and
                // speed state to Start's values. It then parks both objects below the field at y
                // -2 and deactivates them. Clearing userhasball stops this whole block from the
                // next frame on.
                GameController.select_material = "foul";

                atleft = true;
                atright = false;
                previousvaule = 0;
                totalcount = 0;

                xnewspeed = 0; ynewspeed = 0;
                xspeed = 0; yspeed = 0;

                cube.transform.position = new Vector3(0, -2, 0);
                user.transform.position = new Vector3(-0.65f, -2, 0);

                userhasball = false;

                cube.SetActive(false);
                user.SetActive(false);
            }


            // Popup 2 triggers in bands just off centre: x in [0.5,1) or (-1.5,-1], or z in
            // [0.5,1) or (-1,-0.5]. For example, with a max speed of 0.3, right tilt moves the
            // cube from x 0 to 0.3 and then to 0.6, which lands in the first band. A per-frame
            // step wider than 0.5 can pass over a band.
            if (xloc >= 0.5f && xloc < 1f || xloc <= -1f && xloc > -1.5f || yloc >= 0.5f && yloc < 1f || yloc <= -0.5f && yloc > -1f)
            {
                // Shows only while show_instruction_2 is set, and only dismissal clears it.
                // Setting paused_by_button tells GameController the game is paused.
                if (GameController.show_instruction_2 && !GameController.is_scene_changed)
                {
                    is_2nd_message_shown = true;
                    GameController.paused_by_button = true;

                    GameController.instruction_popup.GetComponent<Renderer>().material = Resources.Load("Instructions-Screen-2", typeof(Material)) as Material;
                    // Raising the popup to y 1 shows it; dismissal lowers it to y -1.
                    GameController.instruction_popup.transform.position = new Vector3(0, 1, 0.5f);

                    // SetUser and all eleven radar scripts stay disabled while the popup is shown.
                    user.GetComponent<SetUser>().enabled   = false;

                    radar1_script.radar1.GetComponent<radar1_script>().enabled     = false;
                    radar2_script.radar2.GetComponent<radar2_script>().enabled     = false;
                    radar3_script.radar3.GetComponent<radar3_script>().enabled     = false;
                    radar4_script.radar4.GetComponent<radar4_script>().enabled     = false;
                    radar5_script.radar5.GetComponent<radar5_script>().enabled     = false;
                    radar6_script.radar6.GetComponent<radar6_script>().enabled     = false;
                    radar7_script.radar7.GetComponent<radar7_script>().enabled     = false;
                    radar8_script.radar8.GetComponent<radar8_script>().enabled     = false;
                    radar9_script.radar9.GetComponent<radar9_script>().enabled     = false;
                    radar10_script.radar10.GetComponent<radar10_script>().enabled  = false;
                    radar11_script.radar11.GetComponent<radar11_script>().enabled  = false;

                };
            };

            // The end of the first touch dismisses the popup. It re-enables the scripts disabled
            // above and clears the flag, so Move runs again from the next frame.
            if (is_2nd_message_shown && Input.touchCount > 0)
            {
                Touch touch = Input.GetTouch(0);

                if (touch.phase == TouchPhase.Ended)
                {
                    GameController.instruction_popup.transform.position = new Vector3(0, -1, 0.5f);
                    GameController.paused_by_button = false;
                    GameController.show_instruction_2 = false;

                    user.GetComponent<SetUser>().enabled   = true;

                    radar1_script.radar1.GetComponent<radar1_script>().enabled     = true;
                    radar2_script.radar2.GetComponent<radar2_script>().enabled     = true;
                    radar3_script.radar3.GetComponent<radar3_script>().enabled     = true;
                    radar4_script.radar4.GetComponent<radar4_script>().enabled     = true;
                    radar5_script.radar5.GetComponent<radar5_script>().enabled     = true;
                    radar6_script.radar6.GetComponent<radar6_script>().enabled     = true;
                    radar7_script.radar7.GetComponent<radar7_script>().enabled     = true;
                    radar8_script.radar8.GetComponent<radar8_script>().enabled     = true;
                    radar9_script.radar9.GetComponent<radar9_script>().enabled     = true;
                    radar10_script.radar10.GetComponent<radar10_script>().enabled  = true;
                    radar11_script.radar11.GetComponent<radar11_script>().enabled  = true;

                    is_2nd_message_shown = false;
                };

            };
            // Popup 3 triggers once the user reaches x >= 5.8 with z strictly between -3 and 3,
            // the stretch in front of the goal end placed at x 9.2.
            if (user.transform.position.x >= 5.8f && user.transform.position.z < 3 && user.transform.position.z > -3)
            {
                if (GameController.show_instruction_3 && !GameController.is_scene_changed)
                {
                    is_3rd_message_shown = true;
                    GameController.paused_by_button = true;

                    GameController.instruction_popup.GetComponent<Renderer>().material = Resources.Load("Instructions-Screen-3", typeof(Material)) as Material;
                    GameController.instruction_popup.transform.position = new Vector3(0, 1, 0.5f);

                    user.GetComponent<SetUser>().enabled = false;

                    radar1_script.radar1.GetComponent<radar1_script>().enabled   = false;
                    radar2_script.radar2.GetComponent<radar2_script>().enabled   = false;
                    radar3_script.radar3.GetComponent<radar3_script>().enabled   = false;
                    radar4_script.radar4.GetComponent<radar4_script>().enabled   = false;
                    radar5_script.radar5.GetComponent<radar5_script>().enabled   = false;
                    radar6_script.radar6.GetComponent<radar6_script>().enabled   = false;
                    radar7_script.radar7.GetComponent<radar7_script>().enabled   = false;
                    radar8_script.radar8.GetComponent<radar8_script>().enabled   = false;
                    radar9_script.radar9.GetComponent<radar9_script>().enabled   = false;
                    radar10_script.radar10.GetComponent<radar10_script>().enabled  = false;
                    radar11_script.radar11.GetComponent<radar11_script>().enabled  = false;
                };
            }


            // Same dismissal as popup 2; this one clears show_instruction_3.
            if (is_3rd_message_shown && Input.touchCount > 0)
            {
                Touch touch = Input.GetTouch(0);

                if (touch.phase == TouchPhase.Ended)
                {
                    GameController.instruction_popup.transform.position = new Vector3(0, -1, 0.5f);
                    GameController.paused_by_button = false;
                    GameController.show_instruction_3 = false;

                    user.GetComponent<SetUser>().enabled   = true;

                    radar1_script.radar1.GetComponent<radar1_script>().enabled    = true;
                    radar2_script.radar2.GetComponent<radar2_script>().enabled    = true;
                    radar3_script.radar3.GetComponent<radar3_script>().enabled    = true;
                    radar4_script.radar4.GetComponent<radar4_script>().enabled    = true;
                    radar5_script.radar5.GetComponent<radar5_script>().enabled    = true;
                    radar6_script.radar6.GetComponent<radar6_script>().enabled    = true;
                    radar7_script.radar7.GetComponent<radar7_script>().enabled    = true;
                    radar8_script.radar8.GetComponent<radar8_script>().enabled    = true;
                    radar9_script.radar9.GetComponent<radar9_script>().enabled    = true;
                    radar10_script.radar10.GetComponent<radar10_script>().enabled = true;
                    radar11_script.radar11.GetComponent<radar11_script>().enabled = true;

                    is_3rd_message_shown = false;
                };
            };
        };       
    }

    //-------------------------------------
    // Move methods modify the velocity components.
    //-------------------------------------
    void Move()
    {
        // Tilt past the dead zone gives full speed at once, with no ramp. For example, with a
        // sensitivity of 0.08, an acceleration.x of 0.2 sets xnewspeed to maxspeed. A reading
        // exactly at ±xsenstivity matches no branch and keeps the previous speed.
        if (Input.acceleration.x > xsenstivity)
        {
            xnewspeed = maxspeed;
            x_ismoving = true;

        }
        else if (Input.acceleration.x < -xsenstivity)
        {
            xnewspeed = -maxspeed;
            x_ismoving = true;
        }
        else if (Input.acceleration.x < xsenstivity && Input.acceleration.x > -xsenstivity && x_ismoving)
        {
            // Inside the dead zone every branch zeroes the speed. x_ismoving clears only once the
            // speed is already within ±Time.deltaTime, so when maxspeed exceeds deltaTime the flag
            // drops on the second dead-zone frame.
            if (xnewspeed > Time.deltaTime)
            {
                xnewspeed = 0;
            }
            else
                if (xnewspeed < -Time.deltaTime)
            {
                xnewspeed = 0;
            }
            else
            {
                xnewspeed = 0;
                x_ismoving = false;
            }

        }

        // The speed is added to the position once per frame and is not scaled by Time.deltaTime.
        xspeed = xnewspeed;

        // The vertical dead zone is centred on yorientation. For example, with yorientation -0.02
        // and ysenstivity 0.10, readings between -0.12 and 0.08 count as level, and a higher
        // reading moves along +z.
        if (Input.acceleration.y > yorientation + ysenstivity)
        {
            ynewspeed = maxspeed;
            y_ismoving = true;
        }
        else if (Input.acceleration.y < yorientation - ysenstivity)
        {
            ynewspeed = -maxspeed;
            y_ismoving = true;
        }
        else if (Input.acceleration.y < yorientation + ysenstivity && Input.acceleration.y > yorientation - ysenstivity && y_ismoving)
        {
            // Same two-frame stop as the x axis.
            if (ynewspeed > Time.deltaTime)
            {
                ynewspeed = 0;
            }
            else
                if (ynewspeed < -Time.deltaTime)
            {
                ynewspeed = 0;
            }
            else
            {
                ynewspeed = 0;
                y_ismoving = false;
            }
        }

        yspeed = ynewspeed;

        //for x axis no opposite should run
        if (previousvaule < xnewspeed && xnewspeed != 0)
        {
            // A rise to a new nonzero x speed, such as from 0 or -maxspeed to +maxspeed, requests
            // the left side; the block below requests the right side on a fall.
            totalcount = 5;
            previousvaule = xnewspeed;
        }
        if (previousvaule > xnewspeed && xnewspeed != 0)
        {
            totalcount = -5;
            previousvaule = xnewspeed;
        };

        // Moving right, the user goes to the cube's left. 1.3 is twice the 0.65 gap, so a user at
        // cube.x+0.65 lands at cube.x-0.65 with yaw 90. If the user is already on the left,
        // totalcount stays 5 and nothing changes.
        if (totalcount == 5)
        {
            if (!atleft)
            {
                user.transform.position = new Vector3(user.transform.position.x - 1.3f, user.transform.position.y, user.transform.position.z);
                user.transform.eulerAngles = new Vector3(90f, 90f, 0f);
                totalcount = 0;
                atleft = true;
                atright = false;
            };

        };

        // Mirror case: moving left puts the user at cube.x+0.65 with yaw 270.
        if (totalcount == -5)
        {
            if (!atright)
            {
                user.transform.position = new Vector3(user.transform.position.x + 1.3f, user.transform.position.y, user.transform.position.z);
                user.transform.eulerAngles = new Vector3(90f, 270f, 0f);
                totalcount = 0;
                atleft = false;
                atright = true;
            };

        };

        // The cube and user shift by the same offsets, which keeps their gap. Both are held at
        // height 0.3, and the cube spins 400 degrees per second about x.
        if (xspeed != 0 || yspeed != 0)
        {

            cube.transform.position = new Vector3(cube.transform.position.x + xspeed, 0.3f, cube.transform.position.z + yspeed);
            cube.transform.Rotate(new Vector3(400, 0, 2) * Time.deltaTime);

            user.transform.position = new Vector3(user.transform.position.x + xspeed, 0.3f, user.transform.position.z + yspeed);
            currentposition = user.transform.position;

            // Swaps between the two moving materials on every 10th frame while either speed is
            // nonzero.
            if (Time.frameCount % 10 == 0)
            {
                if (select_material == "move1")
                {
                    user.GetComponent<Renderer>().material = usermove2;
                    select_material = "move2";
                }
                else
                if (select_material == "move2")
                {
                    user.GetComponent<Renderer>().material = usermove1;
                    select_material = "move1";
                }
            }
        }

        // The standing material returns only after both axes have stopped and SetUser.kick is
        // false.
        if (!x_ismoving && !y_ismoving && !SetUser.kick)
        {
            user.GetComponent<Renderer>().material = userstill;
        }
    }

    //-------------------------------------
    // Getlocation method returns the location of the cube.
    //-------------------------------------
    void Getlocation()
    {
        // The field's second axis is z, so z goes into yloc for the bounds and popup checks.
        xloc = cube.transform.position.x;
        yloc = cube.transform.position.z;
    }
}

    //-------------------------------------
    // End of Move script
    //-------------------------------------
