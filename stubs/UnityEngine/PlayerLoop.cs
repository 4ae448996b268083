// Stand-in for the Unity engine: the frame loop. Messages are found by reflection on each
// MonoBehaviour (private ones too): Start once before its first Update, then Update, the sphere
// triggers and OnGUI, in the order the components were created. A scene load waits for the
// frame's end.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        /// <summary>Every component of the loaded scene, in creation order.</summary>
        internal static readonly List<Component> components = new List<Component>();
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        static void Send(Component target, string message, params object[] args)
        {
            if (!methods.TryGetValue((target.GetType(), message), out MethodInfo method))
                methods[(target.GetType(), message)] = method =
                    target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null || method.GetParameters().Length != args.Length) return;
            try { method.Invoke(target, args); }
            catch (TargetInvocationException e)
            {
                // Like Unity, the exception is logged and the frame goes on.
                Console.Error.WriteLine($"{target.GetType().Name}.{message}: {e.InnerException.GetType().Name}: {e.InnerException.Message}");
            }
        }

        static bool Runs(Component c) => c is MonoBehaviour m && m.enabled && m.gameObject.activeSelf;

        /// <summary>Runs one frame of Time.deltaTime.</summary>
        public static void RunFrame()
        {
            Time.frameCount++;
            foreach (Component c in components.ToArray())
                if (Runs(c) && !((MonoBehaviour)c).started)
                {
                    ((MonoBehaviour)c).started = true;
                    Send(c, "Start");
                }
            foreach (Component c in components.ToArray())
                if (Runs(c) && ((MonoBehaviour)c).started) Send(c, "Update");
            Triggers();
            foreach (Component c in components.ToArray())
                if (Runs(c) && ((MonoBehaviour)c).started) Send(c, "OnGUI");
            Input.touches = Array.FindAll(Input.touches, t => t.phase != TouchPhase.Ended);
            SceneManagement.SceneManager.LoadPending();
        }

        static void Triggers()
        {
            List<Collider> colliders = new List<Collider>();
            foreach (Component c in components)
                if (c is Collider col && col.gameObject.activeSelf) colliders.Add(col);
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (a.gameObject != b.gameObject &&
                        Vector3.Distance(a.transform.position, b.transform.position) < a.worldRadius + b.worldRadius)
                        now.Add((a, b));
                }
            foreach ((Collider a, Collider b) in now)
            {
                string message = touching.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter";
                Notify(a, b, message);
            }
            foreach ((Collider a, Collider b) in touching)
                if (!now.Contains((a, b))) Notify(a, b, "OnTriggerExit");
            touching.Clear();
            touching.UnionWith(now);
        }

        /// <summary>Each active side's scripts, enabled or not, get the other side's collider.</summary>
        static void Notify(Collider a, Collider b, string message)
        {
            foreach ((Collider self, Collider other) in new[] { (a, b), (b, a) })
                if (self.gameObject.activeSelf)
                    foreach (Component c in self.gameObject.components.ToArray())
                        if (c is MonoBehaviour) Send(c, message, other);
        }

        internal static void Clear()
        {
            components.Clear();
            GameObject.all.Clear();
            touching.Clear();
        }
    }
}
