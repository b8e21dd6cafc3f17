// Stand-in for the Unity engine's player loop (not part of Unity's API): the console host (host/)
// registers scene builders and runs frames of a fixed step; time advances only with those frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Each frame advances time by exactly this step; in Unity, frame time varies from frame to
        /// frame with the device.
        /// </summary>
        public const double Step = 0.02;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static bool building;
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly List<Timer> timers = new List<Timer>();
        static string pendingScene;
        static long frame;

        public static string SceneName { get; private set; } = "";
        static double Now => frame * Step;

        class Timer
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public string method;
            public double due, rate;
            public long firstFrame;
        }

        /// <summary>Clears every object, scene and timer, as a fresh start of the player.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToList()) Destroy(go);
            scenes.Clear();
            timers.Clear();
            pendingScene = null;
            Input.EndFrame();
            AndroidDevice.Installed.Clear();
            Social.localUser.authenticated = false;
        }

        /// <summary>Scenes get their build index in the order they are registered.</summary>
        public static void RegisterScene(string name, Action build) => scenes.Add((name, build));

        public static IEnumerable<GameObject> Live() => objects.Where(g => g.activeInHierarchy).ToList();
        public static IEnumerable<GameObject> Roots() => Live().Where(g => g.transform.parent == null);

        internal static void LoadScene(string name) => pendingScene = name;

        public static void Run(double seconds)
        {
            for (double end = Now + seconds - 1e-9; Now < end;) Frame();
        }

        /// <summary>One frame. A scene load asked for between frames (the host's load, a button)
        /// takes effect at its start, one asked for during it at its end.</summary>
        public static void Frame()
        {
            if (pendingScene != null) LoadPending();
            List<MonoBehaviour> live = Behaviours().ToList();
            foreach (MonoBehaviour b in live.Where(b => !b.started))
            {
                b.started = true;
                Send(b, "Start");
            }
            foreach (MonoBehaviour b in live.Where(b => b && b.enabled && b.gameObject.activeInHierarchy)) Send(b, "Update");
            foreach (Timer t in timers.ToList())
            {
                if (!t.owner || !t.owner.gameObject.activeInHierarchy) timers.Remove(t);
                else if (frame >= t.firstFrame && Now + 1e-9 >= t.due) Fire(t);
            }
            Input.EndFrame();
            frame++;
            if (pendingScene != null) LoadPending();
        }

        /// <summary>Calls a message method (private too) on every live script, as for OnApplicationPause.</summary>
        public static void Broadcast(string method, params object[] args)
        {
            foreach (MonoBehaviour b in Behaviours().ToList()) Send(b, method, args);
        }

        static IEnumerable<MonoBehaviour> Behaviours() =>
            Live().SelectMany(g => g.components).OfType<MonoBehaviour>().Where(b => b.enabled && b.awoken);

        static void LoadPending()
        {
            string name = pendingScene;
            pendingScene = null;
            List<GameObject> kept = objects.Where(g => g.persistent).ToList();
            foreach (GameObject go in objects.Where(g => g.transform.parent == null && !g.persistent).ToList()) Destroy(go);
            // An unregistered name still destroys the scene's roots, builds nothing and becomes
            // SceneName, with index -1 passed to OnLevelWasLoaded; Unity instead logs an error and
            // keeps the current scene.
            int index = scenes.FindIndex(s => s.name == name);
            int first = objects.Count;
            building = true;
            try
            {
                if (index >= 0) scenes[index].build();
            }
            finally
            {
                building = false;
            }
            SceneName = name;
            foreach (GameObject go in objects.Skip(first).ToList()) Wake(go);
            foreach (MonoBehaviour b in kept.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList())
                Send(b, "OnLevelWasLoaded", index);
        }

        internal static void Wake(GameObject go)
        {
            if (building || !go.activeInHierarchy) return;
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (b.awoken) continue;
                b.awoken = true;
                Send(b, "Awake");
            }
            foreach (Transform child in go.transform.children.ToList()) Wake(child.gameObject);
        }

        internal static void Destroy(Object o)
        {
            if (o is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                return;
            }
            GameObject go = (GameObject)o;
            foreach (Transform child in go.transform.children.ToList()) Destroy(child.gameObject);
            foreach (Component part in go.components) part.destroyed = true;
            go.destroyed = true;
            go.transform.parent = null;
            objects.Remove(go);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because " + owner.gameObject.name + " is inactive");
                return null;
            }
            Advance(new Timer { owner = owner, routine = routine });
            return new Coroutine();
        }

        internal static void Schedule(MonoBehaviour owner, string method, float time, float rate) =>
            timers.Add(new Timer { owner = owner, method = method, due = Now + time, rate = rate, firstFrame = frame + 1 });

        static void Fire(Timer t)
        {
            if (t.routine != null)
            {
                timers.Remove(t);
                Advance(t);
                return;
            }
            if (t.rate < 0) timers.Remove(t);
            else
            {
                t.due += t.rate;
                t.firstFrame = frame + 1;
            }
            if (!Send(t.owner, t.method)) Debug.LogError("Trying to Invoke method: " + t.owner.GetType().Name + "." + t.method + " couldn't be called.");
        }

        static void Advance(Timer t)
        {
            bool more;
            try
            {
                more = t.routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogError(e);
                return;
            }
            if (!more) return;
            t.due = Now + (t.routine.Current is WaitForSeconds w ? w.seconds : 0);
            t.firstFrame = frame + 1;
            timers.Add(t);
        }

        /// <summary>Calls a script's method by name, as Unity's messages do; an exception is logged
        /// and the frame goes on.</summary>
        internal static bool Send(MonoBehaviour target, string method, params object[] args)
        {
            MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                null, args.Select(a => a.GetType()).ToArray(), null);
            if (m == null) return false;
            try
            {
                m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
            return true;
        }
    }
}
