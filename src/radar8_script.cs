/*
 * Drives outfield player 8. A radar trigger around the player notices the ball, and the player
 * chases it, walks back to default_position after the ball leaves, or, once holding it, walks to
 * default_position and shoots at the opponent goal. Start finds the player, radar, boundary and
 * reference objects by tag, places and sizes them, and adds the player to radar1_script.Players.
 * Update calls FollowFootball, which acts on the entered and leaved flags from the trigger
 * handlers, then handles possession through Hitbyplayer8_script.hasball. A kick resets
 * GameController.collidercount so a Hitbyplayer script can take the ball again.
 */
using UnityEngine;

public class radar8_script : MonoBehaviour
{
    /// <summary>
    /// Object the player faces and chases. While player 8 holds the ball, it is kept 0.65 units in
    /// -x of the player at y 0.3.
    /// </summary>
    public GameObject attractedTo;
    /// <summary>
    /// Static handles set in Start; Hitbyplayer scripts reach this script through radar8 to switch
    /// it off during the instruction popup.
    /// </summary>
    public static GameObject player8;
    public static GameObject radar8;
    GameObject playerboundary8;
    /// <summary>
    /// Units per second for chasing and for walking to default_position while holding the ball;
    /// difficulty entry 6 replaces it.
    /// </summary>
    public float strengthOfAttraction = 5.0f;
    float RadarSize;
    float BoundarySize;
    /// <summary>
    /// Set by the trigger handlers and always opposite after a ball trigger event. leaved is also
    /// cleared once the player is back on default_position.
    /// </summary>
    bool entered;
    bool leaved;   
    bool set;
    /// <summary>
    /// Largest distance from default_position at which the player chases without needing
    /// playerboundry.inside_boundary; it is 0.44 of the boundary scale.
    /// </summary>
    float Distancerange;
    /// <summary>
    /// Static spot that the player walks back to and must stand on before a kick; Start sets it to
    /// Player8_target_position.
    /// </summary>
    public static Vector3 default_position;
    public Vector3 Player_Position;
    /// <summary>
    /// Set to (-5.5, 0.3, 0) in Start. When the player stands exactly there, the radar, boundary
    /// and reference are moved there too.
    /// </summary>
    public static Vector3 Player8_target_position;
    /// <summary>
    /// Units per second for the walk back after the ball leaves the radar; difficulty entry 7
    /// replaces it.
    /// </summary>
    public float returnspeed = 0.5f;
   
    /// <summary>
    /// Step per frame toward the goal during a kick, not multiplied by Time.deltaTime; difficulty
    /// entry 8 replaces it.
    /// </summary>
    public float footballkickspeed;

    public static bool player8passball;

    GameObject reference8;
    
    /// <summary>
    /// Shared flag that Hitbyplayer scripts clear on each catch. Update turns false back to true
    /// and reapplies scale and range.
    /// </summary>
    public static bool selected;
    /// <summary>
    /// Once true, difficulty values are never read again, even when selected is cleared later.
    /// </summary>
    public static bool settings_set;
    public static bool players_removed;

    /// <summary>
    /// Set by FollowFootball when player 8 holds the ball on default_position. While true, the
    /// possession block pushes the ball toward the goal each frame; in this file only Start clears
    /// it.
    /// </summary>
    public static bool player8kickball;
  
  /// <summary>
  /// Holds "move1" or "move2", the walking material last shown, so each toggle can swap to the
  /// other.
  /// </summary>
  string select_material;
  
  float time;
  /// <summary>
  /// Moved to (0, -2, 0) while player 8 holds the ball.
  /// </summary>
  GameObject circle;
  


