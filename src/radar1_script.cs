/*
 * Drives player1's AI, animated with the goalkeeper materials. Its radar trigger detects the ball:
 * while the user holds the ball and it is inside the radar, the player chases it within its
 * boundary. Once the ball leaves, the player walks back to its home spot. When Hitbyplayer1_script
 * reports possession, the player waits a random delay, then kicks by moving the attractedTo object
 * toward a teammate picked from the pass window, and later switches the target to player8. Static
 * flags such as selected, settings_set and sendingplayer are shared with the Hitbyplayer,
 * PauseGame and PlayerController code.
 */
using UnityEngine;
using System.Collections.Generic;

public class radar1_script : MonoBehaviour {

	/// <summary>
	/// Static pool of pass candidates. Start recreates it holding only player1, and the filter in
	/// Update then removes player1.
	/// </summary>
	public static List<GameObject> Players;
	public static string sendingplayer;
	public GameObject attractedTo;
	public static GameObject player1;
	public static GameObject radar1;
	private GameObject playerboundary1;
	private GameObject reference1;
	private float RadarSize;
	private float BoundarySize;
	private bool entered;
	private bool leaved;
	private float Distancerange;
	public static Vector3 default_position;
	public Vector3 Player_Position;
	/// <summary>
	/// Home spot. Update copies it into Player_Position every frame while the scene has not
	/// changed, which overrides the value Start sets.
	/// </summary>
	public static Vector3 Player1_target_position;
	public float footballkickspeed;
	public float strengthOfAttraction = 0.5f;
	public float returnspeed = 0.5f;
	public static bool player1passball;
	/// <summary>
	/// Nextplayers holds this round's pass candidates; Previouslyselectedplayers keeps the previous
	/// round's list.
	/// </summary>
	private List<GameObject> Nextplayers;
	private List<GameObject> Previouslyselectedplayers;
	/// <summary>
	/// -1 means no receiver has been chosen yet; kicking and the target circle both wait until it
	/// is 0 or more.
	/// </summary>
	private int randomindex;
	private GameObject randomlyselectedplayer;
	
	public static bool selected;
	public static bool settings_set;
	public static bool players_removed;
	/// <summary>
	/// Value of GameController.elapsedtime captured when possession starts; 0 means not yet
	/// captured.
	/// </summary>
	private float time;
	private float random_delay;
	private string select_material;
	private int count;
	private GameObject circle;
	
	// Use this for initialization
	void Start () {
		Players = new List<GameObject>();
		Player_Position = new Vector3(1f,0.3f,0f);
		Player1_target_position = new Vector3(7.6f, 0.3f, 0f);
		player1passball = false;
		entered = false;
		leaved = false;
		default_position = new Vector3();
		Nextplayers = new List<GameObject>();
		Previouslyselectedplayers = new List<GameObject>();
		randomindex = -1;
		selected = false;
		time = 0.0f;
		random_delay = 0.0f;
		select_material = string.Empty;
		count = 0;
		settings_set = false;
		players_removed = false;
		circle = GameObject.Find ("Circle");
		player1 = GameObject.FindWithTag("player1");
		radar1 = GameObject.FindWithTag("radar1");
		playerboundary1 = GameObject.FindWithTag("player1boundry");
		reference1 = GameObject.FindWithTag ("reference1");
		player1.transform.position = Player_Position;
		radar1.transform.position = Player_Position;
		playerboundary1.transform.position = Player_Position;
		default_position = Player_Position;
		// reference1 sits 5 units toward negative x and marks the far edge of the pass window;
		// with home x 7.6 it is at 2.6.
		reference1.transform.position = new Vector3 (Player_Position.x - 5.0f, Player_Position.y, Player_Position.z);
		RadarSize = GameController.radarsize;
		BoundarySize = GameController.boundarysize;
		radar1.transform.localScale = new Vector3 (RadarSize, RadarSize, RadarSize);
		playerboundary1.transform.localScale = new Vector3 (BoundarySize, BoundarySize, BoundarySize);
		// Chase range scales with the boundary, e.g. BoundarySize 2 gives 0.88.
		Distancerange = 0.44f*BoundarySize;
		Players.Add (player1);
		select_material = "move1";
	}
	
