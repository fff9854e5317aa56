// Stand-in for the Unity engine: objects, components, messages and the player loop, with only the
// members that the game's scripts call. The real engine is not rebuilt.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public class Object {
        public string name;

        /// <summary>An active copy of a GameObject and its components at that position.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
            // Copies component fields shallowly, skips children and ignores the rotation. The copy
            // is active even when the original is not. Unity copies the whole hierarchy and keeps
            // the original's active state.
            GameObject source = original as GameObject;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.transform.position = position;
            foreach (Component component in source.components.Where(c => !(c is Transform)).ToList())
                copy.Add((Component)component.MemberwiseClone());
            return copy as T;
        }

        public static void Destroy(Object obj) {
            // Takes effect at once and calls no OnDestroy. Unity destroys after the current
            // frame's Update loop.
            if (obj is GameObject gameObject) GameObject.all.Remove(gameObject);
            else if (obj is Component component) component.gameObject.components.Remove(component);
        }

        /// <summary>
        /// A component passed as target throws here. Unity keeps that component's GameObject
        /// instead.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) {
            ((GameObject)target).keep = true;
        }
    }

    public class GameObject : Object {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;

        public GameObject(string name) {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        public T AddComponent<T>() where T : Component {
            return (T)Add((Component)Activator.CreateInstance(typeof(T), true));
        }

        internal Component Add(Component component) {
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour) {
                behaviour.awoken = behaviour.started = false;
                if (activeSelf) PlayerLoop.Wake(behaviour);
            }
            return component;
        }

        public T GetComponent<T>() {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>Activating calls Awake the first time, then OnEnable, on each behaviour.</summary>
        public void SetActive(bool value) {
            // Deactivating calls no OnDisable, and children of an inactive object keep running.
            // Unity does both differently.
            if (activeSelf == value) return;
            activeSelf = value;
            if (value) foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList()) PlayerLoop.Wake(behaviour);
        }

        public void SendMessage(string methodName, object value) {
            foreach (Component component in components.ToList()) PlayerLoop.Send(component, methodName, value);
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component {
        readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        /// <summary>
        /// A child does not move with its parent here, unlike Unity, where setting a parent makes
        /// children follow it.
        /// </summary>
        public Vector3 position;
        public Vector3 localEulerAngles;

        public Transform parent {
            get { return parentTransform; }
            set {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                parentTransform?.children.Add(this);
            }
        }

        public Transform GetChild(int index) {
            return children[index];
        }
    }

    public class Behaviour : Component {
        /// <summary>
        /// A plain field: changing it calls no OnEnable or OnDisable, unlike Unity's property.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) {
            PlayerLoop.Schedule(this, time, () => PlayerLoop.Send(this, methodName));
        }

        public void StartCoroutine(IEnumerator routine) {
            PlayerLoop.Resume(this, routine);
        }
    }

    public class WaitForSeconds {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) {
            this.seconds = seconds;
        }
    }

    /// <summary>The loop that the engine runs by itself; here its starter calls Step once a frame.</summary>
    public static class PlayerLoop {
        static readonly List<(float at, MonoBehaviour owner, Action call)> timers = new List<(float, MonoBehaviour, Action)>();

        /// <summary>One frame: Start for new behaviours, FixedUpdate, Update, then due Invokes and coroutines.</summary>
        public static void Step(float deltaTime) {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            foreach (MonoBehaviour behaviour in Running().Where(b => !b.started)) {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            // FixedUpdate runs once a frame at deltaTime. Unity runs it at its fixed step, zero or
            // more times a frame.
            foreach (MonoBehaviour behaviour in Running()) Send(behaviour, "FixedUpdate");
            foreach (MonoBehaviour behaviour in Running()) Send(behaviour, "Update");
            foreach (var timer in timers.Where(t => t.at <= Time.time).OrderBy(t => t.at).ToList()) {
                timers.Remove(timer);
                GameObject owner = timer.owner.gameObject;
                if (owner.activeSelf && GameObject.all.Contains(owner)) timer.call();
            }
        }

        static List<MonoBehaviour> Running() {
            return GameObject.all.Where(g => g.activeSelf).SelectMany(g => g.components)
                .OfType<MonoBehaviour>().Where(b => b.enabled).ToList();
        }

        internal static void Wake(MonoBehaviour behaviour) {
            if (!behaviour.awoken) {
                behaviour.awoken = true;
                Send(behaviour, "Awake");
            }
            if (behaviour.enabled) Send(behaviour, "OnEnable");
        }

        internal static void Schedule(MonoBehaviour owner, float delay, Action call) {
            timers.Add((Time.time + delay, owner, call));
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine) {
            if (routine.MoveNext())
                Schedule(owner, (routine.Current as WaitForSeconds)?.seconds ?? 0, () => Resume(owner, routine));
        }

        /// <summary>Calls a method by name, public or private, as the engine's messages do.</summary>
        internal static void Send(object target, string methodName, object value = null) {
            for (Type type = target.GetType(); type != null; type = type.BaseType) {
                MethodInfo method = type.GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (method != null) {
                    method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
                    return;
                }
            }
        }
    }

    public static class Time {
        public static float deltaTime { get; internal set; }
        internal static float time;
    }

    public static class Debug {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class Application {
        public static int targetFrameRate = -1;

        /// <summary>There is no browser here: the address is printed.</summary>
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
    }

    /// <summary>Saved data, kept in memory.</summary>
    public static class PlayerPrefs {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue) => prefs.TryGetValue(key, out object value) && value is int number ? number : defaultValue;
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static string GetString(string key, string defaultValue) => prefs.TryGetValue(key, out object value) && value is string text ? text : defaultValue;
        public static void SetString(string key, string value) => prefs[key] = value;
        public static void DeleteAll() => prefs.Clear();
    }

    public static class AudioListener {
        public static float volume = 1f;
    }

    public class AudioSource : Behaviour { }
    public class Sprite : Object { }
    public class Material : Object { }

    public class Mesh : Object {
        public Vector3[] vertices = new Vector3[0];
        public Vector2[] uv = new Vector2[0];
        public Color[] colors = new Color[0];
    }

    public class MeshFilter : Component {
        public Mesh mesh;
    }

    public class MeshRenderer : Behaviour {
        public Material material;
    }

    public class BoxCollider : Behaviour { }

    public class Camera : Behaviour {
        public float orthographicSize = 5f;
        public float aspect = 1f;

        /// <summary>The camera of the first active object that has one.</summary>
        public static Camera main => GameObject.all.Where(g => g.activeSelf).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
    }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class SerializeField : Attribute { }
    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName, int order) { } }
    /// <summary>
    /// RequireComponent adds nothing here. Unity adds the named component on AddComponent.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute { public RequireComponent(Type requiredComponent) { } }
}
