// The engine's part: loads the scenes, runs frames, feeds touches and tilt from an input script
// (a file argument, else standard input) and prints what the screen would show.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Drives the game from text commands against whatever scene is loaded at that moment.
/// </summary>
public class Runner
{
    readonly TextWriter output;

    public Runner(TextWriter output)
    {
        this.output = output;
        Scenes.Register();
        SceneManager.LoadFirstScene("MainMenu");
    }

    public static void Main(string[] args)
    {
        TextReader script = args.Length > 0 ? File.OpenText(args[0]) : Console.In;
        Runner runner = new Runner(Console.Out);
        string line;
        while ((line = script.ReadLine()) != null && runner.Execute(line)) { }
    }

    /// <summary>Runs one command; false once the game has quit.</summary>
    public bool Execute(string line)
    {
        // Text after the first '#' is dropped, then at most three words are kept, and the last one
        // holds the rest of the line: "type Name Red Team" gives type, Name and "Red Team".
        string[] words = line.Split('#')[0].Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        try
        {
            switch (words[0])
            {
                case "seed": UnityEngine.Random.InitState(int.Parse(words[1])); break;
                case "press": Press(words[1]); break;
                case "type":
                    InputField field = Find(words[1]).GetComponent<InputField>();
                    // The text goes both to the field and to its text component, which Scenes
                    // gives to SetDifficultyLevel as userteamfield; with no third word, both
                    // become empty.
                    field.text = field.textComponent.text = words.Length > 2 ? words[2] : "";
                    break;
                case "slide": Find(words[1]).GetComponent<Scrollbar>().value = Number(words[2]); break;
                case "tilt":
                    // The line is split again without the three-word limit so that all three axes
                    // can be read; "tilt 0.1 -0.2" gives (0.1, -0.2, 0).
                    string[] axes = line.Split('#')[0].Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
                    Input.acceleration = new Vector3(Number(axes[1]), Number(axes[2]), axes.Length > 3 ? Number(axes[3]) : 0f);
                    break;
                case "tap":
                    // Replaces any touches with one Ended touch in screen pixels, which the frame
                    // loop drops at the end of the next frame; under the Test scene camera,
                    // ScreenToWorldPoint puts tap 700 360 at world x 1, z 0.
                    Input.touches = new[] { new Touch { phase = TouchPhase.Ended, position = new Vector2(Number(words[1]), Number(words[2])) } };
                    break;
                case "run":
                    // Stops early once a frame sets Application.quitting; a count of zero or less
                    // runs no frame.
                    for (int i = int.Parse(words[1]); i > 0 && !Application.quitting; i--) PlayerLoop.RunFrame();
                    break;
                case "show": Show(); break;
                default: output.WriteLine($"unknown command: {line.Trim()}"); break;
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
        {
            // Bad numbers, missing words and a press target without a dot all end up here; other
            // exception types are not caught.
            output.WriteLine($"bad command: {line.Trim()}");
        }
        catch (MissingObject e)
        {
            output.WriteLine(e.Message);
        }
        if (Application.quitting) output.WriteLine("quit");
        return !Application.quitting;
    }

    class MissingObject : Exception
    {
        public MissingObject(string message) : base(message) { }
    }

    static float Number(string s) => float.Parse(s, System.Globalization.CultureInfo.InvariantCulture);

    static GameObject Find(string name) => GameObject.Find(name) ?? throw new MissingObject($"no object named {name}");

    /// <summary>A button: calls the public method of a component on the named object.</summary>
    void Press(string target)
    {
        // Splits at the first dot only: "Menu.A.B" gives object Menu and the method name "A.B",
        // which no method can match; a target without a dot is a bad command.
        string[] parts = target.Split('.', 2);
        if (parts.Length < 2) throw new ArgumentException(target);
        GameObject go = Find(parts[0]);
        foreach (MonoBehaviour c in go.GetComponents<MonoBehaviour>())
        {
            // Only public instance methods with no parameters qualify; components are tried in
            // order, and only the first one that has the method gets the call.
            MethodInfo method = c.GetType().GetMethod(parts[1], BindingFlags.Public | BindingFlags.Instance, Type.EmptyTypes);
            if (method == null) continue;
            // An exception inside the called method is printed to standard error, and the command
            // still counts as done.
            try { method.Invoke(c, null); }
            catch (TargetInvocationException e) { Console.Error.WriteLine($"{target}: {e.InnerException.GetType().Name}: {e.InnerException.Message}"); }
            return;
        }
        throw new MissingObject($"no method {parts[1]} on {parts[0]}");
    }

    static string Xyz(Vector3 v) => FormattableString.Invariant($"{v.x:0.00} {v.y:0.00} {v.z:0.00}");

    /// <summary>
    /// Lookups by name, tag and type skip inactive objects, so only the ball and user lines can
    /// report an inactive object.
    /// </summary>
    void Show()
    {
        output.WriteLine($"scene {SceneManager.activeSceneName} frame {Time.frameCount}");
        foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>())
            if (text.enabled) output.WriteLine($"text {text.gameObject.name}: {text.text}");
        foreach (Scrollbar slider in UnityEngine.Object.FindObjectsOfType<Scrollbar>())
            output.WriteLine(FormattableString.Invariant($"slider {slider.gameObject.name} {slider.value:0.00}"));
        Popup("popup", "popup");
        Popup("instructions_popup", "instructions");
        // Ball and user positions print only in the Test scene once MoveCube.cube is set, with "
        // inactive" added for a hidden object.
        if (SceneManager.activeSceneName == "Test" && MoveCube.cube != null)
            foreach ((GameObject go, string label) in new[] { (MoveCube.cube, "ball"), (MoveCube.user, "user") })
                output.WriteLine($"{label} {Xyz(go.transform.position)}{(go.activeSelf ? "" : " inactive")}");
        GameObject device = GameObject.FindWithTag("device");
        if (device != null) output.WriteLine($"device {Xyz(device.transform.eulerAngles)}");
        GameObject game = GameObject.Find("GameController");
        if (game != null) output.WriteLine($"music {(game.GetComponent<GameController>().backgroundmusic.isPlaying ? "playing" : "paused")}");
        if (AudioSource.played.Count > 0) output.WriteLine($"sounds {string.Join(", ", AudioSource.played)}");
        // Clearing after printing makes each show list only the sounds played since the previous
        // one.
        AudioSource.played.Clear();
    }

    void Popup(string tag, string label)
    {
        // A popup counts as shown only above y = 0, and Scenes builds both at y = -1; a missing
        // material prints "(none)".
        GameObject go = GameObject.FindWithTag(tag);
        if (go != null && go.transform.position.y > 0)
            output.WriteLine($"{label} {go.GetComponent<Renderer>().material?.name ?? "(none)"}");
    }
}
