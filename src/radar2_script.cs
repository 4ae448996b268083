using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Drives team-mate player2. It follows the ball inside its zone, walks back to its default spot
/// when the ball leaves, and passes to a random team-mate behind it after a random delay.
/// </summary>
public class radar2_script : MonoBehaviour {
	
	public GameObject attractedTo;
	/// <summary>
	/// Both of these are overwritten by the difficulty table once settings_set is reached. The
	/// inspector values apply only before that.
	/// </summary>
	public float strengthOfAttraction = 0.5f;
	public float returnspeed = 0.5f;
	public float footballkickspeed;
	private float RadarSize;
	private float BoundarySize;
	GameObject circle;
	
	//The new players are introduced to the game only when the old player gets exhausted
	public static GameObject player2;
	public static GameObject radar2;
	private GameObject playerboundary2;
	private bool entered;
	private bool leaved;
	private float Distancerange;
	public static Vector3 default_position;
	public Vector3 Player_Position;
	private GameObject reference2;
	/// <summary>
	/// Becomes true after the pass has been counted past 10 frames. It blocks further colour
	/// changes for this pass.
	/// </summary>
	public static bool player2passball;
	
	//Lists and Variables used for Random players selection mechanism
	private List<GameObject> Nextplayers;
	private List<GameObject> Previouslyselectedplayers;
	private int randomindex;
	private GameObject randomlyselectedplayer;
	public static bool selected;
	private float time;
	private float random_delay;
	
	private string select_material;
	
	private int count;
	
	public static bool settings_set;
	public static bool players_removed;
	
	//Exception mechanism to pass the ball to player8 when the chance was last come to player2, but has not passed to any other player
	private bool exception;

	void Start () {
		// Worked example: the home spot is (1.0, 0.3, 3.0), so reference2 is placed at x -4.0. A
		// team-mate counts as behind only if its x lies in [-4.0, 1.0).
		circle = GameObject.Find("Circle");
		
		players_removed = false;
		
		//Initialization
		Player_Position = new Vector3(1.0f, 0.3f, 3.0f);
		
		//Loading the Game objects
		player2 = GameObject.FindWithTag("player2");
		radar2 = GameObject.FindWithTag("radar2");
		reference2 = GameObject.FindWithTag("reference2");
		playerboundary2 = GameObject.FindWithTag("player2boundry");
		
		//Setting the game object properties
		player2.transform.position = Player_Position;
		radar2.transform.position = Player_Position;
		playerboundary2.transform.position = Player_Position;
		reference2.transform.position = new Vector3(Player_Position.x - 5.0f, Player_Position.y, Player_Position.z);
		
		default_position = Player_Position;
		
		RadarSize = GameController.radarsize;
		BoundarySize = GameController.boundarysize;
		
		radar2.transform.localScale = new Vector3(RadarSize, RadarSize, RadarSize);
		playerboundary2.transform.localScale = new Vector3(BoundarySize, BoundarySize, BoundarySize);
		
		// The follow range is 44% of the boundary scale. For example, a BoundarySize of 2.0 gives
		// a Distancerange of 0.88.
		Distancerange = 0.44f * BoundarySize;
		
		player2passball = false;
		
		//Lists and Variables used for Random players selection mechanism
		Nextplayers = new List<GameObject>();
		Previouslyselectedplayers = new List<GameObject>();
		randomindex = -1;
		selected = false;
		time = 0.0f;
		random_delay = 0.0f;
		
		select_material = string.Empty;
		
		// Registers player2 in the shared list that every radar searches for receivers. player2
		// removes itself from its own results further down.
		radar1_script.Players.Add(player2);
		
		count = 0;
		
		//This parameter is used to modify the level difficulty and it plays a vital role here, so its default value is set to false.
		settings_set = false;
		
		//Exception mechanism to pass the ball to player8 when the chance was last come to player2, but has not passed to any other player
		exception = false;
		
		select_material = "move1";
	}
	
