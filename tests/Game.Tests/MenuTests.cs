/*
 * Presses menu, settings and calibration buttons through Play's runner and checks what they save
 * in PlayerPrefs, what they set in static fields and what they show, including the level tables
 * and the values the sliders give.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void TypedNameIsSavedUpperCasedAndShownOnTheScorePanel()
    {
        Play play = new Play();
        // On_end_edit saves the typed name upper-cased as username, and the match's score panel
        // starts with that name.
        play.Run("type Name messi\npress Menu.On_end_edit\npress Menu.LoadnormalLevel\npress Play.LoadGameScene\nrun 3");
        Assert.Equal("MESSI", PlayerPrefs.GetString("username"));
        Assert.Contains("text ScorePanel: MESSI   0 - 0   ", play.Run("show"));
    }

    [Fact]
    public void SavedNameWinsOverTheFieldAndAnEmptyFieldWithoutOneIsUser()
    {
        Play play = new Play();
        // An empty field with no saved username gives the team name User.
        play.Run("type Name \npress Menu.LoadeasyLevel");
        Assert.Equal("User", SetDifficultyLevel.userteam);
        // pele is saved; the empty edit that follows keeps the saved PELE, and zico, typed but
        // never ended, loses to the saved name.
        play.Run("type Name pele\npress Menu.On_end_edit\ntype Name \npress Menu.On_end_edit\ntype Name zico\npress Menu.LoadeasyLevel");
        Assert.Equal("PELE", SetDifficultyLevel.userteam);
        // checkkey copies the saved name into an empty field.
        play.Run("type Name \npress Menu.checkkey");
        Assert.Equal("PELE", GameObject.Find("Name").GetComponent<UnityEngine.UI.InputField>().text);
        Assert.Contains("text Name: PELE", play.Run("show"));
    }

    [Fact]
    public void EachLevelButtonSetsExactlyOneLevelAndTheMatchReadsItsTable()
    {
        // The hard table gives kick speed 0.5, radar2 scale 6.5 and player11boundry scale 8, and
        // its dribble covers 0.3 in ten frames, against 0.2 on normal.
        Play play = Play.Match("hard");
        Assert.True(SetDifficultyLevel.sethardlevel && !SetDifficultyLevel.seteasylevel && !SetDifficultyLevel.setnormallevel);
        Assert.Equal(0.5f, MoveCube.user.GetComponent<SetUser>().userfootballkickspeed);
        Assert.Equal(6.5f, radar2_script.radar2.transform.localScale.x);
        Assert.Equal(8f, GameObject.FindWithTag("player11boundry").transform.localScale.x);
        play.Run("tilt 0 0.5\nrun 10");
        Play.Near(new Vector3(0f, 0.3f, 0.3f), Play.Ball);
    }

    [Fact]
    public void SlidersSetTheTiltThresholdsOfTheNextMatch()
    {
        Play play = new Play();
        // Slider values become the tilt thresholds that the next match copies: x 0.95 gives 0.04
        // and y 0.15 gives 0.27, while both at 0.8 give 0.08 and 0.10.
        play.Run("press Settings.LoadScene\nrun 2\nslide XSlider 0.95\nslide YSlider 0.15\npress Settings.VaulesSet\npress Back.Loadstartup\nrun 2");
        play.Run("press Menu.LoadnormalLevel\npress Play.LoadGameScene\nrun 2");
        Assert.Equal(0.04f, MoveCube.xsenstivity);
        Assert.Equal(0.27f, MoveCube.ysenstivity);
    }

    [Fact]
    public void ResetValuesPutsBothSlidersAt08TurnsSoundOnAndForgetsTheName()
    {
        Play play = new Play();
        play.Run("type Name pele\npress Menu.On_end_edit\npress Settings.LoadScene\nrun 2\npress Settings.ChangeAudio");
        // Play starts each run with AudioListener.pause false, so the first ChangeAudio pauses the
        // listener.
        Assert.True(AudioListener.pause);
        string shown = play.Run("slide XSlider 0.1\npress Settings.ResetValues\nshow");
        Assert.Contains("slider XSlider 0.80", shown);
        Assert.Contains("slider YSlider 0.80", shown);
        Assert.Contains("text Music: ON", shown);
        Assert.False(AudioListener.pause);
        // ResetValues also deletes the username pref.
        Assert.False(PlayerPrefs.HasKey("username"));
        // 0.8 is the band of the default thresholds.
        play.Run("press Settings.VaulesSet");
        Assert.Equal(0.08f, OneMinuteGUIMessage.xsenstivity);
        Assert.Equal(0.10f, OneMinuteGUIMessage.ysenstivity);
    }

    [Fact]
    public void ChangeAudioFlipsTheListenerAndTheLabel()
    {
        Play play = new Play();
        Assert.Contains("text Music: OFF", play.Run("press Settings.LoadScene\nrun 2\npress Settings.ChangeAudio\nshow"));
        Assert.True(AudioListener.pause);
        Assert.Contains("text Music: ON", play.Run("press Settings.ChangeAudio\nshow"));
        Assert.False(AudioListener.pause);
    }

    [Fact]
    public void CalibrationSmoothsTheTiltAndHandsTheHeldTiltToTheMatch()
    {
        Play play = new Play();
        play.Run("press Calibrate.LoadOrientationScene\nrun 2\ntilt 0 0 -1\nrun 15\ntilt 0 -1 0\nrun 1");
        Transform device = GameObject.FindWithTag("device").transform;
        // Fifteen samples: fourteen flat, one upright.
        Play.Near(new Vector3(0f, -1f, -14f).normalized, device.forward);
        // Device.set keeps the y tilt at the moment of the press, -0.6, and the later -0.1 does
        // not replace it; Play.LoadGameScene from here opens the scene named Test.
        play.Run("tilt 0 -0.6 -0.8\nrun 1\npress Device.set\ntilt 0 -0.1 -0.9\nrun 1\npress Play.LoadGameScene\nrun 2");
        Assert.Equal("Test", UnityEngine.SceneManagement.SceneManager.activeSceneName);
        Assert.Equal(-0.6f, MoveCube.yorientation);
    }

    [Fact]
    public void SceneButtonsLoadTheirScenesAndQuitEndsTheRun()
    {
        Play play = new Play();
        Assert.Contains("scene Settings", play.Run("press Settings.LoadScene\nrun 1\nshow"));
        Assert.Contains("scene MainMenu", play.Run("press Back.LoadScene\nrun 1\nshow"));
        Assert.Contains("scene Calibration", play.Run("press Calibrate.LoadOrientationScene\nrun 1\nshow"));
        Assert.Contains("scene MainMenu", play.Run("press Back.Loadstartup\nrun 1\nshow"));
        // The runner reports an unknown method as text rather than throwing, and after Quitgame
        // prints quit, Execute returns false.
        Assert.Contains("no method Fly on Quit", play.Run("press Quit.Fly"));
        Assert.Equal("quit\n", play.Run("press Quit.Quitgame").Replace("\r", ""));
        Assert.False(play.runner.Execute("run 1"));
    }
}
