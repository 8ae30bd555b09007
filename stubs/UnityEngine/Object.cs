// Stand-in for the Unity engine, not the engine itself: only the types and members the game's
// scripts call, plus what the console host needs to build scenes and run frames (see Engine.cs).
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // A null or destroyed object is false in a condition, as in the engine.
        public static implicit operator bool(Object o) => o is not null && !o.destroyed;

        /// <summary>
        /// Destroy takes effect at once here, where the engine waits until the end of the frame. A
        /// destroyed GameObject's components are not marked destroyed either, so they still test
        /// true, unlike in the engine.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (!obj) return;
            if (obj is GameObject go)
            {
                go.SetActive(false);
                go.transform.SetParent(null);
                Engine.objects.Remove(go);
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour m && m.enabled && m.awoken && c.gameObject.activeInHierarchy) m.Call("OnDisable");
                c.gameObject.components.Remove(c);
            }
            obj.destroyed = true;
        }

        public override string ToString() => name;
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was != activeInHierarchy) Engine.Switch(this, !was);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // Here the component gets its own copy of the name, and no lifecycle method runs. In
            // the engine, a component's name is its GameObject's name, and AddComponent runs Awake
            // at once on an active object.
            var c = new T { gameObject = this, name = name };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
        public bool CompareTag(string tag) => this.tag == tag;

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        /// <summary>
        /// A tag that is not defined simply finds nothing here, while the engine throws for it.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        bool on = true;

        public bool enabled
        {
            get => on;
            set
            {
                if (on == value) return;
                on = value;
                if (this is MonoBehaviour m && m.awoken && gameObject.activeInHierarchy) m.Call(value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);
        public Coroutine StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Engine.Method(GetType(), methodName).Invoke(this, null));
        public void StopAllCoroutines() => Engine.routines.RemoveAll(r => r.owner == this);
        public static void print(object message) => Debug.Log(message);

        // Lifecycle methods are private in the scripts, so they are found by name; an exception is
        // logged and the frame goes on, as in the engine.
        internal void Call(string method, params object[] args)
        {
            try { Engine.Method(GetType(), method)?.Invoke(this, args); }
            catch (System.Reflection.TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        Vector3 angles;
        public Vector3 position;

        // The stand-in keeps one set of Euler angles and world positions; local and world are the same.
        public Vector3 localEulerAngles
        {
            get => angles;
            set => angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z));
        }

        public Quaternion rotation
        {
            get => new Quaternion { eulerAngles = angles };
            set => localEulerAngles = value.eulerAngles;
        }

        public Transform parent
        {
            get => parentTransform;
            set => SetParent(value);
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public Transform Find(string n) => children.FirstOrDefault(c => c.gameObject.name == n);

        public void SetParent(Transform p)
        {
            parentTransform?.children.Remove(this);
            parentTransform = p;
            p?.children.Add(this);
        }

        public void Rotate(float x, float y, float z) => localEulerAngles = angles + new Vector3(x, y, z);

        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            float flat = Mathf.Sqrt(d.x * d.x + d.z * d.z);
            localEulerAngles = new Vector3(-Mathf.Atan2(d.y, flat) * Mathf.Rad2Deg, Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
        }

        static float Wrap(float a) => ((a % 360) + 360) % 360;
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator body;
        internal object wait;
        internal float until;
        internal int frame;
    }
}
