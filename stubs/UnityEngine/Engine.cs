// Stand-in for the Unity engine (not Unity itself): the frame loop, time, input and the player's log.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>The host's side of the stand-in: runs one frame at a time and tells whether the game quit.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(Object obj, float at)> removals = new List<(Object, float)>();
        internal static bool inFrame;
        public static bool quit;

        internal static List<T> Components<T>() => objects.SelectMany(o => o.components).OfType<T>().ToList();

        /// <summary>
        /// One frame: new behaviours get Awake then Start, active ones Update, then physics, the
        /// animators, the frame's removals and any scene load.
        /// </summary>
        public static void Step()
        {
            inFrame = true;
            Time.frameCount++;
            StartNew();
            foreach (MonoBehaviour b in Components<MonoBehaviour>())
                if (b.started && b.enabled && b.gameObject.activeInHierarchy)
                    b.Send("Update");
            StartNew();
            Physics.Step();
            foreach (Animator a in Components<Animator>())
                if (a.enabled && a.gameObject.activeInHierarchy)
                    a.Step();
            Time.time += Time.deltaTime;
            foreach (var r in removals.Where(r => r.at <= Time.time).ToList())
            {
                removals.Remove(r);
                Remove(r.obj);
            }
            Input.EndFrame();
            inFrame = false;
            if (SceneManager.pending >= 0)
                SceneManager.Load();
        }

        static void StartNew()
        {
            var fresh = Components<MonoBehaviour>().Where(b => !b.started && b.gameObject.activeInHierarchy).ToList();
            foreach (MonoBehaviour b in fresh.Where(b => !b.awoken))
            {
                b.awoken = true;
                b.Send("Awake");
            }
            foreach (MonoBehaviour b in fresh.Where(b => b.enabled))
            {
                b.started = true;
                b.Send("Start");
            }
        }

        static void Remove(Object obj)
        {
            if (!obj || !(obj is GameObject go))
                return;
            go.destroyed = true;
            go.components.ForEach(c => c.destroyed = true);
            objects.Remove(go);
            go.transform.parent?.children.Remove(go.transform);
            foreach (Transform child in go.transform.children.ToList())
                Remove(child.gameObject);
        }

        /// <summary>Removes every object, as a scene load does.</summary>
        internal static void Clear()
        {
            objects.ToList().ForEach(Remove);
            removals.Clear();
            Physics.contacts.Clear();
        }
    }

    public static class Time
    {
        public static float deltaTime => 0.02f;
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public enum KeyCode
    {
        Escape
    }

    /// <summary>Reads what the host holds: axes, buttons and keys by name, and the mouse.</summary>
    public static class Input
    {
        public static readonly Dictionary<string, float> values = new Dictionary<string, float>();
        public static Vector3 mousePosition;
        static HashSet<string> lastFrame = new HashSet<string>();

        public static float GetAxis(string axisName) => values.TryGetValue(axisName, out float v) ? v : 0.0f;
        public static float GetAxisRaw(string axisName) => GetAxis(axisName);
        public static bool GetButton(string buttonName) => GetAxis(buttonName) != 0.0f;
        public static bool GetKeyDown(KeyCode key) => GetButton(key.ToString()) && !lastFrame.Contains(key.ToString());

        internal static void EndFrame() => lastFrame = new HashSet<string>(values.Where(v => v.Value != 0.0f).Select(v => v.Key));
    }

    public static class Screen
    {
        public static int width = 800;
        public static int height = 600;
    }

    public static class Application
    {
        public static void Quit() => Engine.quit = true;
    }

    public static class Debug
    {
        /// <summary>The player's log is standard error.</summary>
        public static void Log(object message) => Console.Error.WriteLine(message);
    }
}
