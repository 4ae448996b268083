/*
 * Drives computer player 5. Start places the player, its radar and its boundary at a fixed home
 * spot, places a reference object 5 units toward -x, scales the radar and the boundary from
 * GameController, and adds player 5 to the shared radar1_script.Players list. Each frame Update
 * turns the player toward attractedTo, chases via FollowFootball while the user holds the ball,
 * and, whenever `selected` is false, picks a random pass target among players lying between the
 * reference and home on x. While player 5 holds the ball it marks the target with the circle, then
 * after a random delay moves attractedTo toward that target. Trigger events with the cube set the
 * entered and leaved flags, which FollowFootball turns into chasing or walking home.
 */
using UnityEngine;
using System.Collections.Generic;


public class radar5_script : MonoBehaviour {
	
	/// <summary>
	/// The object the player faces and chases; during a pass it is itself moved toward the target,
	/// so it appears to be the ball.
	/// </summary>
	public GameObject attractedTo;
    /// <summary>
    /// Chase speed in units per second (multiplied by Time.deltaTime); replaced by index 6 of the
    /// difficulty settings.
    /// </summary>
    public float strengthOfAttraction = 0.5f;
    /// <summary>
    /// Speed for walking back home, per second; replaced by difficulty index 7.
    /// </summary>
    public float returnspeed = 0.5f;
    /// <summary>
    /// Maximum distance attractedTo moves per frame during a pass (no deltaTime applied); set from
    /// difficulty index 8.
    /// </summary>
    public float footballkickspeed;
    float RadarSize;
    float BoundarySize;
    public static GameObject player5;
    public static GameObject radar5;
    GameObject playerboundary5;
    bool entered;
    bool leaved;
    /// <summary>
    /// Chase radius around home, 0.44 × BoundarySize; for example BoundarySize 5 gives 2.2.
    /// </summary>
    float Distancerange;
    /// <summary>
    /// Home position; Update snaps radar and boundary back here when a formation is applied.
    /// </summary>
    public static Vector3 default_position;
    public Vector3 Player_Position;
    /// <summary>
    /// Kept 5 units toward -x of home, it sets the far edge of the window for pass targets.
    /// </summary>
    GameObject reference5;
    /// <summary>
    /// Set once a pass has run for more than 10 frames; reset when a formation is applied.
    /// </summary>
    public static bool player5passball;
    List<GameObject> Nextplayers;
    List<GameObject> Previouslyselectedplayers;
    /// <summary>
    /// -1 means no target has been picked yet; it keeps its last value if a later pick finds no
    /// candidates.
    /// </summary>
    int randomindex;
    GameObject randomlyselectedplayer;
    /// <summary>
    /// Static and shared with the Hitbyplayer scripts, which set it false on every catch to force a
    /// new pick.
    /// </summary>
    public static bool selected;
    /// <summary>
    /// GameController.elapsedtime captured at the start of a possession; 0 means not captured yet.
    /// </summary>
    float time;
    float random_delay;
    string select_material;
	/// <summary>
	/// Frames the current pass has run, driving the kick pose and player5passball.
	/// </summary>
	int count;
    /// <summary>
    /// Static, so difficulty values are applied only once for all radar5_script instances.
    /// </summary>
    public static bool settings_set;
	public static bool players_removed;
	/// <summary>
	/// Once true, later passes go to player 8 instead of the randomly chosen target.
	/// </summary>
	private bool exception;
    GameObject circle;
    
