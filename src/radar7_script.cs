using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Drives player 7: follows the ball inside his boundary, walks back to his spot when it leaves,
/// and passes the ball to a random team member ahead of him.
/// </summary>
public class radar7_script : MonoBehaviour {

	public float strengthOfAttraction = 0.5f;  //adjustment variable (PlayerBoundary)
	public float returnspeed = 0.5f;   //adjustment variable (away from PlayerBoundary)
	public float footballkickspeed;    //adjustment variable

	//declare variables
	private float RadarSize;     //adjustment variable
	private float BoundarySize;   //adjustment variable

	//declare gameobjects
	public GameObject attractedTo;   //football
	public static GameObject player7;      //cube
	public static GameObject radar7;
	private GameObject playerboundary7;

	//bool variables
	private bool entered;
	private bool leaved;

	private float Distancerange;

	//vector3 variables
	public static Vector3 default_position;
	public Vector3 Player_Position;

	//game objects
	private GameObject reference7;

	/// <summary>
	/// Set after more than 10 frames of kicking; it stops the kick animation material from being
	/// reapplied.
	/// </summary>
	public static bool player7passball;

	//create list object and game object list to keep track of players with smaller x values than default x value and the previously selected players
	private List<GameObject> Nextplayers;
	private List<GameObject> Previouslyselectedplayers;

	//create variable to get a random player position
	private int randomindex;

	//create variable to get a position of a player to where to send the cube
	private GameObject randomlyselectedplayer;

	//determine if previous player has been determined
	public static bool selected;

	//time variables
	private float time;
	private float random_delay;

	private string select_material;

	/// <summary>
	/// Counts kick frames; after 11 it is reset to 0 and player7passball is set.
	/// </summary>
	private int count;

	/// <summary>
	/// Static and shared, so the first radar to apply the difficulty settings stops others from
	/// applying them again.
	/// </summary>
	public static bool settings_set;   //determines if the new black lines level settings has been set
	public static bool players_removed;   //determines if the new black lines level settings removed extra players

	private bool exception;

	private GameObject circle;    //for debugging purposes

	// Use this for initialization
	void Start () {

		//set game variables

		Player_Position = new Vector3 (1.0f,0.3f,-2.0f);      //starting players positions
		player7passball = false;       //reset variables
		entered = false;
		leaved = false;
		default_position = new Vector3 ();   //initialize to {0,0,0}
		Nextplayers = new List<GameObject> ();       //initialize list object
		Previouslyselectedplayers = new List<GameObject> ();	
		randomindex = -1;   //initialize to default value of -1
		selected = false;
		time = 0.0f;
		random_delay = 0.0f;
		select_material = string.Empty;
		count = 0;
		settings_set = false;
		players_removed = false;

		exception = false;

		//debugging purposes
		circle = GameObject.Find ("Circle");

		//initialize gameobjects to match the gameobjects in the hierarchy in the project
		player7 = GameObject.FindWithTag ("player7"); 
		radar7 = GameObject.FindWithTag ("radar7");
		reference7 = GameObject.FindWithTag ("reference7");
		playerboundary7 = GameObject.FindWithTag ("player7boundry");

		//set player settings
		player7.transform.position = Player_Position;
		radar7.transform.position = Player_Position;
		playerboundary7.transform.position = Player_Position;

		default_position = Player_Position;
		// The reference point is 5 units behind on x; pass targets must lie in the window
		// [default.x - 5, default.x). Example: default x 1.0 gives targets with x from -4.0 up to
		// but not including 1.0.
		reference7.transform.position = new Vector3 (Player_Position.x - 5.0f, Player_Position.y, Player_Position.z);


		//adjusting sizes of radar and player boundry (change radarsize and boundarysize value to change its size)
		RadarSize = GameController.radarsize;
		BoundarySize = GameController.boundarysize;
		radar7.transform.localScale = new Vector3 (RadarSize, RadarSize, RadarSize);
		playerboundary7.transform.localScale = new Vector3 (BoundarySize, BoundarySize, BoundarySize);

		//calculate distance to keep cube in
		Distancerange = 0.44f * BoundarySize;

		// radar1_script.Players is the shared roster that every radar searches for pass targets.
		radar1_script.Players.Add(player7);      //add player to list object in radar1-script object

		select_material = "move1";
	}

