// Stand-in for the Unity engine, which no registry serves: only the members that src/ and the
// example call. Objects, components and their lifecycle (Awake, OnEnable, OnDisable, Start, Update)
// run as in Unity; the host program runs the frames with Component.RunFrame.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Copies the object's GameObject with its children, and points the copies' references
        /// within that tree at the copies, as a prefab is instantiated.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            var map = new Dictionary<Object, Object>();
            copyTree(original as GameObject ?? ((Component)(Object)original).gameObject, map);
            // A copy's Transform is made with its GameObject: only the cloned components are attached.
            var copies = map.Values.OfType<Component>().Where(component => !(component is Transform)).ToList();
            foreach (Component copy in copies)
            {
                for (Type type = copy.GetType(); type != null; type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = field.GetValue(copy);
                        if (value is Object reference && map.TryGetValue(reference, out Object target))
                        {
                            field.SetValue(copy, target);
                        }
                        else if (value is Array array)
                        {
                            Array copied = (Array)array.Clone();
                            for (int i = 0; i < copied.Length; i++)
                            {
                                if (copied.GetValue(i) is Object item && map.TryGetValue(item, out Object itemCopy))
                                {
                                    copied.SetValue(itemCopy, i);
                                }
                            }
                            field.SetValue(copy, copied);
                        }
                    }
                }
            }
            foreach (Component copy in copies)
            {
                copy.attach();
            }
            return (T)map[original];
        }

        static GameObject copyTree(GameObject source, Dictionary<Object, Object> map)
        {
            // The copy keeps the source's name, whereas Unity's Instantiate appends "(Clone)" to
            // it.
            var copy = new GameObject(source.name);
            copy.SetActive(source.activeSelf);
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component component in source.components)
            {
                var clone = (Component)component.MemberwiseClone();
                copy.components.Add(clone);
                map[component] = clone;
            }
            foreach (Transform child in source.transform.children)
            {
                Transform childCopy = copyTree(child.gameObject, map).transform;
                childCopy.parent = copy.transform;
                copy.transform.children.Add(childCopy);
            }
            return copy;
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new()
        {
            // Creates the object without sending Awake or OnEnable, whereas Unity's CreateInstance
            // sends both.
            return new T();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public readonly Transform transform;
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
        }

        public bool activeSelf => active;

        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            notifyChange(was);
        }

        internal void notifyChange(bool wasActive)
        {
            if (wasActive != activeInHierarchy)
            {
                send(activeInHierarchy ? "OnEnable" : "OnDisable");
            }
        }

        void send(string message)
        {
            foreach (Component component in components.ToArray())
            {
                component.send(message);
            }
            foreach (Transform child in transform.children.ToArray())
            {
                if (child.gameObject.active)
                {
                    child.gameObject.send(message);
                }
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            component.attach();
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }
    }

    public class Component : Object
    {
        static readonly List<Component> alive = new List<Component>();
        public GameObject gameObject;
        bool started;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal void attach()
        {
            started = false;
            alive.Add(this);
            // Awake is sent even when the object is inactive, whereas Unity holds Awake back until
            // the object first becomes active in the hierarchy; components on an inactive prefab
            // are therefore awoken here.
            send("Awake");
            if (gameObject.activeInHierarchy)
            {
                send("OnEnable");
            }
        }

        internal void send(string message)
        {
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)
                ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        /// <summary>
        /// One frame of the host: Start for each live component that has not started, then Update.
        /// </summary>
        public static void RunFrame()
        {
            Component[] live = alive.Where(component => component.gameObject.activeInHierarchy).ToArray();
            foreach (Component component in live.Where(component => !component.started))
            {
                component.started = true;
                component.send("Start");
            }
            foreach (Component component in live)
            {
                component.send("Update");
            }
        }
    }

    public class Transform : Component
    {
        public Transform parent;
        internal readonly List<Transform> children = new List<Transform>();

        public void SetParent(Transform newParent)
        {
            bool was = gameObject.activeInHierarchy;
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
            gameObject.notifyChange(was);
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white => new Color(1f, 1f, 1f);
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            // Messages go to the process's standard error, whereas Unity writes them to its own
            // console and log.
            Console.Error.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine("Error: " + message);
        }
    }

    /// <summary>
    /// Kept in the text file PlayerPrefs.txt in the working directory, a "key value" pair a line:
    /// read on first use, written by Save.
    /// </summary>
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        static Dictionary<string, int> values;

        static Dictionary<string, int> saved => values ??= File.Exists(file)
            ? File.ReadLines(file).Select(line => line.Split(' ')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return saved.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            saved[key] = value;
        }

        public static void DeleteAll()
        {
            values = new Dictionary<string, int>();
        }

        public static void Save()
        {
            File.WriteAllLines(file, saved.Select(pair => pair.Key + " " + pair.Value));
        }
    }

    public static class Application
    {
        public static bool isEditor;
    }

    public static class Mathf
    {
        public static int Max(int a, int b)
        {
            return Math.Max(a, b);
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int minInclusive, int maxExclusive)
        {
            return random.Next(minInclusive, maxExclusive);
        }
    }

    public class SpriteRenderer : Component
    {
        public Color color;
    }

    public class ParticleSystem : Component
    {
        MinMaxGradient startColor;

        public MainModule main => new MainModule(this);

        public struct MainModule
        {
            readonly ParticleSystem system;

            internal MainModule(ParticleSystem system)
            {
                this.system = system;
            }

            public MinMaxGradient startColor
            {
                get => system.startColor;
                set => system.startColor = value;
            }
        }

        public struct MinMaxGradient
        {
            public Color colorMin, colorMax;

            public MinMaxGradient(Color min, Color max)
            {
                colorMin = min;
                colorMax = max;
            }
        }
    }

    public class AudioClip : Object
    {
    }

    /// <summary>There is no sound device: a played clip is only told on the console.</summary>
    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine("[sound] " + clip.name);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Scenes are engine content and are not written: a load only tells which was asked for.</summary>
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Console.WriteLine("[scene] " + sceneName);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
        public Color color;
    }

    public class Image : Component
    {
        public Color color;
    }
}
