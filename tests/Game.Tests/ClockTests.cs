/*
 * Runs short matches through Play and checks, from the lines that show prints, the half-time and
 * time-up popups, the timer panel, the result and the sliding goals, frame by frame.
 */
using UnityEngine;
using Xunit;

public class ClockTests
{
    [Fact]
    public void HalvesEndWithHalfTimeAndTimeUpThenTheResultAndATapGoesToTheMenu()
    {
        // The 2-second timer that Play.Match writes into GameController appears as 00 : 02, while
        // the default 180 reads 3 : 00 in MatchTests.
        Play play = Play.Match(timer: 2f);
        Assert.Contains("text TimePanel: 00 : 02    1st", play.Run("show"));
        play.RunUntil(() => GameController.select_material == "halfover", 200);
        string shown = play.Run("run 1\nshow");
        Assert.Contains("popup Half-Time", shown);
        Assert.Contains("Start_Game_Whistle", shown);
        // The tap at 640 360 lands on pitch point (0, 0) under the mapping of 60 pixels a unit
        // used in OpponentTests; after it the second half starts with the ball back at the centre.
        shown = play.Run("tap 640 360\nrun 2\nshow");
        Assert.Contains("text TimePanel: 00 : 02    2nd", shown);
        Assert.Contains("ball 0.00 0.30 0.00", shown);
        play.RunUntil(() => GameController.select_material == "timeup", 200);
        shown = play.Run("run 1\nshow");
        Assert.Contains("popup Time-Up", shown);
        Assert.DoesNotContain("text TimePanel", shown);
        // With the score still 0-0, the result popup after the time-up tap is Tie.
        shown = play.Run("tap 640 360\nrun 1\nrun 1\nshow");
        Assert.Contains("popup Tie", shown);
        Assert.Contains("text Score:   User  0 - 0  " + GameController.opponent_team, shown);
        Assert.Contains("scene MainMenu", play.Run("tap 640 360\nrun 2\nshow"));
    }

    [Fact]
    public void TheResultFollowsTheScore()
    {
        Play play = Play.Match(timer: 1f);
        play.RunUntil(() => GameController.select_material == "halfover", 200);
        play.Run("tap 640 360\nrun 2");
        // Both the score and its previous_ copy are set to 2-1 during the second half, and that
        // lead turns the time-up result into Win.
        GameController.userscore = 2;
        GameController.previous_userscore = 2;
        GameController.opponentscore = 1;
        GameController.previous_opponenetscore = 1;
        play.RunUntil(() => GameController.select_material == "timeup", 200);
        string shown = play.Run("run 1\ntap 640 360\nrun 2\nshow");
        Assert.Contains("popup Win", shown);
        Assert.Contains("On_Goal_Scored", shown);
    }

    [Fact]
    public void BothGoalsSlideTogetherBetweenTheirLimits()
    {
        Play play = Play.Match();
        float low = 0f, high = 0f;
        // Because low and high start at 0, each bound needs the goals to reach about 2.5 on its
        // own side within 600 frames, while both goals share one z on every frame.
        for (int i = 0; i < 600; i++)
        {
            play.Run("run 1");
            float z = MoveGoalends.Goalend.transform.position.z;
            Assert.Equal(z, MoveGoalends.Opponentgoalend.transform.position.z);
            low = System.Math.Min(low, z);
            high = System.Math.Max(high, z);
        }
        Assert.InRange(low, -2.53f, -2.47f);
        Assert.InRange(high, 2.47f, 2.53f);
    }
}