	// Update is called once per frame
	void Update() {

		//turns player to face football

		if(MoveGoalends.goalendhasball == false && MoveGoalends.oppgaolendhasball == false && GameController.is_scene_changed == false) {
			PlayerController.rotateTowards (attractedTo, player7);
		}


		//when a player does not have ball it will follow football 
		if (Hitbyplayer7_script.hasball == false && MoveCube.userhasball == true && GameController.is_scene_changed == false) {
			FollowFootball ();
		}


		//looks like player is frozen in place
		else {
			if(GameController.applyformation == false && GameController.is_scene_changed == false) {      //doesn't return back to his starting position
				player7.GetComponent<Renderer> ().material = PlayerController.still;
			}

			// The ball is moved to y = -2 when the scene changes; this stops the follow and starts
			// the walk back.
			if(MoveCube.cube.transform.position.y == -2.0f) {   //stop continously following football when scene is changed

				leaved = true;
				entered = false;

			}
		}


		//applies formation (button pressed)
		if(GameController.applied_formation == true) {

			//set player to its spot
			reference7.transform.position = new Vector3 (default_position.x - 5.0f, default_position.y, default_position.z);
			radar7.transform.position = default_position;
			playerboundary7.transform.position = default_position;

			player7passball = false ;  //reset variables
			exception = false;

			// Counted once per frame for each radar while the formation is applied.
			GameController.resettingcount++;
		}


		//some kind of counter
		if (selected == false && Time.frameCount > 10) { 

			//refresh two list objects
			if (Nextplayers.Count > 0) {     //refresh the the two list objects created above

				//save all player object that has been previously selected
				Previouslyselectedplayers = new List<GameObject> ();  //reinitialize to prevent referencing the same memory (Collection was modified exception will be thown)
					
				foreach (GameObject player in Nextplayers) {
					Previouslyselectedplayers.Add (player);
				}			

				//remove elements from list object
				for (int i = Nextplayers.Count - 1; i >= 0; i--) {
					Nextplayers.RemoveAt (i);
				}
			}


			//finding next group of players
			Nextplayers = radar1_script.Players.FindAll (s => s.transform.position.x < default_position.x && s.transform.position.x >= reference7.transform.position.x);
	

			// Removing player 7 keeps him from passing to himself.
			if (Nextplayers.Contains (player7)) {     //does not need to include player 8 because they are the attacking player
				Nextplayers.Remove (player7);   //remove itself from list
			}

			// Random.Range with ints excludes the max, so the index is always valid for
			// Nextplayers.
			if(Nextplayers.Count > 1) {
				randomindex = Random.Range(0, Nextplayers.Count);   //get random index
			}

			else if(Nextplayers.Count == 1) {     //if there are no players without the ball in the formation
				randomindex = 0;       //get only element

			}

			//get random player object to player footbal to
			if(randomindex > -1) {
				if (randomindex < Nextplayers.Count) {
					randomlyselectedplayer = Nextplayers [randomindex];
				}
				else if (randomindex > Nextplayers.Count) {
					randomlyselectedplayer = Previouslyselectedplayers[randomindex];
				}

			}

			// random_delay is compared against elapsedtime minus the catch time, so it must stay
			// within the PlayerController delay range.
			random_delay = Random.Range (PlayerController.min_delay, PlayerController.max_delay);

			selected = true;


			//Black Lines Level settings

			//easy level
			if(SetDifficultyLevel.seteasylevel == true && settings_set == false) {

				RadarSize = SetDifficultyLevel.VariablesSettingsforeasylevel [0];

				BoundarySize = SetDifficultyLevel.VariablesSettingsforeasylevel [1];

				strengthOfAttraction = SetDifficultyLevel.VariablesSettingsforeasylevel[6];
				returnspeed = SetDifficultyLevel.VariablesSettingsforeasylevel[7];
				footballkickspeed = SetDifficultyLevel.VariablesSettingsforeasylevel[8];

				settings_set = true;
			}

			//normal level
			if(SetDifficultyLevel.setnormallevel == true && settings_set == false) {



				RadarSize = SetDifficultyLevel.VariablesSettingsfornormallevel [0];

				BoundarySize = SetDifficultyLevel.VariablesSettingsfornormallevel [1];

				strengthOfAttraction = SetDifficultyLevel.VariablesSettingsfornormallevel[6];
				returnspeed = SetDifficultyLevel.VariablesSettingsfornormallevel[7];
				footballkickspeed = SetDifficultyLevel.VariablesSettingsfornormallevel[8];

				settings_set = true;
			}

			//hard level
			if(SetDifficultyLevel.sethardlevel == true && settings_set == false) {

				RadarSize = SetDifficultyLevel.VariablesSettingsforhardlevel [0];

				BoundarySize = SetDifficultyLevel.VariablesSettingsforhardlevel [1];

				strengthOfAttraction = SetDifficultyLevel.VariablesSettingsforhardlevel[6];
				returnspeed = SetDifficultyLevel.VariablesSettingsforhardlevel[7];
				footballkickspeed = SetDifficultyLevel.VariablesSettingsforhardlevel[8];

				settings_set = true;
			}

			//reset player settings with new settings
			radar7.transform.localScale = new Vector3 (RadarSize, RadarSize, RadarSize);
			playerboundary7.transform.localScale = new Vector3 (BoundarySize, BoundarySize, BoundarySize);

			// Recomputed because BoundarySize may have just changed.
			Distancerange = 0.44f * BoundarySize;
		}

		//send football

		if(Hitbyplayer7_script.hasball == true) {

			// Stamps the catch time once; FollowFootball resets time to 0 when player 7 is chasing
			// again, so each catch gets a new stamp.
			if (time == 0) {
				time = GameController.elapsedtime;
			}

			PlayerController.current_player = "player7";

			//if no other player is in the way or delay is not 0
			if (exception == false) {
				//means last player had the ball
				if (PlayerController.previous_player == "user") {
					// The check is true only if elapsedtime falls as play goes on, which means it
					// counts down; the pass starts after random_delay has passed since the catch.
					if (GameController.elapsedtime <= time - random_delay && randomindex > -1) {

						PlayerController.rotateTowards (randomlyselectedplayer, player7);        //rotate to that player

						//send cube to positions	
						// MoveTowards moves the ball at most footballkickspeed per frame, not
						// scaled by deltaTime, and stops 0.4 short on x of the target.
						attractedTo.transform.position = Vector3.MoveTowards (attractedTo.transform.position, new Vector3(randomlyselectedplayer.transform.position.x - 0.4f, randomlyselectedplayer.transform.position.y, randomlyselectedplayer.transform.position.z), footballkickspeed);      //play football ending at other player


						if (player7passball == false && count <= 10) {
							player7.GetComponent<Renderer> ().material = PlayerController.move1;
						}

						if (count > 10) {
							player7passball = true;
							count = 0;
						}


						// Tells the catching player's script which holder flag to clear.
						radar1_script.sendingplayer = "player7";   //update which player is sending

						count++;

						//play sound
						if (GameController.collidercount != 0) {
							GameController.othermusic.PlayOneShot ((AudioClip)Resources.Load ("Kick_2"));
							GameController.collidercount = 0;
						}


						// After timetowait from the catch, exception switches this player to
						// passing to player 8.
						if (GameController.elapsedtime <= time - GameController.timetowait) {
							exception = true;
						}
					}

					else if (randomindex > -1) {
						circle.transform.position = randomlyselectedplayer.transform.position;   //debugging purposes
					}
				}

				//means last player had the ball
				else if (PlayerController.previous_player != "user") {
					if (GameController.elapsedtime <= time - random_delay && randomindex > -1) {

						PlayerController.rotateTowards (randomlyselectedplayer, player7); //rotate to that player

						//send cube to position
						attractedTo.transform.position = Vector3.MoveTowards (attractedTo.transform.position, new Vector3(randomlyselectedplayer.transform.position.x - 0.4f, randomlyselectedplayer.transform.position.y, randomlyselectedplayer.transform.position.z), footballkickspeed);     //play football ending at other player

						if (player7passball == false && count <= 10) {
							player7.GetComponent<Renderer> ().material = PlayerController.move2;
						}

						if (count > 10) {
							player7passball = true;
							count = 0;
						}

						radar1_script.sendingplayer = "player7";   //update which player is sending

						count++;

						//play sound
						if (GameController.collidercount != 0) {
							GameController.othermusic.PlayOneShot ((AudioClip)Resources.Load ("Kick_2"));
							GameController.collidercount = 0;
						}


						if (GameController.elapsedtime <= time - GameController.timetowait) {
							exception = true;
						}
					}

					else if (randomindex > -1) {

						circle.transform.position = randomlyselectedplayer.transform.position;    //debugging purposes
					}
				}
			}

			//if another player is in the way
			else {
				if (exception == true && GameController.elapsedtime <= time - random_delay) {        //waits a certain amount of seconds before shooting ball

					PlayerController.rotateTowards (radar8_script.player8, player7);   //rotate to that player

					//send cube to position
					attractedTo.transform.position = Vector3.MoveTowards (attractedTo.transform.position, new Vector3 (radar8_script.player8.transform.position.x - 0.4f, radar8_script.player8.transform.position.y, radar8_script.player8.transform.position.z), footballkickspeed);     //play football ending at other player


					if (player7passball == false && count <= 10) {
						player7.GetComponent<Renderer> ().material = PlayerController.move2;
					}

					if (count > 10) {
						player7passball = true;
						count = 0;
					}

					radar1_script.sendingplayer = "player7";   //update which player is sending

					count++;

					//play sound
					if (GameController.collidercount != 0) {
						GameController.othermusic.PlayOneShot ((AudioClip)Resources.Load ("Kick_2"));
						GameController.collidercount = 0;
					}

				}
			}
		} 
	


	}

