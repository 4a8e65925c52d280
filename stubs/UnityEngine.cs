// Stand-in for the Unity engine (UnityEngine, UnityEngine.SceneManagement): only what the scripts,
// the example and the tests call. It keeps the open scene's objects, runs Awake, Start, Update,
// coroutines and invokes frame by frame and loads scenes the way Unity does; it renders, simulates
// and plays nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The stand-in's own: what Unity keeps inside (the build's list of scenes, the open scene,
    /// running one frame). The host fills scenes, then calls Start once and Frame for every frame.
    /// </summary>
    public static class Engine
    {
        public const float step = 0.02f;
        public static List<(string name, Action build)> scenes;
        public static List<GameObject> objects = new List<GameObject>();
        public static int scene;
        public static bool quit;
        internal static double time;
        internal static int frame;
        internal const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        static int pending = -1;
        static AsyncOperation loading;

        public static string sceneName => scenes[scene].name;

        /// <summary>Launches the game afresh: no objects, and scene 0 loaded in the first frame.</summary>
        public static void Start()
        {
            objects.Clear();
            Time.timeScale = 1;
            quit = false;
            loading = null;
            pending = 0;
            Frame();
        }

        internal static void Load(int index) => pending = index;

        internal static AsyncOperation LoadAsync(int index) => loading = new AsyncOperation { index = index };

        internal static int Index(string name)
        {
            int index = scenes.FindIndex(s => s.name == name);
            if (index < 0)
            {
                Debug.Log("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
            }
            return index;
        }

        public static void Frame()
        {
            frame++;
            // Every frame lasts exactly 0.02 s times timeScale, where Unity's deltaTime is the
            // measured frame time, so a run's timings repeat exactly.
            Time.deltaTime = step * Time.timeScale;
            time += Time.deltaTime;
            if (loading != null)
            {
                // Unity's progress follows the real load; here it goes 0.3, 0.6, 0.9 over three
                // frames and the fourth frame loads the scene.
                if (loading.progress < .9f)
                {
                    loading.progress = Math.Min(.9f, loading.progress + .3f);
                }
                else
                {
                    loading.isDone = true;
                    pending = loading.index;
                    loading = null;
                }
            }
            if (pending >= 0)
            {
                // Everything not kept goes, with its coroutines and invokes.
                scene = pending;
                pending = -1;
                objects.RemoveAll(o => !o.Root.kept);
                scenes[scene].build();
            }
            foreach (var b in Live()) b.Wake();
            foreach (var b in Live().Where(b => !b.started))
            {
                b.started = true;
                b.Call("Start");
            }
            foreach (var b in Live().Where(b => b.started)) b.Call("Update");
            foreach (var b in Live()) b.Resume();
        }

        static MonoBehaviour[] Live() => objects.Where(o => o.activeInHierarchy)
            .SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToArray();
    }

    public class Object
    {
        public string name;

        /// <summary>Sees only active objects, as Unity does.</summary>
        public static T FindObjectOfType<T>() where T : Object =>
            Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().FirstOrDefault();

        public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).Root.kept = true;

        public override string ToString() => name;
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool kept;
        public Transform transform;
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal GameObject Root => transform.parent == null ? this : transform.parent.gameObject.Root;

        /// <summary>
        /// Only sets the flag. Unity calls OnEnable or OnDisable at once and, on first activation,
        /// Awake; here a newly active script gets Awake and Start at the next frame, and OnEnable
        /// and OnDisable are never called.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public bool CompareTag(string tag) => this.tag == tag;

        /// <summary>
        /// Unity calls an added script's Awake inside AddComponent on an active object; here it
        /// waits for the next Awake pass of Frame.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>() where T : class => !activeInHierarchy ? null :
            GetComponent<T>() ?? transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);

        /// <summary>
        /// Calls the method of that name on every script of this object, a number converted to
        /// the parameter's type. The stand-in's own: it returns whether a script took the message.
        /// </summary>
        public bool SendMessage(string methodName, object value = null)
        {
            bool taken = false;
            foreach (var b in components.OfType<MonoBehaviour>().ToArray())
            {
                foreach (var m in b.GetType().GetMethods(Engine.flags).Where(m => m.Name == methodName && m.GetParameters().Length == (value == null ? 0 : 1)))
                {
                    var type = m.GetParameters().FirstOrDefault()?.ParameterType;
                    m.Invoke(b, value == null ? null : new[] { type.IsPrimitive ? Convert.ChangeType(value, type) : value });
                    taken = true;
                }
            }
            return taken;
        }

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        readonly List<Routine> routines = new List<Routine>();

        class Routine
        {
            public IEnumerator body;
            public string name;
            public double at;
            public int frame;
        }

        internal void Wake()
        {
            if (!awoken)
            {
                awoken = true;
                Call("Awake");
            }
        }

        internal void Call(string method) => GetType().GetMethod(method, Engine.flags, Type.EmptyTypes)?.Invoke(this, null);

        public void StartCoroutine(IEnumerator routine) => Run(routine, null);

        public void StartCoroutine(string methodName) =>
            Run((IEnumerator)GetType().GetMethod(methodName, Engine.flags, Type.EmptyTypes).Invoke(this, null), methodName);

        public void StopCoroutine(string methodName) => routines.RemoveAll(r => r.name == methodName);

        public void Invoke(string methodName, float time) => StartCoroutine(Delay(methodName, time));

        IEnumerator Delay(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            Call(methodName);
        }

        public static void print(object message) => Debug.Log(message);

        void Run(IEnumerator body, string name)
        {
            var routine = new Routine { body = body, name = name };
            routines.Add(routine);
            Step(routine);
        }

        // Frame times are not exact in binary, so a wait ends within a ten-thousandth of a second.
        internal void Resume()
        {
            foreach (var r in routines.ToArray().Where(r => r.frame != Engine.frame && Engine.time >= r.at - 1e-4))
            {
                Step(r);
            }
        }

        void Step(Routine r)
        {
            r.frame = Engine.frame;
            if (!r.body.MoveNext())
            {
                routines.Remove(r);
            }
            else
            {
                r.at = Engine.time + ((r.body.Current as WaitForSeconds)?.seconds ?? 0);
            }
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        internal List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }
        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform parent)
        {
            this.parent?.children.Remove(this);
            this.parent = parent;
            parent?.children.Add(this);
        }

        public void SetPositionAndRotation(Vector3 position, Quaternion rotation)
        {
            this.position = position;
            this.rotation = rotation;
        }

        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public static readonly Quaternion identity = new Quaternion { w = 1 };

        /// <summary>Turns +z to forward: a yaw about y, then a pitch about x, with no roll.</summary>
        public static Quaternion LookRotation(Vector3 forward)
        {
            double yaw = Math.Atan2(forward.x, forward.z) / 2;
            double pitch = -Math.Atan2(forward.y, Math.Sqrt(forward.x * forward.x + forward.z * forward.z)) / 2;
            return new Quaternion
            {
                x = (float)(Math.Cos(yaw) * Math.Sin(pitch)),
                y = (float)(Math.Sin(yaw) * Math.Cos(pitch)),
                z = (float)(-Math.Sin(yaw) * Math.Sin(pitch)),
                w = (float)(Math.Cos(yaw) * Math.Cos(pitch)),
            };
        }
    }

    public class Collider : Component { }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying;

        /// <summary>
        /// isPlaying stays true for good here, where Unity clears it when a non-looping clip ends
        /// or the source stops.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public class AudioClip : Object { }

    public class Material : Object { }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    public static class Time
    {
        public static float timeScale = 1, deltaTime;
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        public static SortedDictionary<string, int> values = new SortedDictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out int value) ? value : defaultValue;

        public static void SetInt(string key, int value) => values[key] = value;

        public static void DeleteAll() => values.Clear();
    }

    public static class Mathf
    {
        public static float Clamp01(float value) => Math.Clamp(value, 0, 1);
    }

    public class AsyncOperation
    {
        internal int index;
        public bool isDone;
        public float progress;
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Application
    {
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);

        public static void Quit()
        {
            Debug.Log("Quit");
            Engine.quit = true;
        }

        [Obsolete("Use SceneManager.LoadScene")]
        public static void LoadLevel(int index) => Engine.Load(index);

        [Obsolete("Use SceneManager.GetActiveScene")]
        public static int loadedLevel => Engine.scene;
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Engine.Load(sceneBuildIndex);

        public static void LoadScene(string sceneName) => Engine.Load(Engine.Index(sceneName));

        public static AsyncOperation LoadSceneAsync(string sceneName) => Engine.LoadAsync(Engine.Index(sceneName));
    }
}