	void Update () {
		//Rotate the Player2 GameObject to track the ball position while passing the ball in the game
		if (!MoveGoalends.goalendhasball && !MoveGoalends.oppgaolendhasball && !GameController.is_scene_changed){
			PlayerController.rotateTowards(attractedTo, player2);
		}
		
		
		if (!Hitbyplayer2_script.hasball && MoveCube.userhasball && !GameController.is_scene_changed){
			//Continously follow the user play inside and outside of the boundary until the user moves the ball within the boundary
			FollowFootball();
		}
		
		else{
			//Only set the neutral color if the game is not formation phase
			if (!GameController.applyformation && !GameController.is_scene_changed){
				player2.GetComponent<Renderer>().material = PlayerController.still;
			}
			
			//leaved status will be true when the ugser move outside of the boundary and false otherwise
			if (MoveCube.cube.transform.position.y == -2.0f){
				leaved = true;
				entered = false;
			}
		}
		
		//Reset to initial position after formation
		if (GameController.applied_formation){
			reference2.transform.position = new Vector3(default_position.x - 5.0f, default_position.y, default_position.z);
			radar2.transform.position = default_position;
			playerboundary2.transform.position = default_position;
			player2passball = false;
			exception = false;
			
			GameController.resettingcount += 1;
		}
		
		//Generate random players and select them
		if (!selected){
			//Generate Random index when frame count reaches 10 ; initial frame count is not considered to avoid error due to time loading
			if (Time.frameCount > 10){
				//Store all selected players so far inside a list globally
				if (Nextplayers.Count > 0){
					// Copies the previous pick before clearing it. The copy survives even if the
					// new search finds nobody.
					Previouslyselectedplayers = new List<GameObject>();
					foreach (GameObject s in Nextplayers)
					{
						Previouslyselectedplayers.Add(s);
					}
					
					//Clear the current Nextplayers list to store the new list of Nextplayers
					for (int j = Nextplayers.Count - 1; j >= 0; j--){
						Nextplayers.RemoveAt(j);
					}
				}
				
				//Find all the players backwards surrounding the user position and add those players into the list
				Nextplayers = radar1_script.Players.FindAll(s => 
				                                            	s.transform.position.x < default_position.x && s.transform.position.x >= reference2.transform.position.x
				                                            );
				
				//Conditions to remove Player2 in the list if it is present
				if (Nextplayers.Contains (player2)){
					Nextplayers.Remove (player2);
				}
				
				//Generate a random number based on number of players found behind the user
				if (Nextplayers.Count > 1){
					// The int overload of Random.Range excludes the upper bound, so the result is
					// always a valid index.
					randomindex = Random.Range (0, Nextplayers.Count);
				}

				else if (Nextplayers.Count == 1){
					randomindex = 0;
				}
				
				//Conditions to select the selected players in the game screen
				if (randomindex > -1){
					if (randomindex < Nextplayers.Count){
						randomlyselectedplayer = Nextplayers[randomindex];
					}
					else if (randomindex > Nextplayers.Count){
						randomlyselectedplayer = Previouslyselectedplayers[randomindex];
					}
				}
				
				//Generate the random time delay between the players
				random_delay = Random.Range(PlayerController.min_delay, PlayerController.max_delay);
				
				//Only needed to select when frame count reaches 10 ; after that only selection can happen
				selected = true;
				
				//Set the levels based on the input passed through the menu scene
				if (SetDifficultyLevel.seteasylevel && !settings_set){
					RadarSize = SetDifficultyLevel.VariablesSettingsforeasylevel[0];
					BoundarySize = SetDifficultyLevel.VariablesSettingsforeasylevel[1];
					
					strengthOfAttraction = SetDifficultyLevel.VariablesSettingsforeasylevel[6];
					returnspeed = SetDifficultyLevel.VariablesSettingsforeasylevel[7];
					footballkickspeed = SetDifficultyLevel.VariablesSettingsforeasylevel[8];
					
					settings_set = true;
				}
				
				if (SetDifficultyLevel.setnormallevel && !settings_set){
					RadarSize = SetDifficultyLevel.VariablesSettingsfornormallevel[0];
					BoundarySize = SetDifficultyLevel.VariablesSettingsfornormallevel[1];
					
					strengthOfAttraction = SetDifficultyLevel.VariablesSettingsfornormallevel[6];
					returnspeed = SetDifficultyLevel.VariablesSettingsfornormallevel[7];
					footballkickspeed = SetDifficultyLevel.VariablesSettingsfornormallevel[8];
					
					settings_set = true;
				}
				
				if (SetDifficultyLevel.sethardlevel && !settings_set){
					RadarSize = SetDifficultyLevel.VariablesSettingsforhardlevel[0];
					BoundarySize = SetDifficultyLevel.VariablesSettingsforhardlevel[1];
					
					strengthOfAttraction = SetDifficultyLevel.VariablesSettingsforhardlevel[6];
					returnspeed = SetDifficultyLevel.VariablesSettingsforhardlevel[7];
					footballkickspeed = SetDifficultyLevel.VariablesSettingsforhardlevel[8];

					settings_set = true;
				}
				
				// The zone scales and Distancerange are reapplied every time a pick is made, even
				// after settings_set, so they stay in step with RadarSize and BoundarySize.
				radar2.transform.localScale = new Vector3(RadarSize, RadarSize, RadarSize);
				playerboundary2.transform.localScale = new Vector3(BoundarySize, BoundarySize, BoundarySize);
				Distancerange = 0.44f * BoundarySize;
			}
		}
		
		//Pass the ball to the randomly selected player everytime whenever the user hit the ball
		if (Hitbyplayer2_script.hasball){
			// time records elapsedtime when player2 first holds the ball. FollowFootball resets it
			// to 0, which re-arms this capture.
			if (time == 0.0f){
				time = GameController.elapsedtime;
			}
			
			PlayerController.current_player = "player2";
			
			if (!exception){
				//PlayerController.previous_player will be "user" only at the first time when the user hit the ball
				if (PlayerController.previous_player == "user"){
					//Pass the ball to the player randomly after the random time delay
					if (GameController.elapsedtime <= time - random_delay && randomindex > -1){
						
						//Rotate the player2 GameObject to track the ball position while passing the ball in the game
						PlayerController.rotateTowards(randomlyselectedplayer, player2);
						
						// The aim point is 0.4 to the left of the receiver in x. The ball steps at
						// most footballkickspeed per frame, with no deltaTime scaling.
						attractedTo.transform.position = Vector3.MoveTowards(attractedTo.transform.position, new Vector3(randomlyselectedplayer.transform.position.x - 0.4f, randomlyselectedplayer.transform.position.y, randomlyselectedplayer.transform.position.z), footballkickspeed);
						
						//Change color of player2 just once while passing the ball
						if (!player2passball){ 
							//For the whole trip from running player to the last player, player2 color gets changed
							if (count <= 10){
								player2.GetComponent<Renderer>().material = PlayerController.move1;
							}
						}
						
						//Count more than 10 means the ball reaches upto the last player present in the game screen
						if (count > 10){
							//Number of players passed by ball can be counted from here
							player2passball = true;
							count = 0;
						}
						
						//Store the sending player name inside sendingplayer variable globally
						radar1_script.sendingplayer = "player2";
						count += 1;
						
						//OnTriggerEnter() collider counting purpose and music played here
						if (GameController.collidercount != 0){
							GameController.othermusic.PlayOneShot((AudioClip)Resources.Load("Kick_2"));
							GameController.collidercount = 0;
						}
						
						//Exception mechanism to pass the ball to player8 when the chance was last come to player2, but has not passed to any other player
						if (GameController.elapsedtime <= time - GameController.timetowait){
							exception = true;
						}
					}
					else if (randomindex > -1){
						circle.transform.position = randomlyselectedplayer.transform.position;
					}
				}
				
				//PlayerController.previous_player will not be "user" after the first time when the user leaves the boundary and hit the ball after re-entering the boundary
				else if (PlayerController.previous_player != "user"){
					if (time == 0.0f){
						time = GameController.elapsedtime;
					}
					//Pass the ball to the player randomly after the random time delay
					if (GameController.elapsedtime <= time - random_delay && randomindex > -1){
						
						//Rotate the player2 GameObject to track the ball position while passing the ball in the game
						PlayerController.rotateTowards(randomlyselectedplayer, player2);
						
						attractedTo.transform.position = Vector3.MoveTowards(attractedTo.transform.position, new Vector3(randomlyselectedplayer.transform.position.x - 0.4f, randomlyselectedplayer.transform.position.y, randomlyselectedplayer.transform.position.z), footballkickspeed);
						
						//Change color of player2 just once while passing the ball
						if (!player2passball){
							//For the whole trip from running player to the last player, player2 color gets changed
							if (count <= 10){
								// This branch uses move2, while the first-touch branch uses move1,
								// so the two cases can be told apart on screen.
								player2.GetComponent<Renderer>().material = PlayerController.move2;
							}
						}
						
						//Count more than 10 means the ball reaches upto the last player present in the game screen
						if (count > 10){
							//Number of players passed by ball can be counted from here
							player2passball = true;
							count = 0;
						}
						
						//Store the sending player name inside sendingplayer variable globally
						radar1_script.sendingplayer = "player2";
						count += 1;
						
						//OnTriggerEnter() collider counting purpose and music played here
						if (GameController.collidercount != 0){
							GameController.othermusic.PlayOneShot((AudioClip)Resources.Load("Kick_2"));
							GameController.collidercount = 0;
						}
						
						//Exception mechanism to pass the ball to player8 when the chance was last come to player2, but has not passed to any other player
						if (GameController.elapsedtime <= time - GameController.timetowait){
							exception = true;
						}
					}
					else if (randomindex > -1){
						circle.transform.position = randomlyselectedplayer.transform.position;
					}
				}
			}
			
			//Exception mechanism to pass the ball to player8 when the chance was last come to player2, but has not passed to any other player
			else if (exception && GameController.elapsedtime <= time - random_delay){
				//Rotate the player2 GameObject to track the ball position while passing the ball in the game
				PlayerController.rotateTowards(radar8_script.player8, player2);
				attractedTo.transform.position = Vector3.MoveTowards(attractedTo.transform.position, new Vector3(radar8_script.player8.transform.position.x - 0.4f, radar8_script.player8.transform.position.y, radar8_script.player8.transform.position.z), footballkickspeed);
				
				//Change color of player2 just once while passing the ball
				if (!player2passball){
					//For the whole trip from running player to the last player, player2 color gets changed
					if (count <= 10){
						player2.GetComponent<Renderer>().material = PlayerController.move2;
					}
				}
				
				//Count more than 10 means the ball reaches upto the last player present in the game screen
				if (count > 10){
					//Number of players passed by ball can be counted from here
					player2passball = true;
					count = 0;
				}
				
				//Store the sending player name inside sendingplayer variable globally
				radar1_script.sendingplayer = "player2";
				count += 1;
				
				//OnTriggerEnter() collider counting purpose and music played here
				if (GameController.collidercount != 0){
					GameController.othermusic.PlayOneShot((AudioClip)Resources.Load("Kick_2"));
					GameController.collidercount = 0;
				}
			}
		}
	}
	