    // Start is called before the first frame update
    void Start()
    {
        // Start spot (1, 0.3, -1) for player, radar and boundary; the player later walks from here
        // to default_position.
        Player_Position = new Vector3(1, 0.3f, -1f);
       Player8_target_position = new Vector3(-5.5f, 0.3f, 0);
      
        player8passball = false;
     

        entered = false;
        leaved = false;
        set = false;
  
        default_position = new Vector3();

        // GameObject.Find only finds active objects, so "Circle" must be active when Start runs.
        circle = GameObject.Find ("Circle");

       selected = false;
       select_material = string.Empty;
       settings_set = false;
       players_removed = false;
       player8kickball = false;

      time = 0;


    // Each tag must exist in the scene, or the positioning lines below fail on a null object.
    player8 = GameObject.FindWithTag("player8");
        radar8 = GameObject.FindWithTag("radar8");
        playerboundary8 = GameObject.FindWithTag("player8boundry");
        reference8 = GameObject.FindWithTag("reference8");



        player8.transform.position = Player_Position;
        radar8.transform.position = Player_Position;
        playerboundary8.transform.position = Player_Position;

        default_position = Player8_target_position;
        // Reference sits 5 units in -x of the player: (1, 0.3, -1) gives (-4, 0.3, -1).
        reference8.transform.position = new Vector3(Player_Position.x - 5, Player_Position.y, Player_Position.z);
      
        // Initial sizes come from GameController and may be replaced by difficulty values after
        // frame 10.
        RadarSize = GameController.radarsize;    
        BoundarySize = GameController.boundarysize;
        radar8.transform.localScale = new Vector3(RadarSize, RadarSize, RadarSize);
        playerboundary8.transform.localScale = new Vector3(BoundarySize, BoundarySize, BoundarySize);
     // Example: BoundarySize 5 gives Distancerange 0.44 × 5 = 2.2.
     Distancerange = 0.44f*BoundarySize;

     radar1_script.Players.Add(player8);

    // Define select material tag
    select_material = "move1";
    
    }
    

