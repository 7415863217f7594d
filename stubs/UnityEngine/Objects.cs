// Stand-in for the Unity engine, which these machines lack: objects, components and the hierarchy.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) => Alive(a) ? ReferenceEquals(a, b) : !Alive(b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        internal static bool Alive(Object o) => o is not null && !o.destroyed;

        /// <summary>Destroys a game object and its children at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            // Destroying a component does nothing in this stub, unlike Unity, which removes it at
            // the end of the frame.
            if (obj is GameObject go) EngineHost.destroyQueue.Add(go);
        }

        /// <summary>Keeps the root of the object's hierarchy through scene loads.</summary>
        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).Root.kept = true;

        /// <summary>The first component of type T on an active, living object of the scene.</summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (var go in EngineHost.objects)
                if (go.activeInHierarchy)
                    foreach (var c in go.components)
                        if (c is T found) return found;
            return null;
        }

        /// <summary>Clones the hierarchy into the scene; references into the original point at the clone's parts.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            // The clones are not woken here, unlike Unity, where an active clone runs Awake inside
            // Instantiate; in this stub Awake waits for the next frame.
            var clone = original.CloneTree(null, map);
            foreach (var copy in map.Values)
                if (copy is Component c && !(c is Transform))
                    for (var type = c.GetType(); type != typeof(Object); type = type.BaseType)
                        foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                            if (f.GetValue(c) is Object o && map.TryGetValue(o, out var mapped)) f.SetValue(c, mapped);
            clone.name = original.name + "(Clone)";
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            return clone;
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf { get; private set; } = true;
        public readonly Transform transform = new Transform();
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;

        public GameObject(string name)
        {
            this.name = name;
            Attach(transform);
            EngineHost.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
        internal GameObject Root => transform.parent is null ? this : transform.parent.gameObject.Root;

        /// <summary>
        /// No OnEnable or OnDisable is sent in this stub, unlike Unity, which calls them when
        /// activity changes.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>()
        {
            foreach (var c in components)
                if (c is T found) return found;
            return default;
        }

        /// <summary>
        /// No Awake runs here, unlike Unity, which calls it at once on an active object.
        /// </summary>
        public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());

        Component Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        /// <summary>This object and all below it.</summary>
        internal List<GameObject> Tree()
        {
            var all = new List<GameObject> { this };
            foreach (var child in transform.children) all.AddRange(child.gameObject.Tree());
            return all;
        }

        internal GameObject CloneTree(Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(name) { tag = tag, layer = layer, activeSelf = activeSelf };
            go.transform.parent = parent;
            go.transform.localPosition = transform.localPosition;
            go.transform.localScale = transform.localScale;
            go.transform.rotation = transform.rotation;
            map[this] = go;
            map[transform] = go.transform;
            foreach (var c in components)
                if (c != transform) map[c] = go.Attach(c.Copy());
            foreach (var child in transform.children) child.gameObject.CloneTree(go.transform, map);
            return go;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal virtual Component Copy() => (Component)MemberwiseClone();
    }

    /// <summary>Position only follows the parent; rotation and scale are kept but not composed.</summary>
    public sealed class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation = Quaternion.identity;
        Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();

        internal Transform() { }

        public Vector3 position
        {
            get => _parent is null ? localPosition : _parent.position + localPosition;
            set => localPosition = _parent is null ? value : value - _parent.position;
        }

        /// <summary>Setting the parent keeps the world position, as in Unity.</summary>
        public Transform parent
        {
            get => _parent;
            set
            {
                var keep = position;
                _parent?.children.Remove(this);
                _parent = value;
                value?.children.Add(this);
                position = keep;
            }
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        /// <summary>
        /// This moves in world space and ignores rotation, unlike Unity's Translate, which by
        /// default moves along the object's own axes.
        /// </summary>
        public void Translate(Vector3 translation) => position += translation;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    /// <summary>Declares none of the messages: the engine finds Awake, Start, Update and the others by name.</summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            EngineHost.timers.Add(new Timer { owner = this, method = methodName, due = EngineHost.time + time, period = repeatRate });

        public void CancelInvoke() => EngineHost.timers.ForEach(t => t.done |= t.owner == this && t.method != null);

        internal override Component Copy()
        {
            var c = (MonoBehaviour)base.Copy();
            c.awoken = c.started = false;
            return c;
        }
    }
}
