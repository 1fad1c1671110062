// Stand-in for Unity's player loop, Time, Input and coroutines: the host advances the game one
// frame at a time with PlayerLoop.Step, sets the input state, and the scripts get their messages
// (Awake, OnEnable, Start, FixedUpdate, physics messages, Update, coroutines, InvokeRepeating,
// OnGUI) found by name, as Unity finds them.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        internal class Invoke { public MonoBehaviour owner; public string method; public float at, rate; }

        class Routine { public MonoBehaviour owner; public IEnumerator body; public int frame; public float until; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Invoke> invokes = new List<Invoke>();
        internal static readonly List<(GameObject obj, float at)> destroys = new List<(GameObject, float)>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(System.Type, string), MethodInfo> methods = new Dictionary<(System.Type, string), MethodInfo>();
        static float fixedTime;

        internal static IEnumerable<GameObject> ActiveObjects() => objects.Where(o => o.activeInHierarchy).ToList();

        static bool Live(MonoBehaviour script) => !script.destroyed && script.gameObject.activeInHierarchy;

        static List<MonoBehaviour> Scripts() => ActiveObjects().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        // Sends a message to every started, enabled script that is still live when its turn comes.
        static void SendAll(string message, object argument = null)
        {
            foreach (MonoBehaviour script in Scripts())
                if (script.started && script.enabled && Live(script)) Send(script, message, argument);
        }

        internal static void Send(MonoBehaviour script, string message, object argument = null)
        {
            System.Type type = script.GetType();
            if (!methods.TryGetValue((type, message), out MethodInfo method))
                methods[(type, message)] = method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return;
            object[] arguments = method.GetParameters().Length == 1 ? new[] { argument } : null;
            method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, arguments, null);
        }

        // Sends OnEnable to the awoken scripts of an object that has just become active and of its
        // active children; a script not yet awoken gets it after its Awake.
        internal static void Enable(GameObject obj)
        {
            foreach (MonoBehaviour script in obj.components.OfType<MonoBehaviour>().ToList())
                if (script.awoken && script.enabled) Send(script, "OnEnable");
            foreach (Transform child in obj.transform.children.ToList())
                if (child.gameObject.activeSelf) Enable(child.gameObject);
        }

        // Advances one frame of the given length in seconds.
        public static void Step(float seconds)
        {
            Time.frameCount++;
            Time.unscaledDeltaTime = seconds;
            foreach (MonoBehaviour script in Scripts().Where(s => !s.awoken))
            {
                script.awoken = true;
                Send(script, "Awake");
                Send(script, "OnEnable");
            }
            foreach (MonoBehaviour script in Scripts().Where(s => !s.started && s.enabled))
            {
                if (!Live(script)) continue;
                script.started = true;
                Send(script, "Start");
            }

            float scaled = seconds * Time.timeScale;
            Time.deltaTime = Time.fixedDeltaTime;
            for (fixedTime += scaled; fixedTime >= Time.fixedDeltaTime - 1e-5f; fixedTime -= Time.fixedDeltaTime)
            {
                SendAll("FixedUpdate");
                Physics2D.Simulate(Time.fixedDeltaTime);
            }

            Time.deltaTime = scaled;
            Time.time += scaled;
            SendAll("Update");
            foreach (Routine routine in routines.ToList())
            {
                if (!Live(routine.owner)) routines.Remove(routine);
                else if (routine.frame < Time.frameCount && routine.until <= Time.time)
                {
                    routines.Remove(routine);
                    Resume(routine);
                }
            }
            // An invoke keeps its schedule while its object is inactive; only Destroy ends it.
            foreach (Invoke invoke in invokes.ToList())
            {
                if (invoke.owner.destroyed) invokes.Remove(invoke);
                else if (invoke.at <= Time.time)
                {
                    invoke.at += invoke.rate;
                    Send(invoke.owner, invoke.method);
                }
            }
            foreach (EventType type in new[] { EventType.Layout, EventType.Repaint })
            {
                Event.current.type = type;
                SendAll("OnGUI");
            }
            foreach (var due in destroys.Where(d => d.at <= Time.time).ToList())
            {
                destroys.Remove(due);
                DestroyNow(due.obj);
            }
        }

        // Runs frames of the given length until the given time in seconds has passed.
        public static void Run(float seconds, float frame = 1 / 60f)
        {
            for (float t = 0; t < seconds - 1e-4f; t += frame) Step(frame);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body) =>
            Resume(new Routine { owner = owner, body = body });

        // Runs the coroutine to its next yield: null waits a frame, WaitForSeconds waits that
        // much scaled time.
        static void Resume(Routine routine)
        {
            if (!routine.body.MoveNext()) return;
            routine.frame = Time.frameCount;
            routine.until = Time.time + ((routine.body.Current as WaitForSeconds)?.seconds ?? 0f);
            routines.Add(routine);
        }

        internal static void DestroyNow(GameObject obj)
        {
            if (obj.isDestroyed) return;
            obj.isDestroyed = true;
            objects.Remove(obj);
            foreach (Transform child in obj.transform.children.ToList()) DestroyNow(child.gameObject);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;

        public static float deltaTime { get; internal set; }

        public static float unscaledDeltaTime { get; internal set; }

        public static float time { get; internal set; }

        public static int frameCount { get; internal set; }
    }

    public enum KeyCode { A = 97, D = 100, S = 115, Z = 122 }

    // The host sets the input state; GetKeyDown and GetMouseButtonDown are true in the first
    // frame after the press.
    public static class Input
    {
        static readonly Dictionary<object, int> held = new Dictionary<object, int>();

        public static Vector3 mousePosition { get; set; }

        public static void Press(object keyOrMouseButton) => held[keyOrMouseButton] = Time.frameCount + 1;

        public static void Release(object keyOrMouseButton) => held.Remove(keyOrMouseButton);

        public static bool GetKey(KeyCode key) => held.ContainsKey(key);

        public static bool GetKeyDown(KeyCode key) => held.TryGetValue(key, out int frame) && frame == Time.frameCount;

        public static bool GetMouseButton(int button) => held.ContainsKey(button);

        public static bool GetMouseButtonDown(int button) => held.TryGetValue(button, out int frame) && frame == Time.frameCount;
    }
}
