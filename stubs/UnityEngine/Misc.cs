// Stand-in for Unity's Debug, Time, Resources and AddComponentMenu, and the host's hook (Host)
// that plays the engine's frame loop.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Time
    {
        public static float time { get; internal set; }
    }

    /// <summary>
    /// Not Unity's: the call that the host (the example or a test) makes to run one frame. It moves
    /// the clock on, runs Start on behaviours that have not started, then the Invokes that are due.
    /// </summary>
    public static class Host
    {
        internal static readonly List<KeyValuePair<float, Action>> invokes = new List<KeyValuePair<float, Action>>();

        public static void Frame(float seconds = 0f)
        {
            Time.time += seconds;
            foreach (MonoBehaviour b in MonoBehaviour.live.ToArray())
            {
                if (!b.started && b.enabled && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    b.Send("Start");
                }
            }
            List<KeyValuePair<float, Action>> due = invokes.FindAll(i => i.Key <= Time.time);
            invokes.RemoveAll(i => i.Key <= Time.time);
            foreach (KeyValuePair<float, Action> invoke in due) invoke.Value();
        }
    }

    /// <summary>
    /// Loads the blank placeholder assets in the Resources folder beside the program: a .mat file
    /// is a material (its text names the shader), a .prefab file is an object with a mesh renderer
    /// (each line names a material slot), and anything else is a texture.
    /// </summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            if (loaded.TryGetValue(path, out Object asset)) return asset;
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
            string[] files = Directory.Exists(folder) ? Directory.GetFiles(folder, path + ".*") : new string[0];
            if (files.Length == 0) return null;
            string file = files[0];
            switch (Path.GetExtension(file))
            {
                case ".mat":
                    asset = new Material(Shader.Find(File.ReadAllText(file).Trim())) { name = path };
                    break;
                case ".prefab":
                    GameObject prefab = new GameObject(path);
                    List<Material> slots = new List<Material>();
                    foreach (string slot in File.ReadAllLines(file))
                    {
                        if (slot.Trim().Length > 0) slots.Add(new Material(Shader.Find("Standard")) { name = slot.Trim() });
                    }
                    prefab.AddComponent<MeshRenderer>().sharedMaterials = slots.ToArray();
                    asset = prefab;
                    break;
                default:
                    asset = new Texture2D(1, 1) { name = path };
                    break;
            }
            loaded[path] = asset;
            return asset;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}
