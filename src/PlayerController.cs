/*
 * Runs the pre-match formation setup for an eleven-player side. Start copies inspector values into
 * static fields and loads team-coloured materials according to GameController.opponent_team, then
 * dresses every player in a standing material. Once a scene change is flagged, Update disables the
 * MoveCube and SetUser scripts, picks a random formation from GameController.Formations and waits
 * 100 frames. It then turns each player toward its target, walks them there a step per frame and
 * alternates their two running materials. When all eleven have arrived, it blows the whistle,
 * stores default positions, re-enables the disabled scripts and clears the flags so the sequence
 * does not repeat.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// Static fields mirror the inspector fields so that other scripts can reach the chosen materials
/// and settings without a reference to this component; they are filled once in Start.
/// </summary>
public class PlayerController : MonoBehaviour
{
    /// <summary>
    /// Copied into the static min_delay in Start; this class does not read it again.
    /// </summary>
    public float Minimum_Kick_Delay = 0.6f;
    public float Maximum_Kick_Delay = 0.9f;
    /// <summary>
    /// Number of frames between swaps of a running player's two materials; with 10, swaps happen on
    /// frames 10, 20, 30 and so on.
    /// </summary>
    public int animation_interval=10;
    public Material Move1;
    public Material Move2;
    public Material Still;
    public Material Usermove1;
    public Material Usermove2;
    public Material UserStill;
    /// <summary>
    /// Start first copies the matching inspector material into each of these, and a team branch may
    /// then replace it with a loaded resource.
    /// </summary>
    public static Material move1;
    public static Material move2;
    public static Material still;
    public static Material usermove1;
    public static Material usermove2;
    public static Material userstill;
    public static float min_delay;
    public static float max_delay;
    /// <summary>
    /// Goalkeeper materials have no inspector counterpart and are only assigned by the team
    /// branches, so an unlisted opponent team leaves them at their earlier static value.
    /// </summary>
    public static Material goalkeepermove1;
    public static Material goalkeepermove2;
    public static Material goalkeeperstill;
    /// <summary>
    /// Start resets both to empty; nothing else in this class reads or writes them.
    /// </summary>
    public static string current_player;
    public static string previous_player;
    public static int interval;
    
    /// <summary>
    /// Start sets it to "move1"; the per-player animation state that Update toggles is held in
    /// GameController.players_select_material instead.
    /// </summary>
    public static string select_material=string.Empty;
    
    /// <summary>
    /// Frame number after which the formation walk may begin; Update sets it 100 frames past the
    /// frame on which the formation was picked.
    /// </summary>
    private int framecount;
    
    

    void Start()
    {
        
        // Static fields outlive a scene, so they are reset here each time the component starts.
        current_player = string.Empty;
        previous_player = string.Empty;
        min_delay = Minimum_Kick_Delay;
        max_delay = Maximum_Kick_Delay;
        select_material = "move1";
        // The interval becomes static so every toggle in Update uses the same value, whichever
        // instance set it last.
        interval = animation_interval;
        move1 = Move1;
        move2 = Move2;
        still = Still;
        usermove1 = Usermove1;
        usermove2 = Usermove2;
        userstill = UserStill;

        // Each branch picks outfield colours for the opponent's side and a contrasting goalkeeper
        // colour; the user's materials are the same resources in every branch.
        if (GameController.opponent_team == "ITALY" || GameController.opponent_team == "ARG")
        {
            move1 = Resources.Load("Blue-Player-Character", typeof(Material)) as Material;
            move2 = Resources.Load("Blue-Player-Character-1", typeof(Material)) as Material;
            still = Resources.Load("Blue-Player-Character-still", typeof(Material)) as Material;
            usermove1 = Resources.Load("Ninja-Player-Character-1", typeof(Material)) as Material;
            usermove2 = Resources.Load("Ninja-Player-Character-2", typeof(Material)) as Material;
            userstill = Resources.Load("Ninja-Player-Character-still", typeof(Material)) as Material;
            goalkeepermove1 = Resources.Load("Green-Player-Character", typeof(Material)) as Material;
            goalkeepermove2 = Resources.Load("Green-Player-Character-1", typeof(Material)) as Material;
            goalkeeperstill = Resources.Load("Green-Player-Character-Still", typeof(Material)) as Material;
        }
        else if (GameController.opponent_team == "SPAIN" || GameController.opponent_team == "CHILE")
        {
            // SPAIN and CHILE use Black for the goalkeeper, which is the outfield colour for
            // GERMANY and JAPAN.
            move1 = Resources.Load("Red-Player-Character", typeof(Material)) as Material;
            move2 = Resources.Load("Red-Player-Character-1", typeof(Material)) as Material;
            still = Resources.Load("Red-Player-Character-Still", typeof(Material)) as Material;
            usermove1 = Resources.Load("Ninja-Player-Character-1", typeof(Material)) as Material;
            usermove2 = Resources.Load("Ninja-Player-Character-2", typeof(Material)) as Material;
            userstill = Resources.Load("Ninja-Player-Character-still", typeof(Material)) as Material;
            goalkeepermove1 = Resources.Load("Black-Player-Character", typeof(Material)) as Material;
            goalkeepermove2 = Resources.Load("Black-Player-Character-1", typeof(Material)) as Material;
            goalkeeperstill = Resources.Load("Black-Player-Character-Still", typeof(Material)) as Material;

        }
        else if (GameController.opponent_team == "NED")
        {
            move1 = Resources.Load("Orange-Player-Character", typeof(Material)) as Material;
            move2 = Resources.Load("Orange-Player-Character-1", typeof(Material)) as Material;
            still = Resources.Load("Orange-Player-Character-Still", typeof(Material)) as Material;
            usermove1 = Resources.Load("Ninja-Player-Character-1", typeof(Material)) as Material;
            usermove2 = Resources.Load("Ninja-Player-Character-2", typeof(Material)) as Material;
            userstill = Resources.Load("Ninja-Player-Character-still", typeof(Material)) as Material;
            goalkeepermove1 = Resources.Load("Green-Player-Character", typeof(Material)) as Material;
            goalkeepermove2 = Resources.Load("Green-Player-Character-1", typeof(Material)) as Material;
            goalkeeperstill = Resources.Load("Green-Player-Character-Still", typeof(Material)) as Material;

        }
        else if (GameController.opponent_team == "GERMANY" || GameController.opponent_team == "JAPAN")
        {
            move1 = Resources.Load("Black-Player-Character", typeof(Material)) as Material;
            move2 = Resources.Load("Black-Player-Character-1", typeof(Material)) as Material;
            still = Resources.Load("Black-Player-Character-Still", typeof(Material)) as Material;
            usermove1 = Resources.Load("Ninja-Player-Character-1", typeof(Material)) as Material;
            usermove2 = Resources.Load("Ninja-Player-Character-2", typeof(Material)) as Material;
            userstill = Resources.Load("Ninja-Player-Character-still", typeof(Material)) as Material;
            goalkeepermove1 = Resources.Load("Yellow-Player-Character", typeof(Material)) as Material;
            goalkeepermove2 = Resources.Load("Yellow-Player-Character-1", typeof(Material)) as Material;
            goalkeeperstill = Resources.Load("Yellow-Player-Character-Still", typeof(Material)) as Material;
        }
        else if (GameController.opponent_team == "AUS" || GameController.opponent_team == "BRAZIL")
        {
            move1 = Resources.Load("Yellow-Player-Character", typeof(Material)) as Material;
            move2 = Resources.Load("Yellow-Player-Character-1", typeof(Material)) as Material;
            still = Resources.Load("Yellow-Player-Character-Still", typeof(Material)) as Material;
            usermove1 = Resources.Load("Ninja-Player-Character-1", typeof(Material)) as Material;
            usermove2 = Resources.Load("Ninja-Player-Character-2", typeof(Material)) as Material;
            userstill = Resources.Load("Ninja-Player-Character-still", typeof(Material)) as Material;
            goalkeepermove1 = Resources.Load("Red-Player-Character", typeof(Material)) as Material;
            goalkeepermove2 = Resources.Load("Red-Player-Character-1", typeof(Material)) as Material;
            goalkeeperstill = Resources.Load("Red-Player-Character-Still", typeof(Material)) as Material;
        }
        else if (GameController.opponent_team == "MEXICO")
        {
            // For MEXICO only the goalkeeper materials are loaded, so the outfield and user
            // materials keep the inspector values copied above.
            goalkeepermove1 = Resources.Load("Black-Player-Character", typeof(Material)) as Material;
            goalkeepermove2 = Resources.Load("Black-Player-Character-1", typeof(Material)) as Material;
            goalkeeperstill = Resources.Load("Black-Player-Character-Still", typeof(Material)) as Material;
        }
        
        // Player 1 is dressed as the goalkeeper and players 2 to 11 in the standing outfield
        // material before any movement starts.
        radar1_script.player1.GetComponent<Renderer>().material = goalkeeperstill;
        radar2_script.player2.GetComponent<Renderer>().material = still;
        radar3_script.player3.GetComponent<Renderer>().material = still;
        radar4_script.player4.GetComponent<Renderer>().material = still;
        radar5_script.player5.GetComponent<Renderer>().material = still;
        radar6_script.player6.GetComponent<Renderer>().material = still;
        radar7_script.player7.GetComponent<Renderer>().material = still;
        radar8_script.player8.GetComponent<Renderer>().material = still;
        radar9_script.player9.GetComponent<Renderer>().material = still;
        radar10_script.player10.GetComponent<Renderer>().material = still;
        radar11_script.player11.GetComponent<Renderer>().material = still;
    }
    
    /// <summary>
    /// Runs the formation sequence only while GameController.is_scene_changed is true, skipping the
    /// first five frames after launch.
    /// </summary>
    void Update()
    {
        
        if (Time.frameCount > 5 && GameController.is_scene_changed)
        {

            // First pass: freezes user control, picks a formation and arms the 100-frame delay;
            // GameController.selected then keeps this block from running again.
            if (!GameController.selected)
            {
                // These three components stay disabled until every player reaches its spot, when
                // the final block re-enables them.
                MoveCube.cube.GetComponent<MoveCube>().enabled = false;
                MoveCube.user.GetComponent<SetUser>().enabled = false;
                MoveCube.user.GetComponent<MoveCube>().enabled = false;

                GameController.applyformation = true;
                // The integer overload of Random.Range excludes the upper bound, so with four
                // formations the index is 0, 1, 2 or 3.
                GameController.randomindex= UnityEngine.Random.Range(0, GameController.Formations.Count);
                
                // Copies the chosen formation into the existing randomlyselected_formation array
                // from index 0, so that array must be at least as long as the source.
                GameController.Formations[GameController.randomindex].CopyTo(GameController.randomlyselected_formation, 0);
                GameController.selected = true;
                // If the formation is picked on frame 250, movement starts on frame 351, the first
                // frame with frameCount greater than 350.
                framecount = Time.frameCount + 100;
                // Paused for the length of the walk; cleared again when all players have arrived.
                GameController.paused_by_button = true;


            }
            if(Time.frameCount>framecount)
            {
                // Facing is set once, at the start of the walk, instead of every frame; the
                // rotated flag blocks later calls.
                if (!GameController.rotated)
                {
                    rotate();
                    GameController.rotated = true;

                }
                
                // The goalkeeper walks to radar1_script.Player1_target_position, not to a
                // formation slot.
                if (radar1_script.Players[0].transform.position != radar1_script.Player1_target_position)
                {
                            // The step is not scaled by Time.deltaTime, so player_movement_speed
                            // is a distance per frame; MoveTowards stops exactly on the target
                            // once the gap is no larger than one step.
                            radar1_script.Players[0].transform.position = Vector3.MoveTowards(radar1_script.Players[0].transform.position, radar1_script.Player1_target_position, GameController.player_movement_speed);

                    // Toggles between the two running materials only on frames divisible by
                    // interval; a state string other than "move1" or "move2" leaves the material
                    // unchanged.
                    if (Time.frameCount % interval == 0)
                    {
                        if (GameController.players_select_material[0] == "move1")
                        {
                            radar1_script.Players[0].GetComponent<Renderer>().material = goalkeepermove2;
                            GameController.players_select_material[0] = "move2";
                        }
                        else if (GameController.players_select_material[0] == "move2")
                        {
                            radar1_script.Players[0].GetComponent<Renderer>().material = goalkeepermove1;
                            GameController.players_select_material[0] = "move1";
                        }
                    }
                    
                }
                // Players[1] to Players[6] take formation slots 0 to 5, one index lower than their
                // list position.
                if (radar1_script.Players[1].transform.position != GameController.randomlyselected_formation[0])
                {

                            radar1_script.Players[1].transform.position = Vector3.MoveTowards(radar1_script.Players[1].transform.position, GameController.randomlyselected_formation[0], GameController.player_movement_speed);

                            if (Time.frameCount % interval == 0)
                            {
                                if (GameController.players_select_material[1] == "move1")
                                {
                                    // For this player and the next, the material is set on
                                    // radar2_script.player2 and radar3_script.player3, while
                                    // position comes from radar1_script.Players.
                                    radar2_script.player2.GetComponent<Renderer>().material = move2;
                                    GameController.players_select_material[1] = "move2";
                                }
                                else if (GameController.players_select_material[1] == "move2")
                                {
                                    radar2_script.player2.GetComponent<Renderer>().material = move1;
                                    GameController.players_select_material[1] = "move1";
                                }
                            }
                   
                }
                if (radar1_script.Players[2].transform.position != GameController.randomlyselected_formation[1])
                {
                            radar1_script.Players[2].transform.position = Vector3.MoveTowards(radar1_script.Players[2].transform.position, GameController.randomlyselected_formation[1], GameController.player_movement_speed);

                            if (Time.frameCount % interval == 0)
                            {
                                if (GameController.players_select_material[2] == "move1")
                                {
                                    radar3_script.player3.GetComponent<Renderer>().material = move2;
                                    GameController.players_select_material[2] = "move2";
                                }
                                else if (GameController.players_select_material[2] == "move2")
                                {
                                    radar3_script.player3.GetComponent<Renderer>().material = move1;
                                    GameController.players_select_material[2] = "move1";
                                }
                            }
                    
                }
                if (radar1_script.Players[3].transform.position != GameController.randomlyselected_formation[2])
                {
                            radar1_script.Players[3].transform.position = Vector3.MoveTowards(radar1_script.Players[3].transform.position, GameController.randomlyselected_formation[2], GameController.player_movement_speed);

                            if (Time.frameCount % interval == 0)
                            {
                                if (GameController.players_select_material[3] == "move1")
                                {
                                    radar1_script.Players[3].GetComponent<Renderer>().material = move2;
                                    GameController.players_select_material[3] = "move2";
                                }
                                else if (GameController.players_select_material[3] == "move2")
                                {
                                    radar1_script.Players[3].GetComponent<Renderer>().material = move1;
                                    GameController.players_select_material[3] = "move1";
                                }
                            }
                   
                }
                if (radar1_script.Players[4].transform.position != GameController.randomlyselected_formation[3])
                {
                            radar1_script.Players[4].transform.position = Vector3.MoveTowards(radar1_script.Players[4].transform.position, GameController.randomlyselected_formation[3], GameController.player_movement_speed);

                            if (Time.frameCount % interval == 0)
                            {
                                if (GameController.players_select_material[4] == "move1")
                                {
                                    radar1_script.Players[4].GetComponent<Renderer>().material = move2;
                                    GameController.players_select_material[4] = "move2";
                                }
                                else if (GameController.players_select_material[4] == "move2")
                                {
                                    radar1_script.Players[4].GetComponent<Renderer>().material = move1;
                                    GameController.players_select_material[4] = "move1";
                                }
                            }
                   
                }
                if (radar1_script.Players[5].transform.position != GameController.randomlyselected_formation[4])
                {
                            radar1_script.Players[5].transform.position = Vector3.MoveTowards(radar1_script.Players[5].transform.position, GameController.randomlyselected_formation[4], GameController.player_movement_speed);

                            if (Time.frameCount % interval == 0)
                            {
                                if (GameController.players_select_material[5] == "move1")
                                {
                                    radar1_script.Players[5].GetComponent<Renderer>().material = move2;
                                    GameController.players_select_material[5] = "move2";
                                }
                                else if (GameController.players_select_material[5] == "move2")
                                {
                                    radar1_script.Players[5].GetComponent<Renderer>().material = move1;
                                    GameController.players_select_material[5] = "move1";
                                }
                            }
                }
                if (radar1_script.Players[6].transform.position != GameController.randomlyselected_formation[5])
                {
                            radar1_script.Players[6].transform.position = Vector3.MoveTowards(radar1_script.Players[6].transform.position, GameController.randomlyselected_formation[5], GameController.player_movement_speed);

                            if (Time.frameCount % interval == 0)
                            {
                                if (GameController.players_select_material[6] == "move1")
                                {
                                    radar1_script.Players[6].GetComponent<Renderer>().material = move2;
                                    GameController.players_select_material[6] = "move2";
                                }
                                else if (GameController.players_select_material[6] == "move2")
                                {
                                    radar1_script.Players[6].GetComponent<Renderer>().material = move1;
                                    GameController.players_select_material[6] = "move1";
                                }
                            }

                }
                // Players[7] walks to radar8_script.Player8_target_position and takes no formation
                // slot, so the remaining players use slots two below their index.
                if (radar1_script.Players[7].transform.position != radar8_script.Player8_target_position)
                {
                            radar1_script.Players[7].transform.position = Vector3.MoveTowards(radar1_script.Players[7].transform.position, radar8_script.Player8_target_position, GameController.player_movement_speed);

                            if (Time.frameCount % interval == 0)
                            {
                                if (GameController.players_select_material[7] == "move1")
                                {
                                    radar1_script.Players[7].GetComponent<Renderer>().material = move2;
                                    GameController.players_select_material[7] = "move2";
                                }
                                else if (GameController.players_select_material[7] == "move2")
                                {
                                    radar1_script.Players[7].GetComponent<Renderer>().material = move1;
                                    GameController.players_select_material[7] = "move1";
                                }
                            }

                }
                // Players[8] to Players[10] take formation slots 6 to 8; the formation therefore
                // supplies nine targets for eleven players.
                if (radar1_script.Players[8].transform.position != GameController.randomlyselected_formation[6])
                {
                            radar1_script.Players[8].transform.position = Vector3.MoveTowards(radar1_script.Players[8].transform.position, GameController.randomlyselected_formation[6], GameController.player_movement_speed);

                            if (Time.frameCount % interval == 0)
                            {
                                if (GameController.players_select_material[8] == "move1")
                                {
                                    radar1_script.Players[8].GetComponent<Renderer>().material = move2;
                                    GameController.players_select_material[8] = "move2";
                                }
                                else if (GameController.players_select_material[8] == "move2")
                                {
                                    radar1_script.Players[8].GetComponent<Renderer>().material = move1;
                                    GameController.players_select_material[8] = "move1";
                                }
                            }
                }
                if (radar1_script.Players[9].transform.position != GameController.randomlyselected_formation[7])
                {
                            radar1_script.Players[9].transform.position = Vector3.MoveTowards(radar1_script.Players[9].transform.position, GameController.randomlyselected_formation[7], GameController.player_movement_speed);

                            if (Time.frameCount % interval == 0)
                            {
                                if (GameController.players_select_material[9] == "move1")
                                {
                                    radar1_script.Players[9].GetComponent<Renderer>().material = move2;
                                    GameController.players_select_material[9] = "move2";
                                }
                                else if (GameController.players_select_material[9] == "move2")
                                {
                                    radar1_script.Players[9].GetComponent<Renderer>().material = move1;
                                    GameController.players_select_material[9] = "move1";
                                }
                            }

                }
                if (radar1_script.Players[10].transform.position != GameController.randomlyselected_formation[8])
                {
                            radar1_script.Players[10].transform.position = Vector3.MoveTowards(radar1_script.Players[10].transform.position, GameController.randomlyselected_formation[8], GameController.player_movement_speed);
                            if (Time.frameCount % interval == 0)
                            {
                                if (GameController.players_select_material[10] == "move1")
                                {
                                    radar1_script.Players[10].GetComponent<Renderer>().material = move2;
                                    GameController.players_select_material[10] = "move2";
                                }
                                else if (GameController.players_select_material[10] == "move2")
                                {
                                    radar1_script.Players[10].GetComponent<Renderer>().material = move1;
                                    GameController.players_select_material[10] = "move1";
                                }
                            }

                }

                // Counts the players that stand on their targets this frame; eleven means the
                // whole side has arrived.
                int validator=0;
                // Each arrived player is switched to its standing material here, which ends the
                // running toggle for that player.
                for(int i=0;i<=radar1_script.Players.Count;i++)
                {
                    // Any exception thrown while checking an index is swallowed, and that index
                    // adds nothing to validator.
                    try
                    {
                        if (i == 0 && radar1_script.Players[i].transform.position == radar1_script.Player1_target_position)
                        {
                            validator++;
                            radar1_script.Players[i].GetComponent<Renderer>().material = goalkeeperstill;
                        }

                        // Same mapping as the movement blocks: for i = 3 the target is
                        // randomlyselected_formation[2].
                        if (i > 0 && i < 7 && radar1_script.Players[i].transform.position == GameController.randomlyselected_formation[i - 1])
                        {
                            validator++;
                            radar1_script.Players[i].GetComponent<Renderer>().material = still;
                        }
                        if (i == 7 && radar1_script.Players[i].transform.position == radar8_script.Player8_target_position)
                        {
                            validator++;
                            radar1_script.Players[i].GetComponent<Renderer>().material = still;
                        }
                        // For i = 9 the target is randomlyselected_formation[7], two below the
                        // index because the goalkeeper and Players[7] take no slot.
                        if (i > 7 && radar1_script.Players[i].transform.position == GameController.randomlyselected_formation[i - 2])
                        {
                            validator++;
                            radar1_script.Players[i].GetComponent<Renderer>().material = still;
                        }
                    }
                    catch { }
                }
                
                
                // Runs on the first frame all eleven have arrived; clearing is_scene_changed below
                // stops Update from reaching this block again.
                if (validator == 11)
                {
                    GameController.othermusic.PlayOneShot((AudioClip)Resources.Load("Start_Game_Whistle"));
                    // Only the nine formation players get a new default position; players 1 and 8
                    // keep whatever radar1_script and radar8_script hold.
                    radar2_script.default_position = GameController.randomlyselected_formation[0];
                    radar3_script.default_position = GameController.randomlyselected_formation[1];
                    radar4_script.default_position = GameController.randomlyselected_formation[2];
                    radar5_script.default_position = GameController.randomlyselected_formation[3];
                    radar6_script.default_position = GameController.randomlyselected_formation[4];
                    radar7_script.default_position = GameController.randomlyselected_formation[5];
                    radar9_script.default_position = GameController.randomlyselected_formation[6];
                    radar10_script.default_position = GameController.randomlyselected_formation[7];
                    radar11_script.default_position = GameController.randomlyselected_formation[8];

                    // Clears the selected flag on all eleven player scripts.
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

                    // Marks the formation as applied and ends the sequence by clearing
                    // is_scene_changed, which the outer test in Update requires.
                    GameController.applyformation = false;
                    GameController.applied_formation = true;
                    GameController.is_scene_changed = false;
                    MoveCube.cube.GetComponent<MoveCube>().enabled = true;
                    MoveCube.user.GetComponent<SetUser>().enabled = true;
                    MoveCube.user.GetComponent<MoveCube>().enabled = true;
                    // The cube goes to the centre and the user object 0.65 units to its left on
                    // the x axis, both at height 0.3.
                    MoveCube.cube.transform.position = new Vector3(0, 0.3f, 0);
                    MoveCube.user.transform.position = new Vector3(-0.65f, 0.3f, 0);
                    GameController.paused_by_button = false;
                    // Resets every player's animation state so the next walk again begins from
                    // "move1".
                    for (int storeindex = 0; storeindex < 11; storeindex++)
                    {
                        GameController.players_select_material[storeindex] = "move1";
                    }
                }

            }
            

        }
      
        
        
       

    }
    /// <summary>
    /// Turns only the players that are not yet on their targets, using the same target mapping as
    /// Update.
    /// </summary>
    void rotate()
    {
        if(radar1_script.Players[0].transform.position!=radar1_script.Player1_target_position)
        {
            rotateplayer(radar1_script.Player1_target_position, radar1_script.Players[0]);
        }
        if (radar1_script.Players[1].transform.position != GameController.randomlyselected_formation[0])
        {
            rotateplayer(GameController.randomlyselected_formation[0] , radar1_script.Players[1]);
        }
        if (radar1_script.Players[2].transform.position != GameController.randomlyselected_formation[1])
        {
            rotateplayer(GameController.randomlyselected_formation[1], radar1_script.Players[2]);
        }
        if (radar1_script.Players[3].transform.position != GameController.randomlyselected_formation[2])
        {
            rotateplayer(GameController.randomlyselected_formation[2], radar1_script.Players[3]);
        }
        if (radar1_script.Players[4].transform.position != GameController.randomlyselected_formation[3])
        {
            rotateplayer(GameController.randomlyselected_formation[3], radar1_script.Players[4]);
        }
        if (radar1_script.Players[5].transform.position != GameController.randomlyselected_formation[4])
        {
            rotateplayer(GameController.randomlyselected_formation[4], radar1_script.Players[5]);
        }
        if (radar1_script.Players[6].transform.position != GameController.randomlyselected_formation[5])
        {
            rotateplayer(GameController.randomlyselected_formation[5], radar1_script.Players[6]);
        }
        if (radar1_script.Players[7].transform.position != radar8_script.Player8_target_position)
        {
            rotateplayer(radar8_script.Player8_target_position, radar1_script.Players[7]);
        }
        if (radar1_script.Players[8].transform.position != GameController.randomlyselected_formation[6])
        {
            rotateplayer(GameController.randomlyselected_formation[6], radar1_script.Players[8]);
        }
        if (radar1_script.Players[9].transform.position != GameController.randomlyselected_formation[7])
        {
            rotateplayer(GameController.randomlyselected_formation[7], radar1_script.Players[9]);
        }
        if (radar1_script.Players[10].transform.position != GameController.randomlyselected_formation[8])
        {
            rotateplayer(GameController.randomlyselected_formation[8], radar1_script.Players[10]);
        }
       
    }
    /// <summary>
    /// Turns rotatingobject about the vertical axis so it faces point, with its x rotation fixed at
    /// 90 degrees.
    /// </summary>
    void rotateplayer(Vector3 point,GameObject rotatingobject)
    {
        // Direction from the object to the target; a player standing on its target is never passed
        // in by rotate.
        Vector3 direction = point- rotatingobject.transform.position;
                    
        Quaternion lookrotation = Quaternion.LookRotation(direction.normalized);
        // Keeps only the y and w components, dropping pitch and roll so only the heading toward
        // the target is left.
        Quaternion rot = new Quaternion(0, lookrotation.y, 0, lookrotation.w);
        // Only the yaw from the reduced quaternion is used; x is set to 90 and z to 0 on every
        // call.
        rotatingobject.transform.eulerAngles = new Vector3(90, rot.eulerAngles.y, 0);
    }
    /// <summary>
    /// Same heading calculation as rotateplayer, but toward another object's current position;
    /// public and static so other scripts can call it.
    /// </summary>
    public static Quaternion rotateTowards(GameObject towards, GameObject rotatingobject)
    {
        Vector3 direction = towards.transform.position - rotatingobject.transform.position;
        Quaternion lookrotation = Quaternion.LookRotation(direction.normalized);
        Quaternion rot = new Quaternion(0, lookrotation.y, 0, lookrotation.w);
        rotatingobject.transform.eulerAngles = new Vector3(90, rot.eulerAngles.y, 0);
        // Returns the reduced yaw-only quaternion, built from the look rotation's y and w and not
        // renormalised.
        return rot;
    }
}
