// Drives the example's scenes and runner the way the example does, one fresh prefs file a test.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Play
{
    public readonly StringWriter output = new StringWriter();
    public readonly Runner runner;

    public Play(int seed = 1)
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.GetTempFileName());
        Application.quitting = false;
        // A fresh process: the statics that no scene's Start sets back.
        AudioListener.pause = false;
        Input.acceleration = Vector3.zero;
        GameController.show_instruction_1 = GameController.show_instruction_2 = false;
        GameController.show_instruction_3 = GameController.show_instruction_4 = false;
        OneMinuteGUIMessage.xsenstivity = OneMinuteGUIMessage.ysenstivity = 0f;
        OneMinuteGUIMessage.verticalorientation = -0.02f;
        DeviceOrientation.verticalorientaion = 0f;
        runner = new Runner(output);
        Run("seed " + seed + "\nrun 1");
    }

    /// <summary>Runs the commands, one a line, and returns what they printed.</summary>
    public string Run(string commands)
    {
        output.GetStringBuilder().Clear();
        foreach (string line in commands.Split('\n')) runner.Execute(line);
        return output.ToString();
    }

    /// <summary>A match at the level, past the kick-off walk; a returning install sees no instruction screens.</summary>
    public static Play Match(string level = "normal", bool newInstall = false, float timer = 180f, int seed = 1)
    {
        Play play = new Play(seed);
        if (!newInstall)
            foreach (int n in new[] { 1, 2, 3, 4 }) PlayerPrefs.SetInt("instruction_" + n + "_to_show", 0);
        play.Run($"press Menu.Load{level}Level\npress Play.LoadGameScene\nrun 1");
        GameObject.Find("GameController").GetComponent<GameController>().timer = timer;
        play.Run("run 1");
        play.RunUntil(() => !GameController.is_scene_changed, 1000);
        play.Run("run 1");
        return play;
    }

    /// <summary>Runs frames until the condition holds; fails past the limit.</summary>
    public void RunUntil(Func<bool> condition, int limit)
    {
        for (int i = 0; !condition(); i++)
        {
            Assert.True(i < limit, "the condition did not come within " + limit + " frames");
            PlayerLoop.RunFrame();
        }
    }

    public static void Near(Vector3 expected, Vector3 actual) => Assert.True(expected == actual, $"expected {expected}, got {actual}");

    /// <summary>Puts the ball at the point and the user 0.65 to its -x side, as a dribble would.</summary>
    public static void Place(Vector3 ball)
    {
        MoveCube.cube.transform.position = ball;
        MoveCube.user.transform.position = new Vector3(ball.x - 0.65f, ball.y, ball.z);
        MoveCube.currentposition = MoveCube.user.transform.position;
    }

    public static Vector3 Ball => MoveCube.cube.transform.position;
    public static Vector3 User => MoveCube.user.transform.position;
}
