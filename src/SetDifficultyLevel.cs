/*
 * Holds the difficulty presets and the user's team name for the menu. Start builds three
 * nine-value lists for easy, normal and hard and clears the level flags. Each level button
 * resolves the team name from the saved "username" preference, the typed text or the fallback
 * "User". It then sets only its own level flag and marks the eleven player scripts, MoveCube and
 * SetUser as not having applied settings. On_end_edit saves typed names, and checkkey shows a
 * saved name in the input field.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SetDifficultyLevel : MonoBehaviour {

    /// <summary>
    /// Static so other scripts can read the preset that matches whichever level flag is set.
    /// </summary>
    public static List<float> VariablesSettingsforeasylevel;
    public static List<float> VariablesSettingsfornormallevel;
    public static List<float> VariablesSettingsforhardlevel;
    public static bool seteasylevel;
    public static bool setnormallevel;
    public static bool sethardlevel;

    public static string userteam;

    public Text userteamfield;
    public InputField input;
    
	// Use this for initialization
	void Start () {
        // All three flags start false, so no level is chosen until a button calls one of the Load
        // methods.
        seteasylevel = false;
        setnormallevel = false;
        sethardlevel = false;
        VariablesSettingsforeasylevel = new List<float>();
        VariablesSettingsfornormallevel = new List<float>();
        VariablesSettingsforhardlevel = new List<float>();

        // Each list gets nine values in a fixed order, and the same position holds that setting in
        // every level; the first entry, for example, is 4.5, 5.5 and 6.5 for easy, normal and
        // hard.
        VariablesSettingsforeasylevel.Add(4.5f);
        VariablesSettingsforeasylevel.Add(6f);
        VariablesSettingsforeasylevel.Add(0.5f);
        VariablesSettingsforeasylevel.Add(0.02f);
        VariablesSettingsforeasylevel.Add(1f);
        VariablesSettingsforeasylevel.Add(0.5f);
        VariablesSettingsforeasylevel.Add(0.4f);
        VariablesSettingsforeasylevel.Add(0.5f);
        VariablesSettingsforeasylevel.Add(0.12f);
        
        VariablesSettingsfornormallevel.Add(5.5f);
        VariablesSettingsfornormallevel.Add(7f);
        VariablesSettingsfornormallevel.Add(1f);
        VariablesSettingsfornormallevel.Add(0.02f);
        VariablesSettingsfornormallevel.Add(1f);
        VariablesSettingsfornormallevel.Add(0.4f);
        VariablesSettingsfornormallevel.Add(0.6f);
        VariablesSettingsfornormallevel.Add(0.5f);
        VariablesSettingsfornormallevel.Add(0.17f);
        
        VariablesSettingsforhardlevel.Add(6.5f);
        VariablesSettingsforhardlevel.Add(8f);
        VariablesSettingsforhardlevel.Add(1.5f);
        VariablesSettingsforhardlevel.Add(0.03f);
        VariablesSettingsforhardlevel.Add(0.5f);
        VariablesSettingsforhardlevel.Add(0.5f);
        VariablesSettingsforhardlevel.Add(0.9f);
        VariablesSettingsforhardlevel.Add(0.5f);
        VariablesSettingsforhardlevel.Add(0.22f);
        
        
        
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// A saved username takes priority over whatever is typed, so the text field matters only when
    /// no name has been stored.
    /// </summary>
    public void LoadeasyLevel()
    {


        if (PlayerPrefs.HasKey("username"))
        {

            userteam = PlayerPrefs.GetString("username");
        }

        else if (!PlayerPrefs.HasKey("username"))
        {

            // An empty field falls back to "User"; typed text is stored upper-cased, so "spain"
            // becomes "SPAIN".
            if (userteamfield.text == string.Empty)
            {
                userteam = "User";
            }

            else if (userteamfield.text != string.Empty)
            {
                userteam = userteamfield.text.ToUpper();
            }

        }


        
        // Exactly one level flag is left true, so selecting another level replaces the previous
        // choice.
        seteasylevel = true;
        setnormallevel = false;
        sethardlevel = false;
        // Clearing settings_set on all eleven player scripts plus MoveCube and SetUser flags each
        // of them as not yet having applied settings for the new level.
        radar1_script.settings_set = false;
        radar2_script.settings_set = false;
        radar3_script.settings_set = false;
        radar4_script.settings_set = false;
        radar5_script.settings_set = false;
        radar6_script.settings_set = false;
        radar7_script.settings_set = false;
        radar8_script.settings_set = false;
        radar9_script.settings_set = false;
        radar10_script.settings_set = false;
        radar11_script.settings_set = false;
        MoveCube.settings_set = false;
        SetUser.settings_set = false;

    }

    /// <summary>
    /// Same name resolution and reset as LoadeasyLevel, but it sets the normal flag.
    /// </summary>
    public void LoadnormalLevel()
    {


        if (PlayerPrefs.HasKey("username"))
        {

            userteam = PlayerPrefs.GetString("username");
        }



        else if (!PlayerPrefs.HasKey("username"))
        {

            if (userteamfield.text == string.Empty)
            {
                userteam = "User";
            }

            else if (userteamfield.text != string.Empty)
            {
                userteam = userteamfield.text.ToUpper();
            }



        }



        setnormallevel = true;
        seteasylevel = false;
        sethardlevel = false;
        radar1_script.settings_set = false;
        radar2_script.settings_set = false;
        radar3_script.settings_set = false;
        radar4_script.settings_set = false;
        radar5_script.settings_set = false;
        radar6_script.settings_set = false;
        radar7_script.settings_set = false;
        radar8_script.settings_set = false;
        radar9_script.settings_set = false;
        radar10_script.settings_set = false;
        radar11_script.settings_set = false;
        MoveCube.settings_set = false;
        SetUser.settings_set = false;
    }

    /// <summary>
    /// Same name resolution and reset as LoadeasyLevel, but it sets the hard flag.
    /// </summary>
    public void LoadhardLevel()
    {


        if (PlayerPrefs.HasKey("username"))
        {

            userteam = PlayerPrefs.GetString("username");
        }



        else if (!PlayerPrefs.HasKey("username"))
        {

            if (userteamfield.text == string.Empty)
            {
                userteam = "User";
            }

            else if (userteamfield.text != string.Empty)
            {
                userteam = userteamfield.text.ToUpper();
            }



        }

        sethardlevel = true;
        seteasylevel = false;
        setnormallevel = false;
        radar1_script.settings_set = false;
        radar2_script.settings_set = false;
        radar3_script.settings_set = false;
        radar4_script.settings_set = false;
        radar5_script.settings_set = false;
        radar6_script.settings_set = false;
        radar7_script.settings_set = false;
        radar8_script.settings_set = false;
        radar9_script.settings_set = false;
        radar10_script.settings_set = false;
        radar11_script.settings_set = false;
        MoveCube.settings_set = false;
        SetUser.settings_set = false;
    }
    /// <summary>
    /// Saves the typed name in upper case; an empty field leaves any previously saved name
    /// untouched.
    /// </summary>
    public void On_end_edit()
    {

        if (userteamfield.text != string.Empty)
        {
            PlayerPrefs.SetString("username", userteamfield.text.ToUpper());
        }



    }
    /// <summary>
    /// Shows a saved name in the input field, its text component and the label, and sets userteam;
    /// without a saved key nothing changes.
    /// </summary>
    public void checkkey()
    {
        if (PlayerPrefs.HasKey("username"))
        {
            userteam = PlayerPrefs.GetString("username");
            input.text = userteam;
            input.textComponent.text = userteam;
            userteamfield.text = userteam;
        }
    }
}
