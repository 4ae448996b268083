/*
 * Controls player 11 as an AI teammate: it chases the ball inside a bounded area while the user
 * holds it, walks back to its home spot after the ball leaves its radar, and, once it catches the
 * ball, kicks it to a randomly chosen teammate to its left after a random delay. On each Update it
 * turns to face the ball, then follows or returns, applies a formation reset, picks a target while
 * selected is false, and kicks while Hitbyplayer11_script.hasball is true. State is shared through
 * statics: radar1_script.Players, sendingplayer, GameController.collidercount and
 * PlayerController.previous_player. Start must run first, because it finds the tagged objects and
 * adds this player to the shared list.
 */
using UnityEngine;
using System.Collections.Generic;

public class radar11_script : MonoBehaviour 
{
	//We will attract this game object towards our player
	public GameObject attractedTo;
	/// <summary>
	/// Distance the ball moves toward the kick target per frame. Unlike strengthOfAttraction, it is
	/// passed to MoveTowards without being scaled by Time.deltaTime.
	/// </summary>
	public float footballkickspeed;

	//Strength of the attraction to cause the objects to be attracted from a distance
	public float strengthOfAttraction = 0.5f;
	//Speed for the outward/return attraction
	public float returnspeed = 0.5f;
	//Start position of the player, from which we measure how far the attracted object can go
	public Vector3 Player_Position;
	// Radar Size is to make the radar how much distance of the player it covers
	private float RadarSize;
	//Boundary is the area in which the player can go.
	private float BoundarySize;


	/// <summary>
	/// Static handles filled in Start so other scripts can reach this player and its radar.
	/// </summary>
	public static GameObject player11;
	public static GameObject radar11;

	private GameObject playerboundary11;

	// If entered means the player entered the cube and leaved means player left the cube
	private bool entered;
	//Leaved will be true when player leaves the cube and player returns to start position
	private bool leaved;

	//Distanceragne = 0.44f x scale of the boundary
	private float Distancerange;

	/// <summary>
	/// Home spot: the point the player returns to, the origin for the boundary distance check, and
	/// the right edge of the target search window.
	/// </summary>
	public static Vector3 default_position;


	/// <summary>
	/// Becomes true once the kick has run for more than 10 frames.
	/// </summary>
	public static bool player11passball;

	private List<GameObject> Nextplayers;

	private List<GameObject> Previouslyselectedplayers;

	/// <summary>
	/// Marker placed 5 units left of home; its x is the left edge of the target search window.
	/// </summary>
	private GameObject reference11;

	/// <summary>
	/// -1 means no target has been chosen yet. It is assigned only when candidates are found, so an
	/// empty search keeps the earlier value.
	/// </summary>
	private int randomindex;

	private GameObject randomlyselectedplayer;

	/// <summary>
	/// Static flag. While false, Update searches for a new target; the Hitbyplayer scripts clear it
	/// on each catch.
	/// </summary>
	public static bool selected;

	/// <summary>
	/// elapsedtime captured when this player first holds the ball; 0 means nothing is captured yet,
	/// and FollowFootball resets it to 0.
	/// </summary>
	private float time;

	private float random_delay;

	private string select_material;

	/// <summary>
	/// Counts kick frames for the material change and the passball flag.
	/// </summary>
	private int count;

	public static bool settings_set;

	public static bool players_removed;


	/// <summary>
	/// Set once the wait time has passed, and switches the kick target to player 8.
	/// </summary>
	private bool exception;


	/// <summary>
	/// Marker moved onto the chosen teammate while the delay runs.
	/// </summary>
	private GameObject circle;