	// Update is called once per frame
	void Update () {

		// Covers a radar size of zero read in Start: after frame 5 both sizes are read from
		// GameController again and applied.
		if (RadarSize == 0.0f && Time.frameCount > 5) {
			RadarSize = GameController.radarsize;
			BoundarySize = GameController.boundarysize;
			radar1.transform.localScale = new Vector3 (RadarSize, RadarSize, RadarSize);
			playerboundary1.transform.localScale = new Vector3 (BoundarySize, BoundarySize, BoundarySize);
		}

		if (!GameController.is_scene_changed) {
			Player_Position = Player1_target_position ;
		
			radar1.transform.position = Player_Position;
			playerboundary1.transform.position = Player_Position;
			default_position = Player_Position;
			reference1.transform.position = new Vector3 (Player_Position.x - 5.0f, Player_Position.y, Player_Position.z);
		}
		// The player faces the ball unless a goal end holds it.
		if (!MoveGoalends.goalendhasball && !MoveGoalends.oppgaolendhasball && !GameController.is_scene_changed) {
			PlayerController.rotateTowards (attractedTo, player1);
		}
		// Chases only while the user holds the ball and player1 does not.
		if(!Hitbyplayer1_script.hasball && MoveCube.userhasball && !GameController.is_scene_changed){
		

			FollowFootball();



		}
		else {
			if(!GameController.is_scene_changed){
				player1.GetComponent<Renderer>().material = PlayerController.goalkeeperstill;
			}
			// A ball at exactly y -2 counts as gone, so the player switches to returning home.
			if(MoveCube.cube.transform.position.y == -2.0f){
				leaved = true;
				entered = false;
			}
		}
		// While a formation is applied, everything snaps back to the home spot and the pass flag
		// clears. resettingcount rises once for each frame this runs.
		if (GameController.applied_formation) {
			player1.transform.position = Player_Position;
			radar1.transform.position = Player_Position;
			playerboundary1.transform.position = Player_Position;
			default_position = Player_Position;
			reference1.transform.position = new Vector3 (Player_Position.x - 5.0f, Player_Position.y, Player_Position.z);
			player1passball = false;
			GameController.resettingcount++;

		}
		// Runs once per possession round, and never in the first ten frames. selected is set true
		// below and cleared by the Hitbyplayer scripts when someone receives the ball.
		if(!selected && Time.frameCount > 10){
			if(Nextplayers.Count>0){
				// The current candidates are copied into Previouslyselectedplayers before the list
				// is rebuilt.
				Previouslyselectedplayers = new List<GameObject>();
				foreach(GameObject Go in Nextplayers){
					Previouslyselectedplayers.Add(Go);
				}
				for(int i = Nextplayers.Count-1 ; i>=0 ; i--){
					Nextplayers.RemoveAt(i);
				}
			}
			// Candidates lie in the half-open x window [reference1.x, home x); with home 7.6 that
			// is 2.6 up to, but not including, 7.6.
			Nextplayers = Players.FindAll (delegate(GameObject s) {
				return s.transform.position.x < default_position.x && s.transform.position.x >= reference1.transform.position.x; 
				
			});
			if(Nextplayers.Contains(player1)){
				Nextplayers.Remove(player1);
			}
			// With int bounds, Random.Range excludes the maximum, so the index is a valid position
			// in Nextplayers. With no candidates, randomindex keeps its earlier value.
			if(Nextplayers.Count>1){
				randomindex = Random.Range(0, Nextplayers.Count);
			}
			else if(Nextplayers.Count==1){
				randomindex = 0;
			}
			if(randomindex>-1){
				if(randomindex<Nextplayers.Count){
					randomlyselectedplayer = Nextplayers[randomindex];
				}
				else if(randomindex>Nextplayers.Count){
					randomlyselectedplayer = Previouslyselectedplayers[randomindex];
				}
			}
			// Delay before kicking, in the same units as GameController.elapsedtime.
			random_delay = Random.Range(PlayerController.min_delay,PlayerController.max_delay);
			selected = true;


			// Only the first matching level applies, because settings_set blocks the rest. Indexes
			// 0, 1, 6, 7 and 8 feed radar size, boundary size, attraction, return speed and kick
			// speed. Attraction gets 0.4 added, so 0.3 becomes 0.7.
			if(SetDifficultyLevel.seteasylevel && !settings_set){
				RadarSize = SetDifficultyLevel.VariablesSettingsforeasylevel[0];
				BoundarySize = SetDifficultyLevel.VariablesSettingsforeasylevel[1];
				strengthOfAttraction = SetDifficultyLevel.VariablesSettingsforeasylevel[6]+0.4f;
				returnspeed = SetDifficultyLevel.VariablesSettingsforeasylevel[7];
				footballkickspeed = SetDifficultyLevel.VariablesSettingsforeasylevel[8];
				settings_set = true;
			}
			if(SetDifficultyLevel.setnormallevel && !settings_set){
				RadarSize = SetDifficultyLevel.VariablesSettingsfornormallevel[0];
				BoundarySize = SetDifficultyLevel.VariablesSettingsfornormallevel[1];
				strengthOfAttraction = SetDifficultyLevel.VariablesSettingsfornormallevel[6]+0.4f;
				returnspeed = SetDifficultyLevel.VariablesSettingsfornormallevel[7];
				footballkickspeed = SetDifficultyLevel.VariablesSettingsfornormallevel[8];
				settings_set = true;
			}
			if(SetDifficultyLevel.sethardlevel && !settings_set){
				RadarSize = SetDifficultyLevel.VariablesSettingsforhardlevel[0];
				BoundarySize = SetDifficultyLevel.VariablesSettingsforhardlevel[1];
				strengthOfAttraction = SetDifficultyLevel.VariablesSettingsforhardlevel[6]+0.4f;
				returnspeed = SetDifficultyLevel.VariablesSettingsforhardlevel[7];
				footballkickspeed = SetDifficultyLevel.VariablesSettingsforhardlevel[8];
				settings_set = true;
			}
			// Scales and chase range are reapplied every selection round, whether or not the
			// settings changed.
			radar1.transform.localScale = new Vector3 (RadarSize, RadarSize, RadarSize);
			playerboundary1.transform.localScale = new Vector3 (BoundarySize, BoundarySize, BoundarySize);
			Distancerange = 0.44f*BoundarySize;
		}
		if(Hitbyplayer1_script.hasball){
			PlayerController.current_player = "player1";
			if(PlayerController.previous_player == "user"){

				// Captures the start time once per possession. FollowFootball sets time back to 0
				// while the user has the ball, so the next possession captures it again.
				if(time==0){
					time = GameController.elapsedtime;
				}
				// The kick starts once elapsedtime is at or below the captured value minus
				// random_delay; e.g. captured 30 with delay 2 kicks at 28 or less. MoveTowards
				// steps the ball footballkickspeed per frame, not scaled by deltaTime, toward a
				// point 0.4 left of the receiver.
				if(GameController.elapsedtime<=time-random_delay && randomindex > -1){
					PlayerController.rotateTowards (randomlyselectedplayer, player1);
					Vector3 kicktarget = new Vector3(randomlyselectedplayer.transform.position.x-0.4f, randomlyselectedplayer.transform.position.y, randomlyselectedplayer.transform.position.z);
					attractedTo.transform.position = Vector3.MoveTowards (attractedTo.transform.position, kicktarget, footballkickspeed); 
					if(!player1passball && count <= 10){
						player1.GetComponent<Renderer>().material = PlayerController.goalkeepermove2;
					}
					// After more than 10 kicking frames, the pass is marked done and the frame
					// count restarts.
					if(count > 10){
						player1passball = true;
						count = 0 ;
					}
					sendingplayer = "player1";
					count++;
					// Resetting collidercount plays the kick sound once and reopens the
					// Hitbyplayer triggers for the next receiver.
					if(GameController.collidercount != 0){
						GameController.othermusic.PlayOneShot((AudioClip)Resources.Load ("Kick_2"));
						GameController.collidercount = 0;
					}
					// Once elapsedtime reaches timetowait below the captured time, the kick is
					// redirected toward player8.
					if(GameController.elapsedtime<=time-GameController.timetowait){
						sendtoplayer8();
					}
				}
				else if(randomindex > -1){
					// Until the delay runs out, the circle marks the chosen receiver.
					circle.transform.position = randomlyselectedplayer.transform.position;
				}
			}
			else if(PlayerController.previous_player != "user"){
				// Same sequence as the user branch; only the kicking material differs.
				if(time==0){
					time = GameController.elapsedtime;
				}
				if(GameController.elapsedtime<=time-random_delay && randomindex > -1){
					PlayerController.rotateTowards (randomlyselectedplayer, player1);
					Vector3 kicktarget = new Vector3(randomlyselectedplayer.transform.position.x-0.4f, randomlyselectedplayer.transform.position.y, randomlyselectedplayer.transform.position.z);
					attractedTo.transform.position = Vector3.MoveTowards (attractedTo.transform.position, kicktarget, footballkickspeed); 
					if(!player1passball && count <= 10){
						player1.GetComponent<Renderer>().material = PlayerController.goalkeepermove1;
					}
					if(count > 10){
						player1passball = true;
						count = 0 ;
					}
					sendingplayer = "player1";
					count++;
					if(GameController.collidercount != 0){
						GameController.othermusic.PlayOneShot((AudioClip)Resources.Load ("Kick_2"));
						GameController.collidercount = 0;
					}
					if(GameController.elapsedtime<=time-GameController.timetowait){
						sendtoplayer8();
					}
				}
				else if(randomindex > -1){
					circle.transform.position = randomlyselectedplayer.transform.position;
				}
			}
		}
	}
	