    // Update is called once per frame
    void Update()
    {
 // Chasing and facing the ball stop while the scene changes; the blocks after this one still run.
 if(GameController.is_scene_changed == false)
   {
        FollowFootball();
     
     
     // Without the ball the player faces attractedTo; with it, the possession block faces the
     // opponent goal instead.
     if(Hitbyplayer8_script.hasball == false && GameController.is_scene_changed == false)
     {
        PlayerController.rotateTowards(attractedTo, player8);
     }
     
   }




      if(Hitbyplayer8_script.hasball == true)
      {
         circle.transform.position = new Vector3(0, -2f, 0);
      }
     


     // Unity's Vector3 == allows a tiny tolerance. Once the player arrives, radar, boundary and
     // reference snap to the target, with the reference 5 units in -x.
     if(player8.transform.position == Player8_target_position)
     {
       radar8.transform.position = Player8_target_position;
              playerboundary8.transform.position = Player8_target_position;
            reference8.transform.position = new Vector3(Player8_target_position.x - 5, Player8_target_position.y,  Player8_target_position.z);
     }




       // Runs only after frame 10 and only while selected is false, so it repeats after each catch
       // that clears selected.
       if(selected == false && Time.frameCount > 10)
      {

        selected = true;

        // Difficulty Level easy
        if(SetDifficultyLevel.seteasylevel == true && settings_set == false)
        {
        // Only the first matching level applies, because settings_set blocks the later checks.
        // Entries 0, 1, 6, 7 and 8 give radar size, boundary size, chase speed, return speed and
        // kick speed.
        RadarSize = SetDifficultyLevel.VariablesSettingsforeasylevel[0];    
        BoundarySize = SetDifficultyLevel.VariablesSettingsforeasylevel[1];
         strengthOfAttraction = SetDifficultyLevel.VariablesSettingsforeasylevel[6];
       returnspeed = SetDifficultyLevel.VariablesSettingsforeasylevel[7];
         footballkickspeed = SetDifficultyLevel.VariablesSettingsforeasylevel[8]; 

        settings_set = true;
        
        }      
        
         // Difficurty Level normal
        if(SetDifficultyLevel.setnormallevel == true && settings_set == false)
        {
        RadarSize = SetDifficultyLevel.VariablesSettingsfornormallevel[0];    
        BoundarySize = SetDifficultyLevel.VariablesSettingsfornormallevel[1];
      strengthOfAttraction = SetDifficultyLevel.VariablesSettingsfornormallevel[6];
       returnspeed = SetDifficultyLevel.VariablesSettingsfornormallevel[7];
        footballkickspeed = SetDifficultyLevel.VariablesSettingsfornormallevel[8];      
        settings_set = true;
        }           
        
        // Difficulty Level hard
        if(SetDifficultyLevel.sethardlevel == true && settings_set == false)
        {
        RadarSize = SetDifficultyLevel.VariablesSettingsforhardlevel[0];    
        BoundarySize = SetDifficultyLevel.VariablesSettingsforhardlevel[1];
        strengthOfAttraction = SetDifficultyLevel.VariablesSettingsforhardlevel[6];
       returnspeed = SetDifficultyLevel.VariablesSettingsforhardlevel[7];
        footballkickspeed = SetDifficultyLevel.VariablesSettingsforhardlevel[8];      
        settings_set = true;
        }     
      
         // Scale and range are reapplied whenever this block runs, even if the settings were
         // already loaded.
         radar8.transform.localScale = new Vector3(RadarSize, RadarSize, RadarSize);
        playerboundary8.transform.localScale = new Vector3(BoundarySize, BoundarySize, BoundarySize);
     Distancerange = 0.44f*BoundarySize;
      }


    if(Hitbyplayer8_script.hasball == true)
    {

         // Each possession frame marks player 8 as the current player.
         PlayerController.current_player = "player8";

        // Let Opponent goal end look at player
          PlayerController.rotateTowards(MoveGoalends.Opponentgoalend, player8);


          // The ball is snapped 0.65 units to -x of the player only once per possession, guarded
          // by set. Note that set is never cleared.
          if(player8.transform.position.z != MoveCube.cube.transform.position.z )
          {
          if(set == false)
          {
          // Put ball to bottom of foot
       MoveCube.cube.transform.position = new Vector3(player8.transform.position.x - 0.65f, player8.transform.position.y, player8.transform.position.z);
         set = true;
          }
          }


    // Walks the player toward default_position and drags attractedTo and the radar along. For
    // example, speed 5 at 60 fps moves about 0.083 units a frame.
    if(player8.transform.position != default_position)
        {
            player8.transform.position = Vector3.MoveTowards(player8.transform.position, default_position, strengthOfAttraction * Time.deltaTime);
         
              attractedTo.transform.position = new Vector3(player8.transform.position.x - 0.65f, 0.3f, player8.transform.position.z);
              radar8.transform.position = player8.transform.position;

                  // Every PlayerController.interval frames the material flips between move1 and
                  // move2 to animate walking.
                  if (Time.frameCount % PlayerController.interval == 0)
      {
        if(select_material == "move1")
        {
      
      player8.GetComponent<Renderer>().material = PlayerController.move2;
      select_material = "move2";
        }
        else if(select_material == "move2")
        {
           
        player8.GetComponent<Renderer>().material = PlayerController.move1;
        select_material = "move1";
        }
      }
        }


          // The kick starts once FollowFootball sees the player standing on default_position.
          if(player8kickball == true)
          {

              // Aims 0.2 units in -x of the opponent goal end.
              Vector3 kicktarget = new Vector3(MoveGoalends.Opponentgoalend.transform.position.x - 0.2f, MoveGoalends.Opponentgoalend.transform.position.y,  MoveGoalends.Opponentgoalend.transform.position.z);
             // With a per-frame step, a footballkickspeed of 0.1 at 60 fps covers about 6 units a
             // second.
             MoveCube.cube.transform.position = Vector3.MoveTowards(MoveCube.cube.transform.position, kicktarget, footballkickspeed);
       player8.GetComponent<Renderer>().material = PlayerController.move2;

           // collidercount is nonzero only on the first kick frame after a catch, so the sound
           // plays once. Resetting it lets a Hitbyplayer script take the ball on its next trigger
           // entry.
           if(GameController.collidercount != 0)
                {
                    GameController.othermusic.PlayOneShot((AudioClip)Resources.Load("Kick_2"));
                    GameController.collidercount = 0;
                }

           }

    // Written every possession frame, so the next catcher's Hitbyplayer script sees player 8 as
    // the sender.
    radar1_script.sendingplayer = "player8";
    
    }



   
   
}

/// <summary>
/// Chooses movement from the trigger state: chase while the ball is in the radar and the user holds
/// it, flag a kick when player 8 holds it on default_position, or walk back after the ball leaves.
/// </summary>
void FollowFootball()
{


            if(time != 0)
        {
            time = 0;
        }


        // Chasing needs all three: ball inside the radar, player 8 not holding it, and the user
        // holding it.
        if(entered == true && Hitbyplayer8_script.hasball == false && MoveCube.userhasball == true)
        {

        Vector3 currentposition = player8.transform.position;    
        // Height is pinned to 0.3 so the chase stays at ground level.
        currentposition.y = 0.3f;


         
        // Measured from playerboundry.player8position to default_position, not from the current
        // transform.
        float distance = Vector3.Distance(playerboundry.player8position, default_position);

      if(distance <= Distancerange)
      {

       
       player8.transform.position = Vector3.MoveTowards(currentposition, attractedTo.transform.position, strengthOfAttraction * Time.deltaTime);
      radar8.transform.position = player8.transform.position;



      if (Time.frameCount % PlayerController.interval == 0)
      {
        if(select_material == "move1")
        {
      
      player8.GetComponent<Renderer>().material = PlayerController.move2;
      select_material = "move2";
        }
        else if(select_material == "move2")
        {
           
        player8.GetComponent<Renderer>().material = PlayerController.move1;
        select_material = "move1";
        }
      }

      }

      else if(distance > Distancerange && playerboundry.inside_boundary == true)
     {
        
      

         // Beyond Distancerange the player chases only while playerboundry.inside_boundary is
         // true. Otherwise it does not move this frame.
         player8.transform.position = Vector3.MoveTowards(currentposition, attractedTo.transform.position, strengthOfAttraction * Time.deltaTime);
      radar8.transform.position = player8.transform.position;

      
      if (Time.frameCount % PlayerController.interval == 0)
      {
        if(select_material == "move1")
        {
      
      player8.GetComponent<Renderer>().material = PlayerController.move2;
      select_material = "move2";
        }
        else if(select_material == "move2")
        {
           
        player8.GetComponent<Renderer>().material = PlayerController.move1;
        select_material = "move1";
        }
      }
     
     }

     // END LAST ELSE IF

        }
        else if(entered == true && Hitbyplayer8_script.hasball == true)
        {

            // Holding the ball away from default_position does nothing here; the possession block
            // in Update walks the player there.
            if(player8.transform.position != default_position)
            {
            }

            else if(player8.transform.position == default_position)
            {
                  // Standing on default_position with the ball arms the kick read in Update.
                  player8kickball = true;
            
            }
             
        }
       else if(leaved == true)
       {

          
     

         // Find player again
        if(player8.transform.position != default_position)
        {

            // Return back to default position
            player8.transform.position = Vector3.MoveTowards(player8.transform.position, default_position, returnspeed * Time.deltaTime);
         
      // The radar follows the player on the walk back at returnspeed per second.
      radar8.transform.position = player8.transform.position;


            if (Time.frameCount % PlayerController.interval == 0)
      {
        if(select_material == "move1")
        {
      
      player8.GetComponent<Renderer>().material = PlayerController.move2;
      select_material = "move2";
        }
        else if(select_material == "move2")
        {
           
        player8.GetComponent<Renderer>().material = PlayerController.move1;
        select_material = "move1";
        }
      }

        }

        else
        {

         // Back on default_position: clearing leaved ends this branch, and the still material is
         // shown unless the scene is changing.
         leaved = false;
      
      if(GameController.is_scene_changed == false)
      {
         player8.GetComponent<Renderer>().material = PlayerController.still;
      }
       }
       }   

}


    /// <summary>
    /// Only the ball, tagged "cube", changes the state; entering sets entered and clears leaved.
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
    /// The ball leaving the radar sets leaved, and FollowFootball then walks the player back.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
       if(other.tag == "cube")
        {
        leaved = true;
        entered = false;
        }
    }
}
