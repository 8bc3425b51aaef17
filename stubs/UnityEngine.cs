// Stand-in for the Unity engine (objects, scripts, scenes, time, input, physics): only what the
// game's scripts call. It draws nothing; it keeps the open scene's objects and runs their scripts
// frame by frame as Unity does. Engine is the stand-in's own frame loop, driven by the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static string pending;
        internal static bool building;
        internal static List<Call> calls = new List<Call>();
        static List<(GameObject a, GameObject b)> _touching = new List<(GameObject a, GameObject b)>();
        const float Epsilon = 0.0001f;

        internal class Call
        {
            public MonoBehaviour owner;
            public string method;
            public IEnumerator steps;
            public float at, repeat;
        }

        public static GameObject Find(string name) => GameObject.all.FirstOrDefault(o => o.name == name);

        static List<MonoBehaviour> Behaviours() => GameObject.all.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();

        internal static void Wake(MonoBehaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                b.Send("Awake");
            }
            b.Send("OnEnable");
        }

        /// <summary>Closes the open scene and builds the named one with its registered builder.</summary>
        public static void Open(string name)
        {
            pending = null;
            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.Live && b.awoken) b.Send("OnDisable");
            }
            // Clearing drops the old objects without sending OnDestroy, which Unity sends to
            // scripts when their scene unloads.
            GameObject.all.Clear();
            calls.Clear();
            _touching.Clear();
            Time.timeSinceLevelLoad = 0;
            building = true;
            scenes[name]();
            building = false;
            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.Live && !b.awoken) Wake(b);
            }
        }

        public static void OpenPending()
        {
            if (pending != null) Open(pending);
        }

        /// <summary>One frame at 60 a second: Start, Update, due Invokes and coroutines, trigger stays,
        /// then a scene load asked for during the frame.</summary>
        public static void Frame()
        {
            // Every frame lasts exactly 1/60 s, whereas Unity measures the real time between
            // frames.
            Time.unscaledDeltaTime = 1f / 60;
            Time.deltaTime = Time.unscaledDeltaTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.timeSinceLevelLoad += Time.deltaTime;
            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.Live && !b.started)
                {
                    b.started = true;
                    b.Send("Start");
                }
            }
            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.Live && b.started) b.Send("Update");
            }
            foreach (Call c in calls.ToArray())
            {
                if (c.at > Time.time + Epsilon) continue;
                if (c.steps != null) Resume(c);
                else
                {
                    if (c.repeat > 0) c.at += c.repeat;
                    else calls.Remove(c);
                    c.owner.Send(c.method);
                }
            }
            foreach (var pair in _touching.ToArray())
            {
                Trigger("OnTriggerStay", pair.a, pair.b);
            }
            OpenPending();
        }

        internal static void Resume(Call c)
        {
            calls.Remove(c);
            if (c.steps.MoveNext())
            {
                c.at = Time.time + (c.steps.Current is WaitForSeconds wait ? wait.seconds : 0);
                calls.Add(c);
            }
        }

        /// <summary>A and B start (or stop) overlapping: OnTriggerEnter (or OnTriggerExit) to both,
        /// and OnTriggerStay every frame between.</summary>
        public static void Touch(GameObject a, GameObject b, bool start)
        {
            _touching.Remove((a, b));
            _touching.Remove((b, a));
            if (start) _touching.Add((a, b));
            Trigger(start ? "OnTriggerEnter" : "OnTriggerExit", a, b);
        }

        static void Trigger(string message, GameObject a, GameObject b)
        {
            a.SendMessage(message, b.GetComponent<Collider>());
            b.SendMessage(message, a.GetComponent<Collider>());
        }
    }

    public class GameObject
    {
        internal static List<GameObject> all = new List<GameObject>();
        List<Component> _components = new List<Component>();
        bool _active = true;
        public string name;
        public string tag = "Untagged";
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        public bool activeSelf => _active;
        public bool activeInHierarchy => _active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T GetComponent<T>() => _components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => _components.OfType<T>().ToArray();

        public T AddComponent<T>() where T : Component, new()
        {
            // Adding a script sends no Awake or OnEnable here; Unity sends them at once when the
            // object is active.
            T c = new T { gameObject = this };
            _components.Add(c);
            return c;
        }

        internal void RemoveComponent(Component c) => _components.Remove(c);

        IEnumerable<MonoBehaviour> Scripts() => GetComponents<MonoBehaviour>().Concat(transform.children.SelectMany(t => t.gameObject.Scripts()));

        /// <summary>Awake (the first time) and OnEnable, or OnDisable, to each script whose object
        /// this turns on or off.</summary>
        public void SetActive(bool value)
        {
            List<MonoBehaviour> live = Scripts().Where(b => b.Live).ToList();
            _active = value;
            if (Engine.building) return;
            foreach (MonoBehaviour b in Scripts().ToList())
            {
                if (b.Live && !live.Contains(b)) Engine.Wake(b);
                else if (!b.Live && live.Contains(b) && b.awoken) b.Send("OnDisable");
            }
        }

        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour b in GetComponents<MonoBehaviour>())
            {
                if (b.Live) b.Send(methodName, value);
            }
        }

        public static GameObject FindGameObjectWithTag(string tag) => all.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string name => gameObject.name;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// Changing enabled sends no OnEnable or OnDisable here, unlike Unity; it only stops Update
        /// and messages reaching the script.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        static Dictionary<(Type, string), MethodInfo> _methods = new Dictionary<(Type, string), MethodInfo>();
        internal bool awoken, started;
        internal bool Live => enabled && gameObject.activeInHierarchy;

        /// <summary>Calls a message by name, private ones too; an exception is printed, as Unity's
        /// console would, and the frame goes on.</summary>
        internal object Send(string method, object arg = null)
        {
            if (!_methods.TryGetValue((GetType(), method), out MethodInfo m))
            {
                m = _methods[(GetType(), method)] = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            try
            {
                return m?.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException);
                return null;
            }
        }

        public static void print(object message) => Console.WriteLine(message);

        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.calls.Add(new Engine.Call { owner = this, method = methodName, at = Time.time + time, repeat = repeatRate });
        }

        public void StartCoroutine(string methodName)
        {
            Engine.Resume(new Engine.Call { owner = this, steps = (IEnumerator)Send(methodName) });
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Transform : Component, IEnumerable
    {
        Transform _parent;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition, localEulerAngles;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get => _parent;
            set
            {
                _parent?.children.Remove(this);
                _parent = value;
                value?.children.Add(this);
            }
        }

        public int childCount => children.Count;
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

        public Quaternion rotation => parent == null ? Quaternion.Euler(localEulerAngles) : parent.rotation * Quaternion.Euler(localEulerAngles);

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            // Parent scale is ignored: world position uses only the parents' positions and
            // rotations, whereas Unity also applies their scale.
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => localEulerAngles = parent == null ? value : (Quaternion.Inverse(parent.rotation) * Quaternion.Euler(value)).eulerAngles;
        }
    }

    public static class Time
    {
        public static float timeScale = 1, deltaTime, unscaledDeltaTime, time, timeSinceLevelLoad;
    }

    /// <summary>The host sets the pointer and the left button.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool held, released;
        /// <summary>
        /// The button number is ignored, so every button reports the left button's state; Unity
        /// tracks each button separately.
        /// </summary>
        public static bool GetMouseButton(int button) => held;
        public static bool GetMouseButtonUp(int button) => released;
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed 1280 by 800 screen, whereas Unity reports the real one.
        /// </summary>
        public static int width = 1280, height = 800;
    }

    public static class Random
    {
        static System.Random _random = new System.Random();
        public static int Range(int min, int max) => _random.Next(min, max);
        /// <summary>
        /// The maximum is never returned, because NextDouble stays below 1; Unity's float Range can
        /// return it.
        /// </summary>
        public static float Range(float min, float max) => min + (float)_random.NextDouble() * (max - min);
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        /// <summary>
        /// Values last only for the run; Unity saves PlayerPrefs between runs.
        /// </summary>
        static Dictionary<string, int> _ints = new Dictionary<string, int>();
        public static int GetInt(string key) => _ints.TryGetValue(key, out int value) ? value : 0;
        public static void SetInt(string key, int value) => _ints[key] = value;
    }

    public static class Application
    {
        /// <summary>Opens the scene after the current frame.</summary>
        public static void LoadLevel(string name)
        {
            if (Engine.scenes.ContainsKey(name)) Engine.pending = name;
            else Console.WriteLine("Scene '" + name + "' couldn't be loaded: it is not in this build.");
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        /// <summary>A perspective ray through that pixel, from the camera's position and rotation.</summary>
        public Ray ScreenPointToRay(Vector3 pixel)
        {
            float k = (float)Math.Tan(fieldOfView * Math.PI / 360) / (Screen.height / 2f);
            Vector3 look = new Vector3((pixel.x - Screen.width / 2f) * k, (pixel.y - Screen.height / 2f) * k, 1);
            return new Ray { origin = transform.position, direction = (transform.rotation * look).normalized };
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
    }

    public struct RaycastHit
    {
        public Transform transform;
    }

    public class Collider : Component
    {
    }

    public static class Physics
    {
        /// <summary>The nearest active collider, each a box of its object's scale around its position.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            hit = new RaycastHit();
            foreach (GameObject o in GameObject.all.Where(o => o.activeInHierarchy && o.GetComponent<Collider>() != null))
            {
                float near = 0, far = maxDistance;
                for (int i = 0; i < 3; i++)
                {
                    // Each collider is an axis-aligned box the size of the object's local scale,
                    // ignoring rotation and parent scale; Unity uses the collider's own shape.
                    float low = (o.transform.position[i] - o.transform.localScale[i] / 2 - ray.origin[i]) / ray.direction[i];
                    float high = (o.transform.position[i] + o.transform.localScale[i] / 2 - ray.origin[i]) / ray.direction[i];
                    near = Math.Max(near, Math.Min(low, high));
                    far = Math.Min(far, Math.Max(low, high));
                }
                if (near <= far)
                {
                    maxDistance = near;
                    hit.transform = o.transform;
                }
            }
            return hit.transform != null;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Application.LoadLevel(sceneName);
    }
}