	/// <summary>
	/// Three cases by trigger state: chase the ball, keep the ball at the player's feet, or walk
	/// back to the default spot.
	/// </summary>
	void FollowFootball() {   //3 cases (enter trigger, left trigger, middle)

		if(time != 0) {
			time = 0;
		}


		if (entered == true && Hitbyplayer7_script.hasball == false) {
			Vector3 player_position = player7.transform.position;
			player_position.y = 0.3f;

			float distance;
			// The distance is from the position playerboundry reports, not the live transform, so
			// range tests lag if that value is stale.
			distance = Vector3.Distance (playerboundry.player7position, default_position);

			if (distance <= Distancerange) {     //player within range (follow football)
				player7.transform.position = Vector3.MoveTowards (player_position, attractedTo.transform.position, strengthOfAttraction * Time.deltaTime);
				radar7.transform.position = player7.transform.position;

				// The material alternates every interval frames to animate the walk; interval must
				// not be 0.
				if (Time.frameCount % PlayerController.interval == 0) {
					if (select_material == "move1") {
						player7.GetComponent<Renderer> ().material = PlayerController.move2;
						select_material = "move2";
					} else if (select_material == "move2") {
						player7.GetComponent<Renderer> ().material = PlayerController.move1;
						select_material = "move1";
					}
				}
			}

			else if (distance > Distancerange && playerboundry.inside_boundary == true) {     //player left range (follow only while inside the boundary)
				player7.transform.position = Vector3.MoveTowards (player_position, attractedTo.transform.position, strengthOfAttraction * Time.deltaTime);
				radar7.transform.position = player7.transform.position;

				if (Time.frameCount % PlayerController.interval == 0) {
					if (select_material == "move1") {
						player7.GetComponent<Renderer> ().material = PlayerController.move2;
						select_material = "move2";
					} else if (select_material == "move2") {
						player7.GetComponent<Renderer> ().material = PlayerController.move1;
						select_material = "move1";
					}
				}
			}
		}

		else if (entered == true && Hitbyplayer7_script.hasball == true) {       //player has ball (go back into range)
			Vector3 playerpos = playerboundry.player7position;
			player7.transform.position = playerpos;
			// Holds the ball 0.5 ahead on x at height 0.5 while the player is held at the boundary
			// position.
			attractedTo.transform.position = new Vector3 (playerpos.x - 0.5f, 0.5f, playerpos.z);
		}

		else if (leaved == true) {      //when leave collider
			Vector3 currentposition = player7.transform.position;
			float xpos = currentposition.x;
			float zpos = currentposition.z;

			// A 0.01 dead zone on each axis stops the player from jittering around his spot; the
			// step is returnspeed per second.
			if (currentposition.x <= default_position.x - 0.01f) {
				xpos += returnspeed * Time.deltaTime;
			} else if (currentposition.x >= default_position.x + 0.01f) {
				xpos -= returnspeed * Time.deltaTime;
			}

			if (currentposition.z <= default_position.z - 0.01f) {
				zpos += returnspeed * Time.deltaTime;
			} else if (currentposition.z >= default_position.z + 0.01f) {
				zpos -= returnspeed * Time.deltaTime;
			}

			if (currentposition.x > default_position.x + 0.01f || currentposition.x < default_position.x - 0.01f || currentposition.z < default_position.z - 0.01f || currentposition.z > default_position.z + 0.01f) {
				player7.transform.position = new Vector3 (xpos, 0.3f, zpos);
				radar7.transform.position = player7.transform.position;

				if (Time.frameCount % PlayerController.interval == 0) {
					if (select_material == "move1") {
						player7.GetComponent<Renderer> ().material = PlayerController.move2;
						select_material = "move2";
					} else if (select_material == "move2") {
						player7.GetComponent<Renderer> ().material = PlayerController.move1;
						select_material = "move1";
					}
				}
			}  
			else {
				// Once inside the dead zone on both axes the return ends and the player shows the
				// still material.
				leaved = false;
				if(GameController.applyformation == false && GameController.is_scene_changed == false) {
					player7.GetComponent<Renderer> ().material = PlayerController.still;
				}
			}
		}






	}