	/// <summary>
	/// Handles three states set by the radar trigger flags: chasing while the ball is inside, doing
	/// nothing while holding it or before it has left, and walking home after it leaves.
	/// </summary>
	private void FollowFootball(){
		if(time!=0.0f){
			time = 0.0f;
		}
		if (entered && !Hitbyplayer1_script.hasball) {
			Vector3 currentposition = player1.transform.position;
			currentposition.y = 0.3f;
			// Compares the boundary's tracked position to home. Beyond Distancerange, the chase
			// continues only while playerboundry reports inside_boundary; otherwise the player
			// stands still.
			float distance = Vector3.Distance (playerboundry.player1position, default_position);
			if (distance <= Distancerange) {

				player1.transform.position = Vector3.MoveTowards (currentposition, attractedTo.transform.position, strengthOfAttraction * Time.deltaTime);  
				radar1.transform.position = player1.transform.position;
				// Every PlayerController.interval frames, the material flips between the two move
				// frames to animate walking.
				if(Time.frameCount%PlayerController.interval == 0){
					if(select_material == "move1"){
						player1.GetComponent<Renderer>().material = PlayerController.goalkeepermove2;
						select_material = "move2";
					}
					else if(select_material == "move2"){
						player1.GetComponent<Renderer>().material = PlayerController.goalkeepermove1;
						select_material = "move1";
					}
				}
			} else if (distance > Distancerange && playerboundry.inside_boundary) {
				player1.transform.position = Vector3.MoveTowards (currentposition, attractedTo.transform.position, strengthOfAttraction* Time.deltaTime);  
				radar1.transform.position = player1.transform.position;
				if(Time.frameCount%PlayerController.interval == 0){
					if(select_material == "move1"){
						player1.GetComponent<Renderer>().material = PlayerController.goalkeepermove2;
						select_material = "move2";
					}
					else if(select_material == "move2"){
						player1.GetComponent<Renderer>().material = PlayerController.goalkeepermove1;
						select_material = "move1";
					}
				}
			}
		} else if((entered && Hitbyplayer1_script.hasball) || !leaved){
			
		} else{
			// Each axis steps toward home by returnspeed times deltaTime, with a 0.01 dead zone;
			// e.g. returnspeed 0.5 at deltaTime 0.02 moves 0.01 per frame.
			if(leaved){
	

				Vector3 currentposition = player1.transform.position;
				float currentposx = currentposition.x;
				float currentposz = currentposition.z;
				if(currentposition.x <= Player_Position.x-0.01f){
					currentposx = currentposx + returnspeed * Time.deltaTime;
				}			
				else if(currentposition.x >= Player_Position.x+0.01f){
				
					currentposx = currentposx - returnspeed * Time.deltaTime;
				}
				if(currentposition.z <= Player_Position.z-0.01f){
					currentposz = currentposz + returnspeed * Time.deltaTime;
				}
				else if(currentposition.z >= Player_Position.z+0.01f){
					currentposz = currentposz - returnspeed * Time.deltaTime;
				}
				if(currentposition.x > Player_Position.x+0.01f || currentposition.x < Player_Position.x-0.01f || currentposition.z < Player_Position.z-0.01f || currentposition.z > Player_Position.z+0.01f) {
					player1.transform.position = new Vector3(currentposx,0.3f,currentposz);
					radar1.transform.position = player1.transform.position;
					if(Time.frameCount%PlayerController.interval == 0){
						if(select_material == "move1"){
							player1.GetComponent<Renderer>().material = PlayerController.goalkeepermove2;
							select_material = "move2";
						}
						else if(select_material == "move2"){
							player1.GetComponent<Renderer>().material = PlayerController.goalkeepermove1;
							select_material = "move1";
						}
					}
				}
				else{
					// Within 0.01 on both axes the return ends and the player is shown standing
					// still.
					leaved = false;
					if(!GameController.is_scene_changed){
						player1.GetComponent<Renderer>().material = PlayerController.goalkeeperstill;
					}
				}

			}
		}
		
	}
	/// <summary>
	/// The ball entering the radar starts the chase; leaving it starts the return.
	/// </summary>
	void OnTriggerEnter(Collider other){
		
		if(other.tag == "cube"){
			
			entered = true;
			leaved = false;
		}
		
	}
	
	
	void OnTriggerExit(Collider other){
		if(other.tag == "cube"){
			
			leaved = true;
			entered = false;
		
		}
	}
	/// <summary>
	/// Same kick step as in Update but aimed at player8, with the same count and collidercount
	/// handling.
	/// </summary>
	private void sendtoplayer8(){
		PlayerController.rotateTowards (radar8_script.player8, player1);
		Vector3 kicktarget = new Vector3(radar8_script.player8.transform.position.x-0.4f, radar8_script.player8.transform.position.y, radar8_script.player8.transform.position.z);
		attractedTo.transform.position = Vector3.MoveTowards (attractedTo.transform.position, kicktarget, footballkickspeed); 
		if(!player1passball && count <= 10){
			player1.GetComponent<Renderer>().material = PlayerController.goalkeepermove2;
		}
		if(count > 10){
			player1passball = true;
			count = 0 ;
		}
		sendingplayer = "player1";
		count++;
		if(GameController.collidercount != 0){
			GameController.othermusic.PlayOneShot((AudioClip)Resources.Load ("Kick_2"));
			GameController.collidercount = 0;
		}
	}
}
