// Stand-in for the Unity engine, not a rebuild of it: the scene objects that the game's scripts use,
// and the host's part of sending them Awake and OnEnable as objects are made active.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Only null tests false here; in Unity an object that has been destroyed also tests false.
        /// </summary>
        public static implicit operator bool(Object o) => o != null;
    }

    public class Texture : Object { }
    public class Sprite : Object { }
    public class AudioClip : Object { }
    public class Material : Object { public Texture mainTexture; }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            scene.Add(this);
        }

        /// <summary>
        /// Only an exact name matches here; Unity's Find also accepts a path with slashes.
        /// </summary>
        public static GameObject Find(string name) => scene.Find(g => g.name == name && g.activeInHierarchy);
        /// <summary>
        /// Any tag string works here and an unknown one gives null; Unity throws for a tag that is
        /// not defined.
        /// </summary>
        public static GameObject FindWithTag(string tag) => scene.Find(g => g.tag == tag && g.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            // Unity's serializer leaves no serialized list or array null, even where the scene holds none.
            foreach (var f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                var t = f.FieldType;
                if (f.GetValue(c) == null && (f.IsPublic || f.IsDefined(typeof(SerializeField)))
                    && (t.IsArray || t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)))
                    f.SetValue(c, t.IsArray ? System.Array.CreateInstance(t.GetElementType(), 0) : System.Activator.CreateInstance(t));
            }
            components.Add(c);
            Refresh();
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            Refresh();
        }

        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (var c in components.ToArray()) received |= c.Call(methodName, value);
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        internal void Refresh()
        {
            foreach (var b in components.OfType<Behaviour>().ToArray()) b.Live(activeInHierarchy);
            foreach (var child in transform.children.ToArray())
                if (child.gameObject.activeSelf) child.gameObject.Refresh();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public bool CompareTag(string tag) => gameObject.tag == tag;
        public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);

        // Unity sends its messages to a script's methods whether they are public or private.
        internal bool Call(string method, object value = null)
        {
            var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
            return m != null;
        }
    }

    public class Collider : Component { }

    public class Behaviour : Component
    {
        public bool enabled = true;
        internal bool awake, live, started;

        internal void Live(bool on)
        {
            // Unlike Unity, a disabled component never gets Awake here, going inactive sends no
            // OnDisable, and setting enabled calls nothing.
            if (!on || !enabled) live = false;
            else if (!live)
            {
                live = true;
                if (!awake)
                {
                    awake = true;
                    Call("Awake");
                }
                Call("OnEnable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Returns nothing here, and the routine keeps running when its object goes inactive, where
        /// Unity would stop it.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Host.StartCoroutine(routine);
    }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }
        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }
        public Transform root => parent == null ? this : parent.root;
        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];
        public IEnumerator GetEnumerator() => children.GetEnumerator();

        // As in Unity, the child keeps its place in the world.
        public void SetParent(Transform p)
        {
            Vector3 pos = position;
            Quaternion rot = rotation;
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
            position = pos;
            rotation = rot;
            gameObject.Refresh();
        }

        public void Translate(float x, float y, float z) => position += rotation * new Vector3(x, y, z);
        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
    }
}
