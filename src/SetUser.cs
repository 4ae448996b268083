using UnityEngine;

/// <summary>
/// Places the user on a tapped point of the pitch, keeps ball and user aligned once the user has
/// the ball, and on a tap kicks the ball towards the goal end or the goalkeeper.
/// </summary>
public class SetUser : MonoBehaviour {


    //Floats
    public float userfootballkickspeed;


    //Bools

    public static bool kick;

    /// <summary>
    /// Set only by OnTriggerEnter, so the alignment block in Update runs once per ball pickup, not
    /// every frame.
    /// </summary>
    private bool setposition;


    //Strings
    private string movetowards;

    /// <summary>
    /// Static, so the difficulty speed is read once per scene load; Start clears it again.
    /// </summary>
    public static bool settings_set;

    void Start()
    {
        // Empty means no kick target yet, so neither kick branch in Update can move the ball.
        movetowards = string.Empty;

        kick = false;


        //Set kick speed
        userfootballkickspeed = 0.3f;
        
        
        //Set position of user
        setposition = false;


        //User level speed settings
        settings_set = false;
        
        
    }

    // Update is called once per frame
    void Update()
    {

        //User speed for each level

        if(Time.frameCount > 10)
        {

            //Easy level
            if (SetDifficultyLevel.seteasylevel && !settings_set)
            {
                // Index 5 of each difficulty array holds the kick speed; every array must have at
                // least six entries.
                userfootballkickspeed = SetDifficultyLevel.VariablesSettingsforeasylevel[5];

                // The flag stops later frames and the other level checks from overwriting the
                // speed, so only the first level found set wins.
                settings_set = true;
            }

            //Normal level
            if (SetDifficultyLevel.setnormallevel && !settings_set)
            {
                userfootballkickspeed = SetDifficultyLevel.VariablesSettingsfornormallevel[5];

                settings_set = true;
            }

            //Hard level
            if (SetDifficultyLevel.sethardlevel && !settings_set)
            {
                userfootballkickspeed = SetDifficultyLevel.VariablesSettingsforhardlevel[5];

                settings_set = true;
            }

        }
        
        //If ball does not hold by the player
        if (!MoveCube.userhasball)
        {

            //Set the rotation
            PlayerController.rotateTowards(MoveCube.cube, MoveCube.user);


            //Set the position of user on the ball touch
            if (!Hitbyplayer8_script.hasball)
            {

                //Set an user on the touch
                if (Input.touchCount > 0)
                {

                    // Acting only on Ended means one tap places the user once, not on every frame
                    // the finger is down.
                    if (Input.GetTouch(0).phase == TouchPhase.Ended)
                    {

                        Vector3 moveToThis;

                        // The z component of the tapped point is used as pitch depth, which
                        // assumes the camera looks down the y axis.
                        moveToThis = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);


                        // MoveCube.ymin and ymax are compared against z, the pitch depth; taps
                        // outside these bounds are ignored.
                        if (moveToThis.x >  MoveCube.xmin && moveToThis.x <MoveCube.xmax && moveToThis.z > MoveCube.ymin && moveToThis.z < MoveCube.ymax)
                        {
                            //play placing player sound
                            GameController.othermusic.PlayOneShot((AudioClip)Resources.Load("Appear_Sound"));

                            //Place the user at the touched point
                            MoveCube.user.transform.position = new Vector3(moveToThis.x, 0.3f, moveToThis.z);

                            //set the kick variable to false
                            kick = false;
                        }

                    }

                }
            }

        }

