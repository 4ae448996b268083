/*
 * Drives player 6 and its radar: it chases the ball while the user holds it, walks back home after
 * the ball leaves, and passes forward after this player receives it. Start places player 6, the
 * radar, the boundary and a reference marker, and adds the player to the shared
 * radar1_script.Players list. Each Update rotates the player, either follows the ball or idles,
 * and picks a pass target whenever the static selected flag is false. It then runs the kick when
 * Hitbyplayer6_script.hasball is true. The trigger callbacks set entered and leaved, which
 * FollowFootball uses to choose between chasing and returning.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class radar6_script : MonoBehaviour
{
    public static GameObject player6;
    public static GameObject radar6;
    public GameObject attractedTo;
    public float footballkickspeed;
    private float RadarSize;
    private float BoundarySize;
    private GameObject playerboundary6;
    private bool entered;
    private bool leaved;
    /// <summary>
    /// Maximum distance from home that player 6 may chase inside, set to 0.44 × BoundarySize; a
    /// boundary size of 2 gives 0.88.
    /// </summary>
    private float Distancerange;
    /// <summary>
    /// Home position that the return walk, the formation reset and the pass-target window are all
    /// measured from. It is static, so it is shared by every radar6_script.
    /// </summary>
    public static Vector3 default_position;
    public Vector3 Player_Position;
    public float strengthOfAttraction = 0.5f;
    public float returnspeed = 0.5f;
    /// <summary>
    /// Marker placed 5 units toward -x from home; its x is the far edge of the window where pass
    /// targets are searched.
    /// </summary>
    private GameObject reference6;
    /// <summary>
    /// Becomes true once a kick has run for more than 10 frames; while it is false the kick
    /// material is applied.
    /// </summary>
    public static bool player6passball;
    /// <summary>
    /// Candidate receivers for the next pass. Previouslyselectedplayers keeps a copy of the last
    /// candidates before the list is rebuilt.
    /// </summary>
    List<GameObject> Nextplayers;
    List<GameObject> Previouslyselectedplayers;
    /// <summary>
    /// -1 means no target has been chosen yet, and no kick can start until it is 0 or more.
    /// </summary>
    private int randomindex;
    private GameObject randomlyselectedplayer;
    /// <summary>
    /// Static, and cleared by Hitbyplayer scripts when the ball is received, so a new target is
    /// drawn then.
    /// </summary>
    public static bool selected;
    /// <summary>
    /// Value of GameController.elapsedtime when possession started; 0 means not captured yet.
    /// </summary>
    private float time;
    private float random_delay;
    /// <summary>
    /// Tracks which of the two walking materials is showing, so the animation can alternate them.
    /// </summary>
    private string select_material;
    /// <summary>
    /// Frames spent kicking; after it passes 10, the pass counts as made.
    /// </summary>
    private int count;
    /// <summary>
    /// Static latch so the difficulty values are copied in once and not on every reselection.
    /// </summary>
    public static bool settings_set;
    public static bool players_removed;
    /// <summary>
    /// Once true, passes go to player 8 instead of the random target.
    /// </summary>
    private bool exception;
    private GameObject circle;

	void Start ()
    {
        Player_Position = new Vector3(1f, 0.3f, 4f);
        player6passball = false;
        entered = false;
        leaved = false;
        default_position = new Vector3();
        Nextplayers = new List<GameObject>();
        Previouslyselectedplayers = new List<GameObject>();
        randomindex = -1;
        selected = false;
        time = 0f;
        random_delay = 0;
        select_material = string.Empty;
        count = 0;
        settings_set = false;
        players_removed = false;
        exception = false;
        // Objects are found by name and tag, so each tag must exist in the scene or the position
        // writes below throw.
        circle = GameObject.Find("Circle");
        player6 = GameObject.FindWithTag("player6");
        radar6 = GameObject.FindWithTag("radar6");
        reference6 = GameObject.FindWithTag("reference6");
        playerboundary6 = GameObject.FindWithTag("player6boundry");
        player6.transform.position = Player_Position;
        radar6.transform.position = Player_Position;
        playerboundary6.transform.position = Player_Position;
        default_position = Player_Position;
        // Places the reference 5 units toward -x of home, giving a search window of x from -4 up
        // to but not including 1 for a home x of 1.
        reference6.transform.position = new Vector3(Player_Position.x - 5f, Player_Position.y, Player_Position.z);
        RadarSize = GameController.radarsize;
        BoundarySize = GameController.boundarysize;
        radar6.transform.localScale = new Vector3(RadarSize, RadarSize, RadarSize);
        playerboundary6.transform.localScale = new Vector3(BoundarySize, BoundarySize, BoundarySize);
        Distancerange = 0.44f * BoundarySize;
        // Registers player 6 in the shared list that every radar searches for pass targets.
        radar1_script.Players.Add(player6);
        select_material = "move1";
    }

	void Update ()
    {
        // Player 6 keeps facing attractedTo except while either goal end holds the ball or during
        // a scene change.
        if (!MoveGoalends.goalendhasball && !MoveGoalends.oppgaolendhasball && GameController.is_scene_changed == false)
        {
            PlayerController.rotateTowards(attractedTo, player6);
        }
        // Player 6 chases the ball only while the user has it and player 6 does not; otherwise it
        // stands still.
        if (Hitbyplayer6_script.hasball == false && MoveCube.userhasball && GameController.is_scene_changed == false)
        {
            FollowFootball();
        }
        else
        {
            if (GameController.applyformation == false && GameController.is_scene_changed == false)
            {
                player6.GetComponent<Renderer>().material = PlayerController.still;
            }
            // A cube y of exactly -2 is treated as the ball being gone, so the player starts
            // walking home.
            if (MoveCube.cube.transform.position.y == -2f)
            {
                leaved = true;
                entered = false;
            }
        }
        // While applied_formation is true this runs every frame: it puts the radar, boundary and
        // reference back at home, clears pass state and increments resettingcount.
        if (GameController.applied_formation)
        {
            reference6.transform.position = new Vector3(default_position.x - 5f, default_position.y, default_position.z);
            radar6.transform.position = default_position;
            playerboundary6.transform.position = default_position;
            player6passball = false;
            exception = false;
            GameController.resettingcount++;
        }
        // The Time.frameCount > 10 guard lets other scripts' Start calls fill
        // radar1_script.Players before the first selection.
        if (selected == false && Time.frameCount > 10)
        {
            if (Nextplayers.Count > 0)
            {
                // Previous candidates are copied before Nextplayers is emptied, so the last
                // selection stays available.
                Previouslyselectedplayers = new List<GameObject>();
                foreach (GameObject s in Nextplayers)
                {
                    Previouslyselectedplayers.Add(s);
                }
                for (int i = Nextplayers.Count - 1; i >= 0; i--)
                {
                    Nextplayers.RemoveAt(i);
                }
            }
            // Candidates are players whose x lies in the window [reference6.x, home.x). With home
            // x 1 and reference x -4, a player at x -2 qualifies, but one at x 1 does not.
            Nextplayers = radar1_script.Players.FindAll(s => s.transform.position.x < default_position.x && s.transform.position.x >= reference6.transform.position.x);
            if (Nextplayers.Contains(player6))
            {
                Nextplayers.Remove(player6);
            }
            // UnityEngine.Random.Range with ints excludes the upper bound, so three candidates
            // give an index of 0, 1 or 2. With no candidates randomindex keeps its earlier value.
            if (Nextplayers.Count > 1)
            {
                randomindex = UnityEngine.Random.Range(0, Nextplayers.Count);
            }
            else if (Nextplayers.Count == 1)
            {
                randomindex = 0;
            }
            if (randomindex > -1)
            {
                if (randomindex < Nextplayers.Count)
                {
                    randomlyselectedplayer = Nextplayers[randomindex];
                }
                else if (randomindex > Nextplayers.Count)
                {
                    randomlyselectedplayer = Previouslyselectedplayers[randomindex];
                }
            }
            // The wait before kicking is drawn fresh for each selection from PlayerController's
            // delay range.
            random_delay = UnityEngine.Random.Range(PlayerController.min_delay, PlayerController.max_delay);
            selected = true;
            // Only slots 0, 1, 6, 7 and 8 of the difficulty array are read: radar size, boundary
            // size, attraction strength, return speed and kick speed.
            if (SetDifficultyLevel.seteasylevel && settings_set == false)
            {
                RadarSize = SetDifficultyLevel.VariablesSettingsforeasylevel[0];
                BoundarySize = SetDifficultyLevel.VariablesSettingsforeasylevel[1];
                strengthOfAttraction = SetDifficultyLevel.VariablesSettingsforeasylevel[6];
                returnspeed = SetDifficultyLevel.VariablesSettingsforeasylevel[7];
                footballkickspeed = SetDifficultyLevel.VariablesSettingsforeasylevel[8];
                settings_set = true;
            }
            if (SetDifficultyLevel.setnormallevel && settings_set == false)
            {
                RadarSize = SetDifficultyLevel.VariablesSettingsfornormallevel[0];
                BoundarySize = SetDifficultyLevel.VariablesSettingsfornormallevel[1];
                strengthOfAttraction = SetDifficultyLevel.VariablesSettingsfornormallevel[6];
                returnspeed = SetDifficultyLevel.VariablesSettingsfornormallevel[7];
                footballkickspeed = SetDifficultyLevel.VariablesSettingsfornormallevel[8];
                settings_set = true;
            }
            if (SetDifficultyLevel.sethardlevel && settings_set == false)
            {
                RadarSize = SetDifficultyLevel.VariablesSettingsforhardlevel[0];
                BoundarySize = SetDifficultyLevel.VariablesSettingsforhardlevel[1];
                strengthOfAttraction = SetDifficultyLevel.VariablesSettingsforhardlevel[6];
                returnspeed = SetDifficultyLevel.VariablesSettingsforhardlevel[7];
                footballkickspeed = SetDifficultyLevel.VariablesSettingsforhardlevel[8];
                settings_set = true;
            }
            // The scales and chase range are reapplied on every selection, so the difficulty
            // values take effect here.
            radar6.transform.localScale = new Vector3(RadarSize, RadarSize, RadarSize);
            playerboundary6.transform.localScale = new Vector3(BoundarySize, BoundarySize, BoundarySize);
            Distancerange = 0.44f * BoundarySize;
        }
        if (Hitbyplayer6_script.hasball == true)
        {
            // time is captured on the first frame of possession; FollowFootball sets it back to 0
            // when chasing resumes.
            if (time == 0)
            {
                time = GameController.elapsedtime;
            }
            // Records player 6 as the current holder in the shared PlayerController state.
            PlayerController.current_player = "player6";
            if (exception == false)
            {
                // The two branches differ only in the material shown while kicking: move1 after
                // receiving from the user, move2 otherwise.
                if (PlayerController.previous_player == "user")
                {
                    // The kick starts once elapsedtime is at or below time minus random_delay. For
                    // example, with time captured as 60 and a delay of 2, it starts when
                    // elapsedtime reads 58 or less.
                    if (GameController.elapsedtime <= time - random_delay && randomindex > -1)
                    {
                        PlayerController.rotateTowards(randomlyselectedplayer, player6);
                        var kicktarget = new Vector3(randomlyselectedplayer.transform.position.x - 0.4f, randomlyselectedplayer.transform.position.y, randomlyselectedplayer.transform.position.z);
                        // The ball moves toward a point 0.4 to the -x side of the target, at most
                        // footballkickspeed units per frame, because MoveTowards does not scale by
                        // deltaTime here.
                        attractedTo.transform.position = Vector3.MoveTowards(attractedTo.transform.position, kicktarget, footballkickspeed);
                        if (player6passball == false && count <= 10)
                        {
                            player6.GetComponent<Renderer>().material = PlayerController.move1;
                        }
                        // Trace: count runs 0 to 10 with the kick material shown. On the frame
                        // count is 11 the pass is marked made and count is reset to 0; the
                        // increment below then makes it 1.
                        if (count > 10)
                        {
                            player6passball = true;
                            count = 0;

                        }
                        // Naming player 6 as sender lets the receiving Hitbyplayer script record
                        // player 6 as previous_player.
                        radar1_script.sendingplayer = "player6";
                        count++;
                        // The first kicking frame plays the kick sound and resets collidercount to
                        // 0, which lets the next receiver's trigger accept the ball.
                        if (GameController.collidercount != 0)
                        {
                            GameController.othermusic.PlayOneShot((AudioClip)Resources.Load("Kick_2"));
                            GameController.collidercount = 0;
                        }
                        // After timetowait has passed without the ball leaving, exception switches
                        // passing to player 8 for the rest of this possession.
                        if (GameController.elapsedtime <= time - GameController.timetowait)
                        {
                            exception = true;
                        }
                    }
                    else if (randomindex > -1)
                    {
                        // Before the delay runs out, the Circle object marks the chosen receiver.
                        circle.transform.position = randomlyselectedplayer.transform.position;
                    }
                }
                else if (PlayerController.previous_player != "user")
                {
                    if (GameController.elapsedtime <= time - random_delay && randomindex > -1)
                    {
                        PlayerController.rotateTowards(randomlyselectedplayer, player6);
                        var kicktarget = new Vector3(randomlyselectedplayer.transform.position.x - 0.4f, randomlyselectedplayer.transform.position.y, randomlyselectedplayer.transform.position.z);
                        attractedTo.transform.position = Vector3.MoveTowards(attractedTo.transform.position, kicktarget, footballkickspeed);
                        if (player6passball == false && count <= 10)
                        {
                            player6.GetComponent<Renderer>().material = PlayerController.move2;
                        }
                        if (count > 10)
                        {
                            player6passball = true;
                            count = 0;

                        }
                        radar1_script.sendingplayer = "player6";
                        count++;
                        if (GameController.collidercount != 0)
                        {
                            GameController.othermusic.PlayOneShot((AudioClip)Resources.Load("Kick_2"));
                            GameController.collidercount = 0;
                        }
                        if (GameController.elapsedtime <= time - GameController.timetowait)
                        {
                            exception = true;
                        }
                    }
                    else if (randomindex > -1)
                    {
                        circle.transform.position = randomlyselectedplayer.transform.position;
                    }
                }
            }
            else if (exception == true)
            {
                // The fallback pass skips the randomindex check because player 8 is fixed. It
                // repeats the same kick steps, including the count and the sound reset.
                if (GameController.elapsedtime <= time - random_delay)
                {
                    PlayerController.rotateTowards(radar8_script.player8, player6);
                    var kicktarget = new Vector3(radar8_script.player8.transform.position.x - 0.4f, radar8_script.player8.transform.position.y, radar8_script.player8.transform.position.z);
                    attractedTo.transform.position = Vector3.MoveTowards(attractedTo.transform.position, kicktarget, footballkickspeed);
                    if (player6passball == false && count <= 10)
                    {
                        player6.GetComponent<Renderer>().material = PlayerController.move2;
                    }
                    if (count > 10)
                    {
                        player6passball = true;
                        count = 0;

                    }
                    radar1_script.sendingplayer = "player6";
                    count++;
                    if (GameController.collidercount != 0)
                    {
                        GameController.othermusic.PlayOneShot((AudioClip)Resources.Load("Kick_2"));
                        GameController.collidercount = 0;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Runs only while the user holds the ball and player 6 does not. It chases while the ball is
    /// inside the radar and walks home after it leaves.
    /// </summary>
    void FollowFootball()
    {
        // Clearing time here makes the next possession capture a fresh start time.
        if (time != 0)
        {
            time = 0;
        }
        if (entered == true && Hitbyplayer6_script.hasball == false)
        {
            var currentposition = player6.transform.position;
            currentposition.y = 0.3f;
            // Distance is measured from the boundary script's tracked position for player 6, not
            // from the player's own transform.
            float distance = Vector3.Distance(playerboundry.player6position, default_position);
            if (distance <= Distancerange)
            {
                // Chasing uses strengthOfAttraction as a speed in units per second. At 0.5 with a
                // 0.02 s frame, the player moves 0.01 units per frame, and its height stays at
                // 0.3.
                player6.transform.position = Vector3.MoveTowards(currentposition, attractedTo.transform.position, strengthOfAttraction * Time.deltaTime);
                radar6.transform.position = player6.transform.position;
                // The two walking materials swap every PlayerController.interval frames; with an
                // interval of 10 they swap on frames 10, 20, 30 and so on.
                if (Time.frameCount % PlayerController.interval == 0)
                {
                    if (select_material == "move1")
                    {
                        player6.GetComponent<Renderer>().material = PlayerController.move2;
                        select_material = "move2";
                    }
                    else if (select_material == "move2")
                    {
                        player6.GetComponent<Renderer>().material = PlayerController.move1;
                        select_material = "move1";
                    }
                }
            }
            else if (distance > Distancerange && playerboundry.inside_boundary)
            {
                player6.transform.position = Vector3.MoveTowards(currentposition, attractedTo.transform.position, strengthOfAttraction * Time.deltaTime);
                radar6.transform.position = player6.transform.position;
                if (Time.frameCount % PlayerController.interval == 0)
                {
                    if (select_material == "move1")
                    {
                        player6.GetComponent<Renderer>().material = PlayerController.move2;
                        select_material = "move2";
                    }
                    else if (select_material == "move2")
                    {
                        player6.GetComponent<Renderer>().material = PlayerController.move1;
                        select_material = "move1";
                    }
                }
            }
        }
        else if (entered == true && Hitbyplayer6_script.hasball == true)
        {
            // Snaps the player to the boundary-tracked position and holds the target point 0.5
            // toward -x of it at height 0.5.
            var playerposition = playerboundry.player6position;
            player6.transform.position = playerposition;
            attractedTo.transform.position = new Vector3(playerposition.x - 0.5f, 0.5f, playerposition.z);
        }
        else if (leaved == true)
        {
            var leaveposition = player6.transform.position;
            var x = leaveposition.x;
            var z = leaveposition.z;
            // Each axis steps toward home by returnspeed × deltaTime, with a dead band of ±0.01.
            // At 0.5 and 0.02 s, a player 0.3 right of home needs about 30 frames.
            if (leaveposition.x <= default_position.x - 0.01f)
            {
                x += returnspeed * Time.deltaTime;
            }
            else if (leaveposition.x >= default_position.x + 0.01f)
            {
                x -= returnspeed * Time.deltaTime;
            }
            if (leaveposition.z <= default_position.z - 0.01f)
            {
                z += returnspeed * Time.deltaTime;
            }
            else if (leaveposition.z >= default_position.z + 0.01f)
            {
                z -= returnspeed * Time.deltaTime;
            }
            // The walk continues while either axis is outside the ±0.01 band around home.
            if (leaveposition.x > default_position.x + 0.01f || leaveposition.x < default_position.x - 0.01f || leaveposition.z < default_position.z - 0.01f || leaveposition.z > default_position.z + 0.01f)
            {
                player6.transform.position = new Vector3(x, 0.3f, z);
                radar6.transform.position = player6.transform.position;
                if (Time.frameCount % PlayerController.interval == 0)
                {
                    if (select_material == "move1")
                    {
                        player6.GetComponent<Renderer>().material = PlayerController.move2;
                        select_material = "move2";
                    }
                    else if (select_material == "move2")
                    {
                        player6.GetComponent<Renderer>().material = PlayerController.move1;
                        select_material = "move1";
                    }
                }
            }
            else
            {
                // Once home, leaved is cleared and the still material is applied, unless a
                // formation or a scene change is in progress.
                leaved = false;
                if (GameController.applyformation == false && GameController.is_scene_changed == false)
                {
                    player6.GetComponent<Renderer>().material = PlayerController.still;
                }
            }
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        // Only the object tagged "cube" switches between chasing and returning; entered and leaved
        // are always set as opposites.
        if (other.tag == "cube")
        {
            entered = true;
            leaved = false;
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "cube")
        {
            leaved = true;
            entered = false;
        }
    }
    /// <summary>
    /// Performs one frame of a pass to player 8 with the same steps as the exception branch in
    /// Update: rotate, move the ball, apply the material and count, set the sender, and reset
    /// collidercount with the kick sound.
    /// </summary>
    private void sendtoplayer8()
    {
        PlayerController.rotateTowards(radar8_script.player8, player6);
        var kicktarget = new Vector3(radar8_script.player8.transform.position.x - 0.4f, radar8_script.player8.transform.position.y, radar8_script.player8.transform.position.z);
        attractedTo.transform.position = Vector3.MoveTowards(attractedTo.transform.position, kicktarget, footballkickspeed);
        if (player6passball == false && count <= 10)
        {
            player6.GetComponent<Renderer>().material = PlayerController.move2;
        }
        if (count > 10)
        {
            player6passball = true;
            count = 0;
        }
        radar1_script.sendingplayer = "player6";
        count++;
        if (GameController.collidercount != 0)
        {
            GameController.othermusic.PlayOneShot((AudioClip)Resources.Load("Kick_2"));
            GameController.collidercount = 0;
        }
    }
}
