// A stand-in for the Unity engine: what the scripts call, and the engine's part that runs them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Component
    {
        public GameObject gameObject;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        public bool enabled = true;
        internal bool started;
        internal void Call(string method) =>
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
        /// <summary>
        /// Unity stops a behaviour's coroutines when its object is deactivated and accepts null and
        /// other yield instructions; here a routine runs on regardless, and any yield other than a
        /// WaitForSeconds throws.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Run(routine);
    }

    public class GameObject
    {
        internal static readonly List<GameObject> all = new();
        internal readonly List<Component> components = new();
        public string name;
        public bool activeSelf { get; private set; } = true;
        public GameObject(string name)
        {
            this.name = name;
            all.Add(this);
        }
        public void SetActive(bool value) => activeSelf = value;
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public static GameObject Find(string name) => all.FirstOrDefault(o => o.activeSelf && o.name == name);
        /// <summary>
        /// A method that no script has is skipped silently, where Unity's default options log an
        /// error.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (var script in components.OfType<MonoBehaviour>()) script.Call(methodName);
        }
    }

    public static class Engine
    {
        internal static readonly List<(IEnumerator routine, float wakeAt)> waiting = new();

        public static void Frame(float deltaTime)
        {
            Time.time += deltaTime;
            var shown = GameObject.all.Where(o => o.activeSelf).SelectMany(o => o.components);
            foreach (var script in shown.OfType<MonoBehaviour>().Where(s => s.enabled).ToList())
            {
                if (!script.started) script.Call("Start");
                script.started = true;
                script.Call("Update");
            }
            var due = waiting.FindAll(w => w.wakeAt <= Time.time);
            waiting.RemoveAll(due.Contains);
            foreach (var w in due) Run(w.routine);
        }

        internal static void Run(IEnumerator routine)
        {
            if (routine.MoveNext()) waiting.Add((routine, Time.time + ((WaitForSeconds)routine.Current).seconds));
        }
    }

    public static class Time
    {
        public static float time;
    }

    public static class Input
    {
        public static Vector3 mousePosition;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Sprite
    {
        public string name;
    }

    public class RectTransform : Component
    {
        public Vector3 position;
    }

    public class Animator : Component
    {
        public List<string> triggers = new();
        public void SetTrigger(string name) => triggers.Add(name);
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static readonly Dictionary<string, Action> buildSettings = new();
        public static string loadedScene;

        /// <summary>
        /// Unity finishes loading in the next frame; this stub clears objects and coroutines and
        /// runs the scene builder at once.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            if (!buildSettings.TryGetValue(sceneName, out var build))
            {
                Console.Error.WriteLine($"Scene '{sceneName}' is not in the build settings");
                return;
            }
            GameObject.all.Clear();
            Engine.waiting.Clear();
            loadedScene = sceneName;
            build();
        }
    }
}
