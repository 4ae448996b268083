// The engine's part: the four scenes built in code, with the tags, names, components and
// inspector values the scripts look up.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds the four scenes in code; objects are created in call order, and that order is the order
/// of their components in each frame.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The GameObject constructor adds the object to the scene and gives it a Transform, so the
    /// position is set on that Transform.
    /// </summary>
    static GameObject Make(string name, string tag, Vector3 position)
    {
        GameObject go = new GameObject(name);
        go.tag = tag;
        go.transform.position = position;
        return go;
    }

    /// <summary>
    /// An untagged object at the origin with one component, returned so its fields can be filled;
    /// Runner's press command reaches it as the object name, a dot and a method name.
    /// </summary>
    static T Button<T>(string name) where T : Component, new() => Make(name, "Untagged", Vector3.zero).AddComponent<T>();

    static Text Label(string name, string text)
    {
        Text label = Make(name, "Untagged", Vector3.zero).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// Only the name is set, and that name is what Runner's show prints for a popup's material.
    /// </summary>
    static Material Art(string name) => new Material { name = name };

    public static void Register()
    {
        // The match scene is registered as "Test", the name the Play buttons and Runner's show
        // use.
        SceneManager.RegisterScene("MainMenu", MainMenu);
        SceneManager.RegisterScene("Settings", Settings);
        SceneManager.RegisterScene("Calibration", Calibration);
        SceneManager.RegisterScene("Test", Match);
    }

    static void MainMenu()
    {
        GameObject name = Make("Name", "Untagged", Vector3.zero);
        // Field and Text share one object, and the menu script gets that Text as userteamfield.
        InputField input = name.AddComponent<InputField>();
        input.textComponent = name.AddComponent<Text>();
        SetDifficultyLevel menu = Button<SetDifficultyLevel>("Menu");
        menu.userteamfield = input.textComponent;
        menu.input = input;
        Button<ChangeScene>("Play").Destination = "Test";
        Button<ChangeScene>("Settings").Destination = "Settings";
        Button<ChangeScene>("Calibrate").Scene = "Calibration";
        Button<ChangeScene>("Quit");
    }

    static void Settings()
    {
        // Both sliders start at 0.8 and are tagged x_slider and y_slider for lookup by tag.
        Make("XSlider", "x_slider", Vector3.zero).AddComponent<Scrollbar>().value = 0.8f;
        Make("YSlider", "y_slider", Vector3.zero).AddComponent<Scrollbar>().value = 0.8f;
        Text music = Label("Music", "ON");
        Button<OneMinuteGUIMessage>("Settings").musictext = music;
        Button<ChangeScene>("Back").Destination = "MainMenu";
    }

    static void Calibration()
    {
        // The "device" tag is what Runner's show looks up to print the angles.
        Make("Device", "device", Vector3.zero).AddComponent<DeviceOrientation>();
        Button<ChangeScene>("Back").Destination = "MainMenu";
        Button<ChangeScene>("Play").Destination = "Test";
    }

    /// <summary>
    /// The radius is before scaling: the trigger test multiplies it by the largest localScale
    /// component, so radius 0.5 at scale 2 reaches 1.
    /// </summary>
    static Collider Sphere(GameObject go, float radius)
    {
        Collider collider = go.AddComponent<Collider>();
        collider.radius = radius;
        return collider;
    }

    static void Match()
    {
        // Creation order is the order of Start and Update: SetUser first, so the tap that closes
        // a popup and re-enables it is not also read as a kick; GameController before the scripts
        // that read its sizes in Start; radar1 before the other radars (it creates Players).
        GameObject user = Make("User", "user", new Vector3(-0.65f, 0.3f, 0f));
        user.AddComponent<Renderer>();
        Sphere(user, 0.5f);
        user.AddComponent<SetUser>();
        MoveCube userMove = user.AddComponent<MoveCube>();
        userMove.usermove1 = Art("Ninja-Player-Character-1");
        userMove.usermove2 = Art("Ninja-Player-Character-2");
        userMove.userstill = Art("Ninja-Player-Character-still");

        // The user and ball are about 0.68 apart against radii 0.5 + 0.2 = 0.7, so they touch from
        // the first frame.
        GameObject ball = Make("Ball", "cube", new Vector3(0f, 0.5f, 0f));
        ball.AddComponent<Renderer>();
        Sphere(ball, 0.2f);
        ball.AddComponent<MoveCube>();

        Text scorePanel = Label("ScorePanel", "");
        Text timePanel = Label("TimePanel", "");
        Text score = Label("Score", "");
        AudioSource music = Make("BackgroundMusic", "Untagged", Vector3.zero).AddComponent<AudioSource>();
        // Playing from the start, so isPlaying is true until a script pauses or stops it.
        music.Play();
        GameController game = Make("GameController", "Untagged", Vector3.zero).AddComponent<GameController>();
        game.Score_Panel_Text = scorePanel;
        game.Time_Panel_Text = timePanel;
        game.Score = score;
        game.backgroundmusic = music;
        game.Othermusic = Make("OtherMusic", "Untagged", Vector3.zero).AddComponent<AudioSource>();
        game.timer = 180f;
        game.Player_movement_speed = 0.06f;
        game.usergoal = Art("User-Goal");
        game.opponentgoal = Art("Opponent-Goal");
        game.halfover = Art("Half-Time");
        game.timeup = Art("Time-Up");
        game.win = Art("Win");
        game.loose = Art("Loose");
        game.tied = Art("Tie");
        game.foul = Art("Foul");

        // All eleven radars sit at the origin with radius 0.5 and follow the ball; radar1 is
        // created first, as the note above requires.
        Radar<radar1_script>(1).attractedTo = ball;
        Radar<radar2_script>(2).attractedTo = ball;
        Radar<radar3_script>(3).attractedTo = ball;
        Radar<radar4_script>(4).attractedTo = ball;
        Radar<radar5_script>(5).attractedTo = ball;
        Radar<radar6_script>(6).attractedTo = ball;
        Radar<radar7_script>(7).attractedTo = ball;
        Radar<radar8_script>(8).attractedTo = ball;
        Radar<radar9_script>(9).attractedTo = ball;
        Radar<radar10_script>(10).attractedTo = ball;
        Radar<radar11_script>(11).attractedTo = ball;

        // All eleven players start at (0, 0.3, 0), overlapping each other and the ball 0.2 away,
        // with radii summing to 0.55.
        Player<Hitbyplayer1_script>(1);
        Player<Hitbyplayer2_script>(2);
        Player<Hitbyplayer3_script>(3);
        Player<Hitbyplayer4_script>(4);
        Player<Hitbyplayer5_script>(5);
        Player<Hitbyplayer6_script>(6);
        Player<Hitbyplayer7_script>(7);
        Player<Hitbyplayer8_script>(8);
        Player<Hitbyplayer9_script>(9);
        Player<Hitbyplayer10_script>(10);
        Player<Hitbyplayer11_script>(11);

        // Boundary i is tagged "player" + i + "boundry", for example "player3boundry", and sits at
        // the origin with radius 0.5.
        for (int i = 1; i <= 11; i++)
        {
            GameObject boundary = Make("Player" + i + "Boundary", "player" + i + "boundry", Vector3.zero);
            Sphere(boundary, 0.5f);
            boundary.AddComponent<playerboundry>();
        }
        for (int i = 1; i <= 11; i++)
            Make("Reference" + i, "reference" + i, Vector3.zero);

        // The two goals sit at x = 9.2 and x = -9.2, each with the y range -2.5 to 2.5.
        GameObject goal = Make("Goalend", "Goalend", new Vector3(9.2f, 0f, 0f));
        Sphere(goal, 0.5f);
        MoveGoalends slide = goal.AddComponent<MoveGoalends>();
        slide.speed = 1f;
        slide.py_min = -2.5f;
        slide.py_max = 2.5f;
        GameObject opponentGoal = Make("Opponentgoal", "Opponentgoal", new Vector3(-9.2f, 0f, 0f));
        Sphere(opponentGoal, 0.5f);
        MoveGoalends opponentSlide = opponentGoal.AddComponent<MoveGoalends>();
        opponentSlide.py_min = -2.5f;
        opponentSlide.py_max = 2.5f;

        PlayerController players = Make("PlayerController", "Untagged", Vector3.zero).AddComponent<PlayerController>();
        players.Move1 = Art("Player-Move-1");
        players.Move2 = Art("Player-Move-2");
        players.Still = Art("Player-Still");
        // The player controller reuses the user's three materials, so both refer to the same
        // Material objects.
        players.Usermove1 = userMove.usermove1;
        players.Usermove2 = userMove.usermove2;
        players.UserStill = userMove.userstill;
        players.animation_interval = 10;

        // Both popups start at y = -1, below the y > 0 that Runner's show needs before it lists
        // them.
        Make("Popup", "popup", new Vector3(0f, -1f, 0.5f)).AddComponent<Renderer>();
        Make("Instructions", "instructions_popup", new Vector3(0f, -1f, 0.5f)).AddComponent<Renderer>();
        Make("Circle", "Untagged", new Vector3(0f, -2f, 0f));
        // 1280x720 pixels, 60 a unit: screen (640, 360) is over the centre spot.
        Make("Camera", "MainCamera", new Vector3(0f, 10f, 0f)).AddComponent<Camera>().orthographicSize = 6f;

        // Three separate objects each carry their own PauseGame, pressed as Pause, Resume or
        // Restart followed by a method name.
        Button<PauseGame>("Pause");
        Button<PauseGame>("Resume");
        Button<PauseGame>("Restart");
    }

    /// <summary>
    /// Radar n is named "Radar" + n and tagged "radar" + n, for example "radar4", with a 0.5
    /// sphere; the script T is returned for setup.
    /// </summary>
    static T Radar<T>(int n) where T : Component, new()
    {
        GameObject radar = Make("Radar" + n, "radar" + n, Vector3.zero);
        Sphere(radar, 0.5f);
        return radar.AddComponent<T>();
    }

    /// <summary>
    /// Player n gets a renderer, a 0.35 sphere and its hit script T, and is named "Player" + n and
    /// tagged "player" + n.
    /// </summary>
    static void Player<T>(int n) where T : Component, new()
    {
        GameObject player = Make("Player" + n, "player" + n, new Vector3(0f, 0.3f, 0f));
        player.AddComponent<Renderer>();
        Sphere(player, 0.35f);
        player.AddComponent<T>();
    }
}