	void Start ()
	{
		Player_Position = new Vector3 (1.0f, 0.3f, 5.0f);
		player11passball = false;
		entered = false;
		leaved = false;
		default_position = new Vector3();

		Nextplayers = new List<GameObject> ();

		Previouslyselectedplayers = new List<GameObject> ();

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
	

		player11 = GameObject.FindWithTag("player11");
		radar11 = GameObject.FindWithTag("radar11");
		reference11 = GameObject.FindWithTag ("reference11");
		playerboundary11 = GameObject.FindWithTag("player11boundry");
		player11.transform.position = Player_Position;
		radar11.transform.position = Player_Position;
		playerboundary11.transform.position = Player_Position;


		default_position = Player_Position;

		// With the home x of 1, the reference is at x = -4, so candidate teammates have -4 <= x <
		// 1.
		reference11.transform.position = new Vector3 (Player_Position.x - 5.0f, Player_Position.y, Player_Position.z);

		RadarSize = GameController.radarsize;
		BoundarySize = GameController.boundarysize;

		radar11.transform.localScale = new Vector3(RadarSize,RadarSize,RadarSize);
		playerboundary11.transform.localScale = new Vector3(BoundarySize,BoundarySize,BoundarySize);

		// For example, a BoundarySize of 2 lets the player wander 0.88 from home before the
		// inside_boundary check applies.
		Distancerange = 0.44f * BoundarySize;

		// Adds this player to the shared list that all the radar scripts search for pass targets.
		radar1_script.Players.Add (player11);

		select_material = "move1";


	}

