// Stand-in for the Unity engine: scenes are builders registered by name; loading one replaces the
// current scene's objects after the current frame. Statics are kept, as in Unity.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static string pending;

        public static string activeSceneName { get; private set; }

        public static void RegisterScene(string name, Action build) { builders[name] = build; }

        /// <summary>Loads at the end of the current (or next) frame.</summary>
        public static void LoadScene(string name) { pending = name; }

        internal static void LoadPending()
        {
            if (pending == null) return;
            string name = pending;
            pending = null;
            if (!builders.TryGetValue(name, out Action build))
            {
                Console.Error.WriteLine($"Scene '{name}' couldn't be loaded: it is not registered.");
                return;
            }
            PlayerLoop.Clear();
            activeSceneName = name;
            build();
        }

        /// <summary>Starts the engine: the frame count goes back to 0 and the scene loads before any frame runs.</summary>
        public static void LoadFirstScene(string name)
        {
            Time.frameCount = 0;
            LoadScene(name);
            LoadPending();
        }
    }
}
