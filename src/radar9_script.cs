using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class radar9_script : MonoBehaviour {

	public GameObject attractedTo;
	public static GameObject player9;
	public static GameObject radar9;
	private GameObject playerboundary9;
	private float RadarSize;
	private float BoundarySize;
	public float strengthOfAttraction = 0.5f;
	private bool entered;
	private bool leaved;
	private float Distancerange;
	public static Vector3 default_position;
	public Vector3 Player_Position;
	private GameObject reference9;
	public float footballkickspeed;
	public static bool player9passball;
	private List<GameObject> Nextplayers;
	private List<GameObject> Previouslyselectedplayers;
	private int randomindex;
	private GameObject randomlyselectedplayer;
	public static bool selected;
	public float returnspeed = 0.5f;
	private float time;
	private float random_delay;
	private string select_material;
	private int count;
	public static bool settings_set;
	private GameObject circle;
	public static bool players_removed;
	private bool exception;


	// Use this for initialization
	void Start () {
		default_position = new Vector3 ();
		Player_Position = new Vector3 (1f, 0.3f, 1f);
		player9passball = false;
		entered = false;
		leaved = false;
		Nextplayers = new List<GameObject> ();
		Previouslyselectedplayers = new List<GameObject> ();
		randomindex = -1;
		selected = false;
		time = 0f;
		random_delay = 0f;
		count = 0;
		select_material = string.Empty;
		settings_set = false;
		players_removed = false;
		exception = false;
		circle = GameObject.Find ("Circle");

		//Initialising
		player9 = GameObject.FindWithTag ("player9");
		radar9 = GameObject.FindWithTag ("radar9");
		playerboundary9 = GameObject.FindWithTag ("player9boundry");
		reference9 = GameObject.FindWithTag ("reference9");

		//Set the positions to their default positions
		player9.transform.position = Player_Position;
		radar9.transform.position = Player_Position;
		playerboundary9.transform.position = Player_Position;

		//Players default position
		default_position = Player_Position;

		//Set the position of the reference for radar9 to be 5 units left of the player position
		reference9.transform.position = new Vector3 (Player_Position.x - 5f, Player_Position.y, Player_Position.z);

		//Determine the size of the radar and the boundary, based on the values from the game controller
		RadarSize = GameController.radarsize;
		BoundarySize = GameController.boundarysize;

		//Resize radar scalar values according to the game controller 
		radar9.transform.localScale = new Vector3 (RadarSize, RadarSize, RadarSize);
		playerboundary9.transform.localScale = new Vector3 (BoundarySize, BoundarySize, BoundarySize);

		//Get the distance between the player and the players boundary
		Distancerange = 0.44f * BoundarySize;

		//Add players to the list
		radar1_script.Players.Add (player9);

		//Set the material for the variable as move1
		select_material = "move1";

	}
	
	// Update is called once per frame
	void Update () {
		//When it does not have the ball and another player does not have the ball and it has not been selected then it should rotate towards the center
		if (!MoveGoalends.goalendhasball && !MoveGoalends.oppgaolendhasball && GameController.is_scene_changed == false) {
			PlayerController.rotateTowards (attractedTo, player9);
		}
			
		if (Hitbyplayer9_script.hasball == false && MoveCube.userhasball == true && GameController.is_scene_changed == false) {
			//Preform the behaviour to follow the football as normal
			FollowFootball ();
		} else {
			//Otherwise change the material to be still if the formations are not being applied
			if (GameController.applyformation == false && GameController.is_scene_changed == false) {
				player9.GetComponent<Renderer> ().material = PlayerController.still;
			} 
				// A cube y of exactly -2 is taken to mean the user has left, and sets the
				// return-home state here.
				if (MoveCube.cube.transform.position.y == -2f) {
					leaved = true;
					entered = false;
				}
		}


		//If the formation is applied after the user resets the position
		if (GameController.applied_formation == true) {
			// Once a formation is applied, the reference, radar and boundary go back to home and
			// the pass state is cleared.
			reference9.transform.position = new Vector3 (default_position.x - 5f, default_position.y, default_position.z);
			radar9.transform.position = default_position;
			playerboundary9.transform.position = default_position;
			player9passball = false;
			exception = false;
			// resettingcount goes up on every frame that applied_formation is true.
			GameController.resettingcount++;
		}
			

		//Send the football to the next player
		if (selected == false && Time.frameCount > 10) {

			//Clear the next player
			if (Nextplayers.Count > 0) {
				// The current list is copied before it is cleared, because FindAll below replaces
				// Nextplayers with a new list.
				Previouslyselectedplayers = new List<GameObject> ();
				foreach (GameObject player in Nextplayers) {
					Previouslyselectedplayers.Add (player);
				}
				for (int i = Nextplayers.Count - 1; i >= 0; i--) {
					Nextplayers.RemoveAt (i);
				}
			}
		
			// Candidates lie in a 5-unit band left of home: from reference9 (home x minus 5) up
			// to, but not including, home x. With home x = 1 that is -4 <= x < 1.
			Nextplayers = radar1_script.Players.FindAll (a => a.transform.position.x < default_position.x && a.transform.position.x >= reference9.transform.position.x);

			// player9 is in radar1_script.Players too, so it is removed to stop it passing to
			// itself.
			if (Nextplayers.Contains (player9)) {
				Nextplayers.Remove (player9);
			}
				
			if (Nextplayers.Count > 1) {
				randomindex = Random.Range (0, Nextplayers.Count);
			} else if (Nextplayers.Count == 1) {
				randomindex = 0;
			}
			

			// randomindex keeps its last value when no team-mate is found, so an earlier pick can
			// still be used; it stays -1 only if nobody was ever found.
			if (randomindex > -1) {
				if (randomindex < Nextplayers.Count) {
					randomlyselectedplayer = Nextplayers [randomindex];
				} else if (randomindex > Nextplayers.Count) {
					// Only reached when randomindex is greater than the new list's count, so an
					// index kept from an earlier pick is looked up in the list saved from the
					// previous pass.
					randomlyselectedplayer = Previouslyselectedplayers [randomindex];
				}
			}

			random_delay = Random.Range (PlayerController.min_delay, PlayerController.max_delay);
			selected = true;

			//Set the radar, boundary size and strength of attraction based on the difficulty level
			if (SetDifficultyLevel.seteasylevel == true && settings_set == false) {
				RadarSize = SetDifficultyLevel.VariablesSettingsforeasylevel [0];
				BoundarySize = SetDifficultyLevel.VariablesSettingsforeasylevel [1];
				strengthOfAttraction = SetDifficultyLevel.VariablesSettingsforeasylevel [6];
				returnspeed = SetDifficultyLevel.VariablesSettingsforeasylevel [7];
				footballkickspeed = SetDifficultyLevel.VariablesSettingsforeasylevel [8];
				settings_set = true;
			}
			if (SetDifficultyLevel.setnormallevel == true && settings_set == false) {
				RadarSize = SetDifficultyLevel.VariablesSettingsfornormallevel [0];
				BoundarySize = SetDifficultyLevel.VariablesSettingsfornormallevel [1];
				strengthOfAttraction = SetDifficultyLevel.VariablesSettingsfornormallevel [6];
				returnspeed = SetDifficultyLevel.VariablesSettingsfornormallevel [7];
				footballkickspeed = SetDifficultyLevel.VariablesSettingsfornormallevel [8];
				settings_set = true;
			}
			if (SetDifficultyLevel.sethardlevel == true && settings_set == false) {
				RadarSize = SetDifficultyLevel.VariablesSettingsforhardlevel [0];
				BoundarySize = SetDifficultyLevel.VariablesSettingsforhardlevel [1];
				strengthOfAttraction = SetDifficultyLevel.VariablesSettingsforhardlevel [6];
				returnspeed = SetDifficultyLevel.VariablesSettingsforhardlevel [7];
				footballkickspeed = SetDifficultyLevel.VariablesSettingsforhardlevel [8];
				settings_set = true;
			}


			//Resize radar settings
			radar9.transform.localScale = new Vector3 (RadarSize, RadarSize, RadarSize);
			playerboundary9.transform.localScale = new Vector3 (BoundarySize, BoundarySize, BoundarySize);
			// Keep the reach in step with the boundary scale, as in Start: 0.44 times the size, so
			// a size of 2 gives 0.88.
			Distancerange = 0.44f * BoundarySize;
		}


		if (Hitbyplayer9_script.hasball == true) {

			//After hitting the football, mark this player as the current player
			PlayerController.current_player = "player9";

			// Latch the clock once per possession; FollowFootball sets time back to 0 when the
			// user has the ball again.
			if (time == 0f) {
				time = GameController.elapsedtime;
			}

			if (exception == false) {
				//If the previous player is the user
				if (PlayerController.previous_player == "user") {
					// Pass only once elapsedtime has dropped random_delay below the value latched
					// at pickup, so the clock here is taken to count down. Example: latched 30
					// with delay 2 waits until 28.
					if (GameController.elapsedtime <= time - random_delay && randomindex > -1) {
						PlayerController.rotateTowards (randomlyselectedplayer, player9);
						//Determine the vector to send the player to
						Vector3 kicktarget = new Vector3 (randomlyselectedplayer.transform.position.x - 0.4f, randomlyselectedplayer.transform.position.y, randomlyselectedplayer.transform.position.z);
						attractedTo.transform.position = Vector3.MoveTowards (attractedTo.transform.position, kicktarget, footballkickspeed);
						// For the first 11 kick frames the player shows move2; once count passes
						// 10 player9passball is raised and count starts again at 0.
						if (player9passball == false && count <= 10) {
							player9.GetComponent<Renderer> ().material = PlayerController.move2;
						}
						if (count > 10) {
							player9passball = true;
							count = 0;
						}
						radar1_script.sendingplayer = "player9";
						count++;

						// The kick sound plays only when collidercount is non-zero and is then
						// reset, so one collision gives one sound.
						if (GameController.collidercount != 0) {
							GameController.othermusic.PlayOneShot ((AudioClip)Resources.Load ("Kick_2"));
							GameController.collidercount = 0;
						}

						// Once the wait time has also run out with the ball still held, the
						// fallback pass to player8 takes over.
						if (GameController.elapsedtime <= time - GameController.timetowait) {
							exception = true;
						}
						//Starting condition
					} else if (randomindex > -1) {
						// While waiting, the circle marks the chosen receiver.
						circle.transform.position = randomlyselectedplayer.transform.position;
					}
				} else if (PlayerController.previous_player != "user") { //If the previous player is not the user
					if (GameController.elapsedtime <= time - random_delay && randomindex > -1) {
						PlayerController.rotateTowards (randomlyselectedplayer, player9);
						//Determine the vector to send the player to
						Vector3 kicktarget = new Vector3 (randomlyselectedplayer.transform.position.x - 0.4f, randomlyselectedplayer.transform.position.y, randomlyselectedplayer.transform.position.z);
						attractedTo.transform.position = Vector3.MoveTowards (attractedTo.transform.position, kicktarget, footballkickspeed);
						if (player9passball == false && count <= 10) {
							player9.GetComponent<Renderer> ().material = PlayerController.move2;
						}
						if (count > 10) {
							player9passball = true;
							count = 0;
						}
						radar1_script.sendingplayer = "player9";
						count++;

						if (GameController.collidercount != 0) {
							GameController.othermusic.PlayOneShot ((AudioClip)Resources.Load ("Kick_2"));
							GameController.collidercount = 0;
						}

						if (GameController.elapsedtime <= time - GameController.timetowait) {
							exception = true;
						}
						//Starting condition
					} else if (randomindex > -1) {
						circle.transform.position = randomlyselectedplayer.transform.position;
					}
				}
			} else if (exception == true && GameController.elapsedtime <= time - random_delay) { //If the player was unable to attract to any player then push the football to player8
				PlayerController.rotateTowards (radar8_script.player8, player9);
				Vector3 kicktarget = new Vector3 (radar8_script.player8.transform.position.x - 0.4f, radar8_script.player8.transform.position.y, radar8_script.player8.transform.position.z);
				attractedTo.transform.position = Vector3.MoveTowards (attractedTo.transform.position, kicktarget, footballkickspeed);
				if (player9passball == false && count <= 10) {
					player9.GetComponent<Renderer> ().material = PlayerController.move2;
				}
				if (count > 10) {
					player9passball = true;
					count = 0;
				}
				radar1_script.sendingplayer = "player9";
				count++;

				if (GameController.collidercount != 0) {
					GameController.othermusic.PlayOneShot ((AudioClip)Resources.Load ("Kick_2"));
					GameController.collidercount = 0;
				}
			}
		}
		
	}

	//This function is used to walk towards the center when the user has the ball
	void FollowFootball(){
		//Set time to 0 if the user has the football now
		if (time != 0f) {
			time = 0f;
		}

		if (entered == true && Hitbyplayer9_script.hasball == false) {
			Vector3 currentposition = player9.transform.position;
			// Height is pinned at 0.3 to match the y of Player_Position.
			currentposition.y = 0.3f;
			// Distance from home is measured at the position playerboundry reports, not at
			// player9's transform.
			float distance = Vector3.Distance (playerboundry.player9position, default_position);
			//Determine whether player9 is outside boundary or not and determine whether to return back to the position or not to 
			if (distance <= Distancerange) {
				// The step is strengthOfAttraction * deltaTime, so the speed is set per second.
				// Example: 0.5 at 60 fps moves about 0.0083 per frame.
				player9.transform.position = Vector3.MoveTowards (currentposition, attractedTo.transform.position, strengthOfAttraction * Time.deltaTime);
				radar9.transform.position = player9.transform.position;

				//Animation movement
				if (Time.frameCount % PlayerController.interval == 0) {
					if (select_material == "move1") {
						player9.GetComponent<Renderer> ().material = PlayerController.move2;
						select_material = "move2";
					} else if (select_material == "move2") {
						player9.GetComponent<Renderer> ().material = PlayerController.move1;
						select_material = "move1";
					}
				}
			} else if (distance > Distancerange && playerboundry.inside_boundary) {
				player9.transform.position = Vector3.MoveTowards (currentposition, attractedTo.transform.position, strengthOfAttraction * Time.deltaTime);
				radar9.transform.position = player9.transform.position;

				//Animation movement
				if (Time.frameCount % PlayerController.interval == 0) {
					if (select_material == "move1") {
						player9.GetComponent<Renderer> ().material = PlayerController.move2;
						select_material = "move2";
					} else if (select_material == "move2") {
						player9.GetComponent<Renderer> ().material = PlayerController.move1;
						select_material = "move1";
					}
				}
			}
            //Stop if this player has it
		} else if (entered == true && Hitbyplayer9_script.hasball == true) {
			Vector3 playerposition = playerboundry.player9position;
			player9.transform.position = playerposition;
			// Holding the ball fixes the player at the position playerboundry reports and keeps
			// attractedTo 0.3 units toward -x.
			attractedTo.transform.position = new Vector3 (playerposition.x - 0.3f, playerposition.y, playerposition.z);
		} else if (leaved == true) { //Leaves the center if the user is not getting attracted

			//Perform return to default position
			Vector3 currentposition = player9.transform.position;
			float x = currentposition.x;
			float z = currentposition.z;
			// Return speed is set separately for each axis, with a ±0.01 dead band so the player
			// does not jitter around home.
			if (currentposition.x <= default_position.x - 0.01f) {
				x = x + (returnspeed * Time.deltaTime);
			} else if (currentposition.x >= default_position.x + 0.01f) {
				x = x - (returnspeed * Time.deltaTime);
			}
			if (currentposition.z <= default_position.z - 0.01f) {
				z = z + (returnspeed * Time.deltaTime);
			} else if (currentposition.z >= default_position.z + 0.01f) {
				z = z - (returnspeed * Time.deltaTime);
			}

			//Move to the player to its default position
			if (currentposition.x > (default_position.x + 0.01f) || currentposition.x < (default_position.x - 0.01f) || currentposition.z < (default_position.z - 0.01f) || currentposition.z > (default_position.z + 0.01f)) {
				player9.transform.position = new Vector3 (x, 0.3f, z);
				radar9.transform.position = player9.transform.position;

				//Animation
				if (Time.frameCount % PlayerController.interval == 0) {
					if (select_material == "move1") {
						player9.GetComponent<Renderer> ().material = PlayerController.move2;
						select_material = "move2";
					} else if (select_material == "move2") {
						player9.GetComponent<Renderer> ().material = PlayerController.move1;
						select_material = "move1";
					}
				}

                //Done returning
			} else {
				leaved = false;
				//Change material to still if the formations are not being applied
				if (GameController.applyformation == false && GameController.is_scene_changed == false) {
					player9.GetComponent<Renderer> ().material = PlayerController.still;
				}
			}
		}
	}

	//Check the player has entered
	void OnTriggerEnter(Collider other){
		// Only the user's "cube" starts or ends attraction.
		if (other.tag == "cube") {
			entered = true;
			leaved = false;
		}
	}

	//Check the player has exited
	void OnTriggerExit(Collider other){
		if (other.tag == "cube") {
			leaved = true;
			entered = false;
		}
	}

	//Method to send to player8
	void sendtoplayer8(){
		PlayerController.rotateTowards (radar8_script.player8, player9);
		//Determine the vector to send the player to
		Vector3 kicktarget = new Vector3 (radar8_script.player8.transform.position.x - 0.4f, radar8_script.player8.transform.position.y, radar8_script.player8.transform.position.z);
		attractedTo.transform.position = Vector3.MoveTowards (attractedTo.transform.position, kicktarget, footballkickspeed);
		if (player9passball == false && count <= 10) {
			player9.GetComponent<Renderer> ().material = PlayerController.move2;
		}
		if (count > 10) {
			player9passball = true;
			count = 0;
		}
		radar1_script.sendingplayer = "player9";
		count++;

		if (GameController.collidercount != 0) {
			GameController.othermusic.PlayOneShot ((AudioClip)Resources.Load ("Kick_2"));
			GameController.collidercount = 0;
		}
	}
}