	void Update() 
	{

		// Face the ball unless a goal end holds it.
		if (MoveGoalends.goalendhasball == false && MoveGoalends.oppgaolendhasball == false && GameController.is_scene_changed == false) {
			PlayerController.rotateTowards (attractedTo, player11);
		}

		// Chase only while the user has the ball and this player doesn't.
		if (Hitbyplayer11_script.hasball == false && MoveCube.userhasball == true && GameController.is_scene_changed == false) {
					
			FollowFootball ();


		} else {
				
			if (GameController.applyformation == false && GameController.is_scene_changed == false) {
				player11.GetComponent<Renderer> ().material = PlayerController.still;
			}

	
			// The cube at y = -2 counts as out of play, so the player is sent back home.
			if (MoveCube.cube.transform.position.y == -2.0f) {
				leaved = true;
				entered = false;
			}
		}


		// Runs on every frame while the flag stays true: it snaps the radar, boundary and
		// reference back to home and counts the reset in resettingcount.
		if (GameController.applied_formation == true) {
			
			reference11.transform.position = new Vector3 (default_position.x - 5.0f, default_position.y, default_position.z);
			radar11.transform.position = default_position;
			playerboundary11.transform.position = default_position;
			player11passball = false;
			exception = false;
			GameController.resettingcount = GameController.resettingcount + 1;

		}

		if (selected == false) {

			// No target is chosen during the first ten frames, and selected stays false until
			// then.
			if (Time.frameCount > 10) { 
				if (Nextplayers.Count > 0) {

					// Saves the previous candidates before the list is emptied and rebuilt.
					Previouslyselectedplayers = new List<GameObject> ();


					foreach (GameObject each in Nextplayers) {
						Previouslyselectedplayers.Add (each);
					}

					for (int k = Nextplayers.Count - 1; k >= 0; k--) {
						Nextplayers.RemoveAt (k);
					}

				}

			
			  Nextplayers = radar1_script.Players.FindAll (s => s.transform.position.x < default_position.x  && s.transform.position.x >=  reference11.transform.position.x ); 
				
				if (Nextplayers.Contains (player11)) {
					Nextplayers.Remove (player11);	
				}



			
				// The int overload of Random.Range excludes its maximum, so 3 candidates give an
				// index of 0, 1 or 2.
				if (Nextplayers.Count > 1) {
					randomindex = Random.Range (0, Nextplayers.Count);
				
				} else if (Nextplayers.Count == 1) {
					randomindex = 0;
				}


				if (randomindex > -1) {

					if (randomindex < Nextplayers.Count) {
						randomlyselectedplayer = Nextplayers [randomindex];
					} else if (randomindex > Nextplayers.Count) {
						randomlyselectedplayer = Previouslyselectedplayers [randomindex];
					}

				}

				// The float overload includes both ends, and this delay sets how long the player
				// holds the ball before kicking.
				random_delay = Random.Range (PlayerController.min_delay,PlayerController.max_delay);


				// Blocks a new search until the next catch clears selected again.
				selected = true;

			

			// Only the first matching level is applied; settings_set stops the later blocks from
			// overwriting it. Indices 0, 1, 6, 7 and 8 map to radar size, boundary size,
			// attraction, return speed and kick speed.
			if (SetDifficultyLevel.seteasylevel == true && settings_set == false) {
				RadarSize = SetDifficultyLevel.VariablesSettingsforeasylevel [0];
				BoundarySize = SetDifficultyLevel.VariablesSettingsforeasylevel [1];
				strengthOfAttraction = SetDifficultyLevel.VariablesSettingsforeasylevel [6];
				returnspeed = SetDifficultyLevel.VariablesSettingsforeasylevel[7];
				footballkickspeed = SetDifficultyLevel.VariablesSettingsforeasylevel[8];
				settings_set = true;

			}


			if (SetDifficultyLevel.setnormallevel == true && settings_set == false) {
				RadarSize = SetDifficultyLevel.VariablesSettingsfornormallevel [0];
				BoundarySize = SetDifficultyLevel.VariablesSettingsfornormallevel [1];
				strengthOfAttraction = SetDifficultyLevel.VariablesSettingsfornormallevel [6];
				returnspeed = SetDifficultyLevel.VariablesSettingsfornormallevel[7];
				footballkickspeed = SetDifficultyLevel.VariablesSettingsfornormallevel[8];
				settings_set = true;
			}
			if (SetDifficultyLevel.sethardlevel == true && settings_set == false) {
				RadarSize = SetDifficultyLevel.VariablesSettingsforhardlevel [0];
				BoundarySize = SetDifficultyLevel.VariablesSettingsforhardlevel [1];
				strengthOfAttraction = SetDifficultyLevel.VariablesSettingsforhardlevel [6];
				returnspeed = SetDifficultyLevel.VariablesSettingsforhardlevel[7];
				footballkickspeed = SetDifficultyLevel.VariablesSettingsforhardlevel[8];
				settings_set = true;
			}

			// The scales are re-applied on every search, so difficulty values take effect here.
			radar11.transform.localScale = new Vector3 (RadarSize, RadarSize, RadarSize);	
			playerboundary11.transform.localScale = new Vector3 (BoundarySize, BoundarySize, BoundarySize);	
			Distancerange = 0.44f * BoundarySize;

			}
		}

		if (Hitbyplayer11_script.hasball == true) {


			// Captured only once per hold, since time stays nonzero until FollowFootball clears
			// it.
			if (time == 0) {
				time = GameController.elapsedtime;
			}
		

			PlayerController.current_player = "player11";


			if (exception == false) {
				if (PlayerController.previous_player == "user") {
					// Kicks once elapsedtime has fallen random_delay below the captured time; for
					// example, with time 60 and a delay of 2, it fires at 58 or below. Until then
					// the circle marks the target.
					if (GameController.elapsedtime <= time - random_delay && randomindex > -1) {


						PlayerController.rotateTowards (randomlyselectedplayer, player11);

						// Aims 0.4 short on x so the ball arrives just to the receiver's right.
						Vector3 kicktarget = new Vector3 (randomlyselectedplayer.transform.position.x - 0.4f, randomlyselectedplayer.transform.position.y, randomlyselectedplayer.transform.position.z);

						attractedTo.transform.position = Vector3.MoveTowards (attractedTo.transform.position, kicktarget, footballkickspeed);



						// The kicking material shows for the first 11 frames; after that passball
						// is set and count restarts.
						if (player11passball == false && count <= 10) {	
							player11.GetComponent<Renderer> ().material = PlayerController.move2;
						}

						if (count > 10) {
							player11passball = true;
							count = 0;
						}



						// Records this player as the kicker so that the receiving Hitbyplayer
						// script sets previous_player accordingly.
						radar1_script.sendingplayer = "player11";

						count = count + 1;

						// Runs once per kick: it plays the sound and reopens the catch latch for
						// every Hitbyplayer script.
						if (GameController.collidercount != 0) {
							GameController.othermusic.PlayOneShot (Resources.Load ("Kick_2") as AudioClip);

							GameController.collidercount = 0;
						}


						// After the wait time passes, the pass is redirected to player 8 through
						// sendtoplayer8.
						if (GameController.elapsedtime <= time - GameController.timetowait) {
							exception = true;
						}



					} else if (randomindex > -1) {
						circle.transform.position = randomlyselectedplayer.transform.position;

					}
				} else if (PlayerController.previous_player != "user") {
					if (GameController.elapsedtime <= time - random_delay && randomindex > -1) {


						PlayerController.rotateTowards (randomlyselectedplayer, player11);

						Vector3 kicktarget = new Vector3 (randomlyselectedplayer.transform.position.x - 0.4f, randomlyselectedplayer.transform.position.y, randomlyselectedplayer.transform.position.z);

						attractedTo.transform.position = Vector3.MoveTowards (attractedTo.transform.position, kicktarget, footballkickspeed);



						if (player11passball == false && count <= 10) {	
							player11.GetComponent<Renderer> ().material = PlayerController.move2;

						}

						if (count > 10) {
							player11passball = true;
							count = 0;
						}



						radar1_script.sendingplayer = "player11";

						count = count + 1;

						if (GameController.collidercount != 0) {
							GameController.othermusic.PlayOneShot (Resources.Load ("Kick_2") as AudioClip);

							GameController.collidercount = 0;
						}

						if (GameController.elapsedtime <= time - GameController.timetowait) {
							exception = true;
						}



					} else if (randomindex > -1) {
						circle.transform.position = randomlyselectedplayer.transform.position;

					}
				}

			} else {
				if (exception == true) {
					// The random delay still gates the redirected pass.
					if (GameController.elapsedtime <= time - random_delay) {
						sendtoplayer8 ();
					}
				}
			}
		}






	}

