/*
 * Pauses and resumes a match through the Pause, Resume and Restart buttons and checks that play,
 * music and the chosen settings behave as expected.
 */
using UnityEngine;
using Xunit;

public class PauseTests
{
    [Fact]
    public void PauseFreezesPlayAndMusicAndResumeLetsItGoOn()
    {
        Play play = Play.Match();
        // While paused, ten frames of forward tilt leave the ball at the centre and the music
        // paused.
        string shown = play.Run("press Pause.pauseallscripts\ntilt 0 0.5\nrun 10\nshow");
        Assert.Contains("ball 0.00 0.30 0.00", shown);
        Assert.Contains("music paused", shown);
        shown = play.Run("press Resume.resumeallscripts\nrun 10\nshow");
        Assert.Contains("music playing", shown);
        // After resume, the same ten frames move the ball 0.2 along z, as in an unpaused match on
        // normal.
        Play.Near(new Vector3(0f, 0.3f, 0.2f), Play.Ball);
    }

    [Fact]
    public void AfterResumeATapKicksAndATapClosesTheFoulPopup()
    {
        Play play = Play.Match();
        play.Run("press Pause.pauseallscripts\npress Resume.resumeallscripts\nrun 1");
        Play.Place(new Vector3(0f, 0.3f, 5.6f));
        play.Run("tilt 0 0.5\nrun 10\ntilt 0 -0.02");
        Assert.Contains("popup Foul", play.Run("show"));
        Assert.DoesNotContain("popup", play.Run("tap 640 360\nrun 2\nshow"));
        // The first tap after resume only closes the pause menu.
        play.Run("tap 640 360\nrun 1\ntap 640 360\nrun 3");
        Assert.True(Play.Ball.x > 0.5f, "the kick did not move the ball");
    }

    [Fact]
    public void RestartReloadsTheMatchWithTheChosenSettings()
    {
        Play play = Play.Match("easy");
        // Restart clears settings_set on MoveCube, SetUser and radar4_script, so the reloaded
        // match reads these thresholds again and keeps the easy kick speed of 0.5.
        OneMinuteGUIMessage.xsenstivity = 0.2f;
        OneMinuteGUIMessage.ysenstivity = 0.3f;
        play.Run("tilt 0 0.5\nrun 10\npress Restart.restartgame");
        Assert.False(MoveCube.settings_set || SetUser.settings_set || radar4_script.settings_set);
        play.Run("tilt 0 0\nrun 2");
        play.RunUntil(() => !GameController.is_scene_changed, 1000);
        Assert.Contains("ball 0.00 0.30 0.00", play.Run("run 1\nshow"));
        Assert.Equal(0.2f, MoveCube.xsenstivity);
        Assert.Equal(0.5f, MoveCube.user.GetComponent<SetUser>().userfootballkickspeed);
    }
}
