// Stand-in for the Unity engine, which does not run here: only the members that the scripts call.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
    }

    public struct Vector3
    {
        public float x, y, z;

        public static implicit operator Vector3(Vector2 v) => new Vector3 { x = v.x, y = v.y };
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public static Quaternion identity => new Quaternion { w = 1f };
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        // Both ends included.
        public static float Range(float min, float max) => min + (max - min) * random.Next(int.MaxValue) / (int.MaxValue - 1f);

        // The maximum excluded.
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeSinceLevelLoad { get; internal set; }
    }

    public static class Input
    {
        internal static int buttonDown = -1;

        // True only in the frame in which that button went down.
        public static bool GetMouseButtonDown(int button) => button == buttonDown;
    }

    public class Object
    {
        public string name;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject clone = new GameObject(original.name + "(Clone)");
            clone.transform.position = position;
            return clone;
        }

        public static void DontDestroyOnLoad(GameObject target) => target.kept = true;

        public static void Destroy(GameObject target) => Engine.scene.Remove(target);

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        public static T[] FindObjectsOfType<T>() where T : Object => Engine.scene.SelectMany(g => g.components.Prepend<Object>(g)).OfType<T>().ToArray();
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool kept;
        public Transform transform;

        // A new object enters the active scene.
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.scene.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            Engine.Call(component, "Awake");
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }

    public class CanvasGroup : Behaviour
    {
        float a = 1f;

        // Kept between 0 and 1, as the engine keeps it.
        public float alpha
        {
            get { return a; }
            set { a = System.Math.Clamp(value, 0f, 1f); }
        }
    }

    public class BoxCollider2D : Behaviour
    {
        public Vector2 size;
    }

    // The engine's own part, which Unity has no public call for: a fresh play, and one frame of it.
    public static class Engine
    {
        internal static List<GameObject> scene = new List<GameObject>();

        // An empty scene, and the clocks at 0.
        public static void Play()
        {
            scene.Clear();
            Time.time = Time.deltaTime = Time.timeSinceLevelLoad = 0f;
            SceneManager.active = new Scene();
        }

        // Advances the clocks, holds mouseButton down for this frame, then calls Start once and Update
        // on each script in the scene.
        public static void Frame(float seconds, int mouseButton = -1)
        {
            Time.deltaTime = seconds;
            Time.time += seconds;
            Time.timeSinceLevelLoad += seconds;
            Input.buttonDown = mouseButton;
            MonoBehaviour[] scripts = Object.FindObjectsOfType<MonoBehaviour>();
            foreach (MonoBehaviour script in scripts.Where(s => !s.started))
            {
                script.started = true;
                Call(script, "Start");
            }
            // A script whose object left the scene gets no more calls.
            foreach (MonoBehaviour script in scripts.Where(s => scene.Contains(s.gameObject)))
            {
                Call(script, "Update");
            }
            Input.buttonDown = -1;
        }

        // The scripts' methods are private, so through reflection.
        internal static void Call(Component component, string method) => component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        internal static Scene active;

        public static Scene GetActiveScene() => active;

        public static void LoadScene(string sceneName) => Load(new Scene { name = sceneName, buildIndex = -1 });

        public static void LoadScene(int sceneBuildIndex) => Load(new Scene { buildIndex = sceneBuildIndex });

        // Every object not handed to DontDestroyOnLoad leaves the scene.
        static void Load(Scene scene)
        {
            active = scene;
            Engine.scene.RemoveAll(g => !g.kept);
            Time.timeSinceLevelLoad = 0f;
        }
    }
}

namespace UnityEngine.UI
{
    // Unity's Text, so that `using UnityEngine.UI;` resolves.
    public class Text : Behaviour
    {
    }
}