	//This function will continously make the player to follow the user both inside and outside of the boundary until the user moves the ball within the boundary
	private void FollowFootball(){
		// Following the ball clears the pass timer, so the next time player2 holds the ball, a
		// fresh time is captured.
		if (time != 0.0f){
			time = 0.0f;
		}
		
		//If present within the boundary and not yet exhaulsted
		if (entered && !Hitbyplayer2_script.hasball){
			Vector3 currentposition = player2.transform.position;
			// Movement is kept on the pitch plane at height 0.3.
			currentposition.y = 0.3f;
			
			//Distance between the player and the fixed point
			var distance = Vector3.Distance(playerboundry.player2position, default_position);
			
			//Part 1: Stop following even though the boundary isn't crossed if and only if the distance between the user and the default position becomes less than or equal to the distance range because at this moment the player should start visiting the default position
			if (distance <= Distancerange){
				// MoveTowards caps each step at strengthOfAttraction × deltaTime. For example, 0.5
				// × 0.02 moves 0.01 per frame and never overshoots the ball.
				player2.transform.position = Vector3.MoveTowards(currentposition, attractedTo.transform.position, strengthOfAttraction * Time.deltaTime);
				
				radar2.transform.position = player2.transform.position;								
				
				//Alternate the moving materials at regular frame intervals
				if (Time.frameCount % PlayerController.interval == 0){
					if (select_material == "move1"){
						player2.GetComponent<Renderer>().material = PlayerController.move2;
						select_material = "move2";
					}
					else if (select_material == "move2"){
						player2.GetComponent<Renderer>().material = PlayerController.move1;
						select_material = "move1";
					}
				}
			}
			
			//Part2: Stop following when the player1 crossed the boundary
			else if (distance > Distancerange && playerboundry.inside_boundary){
				player2.transform.position = Vector3.MoveTowards(currentposition, attractedTo.transform.position, strengthOfAttraction * Time.deltaTime);
				
				radar2.transform.position = player2.transform.position;
				
				//Alternate the moving materials at regular frame intervals
				if (Time.frameCount % PlayerController.interval == 0){
					if (select_material == "move1"){
						player2.GetComponent<Renderer>().material = PlayerController.move2;
						select_material = "move2";
					}
					else if (select_material == "move2"){
						player2.GetComponent<Renderer>().material = PlayerController.move1;
						select_material = "move1";
					}
				}
			}
		}
		
		//Follow the user when present inside the boundary and  when user hit the ball 
		else if (entered && Hitbyplayer2_script.hasball){
			Vector3 playerposition = playerboundry.player2position;
			// While player2 holds the ball, the ball is kept 0.5 to its left in x at height 0.5,
			// so it travels with the player.
			player2.transform.position = playerposition;
			attractedTo.transform.position = new Vector3(playerposition.x - 0.5f, 0.5f, playerposition.z);
		}
		
		//If left the boundary both if the user hitting the ball or not
		else if (leaved){
			//Player returning speed is already declared above
			float currentposx = player2.transform.position.x;
			
			float currentposz = player2.transform.position.z;
			
			// The 0.01 dead band on each axis stops the player from jittering around its home
			// spot. Each axis steps returnspeed × deltaTime toward home.
			if (player2.transform.position.x <= default_position.x - 0.01f){
				currentposx = currentposx + returnspeed * Time.deltaTime;
			}
			
			else if (player2.transform.position.x >= default_position.x + 0.01f){
				currentposx = currentposx - returnspeed * Time.deltaTime;
			}
			
			if (player2.transform.position.z <= default_position.z - 0.01f){
				currentposz = currentposz + returnspeed * Time.deltaTime;
			}

			else if (player2.transform.position.z >= default_position.z + 0.01f){
				currentposz = currentposz - returnspeed * Time.deltaTime;
			}
			
			// If either axis is still outside the dead band, the player keeps walking. Once both
			// are inside, leaved is cleared and the player idles.
			if (player2.transform.position.x > default_position.x + 0.01f || player2.transform.position.x < default_position.x - 0.01f || player2.transform.position.z < default_position.z - 0.01f || player2.transform.position.z > default_position.z + 0.01f){
				player2.transform.position = new Vector3(currentposx, 0.3f, currentposz);
				
				radar2.transform.position = player2.transform.position;
				
				//Alternate the moving materials at regular frame intervals
				if (Time.frameCount % PlayerController.interval == 0){
					if (select_material == "move1"){
						player2.GetComponent<Renderer>().material = PlayerController.move2;
						select_material = "move2";
					}
					else if (select_material == "move2"){
						player2.GetComponent<Renderer>().material = PlayerController.move1;
						select_material = "move1";
					}
				}
			}
			else{
				leaved = false;
				
				//Only set the neutral color if the game is not formation phase
				if (!GameController.applyformation && !GameController.is_scene_changed){
					player2.GetComponent<Renderer>().material = PlayerController.still;
				}
			}
		}
	}
	
