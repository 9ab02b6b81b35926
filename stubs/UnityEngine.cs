// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement), which is
// not here and is not rebuilt: only the members that src/ calls, plus the least of the engine that
// runs them (Awake, Start, Update, coroutines, frames). Nothing is drawn, played, loaded or opened:
// the stand-in keeps what was asked of it, so that a result can be read.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
        }

        /// <summary>
        /// Scenes are not really loaded here, so every object outlives a scene load already.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }

        /// <summary>
        /// False once destroyed, as in Unity.
        /// </summary>
        public static implicit operator bool(Object exists)
        {
            return !ReferenceEquals(exists, null) && !exists.destroyed;
        }
    }

    public struct Vector3
    {
        public float x, y, z;
    }

    public class Transform
    {
        public Vector3 eulerAngles;

        /// <summary>
        /// Turns about z alone, as a 2D game does; the angle is kept in 0-360.
        /// </summary>
        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            eulerAngles.z = ((eulerAngles.z + zAngle) % 360f + 360f) % 360f;
        }
    }

    public class GameObject : Object
    {
        public readonly Transform transform = new Transform();
        public bool activeSelf { get; private set; } = true;
        readonly List<Component> components = new List<Component>();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            if (activeSelf)
            {
                Engine.Awake(component);
            }
            return component;
        }

        /// <summary>
        /// Activating wakes the components that have not woken yet; deactivating stops their
        /// coroutines.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
            foreach (Component component in components.ToArray())
            {
                if (value)
                {
                    Engine.Awake(component);
                }
                else
                {
                    Engine.StopCoroutines(component);
                }
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.StartCoroutine(this, routine);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        /// <summary>
        /// The clips played, in order.
        /// </summary>
        public readonly List<AudioClip> played = new List<AudioClip>();

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            played.Add(clip);
        }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public class Camera : Component
    {
        public float orthographicSize;
        public float aspect;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>
        /// The upper bound is excluded; Range(0, 0) gives 0.
        /// </summary>
        public static int Range(int minInclusive, int maxExclusive)
        {
            return random.Next(minInclusive, maxExclusive);
        }
    }

    public static class Mathf
    {
        public static float Floor(float f)
        {
            return (float)Math.Floor(f);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Application
    {
        /// <summary>
        /// A folder on this machine, under the user's local application data unless set otherwise.
        /// </summary>
        public static string persistentDataPath { get; set; } = Directory.CreateDirectory(Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "UnityStandIn")).FullName;

        /// <summary>
        /// The last URL asked for; nothing is opened.
        /// </summary>
        public static string openedURL { get; internal set; }

        public static void OpenURL(string url)
        {
            openedURL = url;
        }
    }

    /// <summary>
    /// The stand-in's own part of the engine, which a host (the tests, the example) drives: a fresh
    /// scene, and one frame of a given length.
    /// </summary>
    public static class Engine
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public float resumeAt;
        }

        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Routine> routines = new List<Routine>();

        public static void Reset()
        {
            behaviours.Clear();
            routines.Clear();
            Time.time = Time.deltaTime = 0f;
            AudioListener.volume = 1f;
            Application.openedURL = SceneManager.loadedScene = null;
            GoogleMobileAds.Api.InterstitialAd.timesShown = 0;
        }

        /// <summary>
        /// Runs Start once for behaviours that have not started, then Update, then resumes each
        /// coroutine whose wait has passed in game time.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            behaviours.RemoveAll(behaviour => !behaviour.gameObject);
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                if (behaviour.gameObject.activeSelf && !behaviour.started)
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                if (behaviour.gameObject.activeSelf)
                {
                    Send(behaviour, "Update");
                }
            }
            foreach (Routine routine in routines.ToArray())
            {
                if (routine.resumeAt <= Time.time)
                {
                    routines.Remove(routine);
                    Step(routine);
                }
            }
        }

        internal static void Awake(Component component)
        {
            if (component is MonoBehaviour behaviour && !behaviour.awoken)
            {
                behaviour.awoken = true;
                behaviours.Add(behaviour);
                Send(behaviour, "Awake");
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            Step(new Routine { owner = owner, steps = steps });
        }

        internal static void StopCoroutines(Component owner)
        {
            routines.RemoveAll(routine => routine.owner == owner);
        }

        static void Step(Routine routine)
        {
            if (routine.owner.gameObject && routine.steps.MoveNext())
            {
                WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
                routine.resumeAt = Time.time + (wait == null ? 0f : wait.seconds);
                routines.Add(routine);
            }
        }

        static void Send(MonoBehaviour behaviour, string message)
        {
            MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// Keeps the name of the scene last loaded; nothing is loaded.
    /// </summary>
    public static class SceneManager
    {
        public static string loadedScene { get; internal set; }

        public static void LoadScene(string sceneName)
        {
            loadedScene = sceneName;
        }

        public static void LoadSceneAsync(string sceneName)
        {
            loadedScene = sceneName;
        }
    }
}
