// Stand-in for the Unity engine (written from the scripts' calls, not Unity's code):
// the frame loop, the messages sent to scripts by name, coroutines and scene loading.
// The host program registers the scenes' builders, sets each frame's Input and calls Engine.Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static double time;
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine, double resume)> coroutines = new();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new();

        // One frame: the scene asked for is loaded, Start runs once, physics moves and reports contacts,
        // Update runs, coroutines resume, animators fire their clips' events, destroyed objects go.
        public static void Frame()
        {
            SceneManagement.SceneManager.Apply();
            var behaviours = SceneManagement.SceneManager.Objects(true).SelectMany(g => g.GetComponents<MonoBehaviour>()).ToList();
            foreach (var b in behaviours.Where(b => !b.started && Live(b)))
            {
                b.started = true;
                Send(b, "Start");
            }
            Physics.Step();
            foreach (var b in behaviours.Where(b => b.started && Live(b))) Send(b, "Update");
            foreach (var c in coroutines.ToList())
                if (!c.owner.gameObject.activeInHierarchy || c.owner.destroyed) coroutines.Remove(c);
                else if (time + 1e-6 >= c.resume && coroutines.Remove(c)) Resume(c.owner, c.routine);
            foreach (var a in SceneManagement.SceneManager.Objects(true).SelectMany(g => g.GetComponents<Animator>()).ToList()) a.Step();
            foreach (var g in Object.doomed.ToList()) g.Remove();
            Object.doomed.Clear();
            time += Time.deltaTime;
        }

        static bool Live(MonoBehaviour b) => b.enabled && !b.destroyed && b.gameObject.activeInHierarchy;

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine) => Resume(owner, routine);

        static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            try
            {
                if (routine.MoveNext())
                    coroutines.Add((owner, routine, time + (routine.Current is WaitForSeconds w ? w.seconds : 0.001)));
            }
            catch (Exception e) { Debug.LogException(e); }
        }

        // Awake (once) and OnEnable for each script of an object that has just become active in the scene.
        internal static void Activate(GameObject g)
        {
            if (SceneManagement.SceneManager.loading || !g.inScene) return;
            foreach (var b in g.Tree(true).SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList())
            {
                if (!b.awoken)
                {
                    b.awoken = true;
                    Send(b, "Awake");
                }
                if (b.enabled) Send(b, "OnEnable");
            }
        }

        // A message to every script of an object; an exception is logged and the frame goes on.
        internal static void SendAll(GameObject g, string message, params object[] args)
        {
            foreach (var b in g.GetComponents<MonoBehaviour>()) Send(b, message, args);
        }

        static void Send(MonoBehaviour b, string message, params object[] args)
        {
            var key = (b.GetType(), message);
            if (!methods.TryGetValue(key, out var m))
                methods[key] = m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return;
            try { m.Invoke(b, m.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static readonly Dictionary<string, Action> builders = new();
        internal static readonly List<GameObject> roots = new();
        public static string current;
        static string pending;
        internal static bool loading;

        // Loaded at the start of the next frame.
        public static void LoadScene(string name) => pending = name;

        internal static void Apply()
        {
            if (pending == null) return;
            foreach (var g in roots.ToList()) g.Remove();
            Object.doomed.Clear();
            Engine.coroutines.Clear();
            Physics.Clear();
            (current, pending, loading) = (pending, null, true);
            try { builders[current](); }
            finally { loading = false; }
            foreach (var g in roots.ToList().Where(g => g.activeSelf)) Engine.Activate(g);
        }

        public static IEnumerable<GameObject> Objects(bool activeOnly) => roots.ToList().SelectMany(r => r.Tree(activeOnly));
    }
}
