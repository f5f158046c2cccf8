// Stand-in for the Unity engine, which is not rebuilt here. Only the members the scripts call (and the
// few the example needs to play the engine's part), under Unity's own names, doing for real what the
// scripts rely on: the player loop, coroutines, activation, scene loading and saved prefs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero => new Vector2(0, 0);
        public static float Distance(Vector2 a, Vector2 b) => MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public override string ToString() => $"({x}, {y})";
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public override string ToString() => $"({x}, {y}, {z})";
    }

    public class GameObject
    {
        /// <summary>The objects of the loaded scene.</summary>
        public static List<GameObject> all = new List<GameObject>();
        public string name, tag = "Untagged";
        public bool activeSelf = true;
        public readonly Transform transform;
        readonly List<Component> components = new List<Component>();

        public GameObject(string name) { this.name = name; all.Add(this); transform = AddComponent<Transform>(); }
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public static GameObject Find(string name) => all.Find(g => g.name == name && g.activeInHierarchy);
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        /// <summary>Deactivating stops the coroutines of this object and of its children.</summary>
        public void SetActive(bool value)
        {
            if (!value) StopCoroutines();
            activeSelf = value;
        }
        void StopCoroutines()
        {
            foreach (var b in GetComponents<MonoBehaviour>()) b.StopAllCoroutines();
            foreach (var child in transform.children) child.gameObject.StopCoroutines();
        }
        /// <summary>
        /// Unity sends no message to an inactive object and by default logs an error when no script
        /// has the method. This stub calls every script whatever its state, and stays silent when
        /// none has the method.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var b in GetComponents<MonoBehaviour>()) b.Call(methodName, value);
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        internal readonly List<Transform> children = new List<Transform>();
        Transform up;
        public Transform parent
        {
            get => up;
            set { up?.children.Remove(this); up = value; value?.children.Add(this); }
        }
        public Transform GetChild(int index) => children[index];
    }

    public class Behaviour : Component { public bool enabled = true; }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        internal readonly List<Routine> routines = new List<Routine>();

        /// <summary>Calls a message method by name, private ones too, as the engine does.</summary>
        internal object Call(string methodName, object value = null)
        {
            var m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return m?.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
        }
        public void StartCoroutine(IEnumerator routine) => Run(new Routine { steps = routine });
        public void StartCoroutine(string methodName) => Run(new Routine { steps = (IEnumerator)Call(methodName), name = methodName });
        public void StopCoroutine(string methodName) => routines.RemoveAll(r => r.name == methodName);
        public void StopAllCoroutines() => routines.RemoveAll(r => !r.invoke);
        /// <summary>Unlike a coroutine, goes on while the object is inactive.</summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Run(new Routine { steps = Repeat(methodName, time, repeatRate), invoke = true });
        IEnumerator Repeat(string methodName, float time, float repeatRate)
        {
            yield return new WaitForSeconds(time);
            while (true)
            {
                Call(methodName);
                yield return new WaitForSeconds(repeatRate);
            }
        }
        void Run(Routine r)
        {
            routines.Add(r);
            if (!r.Next()) routines.Remove(r);
        }
        internal void Step()
        {
            foreach (var r in routines.ToArray())
                if (routines.Contains(r) && !r.Next()) routines.Remove(r);
        }
        public static void print(object message) => Debug.Log(message);
    }

    class Routine
    {
        public IEnumerator steps;
        public string name;
        public bool invoke;
        float wake;
        int frame = -1;

        /// <summary>Runs to the next yield, once a frame at most and not before its wait is over.</summary>
        public bool Next()
        {
            if (frame == Time.frameCount || Time.time < wake) return true;
            frame = Time.frameCount;
            if (!steps.MoveNext()) return false;
            if (steps.Current is WaitForSeconds w) wake = Time.time + w.seconds;
            return true;
        }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>Game time and the player loop.</summary>
    public static class Time
    {
        public static float time;
        public static int frameCount;
        /// <summary>
        /// A fixed step here, whereas Unity measures deltaTime each frame. So Pass(1.5) runs
        /// exactly 96 frames.
        /// </summary>
        public const float deltaTime = 1 / 64f;

        /// <summary>The stand-in's own: lets seconds of game time pass, frame by frame.</summary>
        public static void Pass(float seconds)
        {
            for (float t = 0; t < seconds; t += deltaTime) Frame();
        }

        /// <summary>One frame: Start for the components newly enabled and active, Update, then the coroutines.</summary>
        public static void Frame()
        {
            time += deltaTime;
            frameCount++;
            var behaviours = GameObject.all.SelectMany(g => g.GetComponents<MonoBehaviour>()).ToArray();
            foreach (var b in behaviours)
                if (!b.started && b.enabled && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    if (b.Call("Start") is IEnumerator routine) b.StartCoroutine(routine);
                }
            foreach (var b in behaviours)
                if (b.started && b.enabled && b.gameObject.activeInHierarchy) b.Call("Update");
            foreach (var b in behaviours) b.Step();
        }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public static Camera main => GameObject.all.Find(g => g.tag == "MainCamera" && g.activeInHierarchy)?.GetComponent<Camera>();
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float unit = 2 * orthographicSize / Screen.height;
            var at = transform.position;
            return new Vector3(at.x + (p.x - Screen.width / 2f) * unit, at.y + (p.y - Screen.height / 2f) * unit, at.z + p.z);
        }
    }

    /// <summary>
    /// Fixed at 800 by 600 pixels here, where Unity reports the real window size.
    /// </summary>
    public static class Screen { public static int width = 800, height = 600; }

    public static class Input { public static Vector3 mousePosition; }

    public class Animator : Behaviour { }

    public class AudioClip { }

    /// <summary>No sound here: each Play is counted.</summary>
    public class AudioSource : Behaviour
    {
        public int plays;
        public void Play() => plays++;
    }

    public class Renderer : Component { public Material material = new Material(); }

    public class Material
    {
        public Vector2 mainTextureOffset;
        public override string ToString() => "offset " + mainTextureOffset;
    }

    public class Collision2D
    {
        public readonly GameObject gameObject;
        /// <summary>
        /// The collider here is the other object's Transform, not a Collider2D as in Unity.
        /// </summary>
        public readonly Component collider;
        public Collision2D(GameObject other) { gameObject = other; collider = other.transform; }
    }

    public class HideInInspector : Attribute { }

    public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

    public static class Application
    {
        public static event Action quitting;
        public static void Quit() => quitting?.Invoke();
    }

    /// <summary>Kept in a file, as the engine keeps them; a test may point path at a file of its own.</summary>
    public static class PlayerPrefs
    {
        public static string path = "prefs.txt";
        static Dictionary<string, string> Read() => File.Exists(path)
            ? File.ReadAllLines(path).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();
        public static void SetInt(string key, int value)
        {
            var prefs = Read();
            prefs[key] = value.ToString();
            File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
        }
        public static bool HasKey(string key) => Read().ContainsKey(key);
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour { public string text; }
    public class Image : Behaviour { }
    public class Button : Behaviour
    {
        public bool interactable = true;
        public UnityEngine.Events.UnityEvent onClick = new UnityEngine.Events.UnityEvent();
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public class UnityEvent
    {
        UnityAction calls;
        public void AddListener(UnityAction call) => calls += call;
        public void Invoke() => calls?.Invoke();
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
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
        /// <summary>The scene names in build order, and what builds a scene's objects: both given by the player.</summary>
        public static string[] scenes;
        public static Action<string> build;
        static Scene active;

        public static Scene GetActiveScene() => active;
        public static void LoadScene(string sceneName) => LoadScene(Array.IndexOf(scenes, sceneName));
        /// <summary>Ends every object of the scene before, then has the new one built.</summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            // Unity completes a LoadScene in the next frame; this stub clears the old objects and
            // builds the new scene during the call. A name not in scenes gives index -1, which
            // throws.
            active = new Scene { name = scenes[sceneBuildIndex], buildIndex = sceneBuildIndex };
            GameObject.all.Clear();
            build(active.name);
        }
    }
}