        //If ball does hold by the user
        else if(MoveCube.userhasball)
        {

            //Set the position of user
            if (setposition)
            {

                //Align the ball and user in z position
                if (MoveCube.cube.transform.position.z != MoveCube.user.transform.position.z)
                {

                    // Matching z puts the ball level with the user so the kick starts along a
                    // straight line.
                    MoveCube.cube.transform.position = new Vector3(MoveCube.cube.transform.position.x, MoveCube.cube.transform.position.y,
                                                                         MoveCube.user.transform.position.z);
                }

                //Move user at x position
                if (MoveCube.atleft)
                {

                    // Keeps at least 0.65 units between user and ball; for example, a ball at x
                    // 2.0 puts the user at 1.35.
                    if (MoveCube.cube.transform.position.x - MoveCube.user.transform.position.x < 0.65f)
                    {

                        MoveCube.user.transform.position = new Vector3(MoveCube.cube.transform.position.x - 0.65f, MoveCube.user.transform.position.y,
                                                                         MoveCube.user.transform.position.z);
                    }

                }

                //Move ball at x position
                if (MoveCube.atright)
                {

                    if (MoveCube.user.transform.position.x - MoveCube.cube.transform.position.x < 0.65f)
                    {

                        // This sets the ball 0.65 below the user's x, so on the right side the
                        // ball is moved rather than the user.
                        MoveCube.cube.transform.position = new Vector3(MoveCube.user.transform.position.x - 0.65f, MoveCube.cube.transform.position.y,
                                                                         MoveCube.cube.transform.position.z);
                    }

                }


                //No set position
                setposition = false;


                //Set the rotation of the ball and user
                PlayerController.rotateTowards(MoveCube.cube, MoveCube.user);


                //Store the current position of the user
                MoveCube.currentposition = MoveCube.user.transform.position;


                //Set the collider count 0
                if (GameController.collidercount != 0)
                {

                    // Resetting to zero lets the next OnTriggerEnter, here or in a Hitbyplayer
                    // script, claim the ball again.
                    GameController.collidercount = 0;

                }

            }



            //Set an user kick
            if (Input.touchCount > 0)
            {

                // Any ended tap picks a target and plays the kick sound, even when the area test
                // below leaves kick false.
                if (Input.GetTouch(0).phase == TouchPhase.Ended)
                {

                    Vector3 moveToThis;

                    moveToThis = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);


                    //Set the kick movement
                    if(moveToThis.x < 9f && moveToThis.z < 5.2f && !GameController.pausemenushown)
                    {
                        // A tap that closed the pause menu only clears the flag, so it does not
                        // also kick.
                        if (!PauseGame.isclicked)
                        {
                            //Kicking
                            kick = true;
                        }
                        else if(PauseGame.isclicked)
                        {
                            //Set the isclicked variable to false
                            PauseGame.isclicked = false;
                        }

                    }


                    //Set the kick target
                    if (MoveCube.cube.transform.position.x >= 5.75f && MoveCube.cube.transform.position.z < 3f && MoveCube.cube.transform.position.z > -3f)
                    {
                        //Set the towards variable
                        movetowards = "goalend";
                    }
                     else
                    { 
                            //Set the towards variable
                            movetowards = "goalkeeper";

                    }


                    //Play kicking sound audio
                    GameController.othermusic.PlayOneShot((AudioClip)Resources.Load("Kick_1"));

                }

            }


            //Move it to towards
            if (kick && movetowards == "goalend")
            {

                //Set the kick movement of ball
                Vector3 goalendmovement = new Vector3(MoveGoalends.Goalend.transform.position.x - 0.4f, MoveGoalends.Goalend.transform.position.y,
                                                            MoveGoalends.Goalend.transform.position.z);



                //Move the cube to the destination
                MoveCube.cube.transform.position = Vector3.MoveTowards(MoveCube.cube.transform.position, goalendmovement, userfootballkickspeed);


                //Set sending player to user
                radar1_script.sendingplayer = "user";


                //Set the material for user
                MoveCube.user.GetComponent<Renderer>().material = PlayerController.usermove2;

            }

