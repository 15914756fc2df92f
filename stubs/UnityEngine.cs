// Stand-in for the Unity engine (UnityEngine and UnityEngine.SceneManagement), which these machines
// lack: only the members src/ calls, doing the real work on a tree of GameObjects, scenes in build
// order, in-memory PlayerPrefs and a frame loop that Host drives; what a player would see is printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Here only null is false, so a destroyed GameObject still tests true; Unity's operator
        /// also gives false for a destroyed object.
        /// </summary>
        public static implicit operator bool(Object o) => o != null;

        public override string ToString() => name + " (" + GetType().FullName + ")";

        public static Object Instantiate(Object original)
        {
            // Only a GameObject can be copied here, and anything else throws InvalidCastException.
            // Unity also accepts a component, clones its object and returns the copy's component.
            var copy = ((GameObject)original).Clone(null);
            Host.Wake(copy);
            return copy;
        }

        public static void DontDestroyOnLoad(Object target) =>
            ((target as Component)?.gameObject ?? (GameObject)target).Root.kept = true;
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool kept, destroyed;
        bool active = true;
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal string Path => transform.parent == null ? name : transform.parent.gameObject.Path + "/" + name;
        internal GameObject Root => transform.parent == null ? this : transform.parent.gameObject.Root;

        public void SetActive(bool value)
        {
            if (value == active) return;
            active = value;
            Host.Show((value ? "shown " : "hidden ") + Path);
            if (value) Host.Wake(this);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Awake waits for Host.Wake here, whereas Unity runs Awake inside AddComponent when the
        /// object is active.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        /// <summary>Finds an active object by name or by its path from the root.</summary>
        public static GameObject Find(string name) =>
            all.FirstOrDefault(g => g.activeInHierarchy && (g.name == name || g.Path == name));

        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            all.Where(g => g.activeInHierarchy && g.tag == tag).ToArray();

        public void SendMessage(string methodName, object value = null) => Host.Send(this, methodName, value);

        internal GameObject Clone(Transform parent)
        {
            var copy = new GameObject(parent == null ? name + "(Clone)" : name) { tag = tag, active = active };
            copy.transform.parent = parent;
            // Skip(1) passes over the Transform the constructor made. MemberwiseClone copies
            // fields shallowly, so a field pointing into the original hierarchy still points
            // there; Unity remaps such references to the copies.
            foreach (var c in components.Skip(1))
            {
                var component = c.Copy();
                component.gameObject = copy;
                copy.components.Add(component);
            }
            foreach (Transform child in transform)
                child.gameObject.Clone(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        internal Component Copy() => (Component)MemberwiseClone();
    }

    public class Transform : Component, IEnumerable
    {
        Transform _parent;
        readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;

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

        public Transform GetChild(int index) => children[index];

        /// <summary>Finds a descendant by its path, inactive ones too.</summary>
        public Transform Find(string path)
        {
            var t = this;
            foreach (var part in path.Split('/'))
                if ((t = t.children.FirstOrDefault(c => c.name == part)) == null) break;
            return t;
        }

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public static void print(object message) => Debug.Log(message);

        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Host.invokes.Add(new Host.Invocation { target = this, method = methodName, due = Time.time + time, rate = repeatRate });

        public void CancelInvoke(string methodName) => Host.invokes.RemoveAll(i => i.target == this && i.method == methodName);

        /// <summary>Runs to the first yield now, then one step a frame; a yielded Coroutine is waited for.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = this, routine = routine };
            coroutine.Step();
            if (!coroutine.done) Host.coroutines.Add(coroutine);
            return coroutine;
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool done;

        internal void Step()
        {
            if (!(routine.Current is Coroutine inner && !inner.done))
                done = !routine.MoveNext();
        }
    }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    public class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent) { }
    }

    public record struct Vector2(float x, float y);

    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public record struct Color(float r, float g, float b, float a)
    {
        public static Color red => new Color(1, 0, 0, 1);
        public static Color white => new Color(1, 1, 1, 1);
    }

    public enum FontStyle { Normal, Bold }

    public enum KeyCode { Escape, F }

    public class Sprite : Object { }

    public class Animation : Behaviour
    {
        public void Play(string animation) => Host.Show("play " + animation + " on " + gameObject.Path);
    }

    public class SpriteRenderer : Component
    {
        Color _color = Color.white;

        public Color color
        {
            get => _color;
            set { _color = value; Host.Show("colour " + gameObject.Path + ": " + value); }
        }
    }

    public class Collider2D : Behaviour { }

    public class PolygonCollider2D : Collider2D
    {
        readonly List<Vector2[]> paths = new List<Vector2[]>();
        public int pathCount => paths.Count;
        public Vector2[] GetPath(int index) => paths[index];

        public void SetPath(int index, Vector2[] points)
        {
            while (paths.Count <= index) paths.Add(new Vector2[0]);
            paths[index] = points;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float time { get; internal set; }
    }

    public static class Input
    {
        internal static KeyCode? down;
        public static bool GetKeyDown(KeyCode key) => down == key;
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        /// <summary>
        /// Values live in memory only and are gone when the process ends, unlike Unity, which saves
        /// them.
        /// </summary>
        public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out var value) ? value : defaultValue;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
    }

    public static class Resources
    {
        /// <summary>
        /// An unknown path throws KeyNotFoundException here, whereas Unity returns null.
        /// </summary>
        public static Object Load(string path) => Host.prefabs[path];
    }

    public static class Application
    {
        public static int loadedLevel => Host.scene;
        public static string loadedLevelName => Host.scenes[Host.scene].name;
        /// <summary>The scene loads at the end of the frame; one not in the build is refused with an error line.</summary>
        public static void LoadLevel(int index) => Request(index, index);
        public static void LoadLevel(string name) => Request(Host.scenes.FindIndex(s => s.name == name), name);

        static void Request(int index, object scene)
        {
            if (index >= 0 && index < Host.scenes.Count) Host.pending = index;
            else Console.WriteLine("error: scene " + scene + " couldn't be loaded: it is not in the build");
        }
        public static void OpenURL(string url) => Host.Show("open " + url);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { name = Application.loadedLevelName };
        public static void LoadScene(int sceneBuildIndex) => Application.LoadLevel(sceneBuildIndex);
        public static void LoadScene(string sceneName) => Application.LoadLevel(sceneName);
    }
}

namespace UnityEngine.Networking
{
    // Unity keeps WWW in UnityEngine; it stands here so that src/'s using of this namespace holds.
    /// <summary>A web request: there is no network, so it is done at once.</summary>
    public class WWW
    {
        public WWW(string url) { }
    }
}
