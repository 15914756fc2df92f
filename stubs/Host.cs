// Stand-in for the Unity player's side of the engine, the part src/ never calls: it registers the
// scenes in build order and the prefabs, loads scenes, runs frames and presses keys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public const float FrameTime = 0.02f;
        internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static int scene;
        internal static int? pending;
        static bool building;

        internal class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public float due, rate;
        }

        /// <summary>Adds a scene at the next build index; build creates its objects.</summary>
        public static void AddScene(string name, Action build) => scenes.Add((name, build));

        public static void AddPrefab(GameObject prefab)
        {
            GameObject.all.Remove(prefab);
            prefabs[prefab.name] = prefab;
        }

        /// <summary>Lets the frames of this many seconds of game time pass.</summary>
        public static void Wait(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--) Frame();
        }

        /// <summary>Holds the key down for one frame.</summary>
        public static void Press(KeyCode key)
        {
            Input.down = key;
            Frame();
            Input.down = null;
        }

        /// <summary>Calls the method on every behaviour of target that has it; false when none has.</summary>
        public static bool Send(GameObject target, string method, object arg = null)
        {
            bool found = false;
            foreach (var behaviour in target.components.OfType<MonoBehaviour>().ToList())
            {
                var m = Method(behaviour, method);
                if (m == null) continue;
                found = true;
                var type = m.GetParameters().FirstOrDefault()?.ParameterType;
                Invoke(behaviour, m, type == null ? null : arg == null ? Type.Missing : arg is string s ? Convert.ChangeType(s, type) : arg);
            }
            return found;
        }

        internal static void Show(string line)
        {
            if (!building) Console.WriteLine(line);
        }

        static void Load(int index)
        {
            pending = null;
            foreach (var g in GameObject.all.Where(g => !g.Root.kept).ToList())
            {
                g.destroyed = true;
                GameObject.all.Remove(g);
            }
            invokes.RemoveAll(i => i.target.gameObject.destroyed);
            coroutines.RemoveAll(c => c.owner.gameObject.destroyed);
            scene = index;
            building = true;
            try { scenes[index].build(); }
            finally { building = false; }
            Show("scene " + scenes[index].name);
            WakeAll();
            foreach (var g in GameObject.all.Where(g => g.activeInHierarchy).ToList()) Send(g, "OnLevelWasLoaded", index);
        }

        /// <summary>Awakes the behaviours of every active object not yet awake, from the roots down.</summary>
        static void WakeAll()
        {
            foreach (var g in GameObject.all.Where(g => g.transform.parent == null).ToList()) Wake(g);
        }

        /// <summary>Awakes an object once it is set up and active: when its scene is built, it is instantiated or shown.</summary>
        internal static void Wake(GameObject g)
        {
            if (building || !g.activeInHierarchy) return;
            foreach (var b in g.components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToList())
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            foreach (Transform child in g.transform) Wake(child.gameObject);
        }

        /// <summary>Starts what is new, even when made by another's Start, then updates; a requested load ends the frame.</summary>
        static void Frame()
        {
            List<MonoBehaviour> live;
            while ((live = Live()).Any(b => !b.started))
                foreach (var b in live.Where(b => !b.started))
                {
                    b.started = true;
                    if (Call(b, "Start") is IEnumerator routine) b.StartCoroutine(routine);
                }
            foreach (var b in live) Call(b, "Update");
            foreach (var c in coroutines.ToList())
                Guard(c.Step);
            coroutines.RemoveAll(c => c.done);

            Time.time += FrameTime * Time.timeScale;
            foreach (var i in invokes.Where(i => i.due <= Time.time).ToList())
            {
                if (i.rate > 0) i.due += i.rate;
                else invokes.Remove(i);
                Call(i.target, i.method);
            }
            if (pending is int index) Load(index);
        }

        static List<MonoBehaviour> Live() => GameObject.all.Where(g => g.activeInHierarchy)
            .SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();

        /// <summary>Calls a callback by name, as Unity does; an exception is printed and the frame goes on.</summary>
        static object Call(MonoBehaviour target, string method) => Invoke(target, Method(target, method));

        static MethodInfo Method(MonoBehaviour target, string method) =>
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

        static object Invoke(MonoBehaviour target, MethodInfo m, params object[] args)
        {
            if (m == null || target.gameObject.destroyed) return null;
            object result = null;
            Guard(() => result = m.Invoke(target, m.GetParameters().Length == 0 ? null : args));
            return result;
        }

        static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e) { Console.WriteLine((e as TargetInvocationException)?.InnerException ?? e); }
        }
    }
}
