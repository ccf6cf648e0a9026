// A stand-in for the Unity engine, not the engine: frames, scenes, input and the other services
// that the scripts call. Engine, and the setters marked as the host's, are the host's part, which
// Unity does itself and no script calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        // Live objects, in the order they were made.
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> toDestroy = new List<GameObject>();
        internal static string sceneToLoad;

        // Drops every object, kept ones too, and the input, so that a new run starts from nothing.
        public static void Clear()
        {
            objects.Clear();
            toDestroy.Clear();
            sceneToLoad = null;
            Input.Clear();
        }

        // One frame: Start for behaviours not yet started, then Update, in the order the objects
        // were made; then destroys and a scene load take effect, and the frame's input ends.
        public static void Frame()
        {
            List<MonoBehaviour> behaviours = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().Where(b => b.enabled).ToList();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                Call(behaviour, "Update");
            }
            foreach (GameObject gone in toDestroy)
            {
                Remove(o => o.transform.IsChildOf(gone.transform));
            }
            toDestroy.Clear();
            if (sceneToLoad != null)
            {
                Remove(o => !o.transform.root.gameObject.kept);
                string name = sceneToLoad;
                sceneToLoad = null;
                SceneManager.Loaded(name);
            }
            Input.Clear();
        }

        static void Remove(Func<GameObject, bool> which)
        {
            foreach (GameObject gone in objects.Where(which).ToList())
            {
                gone.destroyed = true;
                objects.Remove(gone);
            }
        }

        static void Call(MonoBehaviour behaviour, string method)
        {
            behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(behaviour, null);
        }
    }

    public enum KeyCode
    {
        Escape,
        Alpha1,
        Alpha2,
        Alpha3,
        X,
        Z
    }

    public static class Input
    {
        // The host's part: this frame's keys and buttons pressed, buttons held, and axis values.
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static readonly HashSet<string> buttonsDown = new HashSet<string>();
        public static readonly HashSet<string> buttons = new HashSet<string>();
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        internal static void Clear()
        {
            keysDown.Clear();
            buttonsDown.Clear();
            buttons.Clear();
            axes.Clear();
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
        }

        public static bool GetButtonDown(string buttonName)
        {
            return buttonsDown.Contains(buttonName);
        }

        public static bool GetButton(string buttonName)
        {
            return buttons.Contains(buttonName);
        }

        public static float GetAxis(string axisName)
        {
            return axes.GetValueOrDefault(axisName);
        }
    }

    public static class Time
    {
        // A fixed step.
        public static float deltaTime
        {
            get { return 0.02f; }
        }
    }

    public static class Random
    {
        static readonly System.Random source = new System.Random();

        public static float Range(float minInclusive, float maxInclusive)
        {
            return minInclusive + (float)source.NextDouble() * (maxInclusive - minInclusive);
        }
    }

    public enum CursorLockMode
    {
        None,
        Locked,
        Confined
    }

    public static class Cursor
    {
        public static CursorLockMode lockState;
    }

    public static class Application
    {
        public static event Action quitting;

        // The host may point it elsewhere.
        public static string persistentDataPath { get; set; } = Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "Program")).FullName;

        public static void Quit()
        {
            quitting?.Invoke();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    // Writes and reads the public fields of a [System.Serializable] class.
    public static class JsonUtility
    {
        static readonly JsonSerializerOptions fields = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj)
        {
            return JsonSerializer.Serialize(obj, obj.GetType(), fields);
        }

        public static T FromJson<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, fields);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    // Scenes compare by name.
    public struct Scene
    {
        public string name { get; internal set; }

        public static bool operator ==(Scene lhs, Scene rhs)
        {
            return lhs.name == rhs.name;
        }

        public static bool operator !=(Scene lhs, Scene rhs)
        {
            return lhs.name != rhs.name;
        }

        public override bool Equals(object other)
        {
            return other is Scene scene && scene == this;
        }

        public override int GetHashCode()
        {
            return name?.GetHashCode() ?? 0;
        }
    }

    public static class SceneManager
    {
        static string active;

        // The host's part: builds the objects of each scene as it loads.
        public static event Action<Scene> sceneLoaded;

        // Takes effect at the end of the frame.
        public static void LoadScene(string sceneName)
        {
            Engine.sceneToLoad = sceneName;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = active };
        }

        public static Scene GetSceneByName(string name)
        {
            return new Scene { name = name };
        }

        internal static void Loaded(string name)
        {
            active = name;
            sceneLoaded?.Invoke(GetActiveScene());
        }
    }
}