            //Move it to towards
            else if (kick && movetowards == "goalkeeper")
            {

                //Set the kick movement of ball
                Vector3 goalkeepermovement = new Vector3(radar1_script.player1.transform.position.x - 0.4f, radar1_script.player1.transform.position.y,
                                                            radar1_script.player1.transform.position.z);



                //Move the cube to the destination
                MoveCube.cube.transform.position = Vector3.MoveTowards(MoveCube.cube.transform.position, goalkeepermovement, userfootballkickspeed);


                //Set sending player to user
                radar1_script.sendingplayer = "user";


                //Set the material for user
                MoveCube.user.GetComponent<Renderer>().material = PlayerController.usermove1;


                //If no sound is playing
                if (!GameController.othermusic.isPlaying)
                {

                    // Plays the missed sound only once the ball is near the goalkeeper's end and
                    // no other clip is playing, so it does not restart every frame.
                    if(MoveCube.cube.transform.position.x >= 5.7f)
                    {

                        GameController.othermusic.PlayOneShot((AudioClip)Resources.Load("Goal_Missed"));

                    }

                }

            }

        }

    }
    

    //This function is called when the user touches the ball
    void OnTriggerEnter(Collider other)
    {

        // The collider count is shared with the Hitbyplayer scripts, so only the first trigger
        // after a reset takes the ball.
        if(GameController.collidercount == 0 && other.tag == "cube")
        {

            GameController.collidercount++;



            //Set the material of player 8 to still
            radar8_script.player8.GetComponent<Renderer>().material = PlayerController.still;


            //The user holds the ball
            MoveCube.userhasball = true;


            //Enable the move script of the ball
            other.GetComponent<MoveCube>().enabled = true;


            //Enable the move script of the user
            MoveCube.user.GetComponent<MoveCube>().enabled = true;


            //Set the position
            setposition = true;


            //Set the hasball variable for all the players as false
            Hitbyplayer1_script.hasball = false;
            // All holder flags are cleared before the user takes the ball, so the user is the only
            // holder.
            Hitbyplayer2_script.hasball = false;
            Hitbyplayer3_script.hasball = false;
            Hitbyplayer4_script.hasball = false;
            Hitbyplayer5_script.hasball = false;
            Hitbyplayer6_script.hasball = false;
            Hitbyplayer7_script.hasball = false;
            Hitbyplayer8_script.hasball = false;
            Hitbyplayer9_script.hasball = false;
            Hitbyplayer10_script.hasball = false;
            Hitbyplayer11_script.hasball = false;



            //Reset the sending player
            if(radar1_script.sendingplayer == "player1")
            {
                Hitbyplayer1_script.hasball = false;

            }

            else if(radar1_script.sendingplayer == "player2")
            {
                Hitbyplayer2_script.hasball = false;

            }

            else if(radar1_script.sendingplayer == "player3")
            {
                Hitbyplayer3_script.hasball = false;

            }

            else if(radar1_script.sendingplayer == "player4")
            {
                Hitbyplayer4_script.hasball = false;

            }

            else if(radar1_script.sendingplayer == "player5")
            {
                Hitbyplayer5_script.hasball = false;

            }

            else if(radar1_script.sendingplayer == "player6")
            {
                Hitbyplayer6_script.hasball = false;

            }

            else if(radar1_script.sendingplayer == "player7")
            {
                Hitbyplayer7_script.hasball = false;

            }

            else if(radar1_script.sendingplayer == "player8")
            {
                // A pass from player8 that reaches x at or below -4.7 plays the goal sound.
                Hitbyplayer8_script.hasball = false;

                //If ball hit by player 8
                if (MoveCube.cube.transform.position.x <= -4.7f)
                {

                    //Play success audio
                    GameController.othermusic.PlayOneShot((AudioClip)Resources.Load("On_Goal_Scored"));

                }

            }

            else if(radar1_script.sendingplayer == "player9")
            {
                Hitbyplayer9_script.hasball = false;

            }

            else if(radar1_script.sendingplayer == "player10")
            {
                Hitbyplayer10_script.hasball = false;

            }

            else if(radar1_script.sendingplayer == "player11")
            {
                Hitbyplayer11_script.hasball = false;

            }


            //Set the sending variable to null
            radar1_script.sendingplayer = null;

        }

    }

}
