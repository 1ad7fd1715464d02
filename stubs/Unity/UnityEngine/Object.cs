// Stand-in for Unity's object model: GameObject holds components, Transform holds children; Destroy/Instantiate work on that tree.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objName;
        internal bool destroyed;
        public virtual string name { get => objName; set => objName = value; }

        public static implicit operator bool(Object o) => o is object && !o.destroyed;
        public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
        public static bool operator !=(Object a, Object b) => !(a == b);

        /// <summary>
        /// The delay t is ignored and destruction happens at once, unlike Unity, which destroys
        /// after t seconds and at the earliest at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            if (obj is GameObject go) go.DestroyTree();
            else if (obj is Component c && c.gameObject != null) { c.gameObject.components.Remove(c); c.Gone(); }
            else if (obj is object) obj.destroyed = true;
        }

        public static void DontDestroyOnLoad(Object target) { }

        public static T Instantiate<T>(T original, Transform parent = null) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            // An object that is neither a GameObject nor a Component is returned itself, unlike
            // Unity, which clones it.
            if (source == null) return original;
            GameObject copy = source.Copy(parent);
            return original is GameObject ? copy as T : copy.components[source.components.IndexOf(original as Component)] as T;
        }

        /// <summary>
        /// worldPositionStays is ignored, so the copy keeps its local values, unlike Unity, which
        /// keeps the world position when it is true.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object => Instantiate(original, parent);

        public static Object[] FindObjectsOfType(Type type) =>
            GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => gameObject.GetComponentInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();

        internal void Gone()
        {
            if (destroyed) return;
            // Only OnDestroy is called, unlike Unity, which calls OnDisable first on enabled
            // components.
            if (this is MonoBehaviour) MonoBehaviour.CallOn(this, "OnDestroy");
            destroyed = true;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
        public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        bool active = true;
        public Transform transform { get; private set; }
        public string tag { get; set; } = "Untagged";
        public GameObject gameObject => this;

        public GameObject(string name = "New Game Object") : this(name, typeof(Transform)) { }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            all.Add(this);
            transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            Attach(transform);
            foreach (Type t in components)
                if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// Only the flag changes, unlike Unity, which calls OnEnable or OnDisable on the
        /// components.
        /// </summary>
        public void SetActive(bool value) => active = value;

        void Attach(Component c) { c.gameObject = this; components.Add(c); }

        public Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type))
            {
                if (type.IsInstanceOfType(transform)) return transform;
                Transform t = (Transform)Activator.CreateInstance(type);
                transform.MoveTo(t);
                components[components.IndexOf(transform)] = t;
                t.gameObject = this;
                transform = t;
                return t;
            }
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
            // No Awake or OnEnable is called on the new component, unlike Unity.
            Component c = (Component)Activator.CreateInstance(type);
            Attach(c);
            return c;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        IEnumerable<GameObject> Tree(bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) yield break;
            yield return this;
            foreach (Transform c in transform.children)
                foreach (GameObject g in c.gameObject.Tree(includeInactive)) yield return g;
        }

        public T GetComponentInChildren<T>(bool includeInactive = false) => Tree(includeInactive).SelectMany(g => g.components.OfType<T>()).FirstOrDefault();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => Tree(includeInactive).SelectMany(g => g.components.OfType<T>()).ToArray();

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default;
        }

        public static GameObject Find(string name)
        {
            string[] path = name.TrimStart('/').Split('/');
            foreach (GameObject g in all.ToArray())
                if (!g.destroyed && g.transform.parent == null && g.activeSelf && g.name == path[0])
                {
                    Transform t = path.Length == 1 ? g.transform : g.transform.Find(string.Join("/", path.Skip(1)));
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
            return null;
        }

        internal void DestroyTree()
        {
            foreach (Transform c in transform.children.ToArray()) c.gameObject.DestroyTree();
            transform.SetParent(null);
            destroyed = true;
            foreach (Component c in components) c.Gone();
            all.Remove(this);
        }

        internal GameObject Copy(Transform parent)
        {
            // The copy's components get no Awake, OnEnable or Start call, unlike Unity's
            // Instantiate.
            var copy = new GameObject(name) { active = active, tag = tag };
            copy.components.Clear();
            foreach (Component c in components)
            {
                Component cc = CopyFields(c);
                cc.gameObject = copy;
                copy.components.Add(cc);
                if (c == transform) copy.transform = (Transform)cc;
            }
            copy.transform.children = new List<Transform>();
            copy.transform.parentT = null;
            copy.transform.SetParent(parent, false);
            foreach (Transform c in transform.children) c.gameObject.Copy(copy.transform);
            return copy;
        }

        // Like Unity, a copy is a new component with its serialized fields copied (all fields of the stand-in's own
        // components, public or [SerializeField] ones of the project's); runtime event listeners are not copied.
        static Component CopyFields(Component c)
        {
            var cc = (Component)Activator.CreateInstance(c.GetType());
            var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = c.GetType(); t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(flags))
                {
                    object v = f.GetValue(c);
                    if (f.IsNotSerialized || v is Events.UnityEventBase || !(t.Assembly == typeof(Object).Assembly || f.IsPublic || f.IsDefined(typeof(SerializeField), false))) continue;
                    f.SetValue(cc, v is Array a ? a.Clone() : v is IList l && v.GetType().IsGenericType ? Activator.CreateInstance(v.GetType(), l) : v);
                }
            return cc;
        }
    }
}