    void Start () {
        Player_Position = new Vector3(1, 0.3f, -4.0f);
        player5passball = false;
        entered = false;
        leaved = false;
        default_position = new Vector3();
        Nextplayers = new List<GameObject>();
        Previouslyselectedplayers = new List<GameObject>();
        randomindex = -1;
        selected = false;
        time = 0;
        random_delay = 0.0f;
        select_material = string.Empty;
		count = 0;
        settings_set = false;
		players_removed = false;
		exception = false;
        circle = GameObject.Find("Circle");
        player5 = GameObject.FindWithTag("player5");
        radar5 = GameObject.FindWithTag("radar5");
        reference5 = GameObject.FindWithTag("reference5");
        playerboundary5 = GameObject.FindWithTag("player5boundry");
        player5.transform.position = Player_Position;
        radar5.transform.position = Player_Position;
        playerboundary5.transform.position = Player_Position;
        default_position = Player_Position;
        // With home x = 1 this puts the reference at x = -4.
        reference5.transform.position = new Vector3(Player_Position.x - 5.0f, Player_Position.y, Player_Position.z);
        RadarSize = GameController.radarsize;
        BoundarySize = GameController.boundarysize;
        radar5.transform.localScale = new Vector3(RadarSize, RadarSize, RadarSize);
		playerboundary5.transform.localScale = new Vector3(BoundarySize, BoundarySize, BoundarySize);
        Distancerange = 0.44f*BoundarySize;
        // Every radar adds its own player to this shared list, from which Update picks pass
        // targets.
        radar1_script.Players.Add(player5);
        select_material = "move1";
	}
	
