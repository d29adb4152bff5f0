/*
 * Stand-in for the Unity engine's player loop, not the engine itself: the scenes that the host
 * registers, their objects, the frame (Start, FixedUpdate with the 2D physics step, Update,
 * coroutines), messages sent by name to scripts (private methods included), scene loads, and the
 * lines that reach the player's ears or the device. The host (the example) drives it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        public const float Step = 0.02f;
        public static TextWriter Out = Console.Out;
        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static readonly HashSet<string> ButtonsDown = new HashSet<string>();
        public static string SceneName;
        public static int SceneIndex;
        public static bool HasQuit;
        public static Action BeforeLoad, AfterLoad;
        internal static Action EndOfFrame;
        internal static double now;

        static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
        static readonly HashSet<MonoBehaviour> awoken = new HashSet<MonoBehaviour>(), started = new HashSet<MonoBehaviour>();
        static readonly List<Routine> routines = new List<Routine>();
        static int frame = -1, building;
        static double fixedTime;

        class Routine { public MonoBehaviour owner; public IEnumerator it; public int frame; public double until; public Coroutine handle = new Coroutine(), waitFor; }

        public static void Print(string line) { Out.WriteLine(line); }

        /// <summary>Forgets every object, scene and setting, as a fresh start of the player.</summary>
        public static void Reset(string dataPath)
        {
            foreach (var o in Objects) o.Destroyed();
            Objects.Clear(); kept.Clear(); scenes.Clear(); awoken.Clear(); started.Clear(); routines.Clear();
            ButtonsDown.Clear(); Physics2D.contacts.Clear();
            now = fixedTime = 0; frame = -1; Time.timeScale = 1; HasQuit = false; pending = -1; EndOfFrame = null;
            Application.persistentDataPath = dataPath;
        }

        public static void AddScene(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }

        internal static int pending = -1;

        internal static void RequestLoad(string name) { pending = scenes.FindIndex(s => s.Key == name); }
        internal static void RequestLoad(int index) { pending = index; }

        /// <summary>Carries out a load asked for during the last frame or call.</summary>
        public static void Settle()
        {
            if (pending < 0) return;
            int index = pending;
            pending = -1;
            BeforeLoad?.Invoke();
            foreach (var o in Objects.Where(o => !kept.Contains(Root(o))).ToList())
            {
                o.Destroyed();
                Objects.Remove(o);
            }
            SceneIndex = index;
            SceneName = scenes[index].Key;
            building++;
            scenes[index].Value();
            building--;
            Awaken();
            AfterLoad?.Invoke();
        }

        static GameObject Root(GameObject o) { return o.transform.parent is null ? o : Root(o.transform.parent.gameObject); }

        internal static void Register(GameObject o) { Objects.Add(o); }

        internal static void Keep(GameObject o) { if (!o.destroyed) kept.Add(Root(o)); }

        internal static void Destroy(GameObject o)
        {
            foreach (var c in Objects.Where(c => c == o || c.transform.IsChildOf(o.transform)).ToList())
            {
                c.Destroyed();
                Objects.Remove(c);
            }
        }

        /// <summary>Awake for each behaviour whose object is active for the first time.</summary>
        internal static void Awaken()
        {
            if (building > 0) return;
            foreach (var b in Live())
                if (awoken.Add(b)) Send(b, "Awake");
        }

        static List<MonoBehaviour> Live()
        {
            return Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        static void Each(string message)
        {
            foreach (var b in Live())
                if (!b.destroyed && b.gameObject.activeInHierarchy) Send(b, message);
        }

        public static Object Find(Type type)
        {
            return Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);
        }

        /// <summary>One frame of 0.02 s times the time scale.</summary>
        public static void Frame()
        {
            frame++;
            // Frame length here is fixed, unlike Unity, whose Time.deltaTime follows the real
            // frame rate, so at time scale 1 exactly one fixed step runs per frame.
            float dt = Step * Time.timeScale;
            now += dt;
            foreach (var b in Live())
                if (started.Add(b)) Send(b, "Start");
            while (fixedTime + Step <= now + 1e-6)
            {
                fixedTime += Step;
                Time.deltaTime = Step;
                Each("FixedUpdate");
                Physics2D.Simulate();
            }
            Time.deltaTime = dt;
            Each("Update");
            foreach (var r in routines.ToList())
            {
                if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
                else if (frame > r.frame && now + 1e-6 >= r.until && (r.waitFor == null || r.waitFor.done) && !Resume(r)) routines.Remove(r);
            }
            var end = EndOfFrame;
            EndOfFrame = null;
            end?.Invoke();
            ButtonsDown.Clear();
            Settle();
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator it)
        {
            var r = new Routine { owner = owner, it = it };
            if (Resume(r)) routines.Add(r);
            return r.handle;
        }

        static bool Resume(Routine r)
        {
            if (!r.it.MoveNext())
            {
                r.handle.done = true;
                return false;
            }
            r.frame = frame;
            r.until = r.it.Current is WaitForSeconds w ? now + w.seconds : 0;
            r.waitFor = r.it.Current as Coroutine;
            return true;
        }

        /// <summary>Calls the method of that name on the behaviour, if it has one, as the engine's messages do.</summary>
        public static void Send(MonoBehaviour b, string message, params object[] args)
        {
            var m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null || m.GetParameters().Length != args.Length) return;
            // An exception thrown by a script is rethrown and stops the whole frame or command,
            // unlike Unity, which logs an exception from a message or Update and goes on with the
            // next script.
            try { m.Invoke(b, args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }

        internal static void SendAll(GameObject o, string message, object arg)
        {
            foreach (var b in o.components.OfType<MonoBehaviour>().ToList())
                if (!b.destroyed && o.activeInHierarchy) Send(b, message, arg);
        }
    }
}
