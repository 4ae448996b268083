/*
 * Drives player 3 and its radar, the trigger around the player that detects the ball. While the
 * user carries the ball, FollowFootball moves the player toward it within its boundary, then walks
 * it back to its home spot once the ball leaves the radar. When Hitbyplayer3_script.hasball is
 * set, Update waits a random delay and then pushes the ball each frame toward a teammate drawn
 * from radar1_script.Players between reference3 and the home spot. After GameController.timetowait
 * it switches to passing to player 8 instead. The shared statics selected, sendingplayer,
 * collidercount and previous_player link this to the Hitbyplayer scripts, which clear selected on
 * each catch so that a new target is drawn.
 */
using System.Collections.Generic;
using UnityEngine;

public class radar3_script : MonoBehaviour
{
    // This script is attached on radar and refers to player. It also determines where the football should be sent.

    public GameObject attractedTo;
    /// <summary>
    /// Largest distance the ball moves in one kick frame. It is passed to Vector3.MoveTowards
    /// without Time.deltaTime, so it is a per-frame step; the difficulty tables overwrite it.
    /// </summary>
    public float footballkickspeed;   
    /// <summary>
    /// Chasing speed in units per second, since it is multiplied by Time.deltaTime.
    /// </summary>
    public float strengthOfAttraction = 0.5f;
    /// <summary>
    /// Speed in units per second, applied to each axis separately, for walking back to
    /// default_position.
    /// </summary>
    public float returnspeed = 0.5f;

    /// <summary>
    /// Scale for radar3, the detection trigger. BoundarySize scales the boundary object and also
    /// sets Distancerange.
    /// </summary>
    private float RadarSize;   
    private float BoundarySize;

    public static GameObject player3, radar3;
    private GameObject playerboundary3;

    /// <summary>
    /// Track whether the ball has crossed into or out of the radar trigger. leaved also becomes
    /// true when the cube sits at y = -2.
    /// </summary>
    private bool entered, leaved;
    private float Distancerange;

    /// <summary>
    /// Home spot, shared as a static. Both the pass search window and the walk home are measured
    /// from it.
    /// </summary>
    public static Vector3 default_position;
    public Vector3 Player_Position;
    private GameObject reference3;

    /// <summary>
    /// Becomes true after more than ten kick frames, after which the kick material is no longer
    /// reapplied each frame.
    /// </summary>
    public static bool player3passball;
    /// <summary>
    /// Candidates for the next pass, rebuilt whenever selected is false. Previouslyselectedplayers
    /// keeps the list from the draw before.
    /// </summary>
    private List<GameObject> Nextplayers;
    private List<GameObject>Previouslyselectedplayers;
    /// <summary>
    /// Stays -1 until a first candidate is drawn. It is not reset when a later search finds nobody,
    /// so the last value carries over.
    /// </summary>
    private int randomindex;
    private GameObject randomlyselectedplayer;

    public static bool selected;
    /// <summary>
    /// Elapsed time captured on the first frame of possession. A value of 0 means it has not been
    /// captured yet, and FollowFootball sets it back to 0.
    /// </summary>
    private float time;
    private float random_delay;
    private string select_material;
    /// <summary>
    /// Number of frames spent kicking since the last reset. It drives player3passball.
    /// </summary>
    private int count;

    /// <summary>
    /// Static and reset only in Start, so difficulty values are applied at most once until Start
    /// runs again, taken from the first level flag that is checked and set.
    /// </summary>
    public static bool settings_set;
    public static bool players_removed;
    /// <summary>
    /// Set once the ball has been held longer than GameController.timetowait. It switches the kick
    /// target to player 8 until a formation reset clears it.
    /// </summary>
    private bool exception;

    private GameObject circle; //marks the selected next player while waiting to pass.