	void Update () {

        // Facing the ball stops while either goal end holds it or the scene is changing.
        if(MoveGoalends.goalendhasball == false && MoveGoalends.oppgaolendhasball == false && GameController.is_scene_changed == false){
            PlayerController.rotateTowards(attractedTo, player5);
        }
        // Chase only while the user, not player 5, has the ball; otherwise show the still
        // material.
        if(Hitbyplayer5_script.hasball == false && MoveCube.userhasball == true && GameController.is_scene_changed == false){
            FollowFootball();
        }else{
            if(GameController.applyformation == false && GameController.is_scene_changed == false){
                player5.GetComponent<Renderer>().material = PlayerController.still;
            }
			// The cube placed at y -2 counts as gone, so the player turns to walking home.
			if(MoveCube.cube.transform.position.y == -2.0f){
				leaved = true;
				entered = false;
			}
        }
		// On every frame the flag is true, positions snap home, the pass state resets, and
		// resettingcount is incremented once.
		if(GameController.applied_formation){
			reference5.transform.position = new Vector3(default_position.x - 5.0f, default_position.y, default_position.z);
            radar5.transform.position = default_position;
            playerboundary5.transform.position = default_position;
            player5passball = false;
            exception = false;
            GameController.resettingcount++;
            
        }
        // Runs once per `selected` reset, and not within the first 10 frames.
        if(selected == false && Time.frameCount > 10){
            if(Nextplayers.Count > 0){
                Previouslyselectedplayers = new List<GameObject>();
                foreach(GameObject o in Nextplayers){
                    Previouslyselectedplayers.Add(o);
                }
                for(int i = Nextplayers.Count - 1; i >= 0 ; i--){
                    Nextplayers.RemoveAt(i);
                }
            }
            // Candidates have x below home and at or above the reference; with home x 1 and
            // reference x -4, a player at x -2 qualifies, while one at x 1 or x -5 does not.
            Nextplayers = radar1_script.Players.FindAll(s => s.transform.position.x < default_position.x && s.transform.position.x >= reference5.transform.position.x);
            // Player 5 sits at home x, so it is usually excluded by the strict test above; this
            // covers it having moved into the window.
            if(Nextplayers.Contains(player5)){
                    Nextplayers.Remove(player5);
            }  
            if(Nextplayers.Count > 1){
                // The integer overload excludes the upper bound, so the index falls in 0 to
                // Count-1.
                randomindex = Random.Range(0, Nextplayers.Count);
            }else if(Nextplayers.Count == 1){
                randomindex = 0;
            }
            if(randomindex > -1){
                if(randomindex < Nextplayers.Count){
                    randomlyselectedplayer = Nextplayers[randomindex];
                }else if(randomindex > Nextplayers.Count){
                    randomlyselectedplayer = Previouslyselectedplayers[randomindex];
                }
            }
            // A fresh delay, between PlayerController.min_delay and max_delay, for each pick.
            random_delay = Random.Range(PlayerController.min_delay, PlayerController.max_delay);
            selected = true;
            // The first difficulty flag found set wins; settings_set stops the later checks from
            // overriding it.
            if(SetDifficultyLevel.seteasylevel && settings_set == false){
                RadarSize = SetDifficultyLevel.VariablesSettingsforeasylevel[0];
                BoundarySize = SetDifficultyLevel.VariablesSettingsforeasylevel[1];
                strengthOfAttraction = SetDifficultyLevel.VariablesSettingsforeasylevel[6];
                returnspeed = SetDifficultyLevel.VariablesSettingsforeasylevel[7];
                footballkickspeed = SetDifficultyLevel.VariablesSettingsforeasylevel[8];
                settings_set = true;
            }
            if(SetDifficultyLevel.setnormallevel && settings_set == false){
                RadarSize = SetDifficultyLevel.VariablesSettingsfornormallevel[0];
                BoundarySize = SetDifficultyLevel.VariablesSettingsfornormallevel[1];
                strengthOfAttraction = SetDifficultyLevel.VariablesSettingsfornormallevel[6];
                returnspeed = SetDifficultyLevel.VariablesSettingsfornormallevel[7];
                footballkickspeed = SetDifficultyLevel.VariablesSettingsfornormallevel[8];
                settings_set = true;
            }
            if(SetDifficultyLevel.sethardlevel && settings_set == false){
                RadarSize = SetDifficultyLevel.VariablesSettingsforhardlevel[0];
                BoundarySize = SetDifficultyLevel.VariablesSettingsforhardlevel[1];
                strengthOfAttraction = SetDifficultyLevel.VariablesSettingsforhardlevel[6];
                returnspeed = SetDifficultyLevel.VariablesSettingsforhardlevel[7];
                footballkickspeed = SetDifficultyLevel.VariablesSettingsforhardlevel[8];
                settings_set = true;
            }
            // Sizes are reapplied on every pick, so difficulty values take effect from the first
            // pick onward.
            radar5.transform.localScale = new Vector3(RadarSize, RadarSize, RadarSize);
            playerboundary5.transform.localScale = new Vector3(BoundarySize, BoundarySize, BoundarySize);
            Distancerange = 0.44f*BoundarySize;
        }
        if(Hitbyplayer5_script.hasball == true){
            // Captured once per possession; FollowFootball sets it back to 0 when the player
            // chases again.
            if(time == 0){
                time = GameController.elapsedtime;
            }
            PlayerController.current_player = "player5";
			// The user and non-user branches below run identical steps.
			if(exception == false){
                if(PlayerController.previous_player == "user"){
                    // With time 30 and random_delay 2, the pass starts once elapsedtime is at or
                    // below 28; until then the circle marks the chosen target.
                    if(GameController.elapsedtime <= time-random_delay && randomindex > -1){
                        PlayerController.rotateTowards(randomlyselectedplayer, player5);
                        // Aims 0.4 units toward -x of the target rather than at its centre.
                        Vector3 kicktarget = new Vector3(randomlyselectedplayer.transform.position.x - 0.4f, randomlyselectedplayer.transform.position.y, randomlyselectedplayer.transform.position.z);
                        attractedTo.transform.position = Vector3.MoveTowards(attractedTo.transform.position, kicktarget, footballkickspeed);
						// The kick pose shows for up to 11 frames; after that count resets and
						// player5passball stays true.
						if(player5passball == false && count <= 10){
                			player5.GetComponent<Renderer>().material = PlayerController.move2;
						}
						if(count > 10){
							player5passball = true;
							count = 0;
						}
						// Tells the next player whose trigger catches the ball which holder flag
						// to clear.
						radar1_script.sendingplayer = "player5";
						count ++;
						// A nonzero collidercount means a catch was registered; the kick sound
						// plays once and the reset lets the next receiver's trigger register.
						if (GameController.collidercount != 0){
							GameController.othermusic.PlayOneShot((AudioClip)Resources.Load("Kick_2"));
							GameController.collidercount = 0;
						}
						// When elapsedtime reaches time minus timetowait, later frames switch to
						// the player 8 branch.
						if(GameController.elapsedtime <= time-GameController.timetowait){
							exception = true;
						}
                    }else if(randomindex > -1){
                        circle.transform.position = randomlyselectedplayer.transform.position;
                    }
                }else if(PlayerController.previous_player != "user"){
                    if(GameController.elapsedtime <= time-random_delay && randomindex > -1){
                        PlayerController.rotateTowards(randomlyselectedplayer, player5);
                        Vector3 kicktarget = new Vector3(randomlyselectedplayer.transform.position.x - 0.4f, randomlyselectedplayer.transform.position.y, randomlyselectedplayer.transform.position.z);
                        attractedTo.transform.position = Vector3.MoveTowards(attractedTo.transform.position, kicktarget, footballkickspeed);
						if(player5passball == false && count <= 10){
                			player5.GetComponent<Renderer>().material = PlayerController.move2;
						}
						if(count > 10){
							player5passball = true;
							count = 0;
						}
						radar1_script.sendingplayer = "player5";
						count ++;
						if (GameController.collidercount != 0){
							GameController.othermusic.PlayOneShot((AudioClip)Resources.Load("Kick_2"));
							GameController.collidercount = 0;
						}
						if(GameController.elapsedtime <= time-GameController.timetowait){
							exception = true;
						}
                    }else if(randomindex > -1){
                        circle.transform.position = randomlyselectedplayer.transform.position;
                    }
                }
            }else if(exception == true && GameController.elapsedtime <= time-random_delay){
                 PlayerController.rotateTowards(radar8_script.player8, player5);
                        Vector3 kicktarget = new Vector3(radar8_script.player8.transform.position.x - 0.4f, radar8_script.player8.transform.position.y, radar8_script.player8.transform.position.z);
                        attractedTo.transform.position = Vector3.MoveTowards(attractedTo.transform.position, kicktarget, footballkickspeed);
						if(player5passball == false && count <= 10){
                			player5.GetComponent<Renderer>().material = PlayerController.move2;
						}
						if(count > 10){
							player5passball = true;
							count = 0;
						}
						radar1_script.sendingplayer = "player5";
						count ++;
						if (GameController.collidercount != 0){
							GameController.othermusic.PlayOneShot((AudioClip)Resources.Load("Kick_2"));
							GameController.collidercount = 0;
						}
            }
        }
    }