	void FollowFootball()
	{

		// Clears the captured time so that the next catch captures a new one.
		if (time != 0) {
			time = 0;
		}
		if (entered == true && Hitbyplayer11_script.hasball == false) {

			Vector3 currentposition = player11.transform.position;
			currentposition.y = 0.3f;
	
			// Distance is measured from the boundary object's recorded player position, not from
			// the player's transform.
			float distance = Vector3.Distance (playerboundry.player11position, default_position);



			// Within range, the player and radar both move toward the ball; beyond it, the player
			// keeps moving only while inside_boundary is true, and the radar snaps to it.
			if (distance <= Distancerange) {

				player11.transform.position = Vector3.MoveTowards (currentposition, attractedTo.transform.position, strengthOfAttraction * Time.deltaTime);
				radar11.transform.position = Vector3.MoveTowards (radar11.transform.position, attractedTo.transform.position, strengthOfAttraction * Time.deltaTime);

				// Alternates the two move materials every interval frames to animate walking.
				if (Time.frameCount % PlayerController.interval == 0) {
					if (select_material == "move1") {
						player11.GetComponent<Renderer> ().material = PlayerController.move2;
						select_material = "move2";

					} else if (select_material == "move2") {
						player11.GetComponent<Renderer> ().material = PlayerController.move1;
						select_material = "move1";
					}
				

				}



			} else if (distance > Distancerange && playerboundry.inside_boundary == true) {

				player11.transform.position = Vector3.MoveTowards (currentposition, attractedTo.transform.position, strengthOfAttraction * Time.deltaTime);
				radar11.transform.position = player11.transform.position;

				if (Time.frameCount % PlayerController.interval == 0) {
					if (select_material == "move1") {
						player11.GetComponent<Renderer> ().material = PlayerController.move2;
						select_material = "move2";

					} else if (select_material == "move2") {
						player11.GetComponent<Renderer> ().material = PlayerController.move1;
						select_material = "move1";
					}


				}



			}
		
		} else if (entered == true && Hitbyplayer11_script.hasball == true) {

			// While this player holds the ball inside its radar, the ball is pinned 0.5 to the
			// player's left.
			Vector3 playerpos = playerboundry.player11position;

			player11.transform.position = playerpos;

			attractedTo.transform.position = new Vector3 (playerpos.x - 0.5f, 0.3f, playerpos.z);



		}
		else if (leaved == true) {

			Vector3 position = player11.transform.position;


			float positionx = position.x;
			float positionz = position.z;




			// Each axis steps toward home with a tolerance of 0.01; for example, x = 1.5 with home
			// 1, a speed of 0.5 and dt 0.02 gives 1.49.
			if (position.x <= default_position.x - 0.01f) {

				positionx = positionx + (returnspeed * Time.deltaTime);


			} else if (position.x >= default_position.x + 0.01f) {


				positionx = positionx - (returnspeed * Time.deltaTime);


			}


			if (position.z <= default_position.z - 0.01f) {

				positionz = positionz + (returnspeed * Time.deltaTime);

			} else if (position.z >= default_position.z + 0.01f) {

				positionz = positionz - (returnspeed * Time.deltaTime);

			}

			if (position.x > default_position.x + 0.01f || position.x < default_position.x - 0.01f || position.z < default_position.z - 0.01f || position.z > default_position.z + 0.01f) {

				player11.transform.position = new Vector3(positionx,0.3f,positionz);
				radar11.transform.position = player11.transform.position;

				if (Time.frameCount % PlayerController.interval == 0) {
					if (select_material == "move1") {
						player11.GetComponent<Renderer> ().material = PlayerController.move2;
						select_material = "move2";

					} else if (select_material == "move2") {
						player11.GetComponent<Renderer> ().material = PlayerController.move1;
						select_material = "move1";
					}


				}



			} else {


				// Within 0.01 on both axes, the return ends and the still material is restored.
				leaved = false;

				if (GameController.applyformation == false && GameController.is_scene_changed == false) {
					player11.GetComponent<Renderer> ().material = PlayerController.still;
				}



			}
		
		}

	}