	void OnTriggerEnter(Collider other) {
		if (other.tag == "cube") {     //once cube enters trigger area move player
			entered = true;
			leaved = false;
		}
	}

	void OnTriggerExit(Collider other) {
		if (other.tag == "cube") {     //once cube leaves trigger area stop moving player
			leaved = true;
			entered = false;
		}
	}

	/// <summary>
	/// Passes straight to player 8 with the same kick steps as in the passing branch of Update.
	/// </summary>
	void sendtoplayer8() {     //player has ball (move ball towards player 8 using ball mechanism 2) 

		PlayerController.rotateTowards (radar8_script.player8, player7);

		//send cube to position
		attractedTo.transform.position = Vector3.MoveTowards (attractedTo.transform.position, new Vector3(radar8_script.player8.transform.position.x - 0.4f, radar8_script.player8.transform.position.y, radar8_script.player8.transform.position.z), footballkickspeed);      //play football ending at other player

		if (player7passball == false && count <= 10) {
			player7.GetComponent<Renderer> ().material = PlayerController.move2;
		}

		if (count > 10) {
			player7passball = true;
			count = 0;
		}

		radar1_script.sendingplayer = "player7";   //update which player is sending

		count++;


		//play sound
		if (GameController.collidercount != 0) {
			GameController.othermusic.PlayOneShot ((AudioClip)Resources.Load ("Kick_2"));
			GameController.collidercount = 0;
		}


	}
}
