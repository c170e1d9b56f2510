// Stand-in for the Unity engine, a host that is not rebuilt: only the members that the menu
// scripts and the example call, enough to run them outside the engine.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public static Object FindObjectOfType(System.Type type)
        {
            return GameObject.scene.Where(o => o.activeInHierarchy).SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);
        }
    }

    public class GameObject : Object
    {
        // The objects of the loaded scene; the example clears it to load the scene again.
        public static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public string name, tag;
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            scene.Add(this);
        }

        public bool activeInHierarchy => active;

        public void SetActive(bool value) => active = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        // Calls the method of that name, public or not, on each component of the object.
        public void SendMessage(string method_name, object value = null)
        {
            bool received = false;
            // Components of an inactive object receive the message too in this stub, unlike Unity,
            // which sends no messages to inactive objects.
            foreach (var component in components.ToList())
            {
                var method = component.GetType().GetMethod(method_name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (method == null) continue;
                received = true;
                method.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            if (!received) System.Console.Error.WriteLine("error: " + method_name + " has no receiver on " + name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // An undefined tag gives null in this stub, unlike Unity, which throws.
            return scene.FirstOrDefault(o => o.active && o.tag == tag);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public void SendMessage(string method_name, object value = null) => gameObject.SendMessage(method_name, value);
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour { }

    public class Camera : Behaviour
    {
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
    }

    public class AudioSource : Behaviour
    {
        public void Play() => Debug.Log("sound played on " + gameObject.name);
    }

    // Kept in a file, so that a later run sees what an earlier one stored, as on a device.
    public static class PlayerPrefs
    {
        const string path = "player_prefs.txt";

        /// <summary>
        /// Every get rereads the whole file and every set rewrites it at once; Unity holds prefs in
        /// memory and writes them out on Save or on quitting.
        /// </summary>
        static Dictionary<string, string> load()
        {
            return File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
        }

        static void save(string key, object value)
        {
            var prefs = load();
            prefs[key] = value.ToString();
            File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
        }

        public static bool HasKey(string key) => load().ContainsKey(key);

        public static int GetInt(string key) => load().TryGetValue(key, out var v) && int.TryParse(v, out var n) ? n : 0;

        public static string GetString(string key) => load().TryGetValue(key, out var v) ? v : "";

        public static void SetInt(string key, int value) => save(key, value);

        public static void SetString(string key, string value) => save(key, value);
    }

    public static class Screen
    {
        public static int sleepTimeout;
        public static ScreenOrientation orientation;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public enum ScreenOrientation { LandscapeLeft }

    public static class Application
    {
        public static event System.Action quitting;

        public static void OpenURL(string url) => System.Console.WriteLine("open " + url);

        /// <summary>
        /// Only the event is raised and the process keeps running, unlike a Unity player, which
        /// closes.
        /// </summary>
        public static void Quit() => quitting?.Invoke();
    }

    public static class Debug
    {
        public static void Log(object message) => System.Console.WriteLine(message);
    }

    public record struct Color(float r, float g, float b, float a)
    {
        public static Color black => new Color(0, 0, 0, 1);

        public override string ToString() => $"({r}, {g}, {b}, {a})";
    }
}

namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Color color;
    }
}
