// Stand-in for the Unity engine: game objects, components, behaviours and transforms.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>The components of type T on active objects, in creation order.</summary>
        public static T[] FindObjectsOfType<T>() where T : Component
        {
            List<T> found = new List<T>();
            foreach (GameObject go in GameObject.all)
                if (go.activeSelf) found.AddRange(go.GetComponents<T>());
            return found.ToArray();
        }
    }

    public class GameObject : Object
    {
        /// <summary>Every object of the loaded scene, in creation order.</summary>
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();

        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            all.Add(this);
            transform = AddComponent<Transform>();
        }

        /// <summary>
        /// Only the flag changes: unlike Unity, no OnEnable or OnDisable message is sent, and there
        /// are no child objects to affect.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            PlayerLoop.components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component c in components)
                if (c is T t) return t;
            return null;
        }

        public T[] GetComponents<T>() where T : class => components.FindAll(c => c is T).ConvertAll(c => c as T).ToArray();

        public static GameObject Find(string name) => all.Find(g => g.activeSelf && g.name == name);
        /// <summary>
        /// Any tag string is accepted and an unmatched one gives null, unlike Unity, which throws
        /// for a tag not defined in its tag list.
        /// </summary>
        public static GameObject FindWithTag(string tag) => all.Find(g => g.activeSelf && g.tag == tag);
    }

    /// <summary>
    /// A component's name is its own field, null unless set, unlike Unity, where a component's name
    /// is its game object's name.
    /// </summary>
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
        public Quaternion rotation = Quaternion.identity;

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value);
        }

        public Vector3 forward
        {
            get => rotation.Rotate(new Vector3(0f, 0f, 1f));
            set => rotation = Quaternion.LookRotation(value);
        }

        public void Rotate(Vector3 eulers) { rotation = rotation * Quaternion.Euler(eulers); }
    }

    /// <summary>A sphere trigger: radius times the largest localScale component.</summary>
    public class Collider : Component
    {
        public float radius = 0.5f;

        internal float worldRadius
        {
            get
            {
                Vector3 s = transform.localScale;
                return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
            }
        }
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public class Material : Object { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        /// <summary>Every clip played through any source, in order; the host reads and clears it.</summary>
        public static readonly List<string> played = new List<string>();
        bool paused;
        bool playing;

        /// <summary>The source's own clip (the placeholder clips of one-shots have no length).</summary>
        public bool isPlaying => playing && !paused;

        public void Play() { playing = true; paused = false; }
        public void Pause() { paused = true; }
        public void UnPause() { paused = false; }
        public void Stop() { playing = false; paused = false; }

        public void PlayOneShot(AudioClip clip) { played.Add(clip == null ? "(none)" : clip.name); }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    /// <summary>A camera looking straight down on the x/z plane: screen x is world x, screen y is world z.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public int pixelWidth = 1280;
        public int pixelHeight = 720;

        public static Camera main
        {
            get
            {
                GameObject go = GameObject.FindWithTag("MainCamera");
                return go == null ? null : go.GetComponent<Camera>();
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float unitsPerPixel = 2f * orthographicSize / pixelHeight;
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - pixelWidth / 2f) * unitsPerPixel, c.y - p.z,
                               c.z + (p.y - pixelHeight / 2f) * unitsPerPixel);
        }
    }
}
