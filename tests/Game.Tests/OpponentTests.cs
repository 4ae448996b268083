/*
 * Stages catches, passes and goals by the opponent players: the ball is moved onto a player or
 * tapped with the user, frames run, and the static hasball, sendingplayer and current and previous
 * player fields are read. Holders counts how many of the eleven opponents and the user hold the
 * ball, so each handover can be checked to leave exactly one.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class OpponentTests
{
    static int Holders() => new[]
    {
        Hitbyplayer1_script.hasball, Hitbyplayer2_script.hasball, Hitbyplayer3_script.hasball, Hitbyplayer4_script.hasball,
        Hitbyplayer5_script.hasball, Hitbyplayer6_script.hasball, Hitbyplayer7_script.hasball, Hitbyplayer8_script.hasball,
        Hitbyplayer9_script.hasball, Hitbyplayer10_script.hasball, Hitbyplayer11_script.hasball, MoveCube.userhasball
    }.Count(held => held);

    /// <summary>A match in which the user dribbled into player 5, who took the ball.</summary>
    static Play Player5TakesTheBall()
    {
        Play play = Play.Match();
        // Thirty frames let GameController list the players for the formation walk before the ball
        // is put on player 5.
        play.Run("run 30");
        Play.Place(radar5_script.player5.transform.position);
        play.Run("run 1");
        return play;
    }

    [Fact]
    public void AnOpponentTakesTheBallPassesItAndPlayer8Scores()
    {
        Play play = Player5TakesTheBall();
        string shown = play.Run("show");
        Assert.True(Hitbyplayer5_script.hasball);
        // Losing the ball hides the user at y -2 and plays Disappear_Sound.
        Assert.Contains("user 0.00 -2.00 0.00", shown);
        Assert.Contains("Disappear_Sound", shown);
        play.RunUntil(() => radar1_script.sendingplayer == "player5", 100);
        Assert.Contains("Kick_2", play.Run("show"));
        // After player 5's pass with Kick_2, player 8's kick may take up to 3000 frames and the
        // goal up to 200 more.
        play.RunUntil(() => radar8_script.player8kickball, 3000);
        play.RunUntil(() => GameController.opponentscore == 1, 200);
        Assert.Contains("popup Opponent-Goal", play.Run("run 2\nshow"));
    }

    [Fact]
    public void AnOpponentGettingTheBallBackPastTheWaitTimePassesToPlayer8AsItself()
    {
        Play play = Player5TakesTheBall();
        play.RunUntil(() => !Hitbyplayer5_script.hasball, 200);
        play.Run("run 80");
        // Back at player 5 more than the wait time after its catch: it gives up and kicks to player 8.
        GameController.collidercount = 0;
        MoveCube.cube.transform.position = radar5_script.player5.transform.position;
        play.Run("run 1");
        play.RunUntil(() => !Hitbyplayer5_script.hasball, 300);
        // The pass to player 8 leaves player 5 recorded as previous_player.
        Assert.Equal("player5", PlayerController.previous_player);
    }

    [Fact]
    public void WithoutTheBallATapPlacesTheUserAndTouchingTheBallTakesItBack()
    {
        Play play = Player5TakesTheBall();
        // Taps map to the pitch at 60 pixels a unit around 640 360: 1280 360 is x about 10.7,
        // where the user stays hidden, and 700 420 is x 1, z 1, where the user appears with
        // Appear_Sound.
        Assert.Contains("user 0.00 -2.00 0.00", play.Run("tap 1280 360\nrun 1\nshow"));
        string shown = play.Run("tap 700 420\nrun 1\nshow");
        Assert.Contains("user 1.00 0.30 1.00", shown);
        Assert.Contains("Appear_Sound", shown);
        play.RunUntil(() => GameController.collidercount == 0, 300);
        Vector3 ball = Play.Ball;
        // Invariant formatting writes a dot as the decimal mark whatever the culture, so the
        // runner reads the ball's coordinates.
        play.Run(System.FormattableString.Invariant($"tap {640 + ball.x * 60} {360 + ball.z * 60}\nrun 2"));
        Assert.True(MoveCube.userhasball);
        Assert.Equal(1, Holders());
    }

    [Fact]
    public void Player3InterceptingAPassToPlayer8LeavesOneHolder()
    {
        Play play = Player5TakesTheBall();
        // The last pass was player 11's, not that of player 5, who holds the ball.
        radar1_script.sendingplayer = "player11";
        GameController.collidercount = 0;
        MoveCube.cube.transform.position = radar3_script.player3.transform.position;
        play.Run("run 1");
        Assert.True(Hitbyplayer3_script.hasball);
        // Player 3 takes the ball, so player 5's flag must have cleared.
        Assert.Equal(1, Holders());
    }

    [Fact]
    public void Player3RelaysAPassFromATeammateWithTheKickSound()
    {
        Play play = Play.Match(seed: 3);
        play.Run("run 30");
        // With player 2 named as sender, player 3 records player2 as previous_player, then passes
        // on as the new sender with Kick_2.
        radar1_script.sendingplayer = "player2";
        Play.Place(radar3_script.player3.transform.position);
        play.Run("run 1\nshow");
        Assert.Equal("player2", PlayerController.previous_player);
        play.RunUntil(() => radar1_script.sendingplayer == "player3", 200);
        Assert.Contains("Kick_2", play.Run("show"));
    }

    [Fact]
    public void AfterHalfTimeWhileAnOpponentHeldTheBallTheOpponentsCatchAgain()
    {
        Play play = Play.Match(timer: 2f);
        // With a 2-second timer, the ball goes to player 5 when 0.2 or less is left, so the half
        // ends while player 5 holds it.
        play.RunUntil(() => GameController.elapsedtime <= 0.2f, 200);
        Play.Place(radar5_script.player5.transform.position);
        play.RunUntil(() => GameController.select_material == "halfover", 50);
        Assert.Contains("popup Half-Time", play.Run("run 1\nshow"));
        play.Run("tap 640 360\nrun 2");
        // After the restart tap the user alone holds the ball, and player 6 can still take it.
        Assert.True(MoveCube.userhasball);
        Assert.Equal(1, Holders());
        MoveCube.cube.transform.position = radar6_script.player6.transform.position;
        play.Run("run 1");
        Assert.True(Hitbyplayer6_script.hasball);
        Assert.False(MoveCube.userhasball);
    }

    [Fact]
    public void AnOpponentHoldingTheBallBeforeAnyTeammateStoodInItsPassWindowThrowsNothing()
    {
        Play play = new Play();
        play.Run("press Menu.LoadnormalLevel\npress Play.LoadGameScene\nrun 2");
        // The kick-off walk has just begun: every opponent stands on x 1, so no pass window holds a
        // teammate. Each catches the ball in turn, from the user and from a teammate.
        StringWriter errors = new StringWriter();
        // Standard error is swapped for a StringWriter and restored in finally, so a failing
        // assertion cannot leave it redirected.
        TextWriter stderr = Console.Error;
        Console.SetError(errors);
        try
        {
            // Two senders by ten players make twenty staged catches, with player 8 left out; each
            // catch must set current_player and write nothing to standard error.
            foreach (string sender in new[] { "user", "player8" })
                foreach (int n in new[] { 1, 2, 3, 4, 5, 6, 7, 9, 10, 11 })
                {
                    radar1_script.sendingplayer = sender;
                    GameController.collidercount = 0;
                    MoveCube.cube.transform.position = GameObject.FindWithTag("player" + n).transform.position;
                    play.Run("run 2");
                    Assert.Equal("player" + n, PlayerController.current_player);
                }
        }
        finally { Console.SetError(stderr); }
        Assert.Equal("", errors.ToString());
    }
}