	void OnTriggerEnter(Collider other)
	{

		if (other.tag == "cube") {
			// Ball inside the radar: FollowFootball chases it.
			entered = true;
			leaved = false;
		}
	}

	void OnTriggerExit(Collider other)
	{
		if (other.tag == "cube") {
			// Ball left the radar: FollowFootball walks back home.
			leaved = true;
			entered = false;
		}
	}

	/// <summary>
	/// Same kick steps as in Update, aimed at player 8; the caller applies the delay check.
	/// </summary>
	void sendtoplayer8()
	{

		PlayerController.rotateTowards (radar8_script.player8, player11);

		Vector3 kicktarget = new Vector3 (radar8_script.player8.transform.position.x - 0.4f, radar8_script.player8.transform.position.y, radar8_script.player8.transform.position.z);

		attractedTo.transform.position = Vector3.MoveTowards (attractedTo.transform.position, kicktarget, footballkickspeed);



		if (player11passball == false && count <= 10) {	
			player11.GetComponent<Renderer> ().material = PlayerController.move2;

		}

		if (count > 10) {
			player11passball = true;
			count = 0;
		}



		radar1_script.sendingplayer = "player11";

		count = count + 1;

		if (GameController.collidercount != 0) {
			GameController.othermusic.PlayOneShot (Resources.Load ("Kick_2") as AudioClip);

			GameController.collidercount = 0;
		}

	}
}
