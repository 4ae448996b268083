/*
 * Controls player4: places it and its radar, boundary and reference objects at a fixed home point,
 * then acts on each frame from flags that other scripts share. While the user has the ball,
 * player4 chases it inside its radar, and it walks back home once the ball leaves. Once, after
 * frame 10, it picks a random pass target among the players registered in radar1_script.Players
 * whose x lies between the reference point and home. When Hitbyplayer4_script.hasball is set, it
 * waits a random delay and then moves the ball toward that target, or toward player8 once a
 * further wait has passed.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;



public class radar4_script : MonoBehaviour
{
    /// <summary>
    /// Object that player4 turns toward and chases; during a pass it is moved as the ball itself.
    /// </summary>
    public GameObject attractedTo;
    /// <summary>
    /// Chase speed in units per second, because it is scaled by Time.deltaTime in MoveTowards.
    /// </summary>
    public float strengthOfAttraction = 0.5f;
    public float returnspeed = 0.5f;
    /// <summary>
    /// Maximum distance the ball moves per frame during a pass; it is not scaled by Time.deltaTime,
    /// so the pass speed depends on the frame rate.
    /// </summary>
    public float footballkickspeed;
    private float RadarSize;
    private float BoundarySize;
    public static GameObject player4;
    public static GameObject radar4;
    private GameObject playerboundary4;
    private bool entered;
    private bool leaved;
    /// <summary>
    /// Allowed distance from home while chasing, set to 0.44 times the boundary scale; a scale of 2
    /// gives 0.88.
    /// </summary>
    private float Distancerange;
    /// <summary>
    /// Home point, static so the selection lambda and the reset after a formation change both read
    /// it.
    /// </summary>
    public static Vector3 default_position;
    public Vector3 Player_Position;
    private GameObject reference4;
    /// <summary>
    /// Set true after more than 10 frames of kicking; the applied_formation reset clears it.
    /// </summary>
    public static bool player4passball;
    private List<GameObject> Nextplayers;
    private List<GameObject> Previouslyselectedplayers;
    /// <summary>
    /// Index into Nextplayers; -1 means no target has ever been chosen, which blocks every pass
    /// branch.
    /// </summary>
    private int randomindex;
    GameObject randomlyselectedplayer;
    /// <summary>
    /// Only set true in this script, so without an outside reset the target selection runs once.
    /// </summary>
    public static bool selected;
    /// <summary>
    /// Value of GameController.elapsedtime captured when player4 gets the ball; zero means not yet
    /// captured.
    /// </summary>
    private float time;
    private float random_delay;
    /// <summary>
    /// Holds "move1" or "move2" so the walking material can alternate between the two.
    /// </summary>
    private string select_material;
    private int count;
    public static bool settings_set;
    public static bool players_removed;
    /// <summary>
    /// Becomes true once the wait in GameController.timetowait has passed during a pass; from then
    /// on the pass goes to player8.
    /// </summary>
    bool exception;
    GameObject circle;
    // Use this for initialization
    void Start()
    {
        Player_Position = new Vector3(1.0f, 0.30f, 2.0f);
        player4passball = false;
        entered = false;
        leaved = false;
        default_position = new Vector3();
        Nextplayers = new List<GameObject>();
        Previouslyselectedplayers = new List<GameObject>();
        randomindex = -1;
        selected = false;
        time = 0;
        random_delay = 0;
        select_material = string.Empty;
        count = 0;
        settings_set = false;
        players_removed = false;
        exception = false;
        circle = GameObject.Find("Circle");
        player4 = GameObject.FindWithTag("player4");
        radar4 = GameObject.FindWithTag("radar4");
        reference4 = GameObject.FindWithTag("reference4");
        playerboundary4 = GameObject.FindWithTag("player4boundry");

        // The player, radar and boundary share the same home point, so the radar and boundary
        // triggers start centred on the player.
        player4.transform.position = Player_Position;
        radar4.transform.position = Player_Position;
        playerboundary4.transform.position = Player_Position;
        default_position = Player_Position;

        // The reference point sits 5 units lower in x; with home x of 1.0 it is at -4.0, which
        // bounds the pass-target window below.
        reference4.transform.position = new Vector3(Player_Position.x - 5.0f, Player_Position.y, Player_Position.z);
        RadarSize = GameController.radarsize;
        BoundarySize = GameController.boundarysize;


        radar4.transform.localScale = new Vector3(RadarSize, RadarSize, RadarSize);
        playerboundary4.transform.localScale = new Vector3(BoundarySize, BoundarySize, BoundarySize);
        Distancerange = 0.44f * BoundarySize;

        // Adds player4 to the shared list that every radar script searches for pass targets.
        radar1_script.Players.Add(player4);
        select_material = "move1";
    }

    // Update is called once per frame
    void Update()
    {
        // Faces the ball unless a goal end holds it or the scene is changing.
        if (!MoveGoalends.goalendhasball && !MoveGoalends.oppgaolendhasball && !GameController.is_scene_changed)
        {
            PlayerController.rotateTowards(attractedTo, player4);
        }
        // Chases only while the user, not player4, holds the ball; otherwise the player is shown
        // still and may be sent home.
        if (!Hitbyplayer4_script.hasball && MoveCube.userhasball && !GameController.is_scene_changed)
        {
            FollowFootball();
        }
        else
        {
            if(!GameController.applyformation && !GameController.is_scene_changed)
            {
                player4.GetComponent<Renderer>().material = PlayerController.still;
            }
            // When the cube sits at exactly y -2.0, player4 is switched to returning, as if the
            // ball had left its radar.
            if(MoveCube.cube.transform.position.y == -2.0f)
            {
                leaved = true;
                entered = false;
            }
        }

        // Runs every frame that applied_formation is set, moving radar, boundary and reference
        // back around home and clearing the pass state; resettingcount grows by one per such
        // frame.
        if (GameController.applied_formation)
        {
            reference4.transform.position = new Vector3(default_position.x - 5.0f, default_position.y, default_position.z);
            radar4.transform.position = default_position;
            playerboundary4.transform.position = default_position;
            player4passball = false;
            exception = false;
            GameController.resettingcount++;
        }

        // Skipped during the first 10 frames; after that it runs while selected is false.
        if (!selected && Time.frameCount > 10)
        {
            if (Nextplayers.Count > 0)
            {
                // Keeps a copy of the last candidates before clearing the list for a fresh search.
                Previouslyselectedplayers = new List<GameObject>();
                foreach (GameObject p in Nextplayers)
                {
                    Previouslyselectedplayers.Add(p);
                }

                for (int i = Nextplayers.Count - 1; i >= 0; i--)
                {
                    Nextplayers.RemoveAt(i);
                }
            }

            // Candidates have x at or above the reference x and strictly below home x. With home
            // 1.0 and reference -4.0, players at -4.0 and -2.0 qualify but a player at 1.0 does
            // not.
            Nextplayers = radar1_script.Players.FindAll(s => s.transform.position.x < radar4_script.default_position.x && s.transform.position.x >= reference4.transform.position.x);
            // Removing player4 means it can never choose itself as a pass target.
            if (Nextplayers.Contains(player4))
            { Nextplayers.Remove(player4); }

            // The int overload of Random.Range excludes its maximum, giving 0 to Count-1; with no
            // candidates, randomindex keeps its earlier value, starting at -1.
            if (Nextplayers.Count > 1)
            {
                randomindex = UnityEngine.Random.Range(0, Nextplayers.Count);
            }
            else if (Nextplayers.Count == 1)
            {
                randomindex = 0;
            }

            if(randomindex > -1)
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

            // A random delay between the PlayerController bounds, used to hold the ball before
            // passing.
            random_delay = UnityEngine.Random.Range(PlayerController.min_delay, PlayerController.max_delay);
            selected = true;

            // Only the first matching level is applied, because settings_set then blocks the
            // others; entries 0, 1, 6, 7 and 8 supply radar size, boundary size, attraction,
            // return speed and kick speed.
            if(SetDifficultyLevel.seteasylevel && !settings_set)
            {
                RadarSize = SetDifficultyLevel.VariablesSettingsforeasylevel[0];
                BoundarySize = SetDifficultyLevel.VariablesSettingsforeasylevel[1];

                strengthOfAttraction = SetDifficultyLevel.VariablesSettingsforeasylevel[6];
                returnspeed = SetDifficultyLevel.VariablesSettingsforeasylevel[7];
                footballkickspeed = SetDifficultyLevel.VariablesSettingsforeasylevel[8];

                settings_set = true;
            }
            if (SetDifficultyLevel.setnormallevel && !settings_set)
            {
                RadarSize = SetDifficultyLevel.VariablesSettingsfornormallevel[0];
                BoundarySize = SetDifficultyLevel.VariablesSettingsfornormallevel[1];

                strengthOfAttraction = SetDifficultyLevel.VariablesSettingsfornormallevel[6];
                returnspeed = SetDifficultyLevel.VariablesSettingsfornormallevel[7];
                footballkickspeed = SetDifficultyLevel.VariablesSettingsfornormallevel[8];

                settings_set = true;
            }
            if (SetDifficultyLevel.sethardlevel && !settings_set)
            {
                RadarSize = SetDifficultyLevel.VariablesSettingsforhardlevel[0];
                BoundarySize = SetDifficultyLevel.VariablesSettingsforhardlevel[1];

                strengthOfAttraction = SetDifficultyLevel.VariablesSettingsforhardlevel[6];
                returnspeed = SetDifficultyLevel.VariablesSettingsforhardlevel[7];
                footballkickspeed = SetDifficultyLevel.VariablesSettingsforhardlevel[8];

                settings_set = true;
            }


            // Rescales the radar and boundary with the sizes now chosen and recomputes
            // Distancerange from the new boundary size.
            radar4.transform.localScale = new Vector3(RadarSize, RadarSize, RadarSize);
            playerboundary4.transform.localScale = new Vector3(BoundarySize, BoundarySize, BoundarySize);
            Distancerange = 0.44f * BoundarySize;
        }
        if (Hitbyplayer4_script.hasball)
        {
            // Captures the start time once per possession; FollowFootball sets it back to zero
            // when the user has the ball again.
            if(time == 0)
            {
                time = GameController.elapsedtime;
            }
            PlayerController.current_player = "player4";
            if (!exception)
            {
                // Both branches pass the ball the same way; they differ only in the material
                // shown, move1 after the user passed and move2 otherwise.
                if (PlayerController.previous_player == "user")
                {
                    // The pass starts once elapsedtime has fallen at least random_delay below the
                    // captured time. For example, captured 50 with a delay of 2 passes from 48
                    // onward.
                    if (GameController.elapsedtime <= (time - random_delay) && randomindex > -1)
                    {
                        PlayerController.rotateTowards(randomlyselectedplayer, player4);
                        // Aims 0.4 units lower in x than the target; a target at x -2.0 gives a
                        // kick point at -2.4.
                        Vector3 kicktarget = new Vector3(randomlyselectedplayer.transform.position.x - 0.4f, randomlyselectedplayer.transform.position.y, randomlyselectedplayer.transform.position.z);
                        attractedTo.transform.position = Vector3.MoveTowards(attractedTo.transform.position, kicktarget, footballkickspeed);
                        // count starts at 0 and rises once per frame, so the material is set on
                        // the 11 frames with count 0 to 10; on the next frame count is 11 and the
                        // pass flag is raised.
                        if (!player4passball && count <= 10)
                        {
                            player4.GetComponent<Renderer>().material = PlayerController.move1;
                        }
                        if (count > 10)
                        {
                            player4passball = true;
                            count = 0;
                        }
                        radar1_script.sendingplayer = "player4";
                        count++;
                        // A nonzero collider count plays the kick sound once and clears the count,
                        // so the sound plays again only after a new collision.
                        if (GameController.collidercount != 0)
                        {
                            GameController.othermusic.PlayOneShot((AudioClip)Resources.Load("Kick_2"));
                            GameController.collidercount = 0;
                        }

                        // Uses the same countdown test with timetowait; once it holds, later
                        // frames take the player8 branch.
                        if (GameController.elapsedtime <= (time - GameController.timetowait))
                        {
                            exception = true;
                        }
                    }
                    else if (randomindex > -1)
                    {
                        circle.transform.position = randomlyselectedplayer.transform.position;
                    }
                }
                else if (PlayerController.previous_player != "user")
                {
                    if (GameController.elapsedtime <= (time - random_delay) && randomindex > -1)
                    {
                        PlayerController.rotateTowards(randomlyselectedplayer, player4);
                        Vector3 kicktarget = new Vector3(randomlyselectedplayer.transform.position.x - 0.4f, randomlyselectedplayer.transform.position.y, randomlyselectedplayer.transform.position.z);
                        attractedTo.transform.position = Vector3.MoveTowards(attractedTo.transform.position, kicktarget, footballkickspeed);
                        if (!player4passball && count <= 10)
                        {
                            player4.GetComponent<Renderer>().material = PlayerController.move2;
                        }
                        if (count > 10)
                        {
                            player4passball = true;
                            count = 0;
                        }
                        radar1_script.sendingplayer = "player4";
                        count++;
                        if (GameController.collidercount != 0)
                        {
                            GameController.othermusic.PlayOneShot((AudioClip)Resources.Load("Kick_2"));
                            GameController.collidercount = 0;
                        }

                        if (GameController.elapsedtime <= (time - GameController.timetowait))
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

            else if (exception && GameController.elapsedtime <= (time - random_delay))
            {
                PlayerController.rotateTowards(radar8_script.player8, player4);
                Vector3 kicktarget = new Vector3(radar8_script.player8.transform.position.x - 0.4f, radar8_script.player8.transform.position.y, radar8_script.player8.transform.position.z);
                attractedTo.transform.position = Vector3.MoveTowards(attractedTo.transform.position, kicktarget, footballkickspeed);
                if (!player4passball && count <= 10)
                {
                    player4.GetComponent<Renderer>().material = PlayerController.move2;
                }
                if (count > 10)
                {
                    player4passball = true;
                    count = 0;
                }
                radar1_script.sendingplayer = "player4";
                count++;
                if (GameController.collidercount != 0)
                {
                    GameController.othermusic.PlayOneShot((AudioClip)Resources.Load("Kick_2"));
                    GameController.collidercount = 0;
                }
            }

        }
    }


    private void FollowFootball()
    {
        
        // Clearing time lets the next possession capture a fresh start value.
        if (time != 0)
        {
            time = 0;
        }
        if (entered && !Hitbyplayer4_script.hasball)
        {
            Vector3 currentpos = player4.transform.position;
            currentpos.y = 0.30f;
            // Measures from home to the position last stored for player4 by playerboundry; both
            // have y 0.3, so the distance is horizontal.
            float distance = Vector3.Distance(playerboundry.player4position, default_position);
            // Within range, player4 steps toward the ball by strengthOfAttraction times deltaTime,
            // and the radar follows it.
            if(distance <= Distancerange)
            {
                player4.transform.position = Vector3.MoveTowards(currentpos, attractedTo.transform.position, strengthOfAttraction * Time.deltaTime);
                radar4.transform.position = player4.transform.position;
                // Every PlayerController.interval frames the material swaps between move1 and
                // move2, which produces the walking animation.
                if(Time.frameCount % PlayerController.interval == 0)
                {
                    if(select_material == "move1")
                    {
                        player4.GetComponent<Renderer>().material = PlayerController.move2;
                        select_material = "move2";
                    }
                    else if(select_material == "move2")
                    {
                        player4.GetComponent<Renderer>().material = PlayerController.move1;
                        select_material = "move1";
                    }
                }
                
            }
            else if (distance > Distancerange && playerboundry.inside_boundary)
            {
                player4.transform.position = Vector3.MoveTowards(currentpos, attractedTo.transform.position, strengthOfAttraction * Time.deltaTime);
                radar4.transform.position = player4.transform.position;
                if (Time.frameCount % PlayerController.interval == 0)
                {
                    if (select_material == "move1")
                    {
                        player4.GetComponent<Renderer>().material = PlayerController.move2;
                        select_material = "move2";
                    }
                    else if (select_material == "move2")
                    {
                        player4.GetComponent<Renderer>().material = PlayerController.move1;
                        select_material = "move1";
                    }
                }
            }
        }
        else if(entered && Hitbyplayer4_script.hasball)
        {
            Vector3 currentpos = playerboundry.player4position;
            player4.transform.position = currentpos;
            attractedTo.transform.position = new Vector3(currentpos.x - 0.5f, 0.50f, currentpos.z);
        }
        else if (leaved)
        {
            // Each axis steps toward home by returnspeed times deltaTime, with a 0.01 dead zone.
            // From x 1.5 to home 1.0, at speed 0.5 and deltaTime 0.02, x becomes 1.49.
            Vector3 position = player4.transform.position; float x = position.x; float z = position.z;
            if (position.x <= (default_position.x - 0.01f)) { x = x + (returnspeed * Time.deltaTime); }
            else if (position.x >= (default_position.x + 0.01f)) { x = x - (returnspeed * Time.deltaTime); }
            if (position.z <= (default_position.z - 0.01f)) { z = z + (returnspeed * Time.deltaTime); }
            else if(position.z >= (default_position.z + 0.01f))  { z = z - (returnspeed * Time.deltaTime); }
           // The test uses the position before this step; once both axes are within 0.01 of home,
           // returning stops and the player is shown still.
           if (position.x > (default_position.x + 0.01f) || position.x < (default_position.x - 0.01f) || position.z < (default_position.z - 0.01f) || position.z > (default_position.z + 0.01f))
            {

                player4.transform.position = new Vector3(x, 0.3f, z);
                radar4.transform.position = player4.transform.position;
                if (Time.frameCount % PlayerController.interval == 0)
                {
                    if (select_material == "move1")
                    {
                        player4.GetComponent<Renderer>().material = PlayerController.move2;
                        select_material = "move2";
                    }
                    else if (select_material == "move2")
                    {
                        player4.GetComponent<Renderer>().material = PlayerController.move1;
                        select_material = "move1";
                    }
                }
            }
            else
            {
                leaved = false;
                if (!GameController.applyformation && !GameController.is_scene_changed)
                { player4.GetComponent<Renderer>().material = PlayerController.still; }
            }
           
        }
    }


    /// <summary>
    /// The ball entering this object's trigger starts the chase and cancels any return.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "cube")
        {
            entered = true;
            leaved = false;
        }
        
    }

    /// <summary>
    /// The ball leaving the trigger switches player4 to walking home.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
        
        if(other.tag == "cube")
        {
            leaved = true;
            entered = false;
        }
    }

    /// <summary>
    /// Runs one frame of a pass toward player8 with the same kick, material, count and sound steps
    /// as the exception branch in Update.
    /// </summary>
    void sendtoplayer8()
    {
        PlayerController.rotateTowards(radar8_script.player8, player4);
        Vector3 kicktarget = new Vector3(radar8_script.player8.transform.position.x - 0.4f, radar8_script.player8.transform.position.y, radar8_script.player8.transform.position.z);
        attractedTo.transform.position = Vector3.MoveTowards(attractedTo.transform.position, kicktarget, footballkickspeed);
        if (!player4passball && count <= 10)
        {
            player4.GetComponent<Renderer>().material = PlayerController.move2;
        }
        if (count > 10)
        {
            player4passball = true;
            count = 0;
        }
        radar1_script.sendingplayer = "player4";
        count++;
        if (GameController.collidercount != 0)
        {
            GameController.othermusic.PlayOneShot((AudioClip)Resources.Load("Kick_2"));
            GameController.collidercount = 0;
        }
    }
}
