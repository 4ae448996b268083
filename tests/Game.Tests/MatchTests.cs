/*
 * Drives whole matches through Play's command runner and checks kick-off, instruction screens,
 * tilt dribbling, fouls, goals and keeper saves, both from the printed state and from the static
 * fields of the game scripts.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MatchTests
{
    [Fact]
    public void KickOffWalksTheOpponentsToAFormationAndPlacesBallAndUser()
    {
        Play play = new Play();
        // The menu path saves the name MESSI, picks the normal level and loads the match; five
        // frames in, the default 180-second timer reads 3 : 00 in the first half.
        play.Run("type Name messi\npress Menu.On_end_edit\npress Menu.LoadnormalLevel\npress Play.LoadGameScene\nrun 5");
        Assert.Contains("text TimePanel:   3 : 00    1st", play.Run("show"));
        // Waits for GameController.is_scene_changed to go false, which ends the kick-off walk,
        // before the ball, the user and the formation are checked.
        play.RunUntil(() => !GameController.is_scene_changed, 1000);
        string shown = play.Run("show");
        Assert.Contains("sounds Start_Game_Whistle", shown);
        Assert.Contains("text ScorePanel: MESSI   0 - 0   " + GameController.opponent_team, shown);
        Assert.Contains("ball 0.00 0.30 0.00", shown);
        // The user stands 0.65 to the -x side of the centred ball, which is the same offset that
        // Play.Place uses.
        Assert.Contains("user -0.65 0.30 0.00", shown);
        Play.Near(GameController.randomlyselected_formation[0], radar2_script.player2.transform.position);
        Play.Near(radar8_script.Player8_target_position, radar8_script.player8.transform.position);
    }

    [Fact]
    public void EachInstructionScreenShowsOncePerInstallAndFreezesPlayUntilATap()
    {
        // newInstall leaves the four instruction_n_to_show prefs unset, so every screen is due.
        Play play = Play.Match(newInstall: true);
        Assert.Contains("instructions Instructions-Screen-1", play.Run("show"));
        // While screen 1 shows, five frames of forward tilt leave the ball at the centre.
        play.Run("tilt 0 0.5\nrun 5");
        Play.Near(new Vector3(0f, 0.3f, 0f), Play.Ball);
        play.Run("tilt 0 0\ntap 640 360\nrun 1\ntilt 0 0.5\nrun 30");
        Assert.Contains("instructions Instructions-Screen-2", play.Run("show"));
        // While screen 2 shows, the radar2_script component is disabled.
        Assert.False(radar2_script.radar2.GetComponent<radar2_script>().enabled);
        Assert.DoesNotContain("instructions", play.Run("tilt 0 0\ntap 640 360\nrun 1\nshow"));
        // A ball at x 6.5 calls up screen 3, and a ball placed on player 5 calls up screen 4.
        Play.Place(new Vector3(6.5f, 0.3f, 0f));
        Assert.Contains("instructions Instructions-Screen-3", play.Run("run 1\nshow"));
        play.Run("tap 640 360\nrun 1");
        Play.Place(radar5_script.player5.transform.position);
        Assert.Contains("instructions Instructions-Screen-4", play.Run("run 2\nshow"));
        Assert.DoesNotContain("instructions", play.Run("tap 640 360\nrun 1\nshow"));
        // Each screen stores 0 under its pref once it has been shown, so the match reloaded by
        // Restart shows none of them.
        Assert.Equal(new[] { 0, 0, 0, 0 }, new[] { 1, 2, 3, 4 }.Select(n => PlayerPrefs.GetInt("instruction_" + n + "_to_show")));

        play.Run("press Restart.restartgame\nrun 2");
        play.RunUntil(() => !GameController.is_scene_changed, 1000);
        Assert.DoesNotContain("instructions", play.Run("run 1\nshow"));
    }

    [Fact]
    public void TiltDribblesBallAndUserAndReversingSwapsTheUsersSide()
    {
        Play play = Play.Match();
        Material still = MoveCube.user.GetComponent<Renderer>().material;
        play.Run("tilt 0 0.5\nrun 10");
        Assert.NotEqual(still, MoveCube.user.GetComponent<Renderer>().material);
        // Play sets the level orientation to -0.02, so tilt 0 -0.02 stops the dribble; ten frames
        // at 0.5 have moved the ball 0.2 along z, and the still material comes back.
        play.Run("tilt 0 -0.02\nrun 1");
        Play.Near(new Vector3(0f, 0.3f, 0.2f), Play.Ball);
        Play.Near(new Vector3(-0.65f, 0.3f, 0.2f), Play.User);
        Assert.Equal(still, MoveCube.user.GetComponent<Renderer>().material);
        // A tilt of -0.5 on x moves the user to the +x side of the ball, 0.65 from it, facing 270
        // degrees.
        play.Run("tilt -0.5 -0.02\nrun 1");
        Assert.Equal(Play.Ball.x + 0.65f, Play.User.x, 3);
        Assert.Equal(270f, MoveCube.user.transform.eulerAngles.y, 1);
    }

    [Fact]
    public void LeavingThePitchIsAFoulAndATapBringsBallAndUserBack()
    {
        Play play = Play.Match();
        // Ten frames of forward tilt from z 5.6 take the ball off the pitch, and the foul parks it
        // inactive at y -2.
        Play.Place(new Vector3(0f, 0.3f, 5.6f));
        play.Run("tilt 0 0.5\nrun 10");
        string shown = play.Run("show");
        Assert.Contains("popup Foul", shown);
        Assert.Contains("Foul_Whistle", shown);
        Assert.Contains("ball 0.00 -2.00 0.00 inactive", shown);
        shown = play.Run("tilt 0 -0.02\ntap 640 360\nrun 2\nshow");
        Assert.DoesNotContain("popup", shown);
        Assert.Contains("ball 0.00 0.30 0.00", shown);
        Assert.Contains("user -0.65 0.30 0.00", shown);
    }

    [Fact]
    public void AKickNearTheGoalScoresAndATapRestartsPlay()
    {
        Play play = Play.Match();
        // GameController lists the players it walks to a formation half a second into play.
        play.Run("run 30");
        // Wide of the keeper, who stands at z 0.
        MoveGoalends.Goalend.transform.position = new Vector3(9.2f, 0f, 2f);
        // With the ball at x 6, z 2, a tap kicks it, and the goal must count within 50 frames.
        Play.Place(new Vector3(6f, 0.3f, 2f));
        play.Run("run 1\ntap 640 360");
        play.RunUntil(() => GameController.userscore == 1, 50);
        string shown = play.Run("run 2\nshow");
        Assert.Contains("popup User-Goal", shown);
        Assert.Contains("On_Goal_Scored", shown);
        Assert.Contains("text Score:   User  1 - 0  ", shown);
        // The tap that clears the goal popup waits until GameController.applied_formation is set;
        // after it the user holds the ball at the centre.
        play.RunUntil(() => GameController.applied_formation, 1000);
        shown = play.Run("tap 640 360\nrun 2\nshow");
        Assert.DoesNotContain("popup", shown);
        Assert.Contains("ball 0.00 0.30 0.00", shown);
        Assert.True(MoveCube.userhasball);
        Assert.Contains("text ScorePanel: User   1 - 0   ", shown);
    }

    [Fact]
    public void AKickAwayFromTheGoalGoesToTheKeeper()
    {
        Play play = Play.Match();
        // A kick from x 5 along z 0 heads at the keeper, whose hasball flag must come within 100
        // frames, with no goal scored and the ball gone from the user.
        Play.Place(new Vector3(5f, 0.3f, 0f));
        play.Run("run 1\ntap 640 360");
        play.RunUntil(() => Hitbyplayer1_script.hasball, 100);
        Assert.Equal(0, GameController.userscore);
        Assert.False(MoveCube.userhasball);
    }
}
