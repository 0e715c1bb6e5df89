// Stand-in for the Unity engine, not a rebuild of it: time, keys, saved prefs, the log, coroutines,
// scene loading, and the host's frame step that sends Start, FixedUpdate and Update.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime, fixedDeltaTime = 0.02f;
    }

    public enum KeyCode { A, S }

    public static class Input
    {
        internal static KeyCode[] pressed = { };
        public static bool GetKeyDown(KeyCode key) => Array.IndexOf(pressed, key) >= 0;
    }

    // Kept in memory for as long as the program runs.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out int v) ? v : defaultValue;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class SerializeField : Attribute { }
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }

    /// <summary>
    /// What the host program does in Unity's place: builds a scene by its name and steps the frames.
    /// </summary>
    public static class Host
    {
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        class Routine { public IEnumerator steps; public float wait; }
        static readonly List<Routine> routines = new List<Routine>();
        static double physicsDue;

        internal static void StartCoroutine(IEnumerator steps) => Resume(new Routine { steps = steps });

        static void Resume(Routine r)
        {
            routines.Remove(r);
            if (!r.steps.MoveNext()) return;
            r.wait = (r.steps.Current as WaitForSeconds)?.seconds ?? 0;
            routines.Add(r);
        }

        static List<Behaviour> Behaviours() => GameObject.scene.SelectMany(g => g.components).OfType<Behaviour>().ToList();

        /// <summary>
        /// One frame of the given seconds, with the keys pressed down in it. FixedUpdate runs once for
        /// each whole physics step of Time.fixedDeltaTime that has come due, so none, one or several.
        /// </summary>
        public static void Frame(float seconds, params KeyCode[] keys)
        {
            Input.pressed = keys;
            var behaviours = Behaviours();
            foreach (var b in behaviours)
                if (b.live && !b.started)
                {
                    b.started = true;
                    b.Call("Start");
                }
            Time.deltaTime = Time.fixedDeltaTime;
            for (physicsDue += seconds; physicsDue >= Time.fixedDeltaTime; physicsDue -= Time.fixedDeltaTime)
                foreach (var b in behaviours) if (b.live) b.Call("FixedUpdate");
            Time.deltaTime = seconds;
            foreach (var b in behaviours) if (b.live) b.Call("Update");
            foreach (var r in routines.ToArray()) if ((r.wait -= seconds) <= 0) Resume(r);
        }

        internal static void LoadScene(string name)
        {
            foreach (var b in Behaviours()) b.live = false;
            GameObject.scene.Clear();
            routines.Clear();
            physicsDue = 0;
            Scenes[name]();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Host.LoadScene(sceneName);
    }
}
