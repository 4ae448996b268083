// Stand-in for the Unity engine: Resources.Load gives the blank placeholder named in the Resources
// folder beside the build (NAME.mat as a Material, NAME.wav as an AudioClip), or null.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        public static Object Load(string path) => Load(path, typeof(Object));

        public static Object Load(string path, Type systemTypeInstance)
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
            if (systemTypeInstance.IsAssignableFrom(typeof(Material)) && File.Exists(Path.Combine(folder, path + ".mat")))
                return new Material { name = path };
            if (systemTypeInstance.IsAssignableFrom(typeof(AudioClip)) && File.Exists(Path.Combine(folder, path + ".wav")))
                return new AudioClip { name = path };
            return null;
        }
    }
}
