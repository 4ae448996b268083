// Stand-in for the Unity engine: scene loading and quitting.
namespace UnityEngine
{
    public static class Application
    {
        /// <summary>Set by Quit; the host ends the run when it sees it.</summary>
        public static bool quitting;

        public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
        public static void Quit() { quitting = true; }
    }
}
