/*
 * Controls AI teammate 10. Start places the player, its radar, its boundary and a reference
 * marker, then registers the player in radar1_script.Players. Each frame, while the user holds the
 * ball, the player chases the ball (attractedTo) if the trigger callbacks have set entered, and
 * walks back to default_position once leaved is set. Whenever the static selected flag is cleared,
 * it picks a pass receiver among registered players whose x lies in the window [reference x,
 * default x). While Hitbyplayer10_script.hasball is set, it waits a random delay, then moves the
 * ball toward that receiver. After GameController.timetowait it sends the ball toward player 8
 * instead.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class radar10_script : MonoBehaviour {

	public GameObject attractedTo;
	public static GameObject player10;
	public static GameObject radar10;
	private GameObject playerboundary10;
	/// <summary>
	/// Chase speed in units per second. Scaled by Time.deltaTime, so 5 at 0.02 s per frame moves
	/// 0.1 units.
	/// </summary>
	public float strengthOfAttraction = 5.0f;
	public float returnspeed = 0.5f;
	private float RadarSize;
	private float BoundarySize;
	private bool entered;
	private bool leaved;
	private float Distancerange;
	/// <summary>
	/// Home position for the return walk and the right edge of the pass window. Static, so a single
	/// value is shared by every instance.
	/// </summary>
	public static Vector3 default_position;
	public Vector3 Player_Position;
	private GameObject reference10;
	public float footballkickspeed;
	/// <summary>
	/// Set once the kick has run for more than 10 frames. Cleared again only when a formation is
	/// applied.
	/// </summary>
	public static bool player10passball;
	private List<GameObject> Nextplayers;
	private List<GameObject> Previouslyselectedplayers;
	private int randomindex;
	private GameObject randomlyselectedplayer;
	/// <summary>
	/// Static. Hitbyplayer scripts clear it on every catch, which triggers a new receiver choice in
	/// Update.
	/// </summary>
	public static bool selected;
	private float time;
	/// <summary>
	/// Seconds that elapsedtime must drop from the value captured in time before the kick starts.
	/// </summary>
	private float random_delay;
	private string select_material;
	private int count;
	/// <summary>
	/// Static latch, so only one difficulty table is applied per scene start.
	/// </summary>
	public static bool settings_set;
	public static bool players_removed;
	/// <summary>
	/// When set, the pass target switches from the random receiver to player 8.
	/// </summary>
	private bool exception;
	private GameObject circle;

	void Start () 
	{	
		Player_Position = new Vector3(1f,0.3f,-5f);
		default_position = new Vector3();
		player10passball = false;
		Nextplayers = new List<GameObject>();
		Previouslyselectedplayers = new List<GameObject>();
		entered = false;
		leaved = false;
		Nextplayers = new List<GameObject>();
		randomindex = -1;
		selected = false;
		time = 0;
		random_delay = 0;
		select_material = string.Empty;
		count = 0;
		settings_set = false;
		players_removed = false;
		exception = false;
		circle = GameObject.Find ("Circle");
		player10 = GameObject.FindWithTag ("player10");
		radar10 = GameObject.FindWithTag ("radar10");
		reference10 = GameObject.FindWithTag ("reference10");
		playerboundary10 = GameObject.FindWithTag ("player10boundry");
		player10.transform.position = Player_Position;
		radar10.transform.position = Player_Position;
		playerboundary10.transform.position = Player_Position;
		// The reference sits 5 units to the -x side, so with x = 1 the pass window spans x from -4
		// up to but not including 1.
		reference10.transform.position = new Vector3 (Player_Position.x - 5f, Player_Position.y, Player_Position.z);
		default_position = Player_Position;
		RadarSize = GameController.radarsize;
		BoundarySize = GameController.boundarysize;
		radar10.transform.localScale = new Vector3 (RadarSize,RadarSize,RadarSize);
		playerboundary10.transform.localScale = new Vector3 (BoundarySize,BoundarySize,BoundarySize);
		// The allowed drift from home is 44% of the boundary scale, for example 0.88 for a scale
		// of 2.
		Distancerange = 0.44f * BoundarySize;
		radar1_script.Players.Add (player10);
		select_material = "move1";
	}
	
	void Update () {
		if (!MoveGoalends.goalendhasball && !MoveGoalends.oppgaolendhasball && !GameController.is_scene_changed) {
			PlayerController.rotateTowards (attractedTo, player10);
		}
		// Chases only while the user owns the ball and player 10 does not. Otherwise the sprite is
		// set to still.
		if (!Hitbyplayer10_script.hasball && MoveCube.userhasball && !GameController.is_scene_changed) {
			FollowFootball ();
		} else 
		{
			if (!GameController.applyformation && !GameController.is_scene_changed) {
				player10.GetComponent<Renderer> ().material = PlayerController.still;
			}
			// A ball at exactly y = -2 counts as out of play, so the player heads home.
			if (MoveCube.cube.transform.position.y == -2) {
				leaved = true;
				entered = false;
			}
		}

		// Repeats on every frame while applied_formation is set, and increments resettingcount
		// each time.
		if (GameController.applied_formation) {
			reference10.transform.position = new Vector3 (default_position.x - 5f, default_position.y, default_position.z);
			radar10.transform.position = default_position;
			playerboundary10.transform.position = default_position;
			player10passball = false;
			GameController.resettingcount++;
			exception = false;
		}

		// Skips the first ten frames. After that, it runs once for each time selected is cleared.
		if (!selected && Time.frameCount > 10) {
			if (Nextplayers.Count > 0) {
				// The old candidates are copied out before the list is emptied and rebuilt.
				Previouslyselectedplayers = new List<GameObject> ();
				foreach (GameObject k in Nextplayers) {
					Previouslyselectedplayers.Add (k);
				}
				for (int n = Nextplayers.Count-1; n >= 0; n--) {
					Nextplayers.RemoveAt (n);
				}
			}
			// Keeps players with reference x <= x < default x. With the defaults, a player at x =
			// -2 qualifies, and one at x = 1 or x = -4.5 does not.
			Nextplayers = radar1_script.Players.FindAll( s => s.transform.position.x < default_position.x
				&& s.transform.position.x >= reference10.transform.position.x);
			if (Nextplayers.Contains (player10)) {
				Nextplayers.Remove (player10);
			}
			// The integer Random.Range excludes its upper bound, so the index ranges from 0 to
			// Count-1. With no candidates, randomindex keeps its previous value, which starts at
			// -1.
			if (Nextplayers.Count > 1) {
				randomindex = UnityEngine.Random.Range (0, Nextplayers.Count);	
			}
			else if (Nextplayers.Count == 1) {
				randomindex = 0;	
			}
			if (randomindex > -1) {
				if (randomindex < Nextplayers.Count) {
					randomlyselectedplayer = Nextplayers [randomindex];	
				} else if (randomindex > Nextplayers.Count) {
					randomlyselectedplayer = Previouslyselectedplayers [randomindex];	
				}
			}
			// Drawn fresh on each selection, so every catch gets its own wait before the kick.
			random_delay = UnityEngine.Random.Range (PlayerController.min_delay, PlayerController.max_delay);
			selected = true;

			// The three checks run in order, and the first enabled level sets the latch. Only
			// indices 0, 1, 6, 7 and 8 of the table are used here.
			if (SetDifficultyLevel.seteasylevel && !settings_set) {
				RadarSize = SetDifficultyLevel.VariablesSettingsforeasylevel [0];
				BoundarySize = SetDifficultyLevel.VariablesSettingsforeasylevel [1];
				strengthOfAttraction = SetDifficultyLevel.VariablesSettingsforeasylevel [6];
				returnspeed = SetDifficultyLevel.VariablesSettingsforeasylevel [7];
				footballkickspeed = SetDifficultyLevel.VariablesSettingsforeasylevel [8];
				settings_set = true;
			} 
			if (SetDifficultyLevel.setnormallevel && !settings_set) {
				RadarSize = SetDifficultyLevel.VariablesSettingsfornormallevel [0];
				BoundarySize = SetDifficultyLevel.VariablesSettingsfornormallevel [1];
				strengthOfAttraction = SetDifficultyLevel.VariablesSettingsfornormallevel [6];
				returnspeed = SetDifficultyLevel.VariablesSettingsfornormallevel [7];
				footballkickspeed = SetDifficultyLevel.VariablesSettingsfornormallevel [8];
				settings_set = true;
			} 
			if (SetDifficultyLevel.sethardlevel && !settings_set) {
				RadarSize = SetDifficultyLevel.VariablesSettingsforhardlevel [0];
				BoundarySize = SetDifficultyLevel.VariablesSettingsforhardlevel [1];
				strengthOfAttraction = SetDifficultyLevel.VariablesSettingsforhardlevel [6];
				returnspeed = SetDifficultyLevel.VariablesSettingsforhardlevel [7];
				footballkickspeed = SetDifficultyLevel.VariablesSettingsforhardlevel [8];
				settings_set = true;
			}
			// Rescaled on every selection pass, so sizes from a difficulty table take effect even
			// when they came from an earlier pass.
			radar10.transform.localScale = new Vector3 (RadarSize,RadarSize,RadarSize);
			playerboundary10.transform.localScale = new Vector3 (BoundarySize,BoundarySize,BoundarySize);
			Distancerange = 0.44f * BoundarySize;
		}

		if (Hitbyplayer10_script.hasball) {
			// Captures the elapsed-time value on the first frame of possession. FollowFootball
			// resets it to 0 for the next catch.
			if (time == 0) {
				time = GameController.elapsedtime;
			}
			PlayerController.current_player = "player10";

			if (!exception) {
				if (PlayerController.previous_player == "user") {
					// With time = 50 and random_delay = 1.5, the kick starts once elapsedtime is
					// 48.5 or less. Before that, the branch below marks the receiver with the
					// circle.
					if (GameController.elapsedtime <= time -random_delay && randomindex > -1) {
						PlayerController.rotateTowards (randomlyselectedplayer, player10);
						// Moves the ball at most footballkickspeed units per frame toward a point
						// 0.4 units on the receiver's -x side.
						attractedTo.transform.position = Vector3.MoveTowards (attractedTo.transform.position, new Vector3 (randomlyselectedplayer.transform.position.x - 0.4f, randomlyselectedplayer.transform.position.y, randomlyselectedplayer.transform.position.z), footballkickspeed);
						if (!player10passball && count <= 10) {
							player10.GetComponent<Renderer> ().material = PlayerController.move2;
						}
						// Counts kick frames. After eleven frames, passball is set and the counter
						// restarts.
						if (count > 10) {
							player10passball = true;	
							count = 0;
						}
						radar1_script.sendingplayer = "player10";
						count += 1;
						// The kick sound plays once, because resetting collidercount also re-arms
						// the Hitbyplayer triggers to accept the ball.
						if (GameController.collidercount != 0) {
							GameController.othermusic.PlayOneShot ((AudioClip)Resources.Load ("Kick_2"));
							GameController.collidercount = 0;
						}
						// Once elapsedtime has dropped by timetowait from the captured value, the
						// target switches to player 8 for the rest of possession.
						if (GameController.elapsedtime <= time - GameController.timetowait) {
							exception = true;
						}
					} else if (randomindex > -1) {
						circle.transform.position = randomlyselectedplayer.transform.position;
					}
				} else if (PlayerController.previous_player != "user") {
					if (GameController.elapsedtime <= time - random_delay && randomindex > -1) {
						PlayerController.rotateTowards (randomlyselectedplayer, player10);
						attractedTo.transform.position = Vector3.MoveTowards (attractedTo.transform.position, new Vector3 (randomlyselectedplayer.transform.position.x - 0.4f, randomlyselectedplayer.transform.position.y, randomlyselectedplayer.transform.position.z), footballkickspeed);
						if (!player10passball && count <= 10) {
							player10.GetComponent<Renderer> ().material = PlayerController.move2;
						}
						if (count > 10) {
							player10passball = true;
							count = 0;
						}
						radar1_script.sendingplayer = "player10";
						count += 1;
						if (GameController.collidercount != 0) {
							GameController.othermusic.PlayOneShot ((AudioClip)Resources.Load ("Kick_2"));
							GameController.collidercount = 0;
						}
						if (GameController.elapsedtime <= time - GameController.timetowait) {
							exception = true;
						}
					} else if (randomindex > -1) {
						circle.transform.position = randomlyselectedplayer.transform.position;
					}
				}
			} else if (exception) {
				// Same kick steps as above, but aimed at player 8, with no index check since the
				// target is fixed.
				if (GameController.elapsedtime <= time - random_delay) {
					PlayerController.rotateTowards (radar8_script.player8, player10);
					attractedTo.transform.position = Vector3.MoveTowards (attractedTo.transform.position, new Vector3 (radar8_script.player8.transform.position.x - 0.4f, radar8_script.player8.transform.position.y, radar8_script.player8.transform.position.z), footballkickspeed);
					if (!player10passball && count <= 10) {
						player10.GetComponent<Renderer> ().material = PlayerController.move2;
					}
					if (count > 10) {
						player10passball = true;
						count = 0;
					}
					radar1_script.sendingplayer = "player10";
					count += 1;
					if (GameController.collidercount != 0) {
						GameController.othermusic.PlayOneShot ((AudioClip)Resources.Load ("Kick_2"));
						GameController.collidercount = 0;
					}
				}	
			}
		}
	}
	void FollowFootball()
	 {
		 // Resetting time here means the next catch captures a fresh starting value.
		 if (time != 0) {
			 time = 0;
		 }
		if (entered && !Hitbyplayer10_script.hasball) {
			Vector3 playerPos = player10.transform.position; 
			playerPos.y = 0.3f; 
			// Measures the drift of the boundary's recorded position from home. Movement continues
			// past Distancerange only while playerboundry.inside_boundary is set.
			float distance = Vector3.Distance(playerboundry.player10position, default_position);
			if (distance <= Distancerange)
			{
				 	player10.transform.position = Vector3.MoveTowards(playerPos, attractedTo.transform.position, strengthOfAttraction * Time.deltaTime);	
					radar10.transform.position = player10.transform.position;
				 	// Switches between the two run materials once every PlayerController.interval
				 	// frames, giving a walk animation.
				 	if (Time.frameCount % PlayerController.interval == 0) {
						if (select_material == "move1") {
							player10.GetComponent<Renderer>().material = PlayerController.move2;
							select_material = "move2";
						} else if (select_material == "move2") {
							player10.GetComponent<Renderer>().material = PlayerController.move1;
							select_material = "move1";
						}
					}
			}
			else if (distance > Distancerange && playerboundry.inside_boundary)
			{
					player10.transform.position = Vector3.MoveTowards(playerPos, attractedTo.transform.position, strengthOfAttraction * Time.deltaTime);	
					radar10.transform.position = player10.transform.position;
				 	if (Time.frameCount % PlayerController.interval == 0) {
						if (select_material == "move1") {
							player10.GetComponent<Renderer>().material = PlayerController.move2;
							select_material = "move2";
						} else if (select_material == "move2") {
							player10.GetComponent<Renderer>().material = PlayerController.move1;
							select_material = "move1";
						}
					}
			}
		}
		else if (entered == true && Hitbyplayer10_script.hasball == true) {
			// Snaps the player to the boundary's recorded position and places the ball 0.3 units
			// on its -x side.
			Vector3 playerposition = playerboundry.player10position;
			player10.transform.position = playerposition;
			attractedTo.transform.position = new Vector3 (playerposition.x - 0.3f, playerposition.y, playerposition.z);
		}
		
		else if (leaved ==  true) {	
			Vector3 playerPos = player10.transform.position;
			float xPos = playerPos.x;
			float zPos = playerPos.z;
			// Each axis steps by returnspeed * deltaTime toward home, with a 0.01 dead zone. For
			// example, 0.5 at 0.02 s per frame steps 0.01 units.
			if (playerPos.x <= default_position.x - 0.01f) {
				xPos += returnspeed * Time.deltaTime;
			} else if (playerPos.x >= default_position.x + 0.01f) {
				xPos -= returnspeed * Time.deltaTime;
			}
			if (playerPos.z <= default_position.z - 0.01f) {
				zPos += returnspeed * Time.deltaTime;
			} else if (playerPos.z >= default_position.z + 0.01f) {
				zPos -= returnspeed * Time.deltaTime;
			}
			if (playerPos.x > default_position.x + 0.01f
				|| playerPos.x < default_position.x - 0.01f
				|| playerPos.z < default_position.z - 0.01f
				|| playerPos.z > default_position.z + 0.01f) {
				player10.transform.position = new Vector3 (xPos, 0.3f, zPos);
				radar10.transform.position = player10.transform.position;
				if (Time.frameCount % PlayerController.interval == 0) {
					if (select_material == "move1") {
						player10.GetComponent<Renderer> ().material = PlayerController.move2;
						select_material = "move2";
					} else if (select_material == "move2") {
						player10.GetComponent<Renderer> ().material = PlayerController.move1;
						select_material = "move1";		
					}
				}
			} else {
				leaved = false;
				if (!GameController.applyformation && !GameController.is_scene_changed) {
					player10.GetComponent<Renderer> ().material = PlayerController.still;
				}
			}
		}
	}

	void OnTriggerEnter (Collider other)
	{
		// The ball entering this trigger starts the chase. Leaving it starts the walk home.
		if (other.tag == "cube") {
			entered = true;
			leaved = false;
		} 
	}
		
	void OnTriggerExit (Collider other)
 	{
		if (other.tag == "cube") {
			leaved = true;
			entered = false;
		}
	}

	/// <summary>
	/// Performs a single frame of the kick toward player 8, with the same steps as the exception
	/// branch in Update but without the delay check.
	/// </summary>
	void sendtoplayer8()
	{
		PlayerController.rotateTowards (radar8_script.player8, player10);
		attractedTo.transform.position = Vector3.MoveTowards (attractedTo.transform.position, new Vector3 (radar8_script.player8.transform.position.x - 0.4f, radar8_script.player8.transform.position.y, radar8_script.player8.transform.position.z), footballkickspeed);
		if (!player10passball && count <= 10) {
			player10.GetComponent<Renderer> ().material = PlayerController.move2;
		}
		if (count > 10) {
			player10passball = true;
			count = 0;
		}
		radar1_script.sendingplayer = "player10";
		count += 1;
		if (GameController.collidercount != 0) {
			GameController.othermusic.PlayOneShot ((AudioClip)Resources.Load ("Kick_2"));
			GameController.collidercount = 0;
		}
	}
}