	/// <summary>
	/// Picks one of three modes: chase while inside the chase area, stick to the ball, or walk home
	/// after the ball has left.
	/// </summary>
	void FollowFootball(){
        // Clearing time makes the next possession capture a new start value.
        if(time != 0){
            time = 0;
        }
        if(entered ==  true && Hitbyplayer5_script.hasball == false){
            Vector3 currentposition = player5.transform.position;
            currentposition.y = 0.3f;
            // The distance is measured from playerboundry.player5position, not from this player's
            // transform.
            float distance = Vector3.Distance(playerboundry.player5position, default_position);
            // Beyond Distancerange the player still chases, but only while
            // playerboundry.inside_boundary is true.
            if(distance <= Distancerange){
                // y is pinned at 0.3 so the player does not climb toward the ball's height.
                player5.transform.position = Vector3.MoveTowards(currentposition, attractedTo.transform.position, strengthOfAttraction*Time.deltaTime);
                radar5.transform.position = player5.transform.position;
                // Swaps between the two move materials every PlayerController.interval frames;
                // with interval 10 the swap happens on frames 10, 20, 30.
                if(Time.frameCount % PlayerController.interval == 0){
                    if(select_material == "move1"){
                        player5.GetComponent<Renderer>().material = PlayerController.move2;
                        select_material = "move2";
                    }else if(select_material == "move2"){
                        player5.GetComponent<Renderer>().material = PlayerController.move1;
                        select_material = "move1";
                    }
                }
            }else if(distance > Distancerange && playerboundry.inside_boundary == true){
                player5.transform.position = Vector3.MoveTowards(currentposition, attractedTo.transform.position, strengthOfAttraction*Time.deltaTime);
                radar5.transform.position = player5.transform.position;
                if(Time.frameCount % PlayerController.interval == 0){
                    if(select_material == "move1"){
                        player5.GetComponent<Renderer>().material = PlayerController.move2;
                        select_material = "move2";
                    }else if(select_material == "move2"){
                        player5.GetComponent<Renderer>().material = PlayerController.move1;
                        select_material = "move1";
                    }
                }
            }
        }
        else if(entered == true && Hitbyplayer5_script.hasball == true){
            Vector3 playerposition = playerboundry.player5position;
            player5.transform.position = playerposition;
            // Keeps the ball 0.5 toward -x of the player at height 0.5.
            attractedTo.transform.position = new Vector3(playerposition.x - 0.5f, 0.5f , playerposition.z);
        }
        else if (leaved == true){
            Vector3 current_pos = player5.transform.position;
            float x = current_pos.x;
            float z = current_pos.z;
            // Each axis steps by returnspeed × deltaTime toward home and stops within 0.01; at
            // returnspeed 0.5 and 60 frames a second that is about 0.0083 per frame.
            if(current_pos.x <= default_position.x - 0.01f){
                x = x + returnspeed * Time.deltaTime;
            }else if(current_pos.x >= default_position.x + 0.01f){
                x = x - returnspeed * Time.deltaTime;
            }
            if(current_pos.z <= default_position.z - 0.01f){
                z = z + returnspeed * Time.deltaTime;
            }else if(current_pos.z >= default_position.z + 0.01f){
                z = z - returnspeed * Time.deltaTime;
            }
            // The test uses the position from before this frame's step, so the step is applied
            // whenever the player started this frame outside the 0.01 band.
            if(current_pos.x > default_position.x + 0.01f || current_pos.x < default_position.x - 0.01f || current_pos.z < default_position.z - 0.01f  || current_pos.z > default_position.z + 0.01f){
                player5.transform.position = new Vector3(x, 0.3f, z);
                radar5.transform.position = player5.transform.position;
                if(Time.frameCount % PlayerController.interval == 0){
                    if(select_material == "move1"){
                        player5.GetComponent<Renderer>().material = PlayerController.move2;
                        select_material = "move2";
                    }else if(select_material == "move2"){
                        player5.GetComponent<Renderer>().material = PlayerController.move1;
                        select_material = "move1";
                    }
                }
            }else{
                // Home reached: stop returning and show the still material unless a formation or
                // scene change is in progress.
                leaved = false;
                if(GameController.applyformation == false && GameController.is_scene_changed == false){
                    player5.GetComponent<Renderer>().material = PlayerController.still;
                }
            }
        }
    }
	void OnTriggerEnter(Collider other) {
        if(other.tag == "cube") {
            // Entering sets entered and clears leaved, so FollowFootball switches from returning
            // to chasing.
            entered = true;
            leaved = false;
        }
    }
    void OnTriggerExit(Collider other) {
        if(other.tag == "cube") {
            // Leaving sets leaved, so FollowFootball walks the player home.
            leaved = true;
            entered = false;
        }
    }
    /// <summary>
    /// Same sequence as the exception branch in Update.
    /// </summary>
    void sendtoplayer8(){
        // No delay or exception check is applied here, so whoever calls this decides when the pass
        // runs.
        PlayerController.rotateTowards(radar8_script.player8, player5);
        Vector3 kicktarget = new Vector3(radar8_script.player8.transform.position.x - 0.4f, radar8_script.player8.transform.position.y, radar8_script.player8.transform.position.z);
        attractedTo.transform.position = Vector3.MoveTowards(attractedTo.transform.position, kicktarget, footballkickspeed);
        if(player5passball == false && count <= 10){
            player5.GetComponent<Renderer>().material = PlayerController.move2;
        }
        if(count > 10){
            player5passball = true;
            count = 0;
        }
        radar1_script.sendingplayer = "player5";
        count ++;
        if (GameController.collidercount != 0){
            GameController.othermusic.PlayOneShot((AudioClip)Resources.Load("Kick_2"));
            GameController.collidercount = 0;
        }
    }
}
