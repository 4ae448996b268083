/*
 * Runs one match, with two timed halves, goals, fouls and a final result, by driving shared static
 * state that other scripts read and set. Start builds fifteen nine-slot formations, picks a random
 * opponent name and seeds persistent instruction counters. Update then moves a frame-counted
 * clock, shows one instruction screen, and turns the event named in select_material into a popup
 * with a sound. A tap on the popup leads to Reset, and popup_isshown, popup_disabled and paused
 * carry each popup from showing to that reset. While either goal end holds the ball,
 * ApplyFormations walks nine teammates to a randomly drawn formation and then stores those spots
 * as the radars' default positions.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class GameController : MonoBehaviour {
	
	/// <summary>
	/// Start sets these static copies to 1, but whether an instruction screen shows is decided by
	/// the PlayerPrefs counters that have the same key names.
	/// </summary>
	public static int instruction_1_to_show;
	public static int instruction_2_to_show;
	public static int instruction_3_to_show;
	public static int instruction_4_to_show;
	/// <summary>
	/// Update sets these while the matching PlayerPrefs counter is above zero. Only
	/// show_instruction_1 drives a screen here, but all four keep the background music playing
	/// while paused_by_button is set.
	/// </summary>
	public static bool show_instruction_1;
	public static bool show_instruction_2;
	public static bool show_instruction_3;
	public static bool show_instruction_4;
	/// <summary>
	/// Inspector values that Start copies into the static radarsize and boundarysize, which any
	/// script can read through the class name.
	/// </summary>
	public float RadarSize = 4f;
	public float BoundarySize = 5f;
	/// <summary>
	/// Length of each half. Update counts elapsedtime down from it by 0.02 per unpaused frame, so
	/// the default 180 lasts 9000 frames.
	/// </summary>
	public float timer = 180f;
	/// <summary>
	/// Distance each teammate moves per frame toward its formation spot in ApplyFormations. The
	/// static player_movement_speed set in Start is a separate field.
	/// </summary>
	public float Player_movement_speed;
	public static float player_movement_speed;
	public static float radarsize;
	public static float boundarysize;
    /// <summary>
    /// The teammates that ApplyFormations moves, where Players[i] walks to slot i of the drawn
    /// formation. Update fills it from radar1_script.Players and leaves out the objects tagged
    /// player1 and player8.
    /// </summary>
    private List<GameObject> Players;
	/// <summary>
	/// Fifteen candidate formations, each a Vector3[9]. The entries are typed System.Array, and
	/// ApplyFormations copies one out with CopyTo.
	/// </summary>
	public static List<System.Array> Formations ;
	/// <summary>
	/// Each of these arrays holds nine target positions at height 0.3, one per teammate slot. Start
	/// fills them and adds them to Formations in order.
	/// </summary>
	Vector3[] formation1 ;
	Vector3[] formation2 ;
	Vector3[] formation3 ;
	Vector3[] formation4 ;
	Vector3[] formation5 ;
	Vector3[] formation6 ;
	Vector3[] formation7 ;
	Vector3[] formation8 ;
	Vector3[] formation9 ;
	Vector3[] formation10 ;
	Vector3[] formation11 ;
	Vector3[] formation12 ;
	Vector3[] formation13 ;
	Vector3[] formation14 ;
	Vector3[] formation15 ;

    /// <summary>
    /// Other scripts raise the scores. ApplyFormations compares them with previous_userscore and
    /// previous_opponenetscore to find a new goal.
    /// </summary>
    public static int userscore;
	public static int opponentscore;
	/// <summary>
	/// This counter is not increased in this class. Update zeroes it and clears applied_formation
	/// at three thresholds: 30 in the per-frame check, 11 after a foul tap and 100 in the dismissal
	/// block.
	/// </summary>
	public static int resettingcount;
	/// <summary>
	/// Materials swapped onto the popup renderer. Update picks one by the value of select_material.
	/// </summary>
	public Material usergoal;
	public Material opponentgoal;
	public Material halfover;
	public Material timeup;
	public Material win;
	public Material loose;
	public Material tied;
	public Material foul;
	
	/// <summary>
	/// Index into Formations of the last drawn formation, or -1 before the first draw.
	/// </summary>
	public static int randomindex;
	/// <summary>
	/// Scores as of the last goal popup. A current score above its stored value marks a new goal.
	/// </summary>
	public static int previous_userscore;
    public static int previous_opponenetscore;
	/// <summary>
	/// Working copy of the drawn formation. ApplyFormations moves players toward it and, once all
	/// arrive, copies its slots into the radars' default positions.
	/// </summary>
	public static Vector3[] randomlyselected_formation;

    /// <summary>
    /// Set when all nine teammates reach the drawn formation, and cleared again by the
    /// resettingcount thresholds.
    /// </summary>
    public static bool applied_formation;
    /// <summary>
    /// True once a formation has been drawn for the current stoppage, so ApplyFormations keeps the
    /// same one until Reset clears it.
    /// </summary>
    public static bool selected;
    /// <summary>
    /// Raised in the frame a popup is tapped away; the dismissal block later in the same Update
    /// acts on it and lowers it.
    /// </summary>
    public static bool popup_disabled;
    public static bool applyformation;
	/// <summary>
	/// While paused or paused_by_button is true the clock does not move. Popups set paused and the
	/// dismissal block clears it.
	/// </summary>
	public static bool paused;
	/// <summary>
	/// Makes rotate run only once per stoppage; the dismissal block clears it.
	/// </summary>
	public static bool rotated;
	/// <summary>
	/// While true, Update checks touches to dismiss the popup.
	/// </summary>
	public static bool popup_isshown;
	public static bool paused_by_button;

    /// <summary>
    /// Score_Panel_Text and Time_Panel_Text form the small header. OnGUI fills Score, the large
    /// text, for goals and results.
    /// </summary>
    public Text Score_Panel_Text;
    public Text Time_Panel_Text;
    public Text Score;
    /// <summary>
    /// Two-digit clock parts that Update computes each frame and OnGUI reads.
    /// </summary>
    private string minutes;
    private string seconds;

    /// <summary>
    /// Both popups are found by tag in Start. They are moved to y = 1 to show them and to y = -1 to
    /// hide them.
    /// </summary>
    public static GameObject popup;
	public static GameObject instruction_popup;
    /// <summary>
    /// Clock for the current half, set back to timer at half time. Update rounds it to two decimals
    /// every frame so that the exact comparisons with 0 and with timer - 0.5 can match.
    /// </summary>
    public static float elapsedtime;
    /// <summary>
    /// Names the pending event: userscoredgoal, opponentscoredgaol, halfover, timeup, foul, win,
    /// loose or tie, or empty when there is none. Update acts on it every frame until the dismissal
    /// block empties it, so the spellings must match wherever the value is set.
    /// </summary>
    public static string select_material;
	/// <summary>
	/// Holds 1st Half or 2nd Half. statustoshow is the short form shown beside the clock.
	/// </summary>
	public static string gamestatus;
	public static string statustoshow;

    public static string opponent_team;
    /// <summary>
    /// Walking frame currently on each teammate, either move1 or move2, indexed like Players. Start
    /// makes 11 entries, though ApplyFormations uses only the first nine.
    /// </summary>
    public static List<string> players_select_material;
    /// <summary>
    /// 0 in the first half, 1 after half time and 2 once the result popup is chosen; at 2, a tap
    /// returns to the main menu.
    /// </summary>
    private int halfcount;
    private int opponentteamindex;
    private string[] opponent_team_array;

    public AudioSource backgroundmusic;
    public AudioSource Othermusic;
    /// <summary>
    /// Static copy of Othermusic, used for the one-shot effects and stopped when a popup is tapped
    /// away.
    /// </summary>
    public static AudioSource othermusic;

    public static int collidercount;
    public static float timetowait;
    public static bool is_game_started;
    /// <summary>
    /// True from Start. While it stays true, Update reads the instruction counters, the header
    /// clock shows 3 : 00, and the checks that need it false are skipped.
    /// </summary>
    public static bool is_scene_changed;
    /// <summary>
    /// Keeps the large Score text showing during a goal popup.
    /// </summary>
    private bool show_big_score;
	/// <summary>
	/// While true, touches on a popup are ignored.
	/// </summary>
	public static bool pausemenushown;
	/// <summary>
	/// Set false whenever a popup is shown and back to true in the dismissal block.
	/// </summary>
	public static bool cankick;
  
	// Use this for initialization
	void Start () 
	{
		// Statics keep their values across scene loads, so resetting every one of them here is
		// what starts each match from zero.
		Players = new List<GameObject>();
		Formations = new List<System.Array>();
		formation1 = new Vector3 [9];
		formation2 = new Vector3 [9];
		formation3 = new Vector3 [9];
		formation4 = new Vector3 [9];
		formation5 = new Vector3 [9];
		formation6 = new Vector3 [9];
		formation7 = new Vector3 [9];
		formation8 = new Vector3 [9];
		formation9 = new Vector3 [9];
		formation10 = new Vector3 [9];
		formation11 = new Vector3 [9];
		formation12 = new Vector3 [9];
		formation13 = new Vector3 [9];
		formation14 = new Vector3 [9];
		formation15 = new Vector3 [9];

        player_movement_speed = 0.06f;
        is_scene_changed = true;
	    show_big_score = false;
        is_game_started = true;

        resettingcount = 0;
		
		// -1 marks that no formation has been drawn yet. The previous scores start at 0 to match
		// the zeroed scores below.
		randomindex = -1;
		previous_userscore = 0;
		previous_opponenetscore = 0;
		// ApplyFormations writes each drawn formation into this array with CopyTo, so it needs at
		// least nine elements.
		randomlyselected_formation = new Vector3 [9];

        applied_formation = false;
        selected = false;
        popup_disabled = false;
        applyformation = false;
		paused = false;
		rotated = false;
		popup_isshown = false;
		paused_by_button = false;

		select_material = string.Empty;
		gamestatus = "1st Half";
		pausemenushown = false;
		cankick = true;

        players_select_material = new  List<string>();
       
        // One walking-frame entry for each of eleven players, all starting on move1.
        for (int i = 0; i < 11; i++)
        {
        	players_select_material.Add("move1");
        }

        halfcount = 0;
        timetowait = 2.5f;
        othermusic = Othermusic;
        collidercount = 0;

        opponent_team_array = new string[10];
        opponentteamindex = -1;
	
        opponent_team_array[0] = "BRAZIL";
        opponent_team_array[1] = "ARG";
        opponent_team_array[2] = "CHILE";
        opponent_team_array[3] = "NED";
        opponent_team_array[4] = "SPAIN";
        opponent_team_array[5] = "MEXICO";
        opponent_team_array[6] = "AUS";
        opponent_team_array[7] = "GERMANY";
        opponent_team_array[8] = "JAPAN";
        opponent_team_array[9] = "ITALY";
		
        // The int overload excludes its upper bound, so this gives 0-9, one index for each of the
        // ten teams above.
        opponentteamindex = Random.Range(0, opponent_team_array.Length);

		instruction_1_to_show = 1;
		instruction_2_to_show = 1;
		instruction_3_to_show = 1;
		instruction_4_to_show = 1;

		// The counters are seeded only on a first run, keyed on counter 1, and later runs keep the
		// decremented values. With a start value of 1, each instruction screen is offered once
		// across launches.
		if(!PlayerPrefs.HasKey("instruction_1_to_show"))
		{	
			PlayerPrefs.SetInt("instruction_1_to_show",1);
			PlayerPrefs.SetInt("instruction_2_to_show",1);
			PlayerPrefs.SetInt("instruction_3_to_show",1);
			PlayerPrefs.SetInt("instruction_4_to_show",1);
		}

        userscore = 0;
        opponentscore = 0;

        // The chosen name appears in both the header and the large score text.
        opponent_team = opponent_team_array[opponentteamindex];

        Score_Panel_Text.text = SetDifficultyLevel.userteam +" "+ userscore +" - "+ opponentscore + " " + opponent_team;
        // The large score stays hidden until a goal or a result.
        Score.enabled = false;
        radarsize = RadarSize;
        boundarysize = BoundarySize;
        elapsedtime = timer;

		// Slot i of every formation is where Players[i] goes. Every y value is 0.3, the same
		// height Reset gives MoveCube.cube.
		formation1[0] = new Vector3(5f,0.3f,4f);
		formation1[1] = new Vector3(5f,0.3f,-4f);
		formation1[2] = new Vector3(2f,0.3f,3f);
		formation1[3] = new Vector3(2f,0.3f,-3f);
		formation1[4] = new Vector3(-5f,0.3f,4.5f);
		formation1[5] = new Vector3(-5f,0.3f,-4.5f);
		formation1[6] = new Vector3(-1.5f,0.3f,4f);
		formation1[7] = new Vector3(-1.5f,0.3f,-4f);
		formation1[8] = new Vector3(1.5f,0.3f,0f);

		formation2[0] = new Vector3(5f,0.3f,4.5f);
		formation2[1] = new Vector3(5f,0.3f,-4.5f);
		formation2[2] = new Vector3(3f,0.3f,2f);
		formation2[3] = new Vector3(3f,0.3f,-2f);
		formation2[4] = new Vector3(0f,0.3f,2f);
		formation2[5] = new Vector3(0f,0.3f,-2f);
		formation2[6] = new Vector3(-3f,0.3f,2f);
		formation2[7] = new Vector3(-3f,0.3f,-2f);
		formation2[8] = new Vector3(-4.5f,0.3f,-4f);

		formation3[0] = new Vector3(5.5f,0.3f,4.5f);
		formation3[1] = new Vector3(5.5f,0.3f,-4.5f);
		formation3[2] = new Vector3(4f,0.3f,2f);
		formation3[3] = new Vector3(4f,0.3f,-2f);
		formation3[4] = new Vector3(0f,0.3f,2f);
		formation3[5] = new Vector3(0f,0.3f,-2f);
		formation3[6] = new Vector3(-3f,0.3f,2.5f);
		formation3[7] = new Vector3(-3f,0.3f,-2f);
		formation3[8] = new Vector3(1.5f,0.3f,0f);

		formation4[0] = new Vector3(5.5f,0.3f,4.5f);
		formation4[1] = new Vector3(5.5f,0.3f,-4.5f);
		formation4[2] = new Vector3(4.5f,0.3f,0f);
		formation4[3] = new Vector3(2f,0.3f,-3f);
		formation4[4] = new Vector3(2f,0.3f,3f);
		formation4[5] = new Vector3(-3f,0.3f,-3f);
		formation4[6] = new Vector3(-3f,0.3f,3f);
		formation4[7] = new Vector3(0f,0.3f,-2f);
		formation4[8] = new Vector3(0f,0.3f,2f);

		formation5[0] = new Vector3(5.5f,0.3f,3f);
		formation5[1] = new Vector3(5.5f,0.3f,-3f);
		formation5[2] = new Vector3(3f,0.3f,0f);
		formation5[3] = new Vector3(2f,0.3f,-4f);
		formation5[4] = new Vector3(2f,0.3f,4f);
		formation5[5] = new Vector3(-4f,0.3f,-4f);
		formation5[6] = new Vector3(-4f,0.3f,4f);
		formation5[7] = new Vector3(-1f,0.3f,-1.5f);
		formation5[8] = new Vector3(-1f,0.3f,1.5f);
		
		formation6[0] = new Vector3(5.5f,0.3f,3f);
		formation6[1] = new Vector3(5.5f,0.3f,-3f);
		formation6[2] = new Vector3(2f,0.3f,0f);
		formation6[3] = new Vector3(3.5f,0.3f,-4f);
		formation6[4] = new Vector3(3.5f,0.3f,4f);
		formation6[5] = new Vector3(-4f,0.3f,-4f);
		formation6[6] = new Vector3(-4f,0.3f,4f);
		formation6[7] = new Vector3(-1.5f,0.3f,-3f);
		formation6[8] = new Vector3(-1.5f,0.3f,3f);
		
		formation7[0] = new Vector3(5f,0.3f,3f);
		formation7[1] = new Vector3(5f,0.3f,-3f);
		formation7[2] = new Vector3(5f,0.3f,0f);
		formation7[3] = new Vector3(3.5f,0.3f,-4.5f);
		formation7[4] = new Vector3(3.5f,0.3f,4.5f);
		formation7[5] = new Vector3(-3f,0.3f,-4f);
		formation7[6] = new Vector3(-3f,0.3f,4f);
		formation7[7] = new Vector3(0f,0.3f,-2f);
		formation7[8] = new Vector3(0f,0.3f,2f);
		
		formation8[0] = new Vector3(5f,0.3f,2f);
		formation8[1] = new Vector3(5f,0.3f,-2f);
		formation8[2] = new Vector3(-4f,0.3f,-2f);
		formation8[3] = new Vector3(3.5f,0.3f,-4f);
		formation8[4] = new Vector3(3.5f,0.3f,4f);
		formation8[5] = new Vector3(-2f,0.3f,-4f);
		formation8[6] = new Vector3(-2f,0.3f,4f);
		formation8[7] = new Vector3(0f,0.3f,-2f);
		formation8[8] = new Vector3(0f,0.3f,2f);
		
		formation9[0] = new Vector3(5f,0.3f,2f);
		formation9[1] = new Vector3(5f,0.3f,-2f);
		formation9[2] = new Vector3(1.8f,0.3f,0f);
		formation9[3] = new Vector3(3.5f,0.3f,-4f);
		formation9[4] = new Vector3(3.5f,0.3f,4f);
		formation9[5] = new Vector3(-3f,0.3f,-4f);
		formation9[6] = new Vector3(-3f,0.3f,4f);
		formation9[7] = new Vector3(0f,0.3f,-3f);
		formation9[8] = new Vector3(0f,0.3f,3f);
		
		formation10[0] = new Vector3(5f,0.3f,2f);
		formation10[1] = new Vector3(5f,0.3f,-2f);
		formation10[2] = new Vector3(-2f,0.3f,0f);
		formation10[3] = new Vector3(3.5f,0.3f,-4f);
		formation10[4] = new Vector3(3.5f,0.3f,4f);
		formation10[5] = new Vector3(-4f,0.3f,-4f);
		formation10[6] = new Vector3(-4f,0.3f,4f);
		formation10[7] = new Vector3(1.5f,0.3f,-1.5f);
		formation10[8] = new Vector3(1.5f,0.3f,1.5f);
		
		// These are the same nine points as formation1, and formations 13, 14 and 15 likewise
		// repeat formations 3, 4 and 5. Under the uniform draw, each of those four layouts
		// therefore comes up with a chance of 2/15.
		formation11[0] = new Vector3(5f,0.3f,4f);
		formation11[1] = new Vector3(5f,0.3f,-4f);
		formation11[2] = new Vector3(2f,0.3f,3f);
		formation11[3] = new Vector3(2f,0.3f,-3f);
		formation11[4] = new Vector3(-5f,0.3f,4.5f);
		formation11[5] = new Vector3(-5f,0.3f,-4.5f);
		formation11[6] = new Vector3(-1.5f,0.3f,4f);
		formation11[7] = new Vector3(-1.5f,0.3f,-4f);
		formation11[8] = new Vector3(1.5f,0.3f,0f);
		
		formation12[0] = new Vector3(5f,0.3f,4.5f);
		formation12[1] = new Vector3(4f,0.3f,-4.5f);
		formation12[2] = new Vector3(4f,0.3f,2.5f);
		formation12[3] = new Vector3(5f,0.3f,-2.5f);
		formation12[4] = new Vector3(0f,0.3f,2f);
		formation12[5] = new Vector3(0f,0.3f,-2f);
		formation12[6] = new Vector3(-2.5f,0.3f,4f);
		formation12[7] = new Vector3(-2.5f,0.3f,-4f);
		formation12[8] = new Vector3(-4f,0.3f,-2f);
		
		formation13[0] = new Vector3(5.5f,0.3f,4.5f);
		formation13[1] = new Vector3(5.5f,0.3f,-4.5f);
		formation13[2] = new Vector3(4f,0.3f,2f);
		formation13[3] = new Vector3(4f,0.3f,-2f);
		formation13[4] = new Vector3(0f,0.3f,2f);
		formation13[5] = new Vector3(0f,0.3f,-2f);
		formation13[6] = new Vector3(-3f,0.3f,2.5f);
		formation13[7] = new Vector3(-3f,0.3f,-2f);
		formation13[8] = new Vector3(1.5f,0.3f,0f);
		
		formation14[0] = new Vector3(5.5f,0.3f,4.5f);
		formation14[1] = new Vector3(5.5f,0.3f,-4.5f);
		formation14[2] = new Vector3(4.5f,0.3f,0f);
		formation14[3] = new Vector3(2f,0.3f,-3f);
		formation14[4] = new Vector3(2f,0.3f,3f);
		formation14[5] = new Vector3(-3f,0.3f,-3f);
		formation14[6] = new Vector3(-3f,0.3f,3f);
		formation14[7] = new Vector3(0f,0.3f,-2f);
		formation14[8] =new Vector3(0f,0.3f,2f);
		
		formation15[0] = new Vector3(5.5f,0.3f,3f);
		formation15[1] = new Vector3(5.5f,0.3f,-3f);
		formation15[2] = new Vector3(3f,0.3f,0f);
		formation15[3] = new Vector3(2f,0.3f,-4f);
		formation15[4] = new Vector3(2f,0.3f,4f);
		formation15[5] = new Vector3(-4f,0.3f,-4f);
		formation15[6] = new Vector3(-4f,0.3f,4f);
		formation15[7] = new Vector3(-1f,0.3f,-1.5f);
		formation15[8] = new Vector3(-1f,0.3f,1.5f);
		
		// The order of these calls sets the index that randomindex refers to.
		Formations.Add(formation1);
		Formations.Add(formation2);
		Formations.Add(formation3);
		Formations.Add(formation4);
		Formations.Add(formation5);
		Formations.Add(formation6);
		Formations.Add(formation7);
		Formations.Add(formation8);
		Formations.Add(formation9);
		Formations.Add(formation10);
		Formations.Add(formation11);
		Formations.Add(formation12);
		Formations.Add(formation13);
		Formations.Add(formation14);
		Formations.Add(formation15);

        // FindWithTag returns only active objects, so both popups must be active when Start runs.
        popup = GameObject.FindWithTag("popup");
		instruction_popup = GameObject.FindWithTag("instructions_popup");
	}
	
	// Update is called once per frame
	void Update () 
	{

		// Runs each frame while is_scene_changed is true and show_instruction_1 is false. A
		// counter above zero is decremented and its flag raised; a counter at zero clears its
		// flag; a negative counter leaves its flag as it was. With the seeded value 1, the first
		// pass raises all four flags and takes every counter to 0, and the raised
		// show_instruction_1 stops further passes. With counter 1 already at 0, the block runs
		// every frame.
		if(is_scene_changed && !show_instruction_1)
		{
			if(PlayerPrefs.GetInt("instruction_1_to_show") > 0)
			{	
				PlayerPrefs.SetInt("instruction_1_to_show", PlayerPrefs.GetInt("instruction_1_to_show") - 1);
				show_instruction_1 = true; 
			}
			else if(PlayerPrefs.GetInt("instruction_1_to_show") == 0)
			{
				show_instruction_1 = false; 	
			}
			
			if(PlayerPrefs.GetInt("instruction_2_to_show") > 0)
			{	
				PlayerPrefs.SetInt("instruction_2_to_show", PlayerPrefs.GetInt("instruction_2_to_show") - 1);
				show_instruction_2 = true; 
			}
			else if(PlayerPrefs.GetInt("instruction_2_to_show") == 0)
			{
				show_instruction_2 = false; 
			}
			
			if(PlayerPrefs.GetInt("instruction_3_to_show") > 0)
			{	
				PlayerPrefs.SetInt("instruction_3_to_show", PlayerPrefs.GetInt("instruction_3_to_show") - 1);
				show_instruction_3 = true; 
			}
			else if(PlayerPrefs.GetInt("instruction_3_to_show") == 0)
			{
				show_instruction_3 = false; 
			}
			
			if(PlayerPrefs.GetInt("instruction_4_to_show") > 0)
			{	
				PlayerPrefs.SetInt("instruction_4_to_show", PlayerPrefs.GetInt("instruction_4_to_show") - 1);
				show_instruction_4 = true; 
			}
			else if(PlayerPrefs.GetInt("instruction_4_to_show") == 0)
			{
				show_instruction_4 = false; 
			}
			// Holds the clock until play starts. The music check below still unpauses the music
			// while is_scene_changed is true.
			paused_by_button = true;
		}
		
		// Once play has started, this shows instruction screen 1 every frame, reloading its
		// material and disabling MoveCube.cube, the user's SetUser and MoveCube, and all eleven
		// radar scripts. When the first touch ends, the screen is hidden, paused_by_button is
		// cleared and the same components are enabled again.
		if(show_instruction_1 &&  !is_scene_changed)
		{
			paused_by_button = true;
			instruction_popup.GetComponent<Renderer>().material = Resources.Load("Instructions-Screen-1", typeof(Material)) as Material;
			instruction_popup.transform.position = new Vector3(0f,1f,0.5f);
			// To stop all moves
			MoveCube.cube.GetComponent<MoveCube>().enabled = false;
			MoveCube.user.GetComponent<SetUser>().enabled = false;
			MoveCube.user.GetComponent<MoveCube>().enabled = false;
			radar1_script.radar1.GetComponent<radar1_script>().enabled = false;
			radar2_script.radar2.GetComponent<radar2_script>().enabled = false;
			radar3_script.radar3.GetComponent<radar3_script>().enabled = false;
			radar4_script.radar4.GetComponent<radar4_script>().enabled = false;
			radar5_script.radar5.GetComponent<radar5_script>().enabled = false;
			radar6_script.radar6.GetComponent<radar6_script>().enabled = false;
			radar7_script.radar7.GetComponent<radar7_script>().enabled = false;
			radar8_script.radar8.GetComponent<radar8_script>().enabled = false;
			radar9_script.radar9.GetComponent<radar9_script>().enabled = false;
			radar10_script.radar10.GetComponent<radar10_script>().enabled = false;
			radar11_script.radar11.GetComponent<radar11_script>().enabled = false;
			
			// Only touch 0 is checked, and only in the frame it ends, so the screen closes when
			// the finger is lifted.
			if(Input.touchCount > 0)
			{
				if(Input.GetTouch(0).phase == TouchPhase.Ended)
				{
					instruction_popup.transform.position = new Vector3(0f,-1f,0.5f);
					show_instruction_1 = false;
					paused_by_button = false;
					MoveCube.cube.GetComponent<MoveCube>().enabled = true;
					MoveCube.user.GetComponent<SetUser>().enabled = true;
					MoveCube.user.GetComponent<MoveCube>().enabled = true;
					radar1_script.radar1.GetComponent<radar1_script>().enabled = true;
					radar2_script.radar2.GetComponent<radar2_script>().enabled = true;
					radar3_script.radar3.GetComponent<radar3_script>().enabled = true;
					radar4_script.radar4.GetComponent<radar4_script>().enabled = true;
					radar5_script.radar5.GetComponent<radar5_script>().enabled = true;
					radar6_script.radar6.GetComponent<radar6_script>().enabled = true;
					radar7_script.radar7.GetComponent<radar7_script>().enabled = true;
					radar8_script.radar8.GetComponent<radar8_script>().enabled = true;
					radar9_script.radar9.GetComponent<radar9_script>().enabled = true;
					radar10_script.radar10.GetComponent<radar10_script>().enabled = true;
					radar11_script.radar11.GetComponent<radar11_script>().enabled = true;
				}
			}
		}
		
        // After play starts, a resettingcount of 30 or more is zeroed here every frame. The later
        // checks therefore see a value below 30 whenever is_scene_changed is false, so the >= 100
        // check further down can only fire while is_scene_changed is true.
        if (!is_scene_changed && resettingcount >= 30)
        {
        	applied_formation = false;
            resettingcount = 0;
        }
        
        // Any other gamestatus value leaves statustoshow as it was.
        if(gamestatus == "1st Half")
        {
        	statustoshow = "1st";
        }
        else if (gamestatus == "2nd Half")
        {
        	statustoshow = "2nd";
        }
        
        // The pause is applied first and then undone in the same frame if play has not started or
        // any instruction flag is up. The music therefore stops only for a paused_by_button that
        // has none of those set.
        if(paused_by_button && backgroundmusic.isPlaying)
        {
             backgroundmusic.Pause();
        }
        
        if((paused_by_button && is_scene_changed) || (paused_by_button && show_instruction_1) 
          || (paused_by_button && show_instruction_2) || (paused_by_button && show_instruction_3) || (paused_by_button && show_instruction_4))
        {
             backgroundmusic.UnPause();
        }
		 
		// The clock steps by a fixed 0.02 per frame, not by frame time, so how fast it runs
		// follows the frame rate.
		if (!paused && !paused_by_button) 
		{
			elapsedtime -= 0.02f;
		}

        // The N format keeps two decimals, so this round trip removes the drift from repeated
        // subtraction; for example, 179.98000001 becomes 179.98. The exact tests against 0 and
        // against timer - 0.5 below depend on it.
        elapsedtime = float.Parse(elapsedtime.ToString("N"));
        
        // The first half uses <= 0. Once gamestatus turns to 2nd Half, this test no longer
        // matches.
        if(elapsedtime <= 0 && gamestatus == "1st Half")
        {
        	select_material = "halfover";
        }
        
        // An exact match on 0 is followed by one more step to -0.02, so this test matches only
        // once. showpopupmessage then sets paused, which stops the clock there.
        if (elapsedtime == 0 && gamestatus == "2nd Half")
        {
        	select_material = "timeup";
        	elapsedtime -= 0.02f;
        }

        // Example: an elapsedtime of 119.7 gives minutes of floor(1.995) = 01, and 119.7 % 60 =
        // 59.7 rounds to 60. The clamp turns that into 59, so the clock reads 01 : 59 and not 01 :
        // 60.
        minutes = Mathf.Floor(elapsedtime / 60).ToString("00");
        int seconds_int = Mathf.RoundToInt(elapsedtime % 60);
        if (seconds_int == 60)
        {
            seconds_int -= 1;
        }
        seconds = seconds_int.ToString("00");

        // With the default timer, elapsedtime is exactly 179.5 after 25 unpaused frames, and
        // Players is filled here. ApplyFormations indexes Players[0] to Players[8], so it needs at
        // least nine entries added here before it runs.
        if (elapsedtime == timer - 0.5f)
        {
            foreach (GameObject player in radar1_script.Players)
            {
                if (player.tag != "player1" && player.tag != "player8")
                {
                    Players.Add(player);
                }
            }
        }

        // Each event branch below runs every frame while select_material holds its value.
        // showpopupmessage plays the sound and sets paused only on the first of those frames.
        if (select_material == "userscoredgoal")
        {
            popup.GetComponent<Renderer>().material = usergoal;
            show_big_score = true;
            showpopupmessage();
        }
        if (select_material == "opponentscoredgaol")
        {
            popup.GetComponent<Renderer>().material = opponentgoal;
            show_big_score = true;
            showpopupmessage();
        }
        // Half time gives the ball to the goal end, clears the user's possession and restarts the
        // clock under 2nd Half. select_material stays halfover until the popup is tapped, so this
        // repeats each frame and holds elapsedtime at timer. The goal-end flag also makes
        // ApplyFormations run below.
        if (select_material == "halfover")
        {
            popup.GetComponent<Renderer>().material = halfover;
            MoveGoalends.goalendhasball = true;
            MoveCube.userhasball = false;
            // The opponents' possession ends too, as when the user takes the ball in SetUser.
            Hitbyplayer1_script.hasball = false;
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
            collidercount = 0;
            showpopupmessage();
            elapsedtime = timer;
            gamestatus = "2nd Half";
            halfcount = 1;
        }
        // The header is hidden here, and the result is chosen when this popup is tapped.
        if (select_material == "timeup")
        {
            Score_Panel_Text.enabled = false;
            Time_Panel_Text.enabled = false;
            popup.GetComponent<Renderer>().material = timeup;
            showpopupmessage();
            MoveCube.userhasball = false;
        }
        if(select_material == "foul")
        {
        	popup.GetComponent<Renderer>().material = foul;
            showpopupmessage();
        }
        // win, loose and tie set paused before calling showpopupmessage, so its sound and SetUser
        // steps are skipped. Their sounds are played when the time-up popup is tapped instead.
        if (select_material == "win")
        {
        	paused = true;
            popup.GetComponent<Renderer>().material = win;
            showpopupmessage();
        }
        if (select_material == "loose")
        {
        	paused = true;
            popup.GetComponent<Renderer>().material = loose;
            showpopupmessage();
        }
        if (select_material == "tie")
        {
        	paused = true;
            popup.GetComponent<Renderer>().material = tied;
            showpopupmessage();
        }
        // After the result is chosen, halfcount is 2 and a touch that ends loads the MainMenu
        // scene. This check runs before the tap handling below, and the tap that dismisses the
        // time-up popup sets halfcount to 2 only after it, so going back takes a second tap.
        if(halfcount == 2 && !popup_disabled && Input.touchCount > 0)
        { 
        	if(Input.GetTouch(0).phase == TouchPhase.Ended)
        	{
        		Application.LoadLevel("MainMenu");
        	}
        }

        if (popup_isshown)
        {
			if(select_material == "foul")
			{
				if(Input.touchCount > 0)
				{
					if(Input.GetTouch(0).phase == TouchPhase.Ended)
					{
						// The touch's screen position becomes a Vector3 with z of 0. Touches whose
						// world point has x of 9 or more, or z of 5.7 or more, do not dismiss the
						// popup.
						Vector3 touchposition = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
						if(touchposition.x < 9f && touchposition.z < 5.7f && !pausemenushown)
						{
							// A foul dismissal leaves show_big_score and Score as they were, and
							// it turns MoveCube.cube and MoveCube.user active again.
							popup.transform.position = new Vector3(0f,-1f,0.5f); 
							popup_disabled = true;
							othermusic.Stop();
							Score_Panel_Text.enabled = true;
							Time_Panel_Text.enabled = true;
							popup_isshown = false;
							// The threshold here is lower than the per-frame 30, so a foul tap
							// clears applied_formation for any count from 11 to 29.
							if (resettingcount >= 11)
							{
							   	applied_formation = false;
								resettingcount = 0;
							}
							MoveCube.cube.SetActive(true);
							MoveCube.user.SetActive(true);
						}
					}
				}
			}
			else if (!(select_material == "foul"))
			{
				if(Input.touchCount > 0)
				{
					if(Input.GetTouch(0).phase == TouchPhase.Ended)
					{
						Vector3 touchposition = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
						if(touchposition.x < 9f && touchposition.z < 5.7f && !pausemenushown)
						{
							popup.transform.position = new Vector3(0f,-1f,0.5f);
							popup_disabled = true;
							othermusic.Stop();
							Score_Panel_Text.enabled = true;
							Time_Panel_Text.enabled = true;
							show_big_score = false;
							Score.enabled = false;
							MoveCube.ispopuphide = true;
							popup_isshown = false;
							// A time-up tap does not end the popup. It lowers popup_disabled so
							// the dismissal block is skipped, raises popup_isshown again, hides
							// the header and sets select_material by comparing the scores, with
							// halfcount at 2. For example, 2 - 1 gives win with On_Goal_Scored,
							// and 1 - 1 gives tie. The popup was moved to y = -1 above, and the
							// win, loose or tie branch moves it back to y = 1 on the next frame.
							if(select_material == "timeup")
				        	{
				            	popup_disabled = false;
				            	Score_Panel_Text.enabled = false;
								Time_Panel_Text.enabled = false;
				            	popup_isshown = true;
				            	if (userscore > opponentscore)
				            	{
				            		halfcount = 2;
				                	select_material = "win";
				                	othermusic.PlayOneShot((AudioClip)Resources.Load("On_Goal_Scored"));	
				            	}
				            	else if( userscore < opponentscore)
				            	{
				            		halfcount = 2;
				                	select_material = "loose";
				               	 	othermusic.PlayOneShot((AudioClip)Resources.Load("Goal_Missed"));
				            	}
				            	else
				            	{
				            		halfcount =2;
				                	select_material = "tie";
				                	othermusic.PlayOneShot((AudioClip)Resources.Load("Goal_Missed"));
				            	}
				        	}
				        }
				    }
				}
			}
		}

		// Runs in the same frame as a dismissal. Reset acts only when all eleven radar scripts
		// report selected, but the steps after it always run: they clear the MoveCube speed and
		// counter statics and the kick, empty select_material, and let the clock run again unless
		// paused_by_button is set.
		if (popup_disabled)
		{
			Reset();
			popup_disabled = false;
			// Cleared so that the next stoppage turns the teammates toward their new slots.
			rotated = false;
			MoveCube.atleft = true;
			MoveCube.atright = false;
			MoveCube.previousvaule = 0;
			MoveCube.totalcount = 0;
			MoveCube.xspeed = 0f;
	        MoveCube.yspeed = 0f;
	        MoveCube.xnewspeed = 0f;
	        MoveCube.ynewspeed = 0f;
			select_material = string.Empty;
			
			if (resettingcount >= 100)
            {
                applied_formation = false;
                resettingcount = 0;
            }
			paused  = false;
			cankick = true;
			SetUser.kick = false;
		}

        // While either goal end holds the ball, ApplyFormations is called every frame. Reset
        // clears both flags, which stops these calls.
        if (MoveGoalends.goalendhasball || MoveGoalends.oppgaolendhasball)
        {
            ApplyFormations();
        }

        // When not paused by the button, the music is resumed. If PauseGame.isclicked is set while
        // a goal end has the ball, popup_isshown is raised and pausemenushown cleared, so the
        // popup tap handling takes touches again on the next frame.
        if(!paused_by_button)
        { 
        	if(!backgroundmusic.isPlaying)
        	{
        		backgroundmusic.UnPause();
        	}
        	if(PauseGame.isclicked)
        	{
        		if (MoveGoalends.goalendhasball || MoveGoalends.oppgaolendhasball)
        		{
        			 popup_isshown = true;
        			 pausemenushown  = false;
        		}
        	}
        }
 	}
	
	/// <summary>
	/// Every call shows the popup and arms tap handling. The !paused block runs only on the first
	/// call for an event, so it pauses the clock, plays the sound chosen by select_material, marks
	/// a goal with applyformation and disables the user's SetUser, which Reset enables again.
	/// Events that set paused before calling skip all of that.
	/// </summary>
	void showpopupmessage()
	{
		cankick = false;
        popup.transform.position = new Vector3(0f,1f,0.5f);
        popup_isshown = true;
        if(!paused)
        {
			paused = true;
			if(select_material == "foul")
				othermusic.PlayOneShot((AudioClip)Resources.Load("Foul_Whistle"));
	        else if(select_material == "userscoredgoal")
	        {
	        	othermusic.PlayOneShot((AudioClip)Resources.Load("On_Goal_Scored"));
	        	applyformation = true;
	        }
	        else if(select_material == "opponentscoredgaol")
	        {
	        	othermusic.PlayOneShot((AudioClip)Resources.Load("Goal_Missed"));
	        	applyformation = true;
	        }
	        else if(select_material == "halfover" || select_material == "timeup")
	        	othermusic.PlayOneShot((AudioClip)Resources.Load("Start_Game_Whistle"));
	        	
	        MoveCube.user.GetComponent<SetUser>().enabled = false;
        }
	}

	/// <summary>
	/// Returns play to the centre, but only when all eleven radar scripts report selected.
	/// MoveCube.cube goes to (0, 0.3, 0), and the user goes 0.65 to its negative-x side, faces (90,
	/// 90, 0) and takes possession. The goal-end, kick and selection flags are cleared so the next
	/// stoppage draws a new formation. The empty catch swallows any exception and leaves the steps
	/// after it undone.
	/// </summary>
	void Reset()
	{
        if (radar1_script.selected && radar2_script.selected && radar3_script.selected && radar4_script.selected && radar5_script.selected && radar6_script.selected && radar7_script.selected && radar8_script.selected && radar9_script.selected && radar10_script.selected && radar11_script.selected)
		{
			try
			{
			MoveCube.cube.GetComponent<MoveCube>().enabled = true;
			MoveCube.cube.transform.position = new Vector3 (0f, 0.3f, 0f);
			MoveCube.user.GetComponent<MoveCube>().enabled = true;
			MoveCube.user.GetComponent<SetUser>().enabled = true;
			MoveCube.user.transform.position = new Vector3 (MoveCube.cube.transform.position.x-0.65f,
				MoveCube.cube.transform.position.y,
				MoveCube.cube.transform.position.z);
			MoveCube.currentposition = MoveCube.user.transform.position;
			MoveCube.user.transform.eulerAngles = new Vector3 (90f, 90f, 0f);
			MoveCube.userhasball = true;

			MoveGoalends.goalendhasball = false;
			MoveGoalends.oppgaolendhasball = false;
			SetUser.kick = false;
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
			selected = false;
			}
			catch
			{}
		}
	}
	/// <summary>
	/// Called every frame while a goal end holds the ball. The first call of a stoppage draws a
	/// formation and turns the teammates toward it. Each call then checks the scores for a new
	/// goal, steps every teammate not yet on its slot toward it, and counts the ones that have
	/// arrived.
	/// </summary>
	void ApplyFormations()
    {
        if (!selected)
        {
            // The int overload excludes its upper bound, giving 0 to 14.
            randomindex = Random.Range(0, Formations.Count);
            // Vector3 is a struct, so CopyTo copies values and the entry in Formations stays
            // unchanged.
            Formations[randomindex].CopyTo(randomlyselected_formation, 0);
            selected = true;
        }
        if (!rotated)
        {
            rotate();
            rotated = true;
        }

        // Goal detection sits here, so a goal popup is raised only while a goal end holds the
        // ball. If both scores rose in the same frame, the opponent popup is chosen because it is
        // set last.
        if (userscore > previous_userscore)
        {
            previous_userscore = userscore;
            select_material = "userscoredgoal";
        }
        if (opponentscore > previous_opponenetscore)
        {
            previous_opponenetscore = opponentscore;
            select_material = "opponentscoredgaol";
        }

        // MoveTowards moves at most Player_movement_speed per call and returns the target once
        // closer than that, so each player lands exactly on its slot. For example, with a step of
        // 0.06, a player 3 units away arrives after 50 frames.
        if (Players[0].transform.position != randomlyselected_formation[0])
        {
            Players[0].transform.position = Vector3.MoveTowards(Players[0].transform.position, randomlyselected_formation[0], Player_movement_speed);
            // Every PlayerController.interval frames the walking material flips between move1 and
            // move2, and players_select_material records which one is on.
            if(Time.frameCount % PlayerController.interval == 0)
            {
	        	// For slots 0 and 1, the material goes to radar2_script.player2 and
	        	// radar3_script.player3, not to Players[0] and Players[1].
	        	if(players_select_material[0] == "move1")
	        	{
	        		radar2_script.player2.GetComponent<Renderer>().material = PlayerController.move2;
	        		players_select_material[0] = "move2";
	        	}
	        	else if(players_select_material[0] == "move2")
	        	{
	        		radar2_script.player2.GetComponent<Renderer>().material = PlayerController.move1;
	        		players_select_material[0] = "move1";
	        	}
	        }
        }

        if (Players[1].transform.position != randomlyselected_formation[1])
        {
            Players[1].transform.position = Vector3.MoveTowards(Players[1].transform.position, randomlyselected_formation[1], Player_movement_speed);
            if(Time.frameCount % PlayerController.interval == 0)
            {
	        	if(players_select_material[1] == "move1")
	        	{
	        		radar3_script.player3.GetComponent<Renderer>().material = PlayerController.move2;
	        		players_select_material[1] = "move2";
	        	}
	        	else if(players_select_material[1] == "move2")
	        	{
	        		radar3_script.player3.GetComponent<Renderer>().material = PlayerController.move1;
	        		players_select_material[1] = "move1";
	        	}
	        }
        }

        if (Players[2].transform.position != randomlyselected_formation[2])
        {
            Players[2].transform.position = Vector3.MoveTowards(Players[2].transform.position, randomlyselected_formation[2], Player_movement_speed);
            if(Time.frameCount % PlayerController.interval == 0)
            {
	        	if(players_select_material[2] == "move1")
	        	{
	        		Players[2].GetComponent<Renderer>().material = PlayerController.move2;
	        		players_select_material[2] = "move2";
	        	}
	        	else if(players_select_material[2] == "move2")
	        	{
	        		Players[2].GetComponent<Renderer>().material = PlayerController.move1;
	        		players_select_material[2] = "move1";
	        	}
	        }
        }

        if (Players[3].transform.position != randomlyselected_formation[3])
        {
            Players[3].transform.position = Vector3.MoveTowards(Players[3].transform.position, randomlyselected_formation[3], Player_movement_speed);
            if(Time.frameCount % PlayerController.interval == 0)
            {
	        	if(players_select_material[3] == "move1")
	        	{
	        		Players[3].GetComponent<Renderer>().material = PlayerController.move2;
	        		players_select_material[3] = "move2";
	        	}
	        	else if(players_select_material[3] == "move2")
	        	{
	        		Players[3].GetComponent<Renderer>().material = PlayerController.move1;
	        		players_select_material[3] = "move1";
	        	}
	        }
        }

        if (Players[4].transform.position != randomlyselected_formation[4])
        {
            Players[4].transform.position = Vector3.MoveTowards(Players[4].transform.position, randomlyselected_formation[4], Player_movement_speed);
            if(Time.frameCount % PlayerController.interval == 0)
            {
	        	if(players_select_material[4] == "move1")
	        	{
	        		Players[4].GetComponent<Renderer>().material = PlayerController.move2;
	        		players_select_material[4] = "move2";
	        	}
	        	else if(players_select_material[4] == "move2")
	        	{
	        		Players[4].GetComponent<Renderer>().material = PlayerController.move1;
	        		players_select_material[4] = "move1";
	        	}
	        }
        }

        if (Players[5].transform.position != randomlyselected_formation[5])
        {
            Players[5].transform.position = Vector3.MoveTowards(Players[5].transform.position, randomlyselected_formation[5], Player_movement_speed);
            if(Time.frameCount % PlayerController.interval == 0)
            {
	        	if(players_select_material[5] == "move1")
	        	{
	        		Players[5].GetComponent<Renderer>().material = PlayerController.move2;
	        		players_select_material[5] = "move2";
	        	}
	        	else if(players_select_material[5] == "move2")
	        	{
	        		Players[5].GetComponent<Renderer>().material = PlayerController.move1;
	        		players_select_material[5] = "move1";
	        	}
	        }
        }

        if (Players[6].transform.position != randomlyselected_formation[6])
        {
            Players[6].transform.position = Vector3.MoveTowards(Players[6].transform.position, randomlyselected_formation[6], Player_movement_speed);
            if(Time.frameCount % PlayerController.interval == 0)
            {
	        	if(players_select_material[6] == "move1")
	        	{
	        		Players[6].GetComponent<Renderer>().material = PlayerController.move2;
	        		players_select_material[6] = "move2";
	        	}
	        	else if(players_select_material[6] == "move2")
	        	{
	        		Players[6].GetComponent<Renderer>().material = PlayerController.move1;
	        		players_select_material[6] = "move1";
	        	}
	        }
        }

        if (Players[7].transform.position != randomlyselected_formation[7])
        {
            Players[7].transform.position = Vector3.MoveTowards(Players[7].transform.position, randomlyselected_formation[7], Player_movement_speed);
            if(Time.frameCount % PlayerController.interval == 0)
            {
	        	if(players_select_material[7] == "move1")
	        	{
	        		Players[7].GetComponent<Renderer>().material = PlayerController.move2;
	        		players_select_material[7] = "move2";
	        	}
	        	else if(players_select_material[7] == "move2")
	        	{
	        		Players[7].GetComponent<Renderer>().material = PlayerController.move1;
	        		players_select_material[7] = "move1";
	        	}
	        }
        }

        if (Players[8].transform.position != randomlyselected_formation[8])
        {
            Players[8].transform.position = Vector3.MoveTowards(Players[8].transform.position, randomlyselected_formation[8], Player_movement_speed);
            if(Time.frameCount % PlayerController.interval == 0)
            {
	        	if(players_select_material[8] == "move1")
	        	{
	        		Players[8].GetComponent<Renderer>().material = PlayerController.move2;
	        		players_select_material[8] = "move2";
	        	}
	        	else if(players_select_material[8] == "move2")
	        	{
	        		Players[8].GetComponent<Renderer>().material = PlayerController.move1;
	        		players_select_material[8] = "move1";
	        	}
	        }
        }
        // Players that have arrived get the still material. If Players holds more than nine
        // entries, the out-of-range index into randomlyselected_formation throws and the empty
        // catch skips that entry, so count never exceeds nine.
        int count = 0;
        for (int i = 0; i < Players.Count; i++)
        {
            try
            {
                if (Players[i].transform.position == randomlyselected_formation[i])
                {
                    count++;
                    Players[i].GetComponent<Renderer>().material = PlayerController.still;
                }
            }
            catch
            { }
        }

        // The slot-to-radar mapping skips radar1 and radar8, matching the player1 and player8 tags
        // left out of Players. This block runs again on each later call while a goal end still
        // holds the ball.
        if (count == 9)
        {
			radar2_script.default_position = randomlyselected_formation[0];
			radar3_script.default_position = randomlyselected_formation[1];
			radar4_script.default_position = randomlyselected_formation[2];
			radar5_script.default_position = randomlyselected_formation[3];
			radar6_script.default_position = randomlyselected_formation[4];
			radar7_script.default_position = randomlyselected_formation[5];
			radar9_script.default_position = randomlyselected_formation[6];
			radar10_script.default_position = randomlyselected_formation[7];
			radar11_script.default_position = randomlyselected_formation[8];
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
          
            applyformation = false;
            applied_formation = true;
        }
    }
	
	/// <summary>
	/// Turns each teammate that is not yet on its slot to face the slot; players already in place
	/// keep their heading. The position check also keeps rotatetowards from being given a zero
	/// direction.
	/// </summary>
	void rotate()
    {
        if (Players[0].transform.position != randomlyselected_formation[0])
        {
            rotatetowards(randomlyselected_formation[0], Players[0]);
        }

        if (Players[1].transform.position != randomlyselected_formation[1])
        {
            rotatetowards(randomlyselected_formation[1], Players[1]);
        }

        if (Players[2].transform.position != randomlyselected_formation[2])
        {
            rotatetowards(randomlyselected_formation[2], Players[2]);
        }

        if (Players[3].transform.position != randomlyselected_formation[3])
        {
            rotatetowards(randomlyselected_formation[3], Players[3]);
        }

        if (Players[4].transform.position != randomlyselected_formation[4])
        {
            rotatetowards(randomlyselected_formation[4], Players[4]);
        }

        if (Players[5].transform.position != randomlyselected_formation[5])
        {
            rotatetowards(randomlyselected_formation[5], Players[5]);
        }

        if (Players[6].transform.position != randomlyselected_formation[6])
        {
            rotatetowards(randomlyselected_formation[6], Players[6]);
        }

        if (Players[7].transform.position != randomlyselected_formation[7])
        {
            rotatetowards(randomlyselected_formation[7], Players[7]);
        }

        if (Players[8].transform.position != randomlyselected_formation[8])
        {
            rotatetowards(randomlyselected_formation[8], Players[8]);
        }
    }

    /// <summary>
    /// OnGUI can run several times per frame, so it only writes text from state that Update has
    /// computed. Before play starts the clock text is the fixed 3 : 00, and after that it shows
    /// minutes : seconds followed by 1st or 2nd.
    /// </summary>
    void OnGUI()
    {	
        Score_Panel_Text.text = SetDifficultyLevel.userteam + "   " + userscore + " - " + opponentscore + "   "+opponent_team;

        if(is_scene_changed)
        {
        	Time_Panel_Text.text = "  3 : 00    "+statustoshow;
        }
        else if (!is_scene_changed)
        {
        	Time_Panel_Text.text = minutes +" : "+ seconds+"    "+statustoshow;
        }
        
        // The large Score text appears for results and, through show_big_score, for goals, where
        // it adds the time left. A tap on any popup other than a foul hides it again.
        if(select_material == "win" || select_material == "loose" || select_material == "tie")
        {
        	Score.enabled = true;
        	Score.text = "  " + SetDifficultyLevel.userteam + "  " + userscore + " - " + opponentscore + "  "+ opponent_team;
        }
        
        if (show_big_score)
        {
        	Score.enabled = true;
        	Score.text =  "  " + SetDifficultyLevel.userteam + "  " + userscore + " - " + opponentscore + "  "+ opponent_team + "\n Time Left : " + minutes +" : "+ seconds +" ";
        }
	}
	
    /// <summary>
    /// Keeping only the y and w parts of the look rotation drops pitch and roll and leaves the
    /// heading about the vertical axis. x is then fixed at 90, the same tilt Reset gives the user.
    /// Example: a slot straight along +x gives a look rotation of (0, 0.707, 0, 0.707), which is
    /// heading 90, so the angles become (90, 90, 0).
    /// </summary>
    void rotatetowards(Vector3 point, GameObject rotatingobject)
    {
        var target_rotation = Quaternion.LookRotation((point - rotatingobject.transform.position).normalized);
        var rotation = new Quaternion(0f, target_rotation.y, 0f, target_rotation.w);
        rotatingobject.transform.eulerAngles = new Vector3(90, rotation.eulerAngles.y, 0f);
    }
}
