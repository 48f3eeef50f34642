// Stand-in for the Unity engine, which no registry serves: the members of UnityEngine and
// UnityEngine.SceneManagement that src/ and host/ call, and a plain player loop that host/ drives.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class SerializeField : Attribute { }

    public struct Vector3
    {
        public float x, y, z;
    }

    public class Transform
    {
        public Vector3 position;
    }

    public class GameObject
    {
        public string name;
        public Transform transform = new();
        public readonly List<MonoBehaviour> components = new();
        readonly GameObject parent;
        bool active = true;

        public GameObject(string name, GameObject parent = null)
        {
            this.name = name;
            this.parent = parent;
            PlayerLoop.objects.Add(this);
        }

        public bool activeInHierarchy => active && (parent == null || parent.activeInHierarchy);

        /// <summary>
        /// Only flips the flag. Unity would also call OnEnable or OnDisable.
        /// </summary>
        public void SetActive(bool value) => active = value;

        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            // Unity runs Awake, and OnEnable for an active object, during AddComponent. This stub
            // calls neither.
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
    }

    public class MonoBehaviour
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        internal bool started;

        public void Invoke(string methodName, float time) => PlayerLoop.invokes.Add((PlayerLoop.time + (decimal)time, this, methodName));

        // Calls the method of that name, private ones too, where the behaviour has one.
        internal void Call(string methodName) => GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory for the process, whereas Unity saves PlayerPrefs to disk.
        /// </summary>
        static readonly Dictionary<string, object> values = new();

        public static int GetInt(string key) => values.GetValueOrDefault(key) as int? ?? 0;

        public static void SetInt(string key, int value) => values[key] = value;

        public static string GetString(string key) => values.GetValueOrDefault(key) as string ?? "";

        public static void SetString(string key, string value) => values[key] = value;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Random
    {
        public static int Range(int minInclusive, int maxExclusive) => System.Random.Shared.Next(minInclusive, maxExclusive);
    }

    // Each frame loads the scene asked for, calls Start once and Update on active behaviours, then
    // the Invoke calls that fell due.
    public static class PlayerLoop
    {
        /// <summary>
        /// Every frame advances time by a fixed tenth of a second, so Invoke delays follow the
        /// number of frames run, not wall-clock time as in Unity.
        /// </summary>
        public const decimal frameTime = 0.1m;
        public static decimal time;
        public static string scene;
        public static readonly List<GameObject> objects = new();
        internal static readonly List<(decimal due, MonoBehaviour behaviour, string method)> invokes = new();

        public static void Frame()
        {
            SceneManagement.SceneManager.LoadPending();
            time += frameTime;
            foreach (MonoBehaviour behaviour in Active().Where(behaviour => !behaviour.started))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            Active().ForEach(behaviour => behaviour.Call("Update"));
            while (invokes.Count > 0 && invokes.MinBy(invoke => invoke.due) is var next && next.due <= time)
            {
                invokes.Remove(next);
                next.behaviour.Call(next.method);
            }
        }

        public static List<MonoBehaviour> Active() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).ToList();
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scenes in the build, added by the host.
        public static readonly Dictionary<string, Action> scenes = new();
        static string next;

        public static void LoadScene(string sceneName) => next = sceneName;

        internal static void LoadPending()
        {
            if (next == null)
            {
                return;
            }
            if (scenes.TryGetValue(next, out Action build))
            {
                PlayerLoop.objects.Clear();
                PlayerLoop.invokes.Clear();
                PlayerLoop.scene = next;
                build();
            }
            else
            {
                Debug.Log("Scene '" + next + "' couldn't be loaded: it is not in the build.");
            }
            next = null;
        }
    }
}

namespace UnityEngine.UI { }
