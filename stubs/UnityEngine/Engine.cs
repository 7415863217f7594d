// Stand-in for the Unity engine, which these machines lack: the frame loop, timers, scenes, and
// EngineHost, the host side that the player program calls in place of Unity's player.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>Runs the scene at 60 frames a second of simulated time.</summary>
    public static class EngineHost
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> destroyQueue = new List<GameObject>();
        internal static readonly List<Timer> timers = new List<Timer>();
        internal static double time;
        internal static int? pendingScene;
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

        public static int SceneIndex { get; private set; } = -1;
        public static bool QuitRequested { get; internal set; }
        /// <summary>Exceptions thrown by the scripts, as printed.</summary>
        public static readonly List<string> Errors = new List<string>();
        /// <summary>Every living object of the scene and the kept ones, in the order they were made.</summary>
        public static IReadOnlyList<GameObject> Objects => objects;

        /// <summary>A fresh engine: no objects, scenes, timers or preferences read yet.</summary>
        public static void Reset()
        {
            foreach (var go in objects.ToArray()) DestroyNow(go);
            destroyQueue.Clear();
            timers.Clear();
            scenes.Clear();
            contacts.Clear();
            Errors.Clear();
            time = 0;
            pendingScene = null;
            SceneIndex = -1;
            QuitRequested = false;
            Time.timeScale = 1;
            Input.touches = new Touch[0];
            PlayerPrefs.values = null;
        }

        public static void RegisterScene(int buildIndex, Action build) => scenes[buildIndex] = build;

        /// <summary>Takes a hierarchy out of the scene: it is never updated or found; only its clones live.</summary>
        public static void KeepAsPrefab(GameObject root) => objects.RemoveAll(root.Tree().Contains);

        public static void RunFrame()
        {
            if (pendingScene is int index)
            {
                pendingScene = null;
                Load(index);
            }
            foreach (var b in Live())
                if (!b.awoken)
                {
                    b.awoken = true;
                    Send(b, "Awake");
                }
            foreach (var b in Live())
                if (b.enabled && !b.started)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            foreach (var b in Live())
                if (b.enabled && b.started) Send(b, "Update");

            time += Time.timeScale / 60.0;
            foreach (var t in timers.ToArray()) t.RunIfDue();
            timers.RemoveAll(t => t.done);
            Triggers();
            foreach (var go in destroyQueue.ToArray()) DestroyNow(go);
            destroyQueue.Clear();
            Input.touches = new Touch[0];
        }

        static void Load(int index)
        {
            foreach (var go in objects.ToArray())
                if (go.transform.parent is null && !go.kept) DestroyNow(go);
            var kept = Live().ToList();
            SceneIndex = index;
            scenes[index]();
            foreach (var b in kept) Send(b, "OnLevelWasLoaded", index);
        }

        static void DestroyNow(GameObject root)
        {
            if (root.destroyed) return;
            foreach (var go in root.Tree())
            {
                go.destroyed = true;
                go.components.ForEach(c => c.destroyed = true);
                objects.Remove(go);
            }
            root.transform.parent?.children.Remove(root.transform);
        }

        /// <summary>Behaviours on active objects, checked again as each is reached.</summary>
        static IEnumerable<MonoBehaviour> Live()
        {
            foreach (var b in objects.SelectMany(go => go.components).OfType<MonoBehaviour>().ToArray())
                if (!b.destroyed && b.gameObject.activeInHierarchy) yield return b;
        }

        /// <summary>Calls the message if the behaviour has it; one that returns IEnumerator runs as a coroutine.</summary>
        internal static void Send(MonoBehaviour b, string message, params object[] args)
        {
            var key = (b.GetType(), message);
            if (!messages.TryGetValue(key, out var method))
                messages[key] = method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return;
            try
            {
                if (method.Invoke(b, args) is IEnumerator routine)
                {
                    var t = new Timer { owner = b, routine = routine };
                    timers.Add(t);
                    t.Step();
                }
            }
            catch (Exception e)
            {
                Report(e);
            }
        }

        /// <summary>Prints a script's exception, as Unity's console does, and goes on.</summary>
        internal static void Report(Exception e)
        {
            if (e is TargetInvocationException { InnerException: not null } wrapped) e = wrapped.InnerException;
            Console.Error.WriteLine(e);
            Errors.Add(e.GetType().Name + ": " + e.Message);
        }

        /// <summary>Enabled boxes on active objects that begin or stop overlapping tell both objects.</summary>
        static void Triggers()
        {
            var boxes = objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components).OfType<BoxCollider>().Where(c => c.enabled).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                    if (boxes[i].Overlaps(boxes[j])) now.Add((boxes[i], boxes[j]));
            foreach (var pair in now)
                if (!contacts.Contains(pair)) Tell(pair, "OnTriggerEnter");
            foreach (var pair in contacts)
                if (!now.Contains(pair) && boxes.Contains(pair.Item1) && boxes.Contains(pair.Item2)) Tell(pair, "OnTriggerExit");
            contacts = now;
        }

        static void Tell((Collider a, Collider b) pair, string message)
        {
            foreach (var b in pair.a.gameObject.components.OfType<MonoBehaviour>().ToArray()) Send(b, message, pair.b);
            foreach (var b in pair.b.gameObject.components.OfType<MonoBehaviour>().ToArray()) Send(b, message, pair.a);
        }
    }

    /// <summary>An InvokeRepeating call or a coroutine, on scaled time.</summary>
    class Timer
    {
        public MonoBehaviour owner;
        public string method;
        public IEnumerator routine;
        public double due, period;
        public bool done;

        public void RunIfDue()
        {
            if (owner == null) done = true;
            if (done || EngineHost.time + 1e-6 < due) return;
            if (method == null)
            {
                Step();
                return;
            }
            due += period;
            EngineHost.Send(owner, method);
        }

        /// <summary>Runs the coroutine to its next yield: WaitForSeconds waits on scaled time, anything else one frame.</summary>
        public void Step()
        {
            try
            {
                done = !routine.MoveNext();
            }
            catch (Exception e)
            {
                EngineHost.Report(e);
                done = true;
            }
            due = EngineHost.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0);
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Time
    {
        public static float timeScale = 1;
    }

    public static class Application
    {
        public static void LoadLevel(int index) => SceneManagement.SceneManager.LoadScene(index);

        /// <summary>Saves the preferences and ends the player.</summary>
        public static void Quit()
        {
            PlayerPrefs.Save();
            EngineHost.QuitRequested = true;
        }
    }

    /// <summary>Kept in memory; read from PlayerPrefs.txt in the working folder at first use.</summary>
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        internal static Dictionary<string, int> values;

        static Dictionary<string, int> Values => values ??= File.Exists(FileName)
            ? File.ReadAllLines(FileName).Select(line => line.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key) => Values.TryGetValue(key, out var value) ? value : 0;
        public static void SetInt(string key, int value) => Values[key] = value;
        public static void Save() => File.WriteAllLines(FileName, Values.Select(p => p.Key + "=" + p.Value));
    }

    public static class Debug
    {
        /// <summary>Printed to standard error, out of the way of what the player shows.</summary>
        public static void Log(object message) => Console.Error.WriteLine(message);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The load happens at the start of the next frame.</summary>
        public static void LoadScene(int sceneBuildIndex) => EngineHost.pendingScene = sceneBuildIndex;
    }
}