    private void Start()
    {
        // (1, 0.3, -3) is player 3's home spot. y = 0.3 matches the height FollowFootball forces
        // on the player while chasing and returning.
        Player_Position = new Vector3(1, 0.3f, -3);
        player3passball = false;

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

        //Player and radar's initial position is set to Player_Position
        player3 = GameObject.FindWithTag("player3");
        radar3 = GameObject.FindWithTag("radar3");
        reference3 = GameObject.FindWithTag("reference3");
        playerboundary3 = GameObject.FindWithTag("player3boundry");
        player3.transform.position = Player_Position;
        radar3.transform.position = Player_Position;
        playerboundary3.transform.position = Player_Position;
        default_position = Player_Position;

        //reference3 is used to determine which players can receive a ball after this player hit it.
        //players between reference3 and this player's default position can receive the ball.
        reference3.transform.position = new Vector3(Player_Position.x - 5, Player_Position.y, Player_Position.z); 

        // Initial sizes come from GameController. The difficulty block in Update may replace them
        // later.
        RadarSize = GameController.radarsize;
        BoundarySize = GameController.boundarysize;

        radar3.transform.localScale = new Vector3(RadarSize, RadarSize, RadarSize);
        playerboundary3.transform.localScale = new Vector3(BoundarySize, BoundarySize, BoundarySize);

        // How far the player may stray from default_position while chasing. For example,
        // BoundarySize 2 gives a radius of 0.88 units.
        Distancerange = 0.44f * BoundarySize; //the circle radius

        // Adds player 3 to the shared list that every radar searches for pass targets. It is
        // removed from its own candidates in Update.
        radar1_script.Players.Add(player3);

        select_material = "move1";
    }

