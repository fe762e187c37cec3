// Stand-in for the Unity engine's player loop, scene loading and settings. Engine is the host's
// side: the build's scene list (each scene is code that creates its objects) and the frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float step = 0.02f;
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
        static readonly Dictionary<Object, double> due = new Dictionary<Object, double>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static IList<(string name, Action build)> buildList;
        internal static int loaded, pending = -1;
        static int frame;

        public static bool running { get; internal set; }

        /// <summary>Clears everything, reads the PlayerPrefs file and loads scene 0 of the build list.</summary>
        public static void Boot(string prefsFile, IList<(string name, Action build)> scenes)
        {
            scene.Clear();
            kept.Clear();
            due.Clear();
            started.Clear();
            Physics.Reset();
            Input.Reset();
            GUI.drawn.Clear();
            QualitySettings.level = 2;
            AudioListener.volume = 1;
            PlayerPrefs.Load(prefsFile);
            buildList = scenes;
            frame = 0;
            running = true;
            Load(0);
        }

        /// <summary>Takes an object and its children out of the scene: a prefab, only ever copied.</summary>
        public static GameObject Prefab(GameObject gameObject)
        {
            scene.Remove(gameObject);
            foreach (var child in gameObject.transform.children)
                Prefab(child.gameObject);
            return gameObject;
        }

        /// <summary>The scene's objects that are active in their hierarchy.</summary>
        public static List<GameObject> Live()
        {
            return scene.Where(o => o.activeInHierarchy).ToList();
        }

        public static void Seconds(float seconds)
        {
            Frames((int)Math.Round(seconds / step));
        }

        public static void Frames(int count)
        {
            for (int i = 0; i < count && running; i++)
                Frame();
        }

        static void Frame()
        {
            var behaviours = Behaviours();
            foreach (var behaviour in behaviours.Where(b => !started.Contains(b)))
            {
                started.Add(behaviour);
                Send(behaviour, "Start");
            }
            // FixedUpdate runs exactly once a frame here, before triggers and Update. Unity may
            // run it zero, one or several times a frame, depending on the time elapsed.
            foreach (var behaviour in behaviours)
                Send(behaviour, "FixedUpdate");
            Physics.Triggers();
            foreach (var behaviour in Behaviours())
                Send(behaviour, "Update");
            GUI.drawn.Clear();
            // OnGUI runs once a frame here. Unity calls it at least twice a frame, once for each
            // GUI event such as layout and repaint.
            foreach (var behaviour in Behaviours())
                Send(behaviour, "OnGUI");
            Input.EndFrame();
            frame++;
            foreach (var obj in due.Where(d => d.Value <= frame * (double)step + 1e-6).Select(d => d.Key).ToList())
                Remove(obj);
            if (pending >= 0)
                Load(pending);
        }

        static List<MonoBehaviour> Behaviours()
        {
            return Live().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        internal static void SendAll(GameObject gameObject, string message, params object[] args)
        {
            foreach (var behaviour in gameObject.components.OfType<MonoBehaviour>().ToList())
                Send(behaviour, message, args);
        }

        /// <summary>Calls the script's method of that name, public or private, when its object is
        /// active in the scene, the script enabled and started. A script's error is printed, as the
        /// engine's console would, and the frame goes on.</summary>
        static void Send(MonoBehaviour behaviour, string message, params object[] args)
        {
            var key = (behaviour.GetType(), message);
            if (!methods.TryGetValue(key, out var method))
                methods[key] = method = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null || !behaviour.enabled || !started.Contains(behaviour)
                || !scene.Contains(behaviour.gameObject) || !behaviour.gameObject.activeInHierarchy)
                return;
            try
            {
                method.Invoke(behaviour, args.Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
        }

        internal static void DestroyAfter(Object obj, float seconds)
        {
            double when = frame * (double)step + seconds;
            if (!due.TryGetValue(obj, out var earlier) || when < earlier)
                due[obj] = when;
        }

        static void Remove(Object obj)
        {
            due.Remove(obj);
            if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
                return;
            }
            var gameObject = (GameObject)obj;
            gameObject.transform.parent = null;
            scene.Remove(gameObject);
            foreach (var child in gameObject.transform.children.ToList())
                Remove(child.gameObject);
        }

        static void Load(int index)
        {
            pending = -1;
            if (index < 0 || index >= buildList.Count)
            {
                Debug.Log("scene not in the build list");
                return;
            }
            scene.RemoveAll(o => !kept.Contains(Root(o)));
            foreach (var obj in due.Keys.Where(o => !scene.Contains(o as GameObject ?? ((Component)o).gameObject)).ToList())
                due.Remove(obj);
            loaded = index;
            Debug.Log("load scene " + buildList[index].name);
            buildList[index].build();
        }

        static GameObject Root(GameObject gameObject)
        {
            return gameObject.transform.parent == null ? gameObject : Root(gameObject.transform.parent.gameObject);
        }
    }

    public static class Time
    {
        /// <summary>
        /// Always 0.02, even in Update. In Unity this is the time the last frame took, and it
        /// equals the fixed timestep only inside FixedUpdate.
        /// </summary>
        public static float deltaTime { get { return Engine.step; } }
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed 800 by 480 screen; in Unity these give the real size of the window or display.
        /// </summary>
        public static int width { get { return 800; } }
        public static int height { get { return 480; } }
    }

    public static class Application
    {
        public static int loadedLevel { get { return Engine.loaded; } }
        public static int levelCount { get { return Engine.buildList.Count; } }

        /// <summary>Loads at the end of the frame; the name's case does not matter.</summary>
        public static void LoadLevel(string name)
        {
            int index = Engine.buildList.ToList().FindIndex(s => string.Equals(s.name, name, StringComparison.OrdinalIgnoreCase));
            if (index < 0)
                Debug.Log("scene " + name + " not in the build list");
            else
                Engine.pending = index;
        }

        public static void LoadLevel(int index)
        {
            Engine.pending = index;
        }

        public static void Quit()
        {
            PlayerPrefs.Save();
            Debug.Log("quit");
            Engine.running = false;
        }

        public static void OpenURL(string url)
        {
            // Only logs the address, whereas Unity opens it in the browser.
            Debug.Log("open " + url);
        }

        public static void ExternalCall(string functionName, params object[] args)
        {
            // Only logs the call, whereas Unity invokes the named JavaScript function of the page
            // hosting the web player.
            Debug.Log("call " + functionName + "(" + string.Join(", ", args) + ")");
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        static string file;

        public static int GetInt(string key)
        {
            return values.TryGetValue(key, out var value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void Save()
        {
            File.WriteAllLines(file, values.Select(v => v.Key + "=" + v.Value));
        }

        internal static void Load(string path)
        {
            file = path;
            values.Clear();
            if (File.Exists(path))
                foreach (var line in File.ReadAllLines(path).Where(l => l.Contains('=')))
                    values[line.Substring(0, line.LastIndexOf('='))] = int.Parse(line.Substring(line.LastIndexOf('=') + 1));
        }
    }

    public static class QualitySettings
    {
        internal static int level = 2;

        public static int GetQualityLevel() { return level; }
        public static void IncreaseLevel() { level = Math.Min(level + 1, 2); }
        public static void DecreaseLevel() { level = Math.Max(level - 1, 0); }
    }
}
