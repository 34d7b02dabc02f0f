// Stand-in for the Unity engine (written from the scripts' calls, not Unity's code):
// objects, components, the transform hierarchy, Instantiate and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;
        internal static readonly List<GameObject> doomed = new List<GameObject>();

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) => Alive(a) ? ReferenceEquals(a, b) : !Alive(b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();
        static bool Alive(Object o) => o is not null && !o.destroyed;
        public override string ToString() => name;

        // Removed at the end of the frame.
        public static void Destroy(GameObject obj) => doomed.Add(obj);

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var clone = Instantiate(original);
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            return clone;
        }

        // Clones the object with its children and components; what the clone's fields hold inside the
        // original hierarchy is pointed at the clone's own copy, and collections are copied, as Unity's
        // serializer does.
        public static GameObject Instantiate(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            var clone = Copy(original, null, map);
            clone.name = original.name + "(Clone)";
            clone.transform.localPosition = original.transform.position;
            clone.transform.localRotation = original.transform.rotation;
            foreach (var c in map.Values.OfType<Component>().Where(c => c is not Transform))
                for (var t = c.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(c, Remap(f.GetValue(c), map));
            Engine.Activate(clone);
            return clone;
        }

        static object Remap(object v, Dictionary<Object, Object> map)
        {
            if (v is Object o) return map.TryGetValue(o, out var n) ? n : o;
            if (v is Array a)
            {
                var b = (Array)a.Clone();
                for (int i = 0; i < b.Length; i++) b.SetValue(Remap(b.GetValue(i), map), i);
                return b;
            }
            return v is ICollection && v.GetType().IsGenericType ? Activator.CreateInstance(v.GetType(), v) : v;
        }

        static GameObject Copy(GameObject o, Transform parent, Dictionary<Object, Object> map)
        {
            var g = new GameObject(o.name, o.transform.GetType()) { tag = o.tag, layer = o.layer };
            g.activeSelf = o.activeSelf;
            if (parent != null) g.transform.parent = parent;
            g.transform.localPosition = o.transform.localPosition;
            g.transform.localRotation = o.transform.localRotation;
            g.transform.localScale = o.transform.localScale;
            map[o] = g;
            map[o.transform] = g.transform;
            foreach (var c in o.components.Where(c => c is not Transform))
            {
                var k = (Component)c.MemberwiseClone();
                if (k is MonoBehaviour m) m.awoken = m.started = false;
                map[c] = g.Attach(k);
            }
            foreach (var child in o.transform.children) Copy(child.gameObject, g.transform, map);
            return g;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf { get; internal set; } = true;
        public Transform transform { get; }
        internal readonly List<Component> components = new List<Component>();

        // A new object is part of the scene, active, with a Transform (a RectTransform when asked for).
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            // Only a RectTransform in the list is acted on and any other type passed is ignored,
            // whereas Unity's constructor adds a component of each listed type.
            transform = Attach(components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform());
            SceneManager.roots.Add(this);
        }

        // Host side: takes a root object out of the scene, to serve as a prefab for Instantiate.
        public GameObject AsPrefab()
        {
            SceneManager.roots.Remove(this);
            return this;
        }

        public GameObject gameObject => this;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal bool inScene => SceneManager.roots.Contains(transform.root.gameObject);

        internal T Attach<T>(T c) where T : Component
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }
        public T AddComponent<T>() where T : Component, new() => Attach(new T());

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (!was && activeInHierarchy) Engine.Activate(this);
        }

        // This object and its descendants, depth first; activeOnly leaves out inactive branches.
        internal IEnumerable<GameObject> Tree(bool activeOnly)
        {
            if (activeOnly && !activeSelf) yield break;
            yield return this;
            foreach (var child in transform.children.ToList())
                foreach (var g in child.gameObject.Tree(activeOnly)) yield return g;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        // Children are searched whether active or not.
        public T GetComponentInChildren<T>() => Tree(false).SelectMany(g => g.components.OfType<T>()).FirstOrDefault();
        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
                if (t.gameObject.GetComponent<T>() is T c) return c;
            return default;
        }

        /// <summary>
        /// The whole name is compared, so a name holding '/' is never read as a hierarchy path,
        /// which Unity's Find does.
        /// </summary>
        public static GameObject Find(string name) => SceneManager.Objects(true).FirstOrDefault(g => g.name == name);
        /// <summary>
        /// A tag with no match gives null here, while Unity throws when the tag is not defined in
        /// its tag list.
        /// </summary>
        public static GameObject FindWithTag(string tag) => SceneManager.Objects(true).FirstOrDefault(g => g.tag == tag);

        internal void Remove()
        {
            foreach (var g in Tree(false))
            {
                g.destroyed = true;
                g.components.ForEach(c => c.destroyed = true);
            }
            if (transform.parent != null) transform.parent.children.Remove(transform);
            SceneManager.roots.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public void StopAllCoroutines() => Engine.coroutines.RemoveAll(c => c.owner == this);
    }

    // Children follow their parent's position and rotation; scale is kept but not applied.
    public class Transform : Component
    {
        Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get => _parent; set => SetParent(value); }
        public Transform root => _parent == null ? this : _parent.root;
        public int childCount => children.Count;
        public Vector3 position
        {
            get => _parent == null ? localPosition : _parent.position + _parent.rotation * localPosition;
            set => localPosition = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * (value - _parent.position);
        }
        public Quaternion rotation
        {
            get => _parent == null ? localRotation : _parent.rotation * localRotation;
            set => localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value;
        }
        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 right => rotation * Vector3.right;
        public Vector3 up => rotation * Vector3.up;

        // Keeps the world position and rotation, as Unity does.
        public void SetParent(Transform p)
        {
            var (pos, rot, inScene) = (position, rotation, gameObject.inScene);
            if (_parent == null) SceneManager.roots.Remove(gameObject);
            else _parent.children.Remove(this);
            _parent = p;
            if (p != null) p.children.Add(this);
            else if (inScene) SceneManager.roots.Add(gameObject);
            position = pos;
            rotation = rot;
        }

        public void LookAt(Transform target) => LookAt(target.position);
        public void LookAt(Vector3 point) => rotation = Quaternion.LookRotation(point - position);
        public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
        /// <summary>
        /// A root always reports 0 here, while Unity gives a root its place among the scene's root
        /// objects.
        /// </summary>
        public int GetSiblingIndex() => _parent == null ? 0 : _parent.children.IndexOf(this);
        public void SetSiblingIndex(int index)
        {
            // Roots are left where they are, whereas Unity reorders them among the scene's root
            // objects.
            if (_parent == null) return;
            _parent.children.Remove(this);
            _parent.children.Insert(Math.Min(index, _parent.children.Count), this);
        }
    }

    public class RectTransform : Transform { }
}