    private void Update()
    {
        // Player 3 keeps facing attractedTo, the ball, except while a goal end holds it or the
        // scene is changing.
        if ((!MoveGoalends.goalendhasball) && (!MoveGoalends.oppgaolendhasball) && (!GameController.is_scene_changed))
        {
            PlayerController.rotateTowards(attractedTo, player3);
        }

        // Chasing happens only while the user carries the ball and player 3 does not. Otherwise
        // the player shows the still material.
        if (!Hitbyplayer3_script.hasball && MoveCube.userhasball && (!GameController.is_scene_changed))
        {
            FollowFootball();
        }

        else
        {
            if (!GameController.applyformation && (!GameController.is_scene_changed))
            {
                player3.GetComponent<Renderer>().material = PlayerController.still;
            }

            //If player gone
            if (MoveCube.cube.transform.position.y == -2)
            {
                // The cube at y = -2 counts as gone, which starts the walk home the next time
                // FollowFootball runs.
                leaved = true;
                entered = false;
            }
        }

        // On each frame this flag is set, the home layout is restored, the pass and fallback state
        // are cleared, and GameController.resettingcount is incremented.
        if (GameController.applied_formation)
        {
            //settings is set to default
            reference3.transform.position = new Vector3(default_position.x - 5, default_position.y, default_position.z);           
            radar3.transform.position = default_position;
            playerboundary3.transform.position = default_position;
            player3passball = false;
            exception = false;
            GameController.resettingcount++;
        }

        // A new target is drawn only after a Hitbyplayer script has cleared selected. Waiting past
        // frame 10 gives every radar's Start time to fill radar1_script.Players.
        if (!selected && Time.frameCount > 10)
        {
            //Here, a next player should receive football.

            if (Nextplayers.Count > 0)
            {
                // Saves the old candidates before the list is emptied and then replaced by the
                // FindAll search.
                Previouslyselectedplayers = new List<GameObject>();

                foreach (GameObject g in Nextplayers)
                {
                    Previouslyselectedplayers.Add(g);
                }

                //remove all elements.

                for (int i = Nextplayers.Count - 1; i >= 0; i--)
                {
                    Nextplayers.RemoveAt(i);
                }
            }

            //the players that can take the football next

            Nextplayers = radar1_script.Players.FindAll(s => (s.transform.position.x < default_position.x) && (s.transform.position.x >= reference3.transform.position.x));

            //we want to delete this player

            if (Nextplayers.Contains(player3))
            {
                // The search window runs from reference3 (home x minus 5) up to, but not
                // including, home x; with home x = 1 that is -4 to just under 1. Player 3 itself
                // can fall inside the window once it has moved toward lower x, so it is removed
                // here.
                Nextplayers.Remove(player3);
            }

            //if there are more players. it is randomly chosen.

            if (Nextplayers.Count > 1)
            {
                // Random.Range over ints excludes its upper bound, so three candidates give an
                // index of 0, 1 or 2.
                randomindex = Random.Range(0, Nextplayers.Count);
            }

            //this player will send the ball to the next player.

            else if (Nextplayers.Count == 1)
            {
                randomindex = 0;
            }

            // When no candidate is found, randomindex keeps its previous value. If that value
            // equals the new count, randomlyselectedplayer stays as it was.
            if (randomindex > -1)
            {
                //This is the next player to kick the ball.

                if (randomindex < Nextplayers.Count)
                {
                    randomlyselectedplayer = Nextplayers[randomindex];
                }

                else if (randomindex > Nextplayers.Count)
                {
                    randomlyselectedplayer = Previouslyselectedplayers[randomindex];
                }
            }

            //this variable ensures that this player waits a random time before sending the football.

            random_delay = Random.Range(PlayerController.min_delay, PlayerController.max_delay);

            //To avoid set the next player unnecessarily

            selected = true;

            //3 difficulty levels determine the speed and other variables

            if (SetDifficultyLevel.seteasylevel && (!settings_set))
            {
                // Indices 0, 1, 6, 7 and 8 of the level table hold radar size, boundary size,
                // attraction, return speed and kick speed. Easy is checked first, and settings_set
                // keeps any later level from overriding the first match.
                RadarSize = SetDifficultyLevel.VariablesSettingsforeasylevel[0];
                BoundarySize = SetDifficultyLevel.VariablesSettingsforeasylevel[1];
                strengthOfAttraction = SetDifficultyLevel.VariablesSettingsforeasylevel[6];
                returnspeed = SetDifficultyLevel.VariablesSettingsforeasylevel[7];
                footballkickspeed = SetDifficultyLevel.VariablesSettingsforeasylevel[8];
                settings_set = true;
            }

            if (SetDifficultyLevel.setnormallevel && (!settings_set))
            {
                RadarSize = SetDifficultyLevel.VariablesSettingsfornormallevel[0];
                BoundarySize = SetDifficultyLevel.VariablesSettingsfornormallevel[1];
                strengthOfAttraction = SetDifficultyLevel.VariablesSettingsfornormallevel[6];
                returnspeed = SetDifficultyLevel.VariablesSettingsfornormallevel[7];
                footballkickspeed = SetDifficultyLevel.VariablesSettingsfornormallevel[8];
                settings_set = true;
            }

            if (SetDifficultyLevel.sethardlevel && (!settings_set))
            {
                RadarSize = SetDifficultyLevel.VariablesSettingsforhardlevel[0];
                BoundarySize = SetDifficultyLevel.VariablesSettingsforhardlevel[1];
                strengthOfAttraction = SetDifficultyLevel.VariablesSettingsforhardlevel[6];
                returnspeed = SetDifficultyLevel.VariablesSettingsforhardlevel[7];
                footballkickspeed = SetDifficultyLevel.VariablesSettingsforhardlevel[8];
                settings_set = true;
            }

            // Sizes are reapplied on every draw even when no level matched, and Distancerange
            // follows BoundarySize, for example 0.44 × 2 = 0.88.
            radar3.transform.localScale = new Vector3(RadarSize, RadarSize, RadarSize);
            playerboundary3.transform.localScale = new Vector3(BoundarySize, BoundarySize, BoundarySize);
            Distancerange = 0.44f * BoundarySize;
        }

        if (Hitbyplayer3_script.hasball)
        {
            // Captures the elapsed time only on the first frame of possession. Because
            // FollowFootball resets time to 0, each new possession starts its own delay.
            if (time == 0)
            {
                time = GameController.elapsedtime;
            }

            // Reports player 3 to PlayerController as the current holder on every frame it has the
            // ball.
            PlayerController.current_player = "player3";

            if (!exception)
            {
                //If the ball came from the user, this player sends it to the next player.
                if (PlayerController.previous_player == "user")
                {
                    //when the time come to send the ball to next player, this script can do it.

                    if ((GameController.elapsedtime <= time - random_delay) && (randomindex > -1))
                    {
                        PlayerController.rotateTowards(randomlyselectedplayer, player3);
                        // Aims 0.4 units to the lower-x side of the target rather than at its
                        // centre.
                        Vector3 kicktarget = new Vector3(randomlyselectedplayer.transform.position.x - 0.4f, randomlyselectedplayer.transform.position.y, randomlyselectedplayer.transform.position.z);
                        attractedTo.transform.position = Vector3.MoveTowards(attractedTo.transform.position, kicktarget, footballkickspeed); //this moves the football to the next player

                        //sendingplayer is used by the Hitbyplayer scripts to determine which player hit the ball.
                        if ((!player3passball) && (count <= 10))
                        {
                            // For the first eleven kick frames (count 0 to 10) the move1 material
                            // is set. When count reaches 11, player3passball turns true and count
                            // restarts, so the material is no longer forced.
                            player3.GetComponent<Renderer>().material = PlayerController.move1;
                        }

                        if (count > 10)
                        {
                            player3passball = true;
                            count = 0;
                        }

                        radar1_script.sendingplayer = "player3";
                        count++;

                        //Plays sound when player entered collider.
                        if (GameController.collidercount != 0)
                        {
                            GameController.othermusic.PlayOneShot((AudioClip)Resources.Load("Kick_2"));
                            // collidercount is non-zero only after a catch, so the kick sound
                            // plays on the first kick frame. Setting it to 0 also lets the next
                            // Hitbyplayer trigger accept the ball.
                            GameController.collidercount = 0;
                        }

                        if (GameController.elapsedtime <= time - GameController.timetowait)
                        {
                            // Once timetowait has passed since the catch and the ball is still
                            // held, the drawn target is dropped and the player 8 branch below
                            // takes over.
                            exception = true;
                        }
                    }

                    //Marks the selected next player while waiting
                    else if (randomindex > -1)
                    {
                        circle.transform.position = randomlyselectedplayer.transform.position;
                    }
                }

                //If the ball came from another player, this player sends it to the next player.
                else if (PlayerController.previous_player != "user")
                {
                    // Same steps as the from-user branch: a delayed kick toward the drawn target,
                    // the sound and collider reset on the first frame, and the switch to player 8
                    // after timetowait.
                    if ((GameController.elapsedtime <= time - random_delay) && (randomindex > -1))
                    {
                        PlayerController.rotateTowards(randomlyselectedplayer, player3);
                        Vector3 kicktarget = new Vector3(randomlyselectedplayer.transform.position.x - 0.4f, randomlyselectedplayer.transform.position.y, randomlyselectedplayer.transform.position.z);
                        attractedTo.transform.position = Vector3.MoveTowards(attractedTo.transform.position, kicktarget, footballkickspeed);
              
                        if ((!player3passball) && (count <= 10))
                        {
                            player3.GetComponent<Renderer>().material = PlayerController.move1;
                        }

                        if (count > 10)
                        {
                            player3passball = true;
                            count = 0;
                        }

                        radar1_script.sendingplayer = "player3";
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

            //As there is no next player, player 3 send the ball to player 8 at last.

            else if (exception && (GameController.elapsedtime <= time - random_delay))
            {
                // exception is only set inside a kick branch, after random_delay has already
                // passed, so this fallback normally starts on the next frame. It uses the move2
                // pose instead of move1.
                PlayerController.rotateTowards(radar8_script.player8, player3);
                Vector3 kicktarget = new Vector3(radar8_script.player8.transform.position.x - 0.4f, radar8_script.player8.transform.position.y, radar8_script.player8.transform.position.z);
                attractedTo.transform.position = Vector3.MoveTowards(attractedTo.transform.position, kicktarget, footballkickspeed);

                if ((!player3passball) && (count <= 10))
                {
                    player3.GetComponent<Renderer>().material = PlayerController.move2;
                }

                if (count > 10)
                {
                    player3passball = true;
                    count = 0;
                }

                radar1_script.sendingplayer = "player3";
                count++;

                //Plays sound when player entered collider.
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
        // Clearing time here, while player 3 lacks the ball, makes the next possession capture a
        // fresh start time.
        if (time != 0)
        {
            time = 0;
        }

        // user direction, forward and backward motion

        if (entered && (!Hitbyplayer3_script.hasball))
        {
            Vector3 currentposition = player3.transform.position;
            // Keeps the player at ground height 0.3 whatever height the ball has.
            currentposition.y = 0.3f;

            // The distance is measured from playerboundry's tracked position for player 3, not
            // from player3's transform, to the home spot.
            float distance = Vector3.Distance(playerboundry.player3position, default_position); // This player reaches the boundary, stop the movement.
            
            if (distance <= Distancerange)
            {
                // The step per frame is strengthOfAttraction × deltaTime, for example 0.5 × 0.02 s
                // = 0.01 units. The radar is moved along with the player so its trigger stays
                // centred on it.
                player3.transform.position = Vector3.MoveTowards(currentposition, attractedTo.transform.position, strengthOfAttraction * Time.deltaTime);
                radar3.transform.position = player3.transform.position;

                //animation

                if (Time.frameCount % PlayerController.interval == 0)
                {
                    // Every interval frames the material flips between move1 and move2, giving a
                    // two-pose walk cycle. select_material records which pose is showing.
                    if (select_material == "move1")
                    {
                        player3.GetComponent<Renderer>().material = PlayerController.move2;
                        select_material = "move2";
                    }

                    else if (select_material == "move2")
                    {
                        player3.GetComponent<Renderer>().material = PlayerController.move1;
                        select_material = "move1";
                    }
                }
            }

            // backward motion, only while still inside the boundary.
            else if ((distance > Distancerange) && (playerboundry.inside_boundary))
            {
                // Beyond Distancerange the player keeps chasing only while playerboundry reports
                // it inside the boundary. Otherwise it stands until the ball leaves the radar.
                player3.transform.position = Vector3.MoveTowards(currentposition, attractedTo.transform.position, strengthOfAttraction * Time.deltaTime);
                radar3.transform.position = player3.transform.position;

                //animation

                if (Time.frameCount % PlayerController.interval == 0)
                {
                    if (select_material == "move1")
                    {
                        player3.GetComponent<Renderer>().material = PlayerController.move2;
                        select_material = "move2";
                    }

                    else if (select_material == "move2")
                    {
                        player3.GetComponent<Renderer>().material = PlayerController.move1;
                        select_material = "move1";
                    }
                }
            }
        }

        //keeps the ball in front of the player

        else if (entered && Hitbyplayer3_script.hasball)
        {
            // Pins the player to playerboundry's position and places the ball 0.5 units to its
            // lower-x side at height 0.5.
            Vector3 playerposition = playerboundry.player3position;
            player3.transform.position = playerposition;
            attractedTo.transform.position = new Vector3(playerposition.x - 0.5f, 0.5f, playerposition.z);
        }

        //come back to its original position
        else if (leaved)
        {
            Vector3 now = player3.transform.position;
            float new_xposition = now.x;
            float new_zposition = now.z;

            // Each axis steps toward home by returnspeed × deltaTime and stops within a 0.01 dead
            // zone. For example, x = 0.5 with home x = 1 rises by 0.5 × 0.02 = 0.01 per frame at
            // 50 frames per second.
            if (now.x <= default_position.x - 0.01f)
            {
                new_xposition = new_xposition + (returnspeed * Time.deltaTime);
            }

            else if (now.x >= default_position.x + 0.01f)
            {
                new_xposition = new_xposition - (returnspeed * Time.deltaTime);
            }

            if (now.z <= default_position.z - 0.01f)
            {
                new_zposition = new_zposition + (returnspeed * Time.deltaTime);
            }

            else if (now.z >= default_position.z + 0.01f)
            {
                new_zposition = new_zposition - (returnspeed * Time.deltaTime);
            }

            // The player moves only while either axis is more than 0.01 off home. Once both axes
            // are within that margin, leaved is cleared and the still material is shown.
            if (now.x > default_position.x + 0.01f || now.x < default_position.x - 0.01f || now.z < default_position.z - 0.01f || now.z > default_position.z + 0.01f)
            {
                player3.transform.position = new Vector3(new_xposition, 0.3f, new_zposition);
                radar3.transform.position = player3.transform.position;

                //animation

                if (Time.frameCount % PlayerController.interval == 0)
                {
                    if (select_material == "move1")
                    {
                        player3.GetComponent<Renderer>().material = PlayerController.move2;
                        select_material = "move2";
                    }

                    else if (select_material == "move2")
                    {
                        player3.GetComponent<Renderer>().material = PlayerController.move1;
                        select_material = "move1";
                    }
                }
            }

            else
            {
                leaved = false;

                if (!GameController.applyformation && (!GameController.is_scene_changed))
                {
                    player3.GetComponent<Renderer>().material = PlayerController.still;
                }
            }
        }
    }

    /// <summary>
    /// The radar's trigger is the detection area: the cube entering it starts the chase, and
    /// leaving it starts the walk home.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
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
    /// Performs one frame of the kick toward player 8 with the same steps as the exception branch
    /// in Update. It aims, moves the ball by footballkickspeed, sets the pose and sendingplayer,
    /// and plays the kick sound on the first frame.
    /// </summary>
    private void sendtoplayer8()
    {
        PlayerController.rotateTowards(radar8_script.player8, player3);
        Vector3 kicktarget = new Vector3(radar8_script.player8.transform.position.x - 0.4f, radar8_script.player8.transform.position.y, radar8_script.player8.transform.position.z);
        attractedTo.transform.position = Vector3.MoveTowards(attractedTo.transform.position, kicktarget, footballkickspeed);

        if ((!player3passball) && (count <= 10))
        {
            player3.GetComponent<Renderer>().material = PlayerController.move2;
        }

        if (count > 10)
        {
            player3passball = true;
            count = 0;
        }

        radar1_script.sendingplayer = "player3";
        count++;

        if (GameController.collidercount != 0)
        {
            GameController.othermusic.PlayOneShot((AudioClip)Resources.Load("Kick_2"));
            GameController.collidercount = 0;
        }
    }
}