	void OnTriggerEnter(Collider other) 
	{
		if (other.tag == "cube") 
		{
			// The zone trigger sets entered and leaved as opposites. The Update check on y -2
			// forces leaved as well.
			entered = true;
			leaved = false;
		}
	}
	
	void OnTriggerExit(Collider other)
	{
		if (other.tag == "cube") 
		{
			leaved = true;
			entered = false;
		}
	}
	
	//Exception mechanism to pass the ball to player8 when the chance was last come to player2, but has not passed to any other player
	private void sendtoplayer8(){
		//Rotate the player2 GameObject to track the ball position while passing the ball in the game
		PlayerController.rotateTowards(radar8_script.player8, player2);
		
		attractedTo.transform.position = Vector3.MoveTowards(attractedTo.transform.position, new Vector3(radar8_script.player8.transform.position.x - 0.4f, radar8_script.player8.transform.position.y, radar8_script.player8.transform.position.z), footballkickspeed);
		
		//Change color of player2 just once while passing the ball
		if (!player2passball){
			//For the whole trip from running player to the last player, player2 color gets changed
			if (count <= 10){
				player2.GetComponent<Renderer>().material = PlayerController.move2;
			}
		}
		
		//Count more than 10 means the ball reaches upto the last player present in the game screen
		if (count > 10){
			//Number of players passed by ball can be counted from here
			player2passball = true;
			count = 0;
		}
		
		//Store the sending player name inside sendingplayer variable globally
		radar1_script.sendingplayer = "player2";
		count += 1;
		
		//OnTriggerEnter() collider counting purpose and music played here
		if (GameController.collidercount != 0){
			GameController.othermusic.PlayOneShot((AudioClip)Resources.Load("Kick_2"));
			GameController.collidercount = 0;
		}
	}
}
