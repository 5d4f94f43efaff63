// Stand-in for the Unity engine's Object, GameObject, Component, Transform, Behaviour and MonoBehaviour:
// objects, the transform tree and components, with the lifecycle run by Engine.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        private string _name = string.Empty;
        internal bool _destroyed;

        public virtual string name { get { return _name; } set { _name = value; } }

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }
        public override int GetHashCode() { return base.GetHashCode(); }
        private static bool IsNull(Object o) { return ReferenceEquals(o, null) || o._destroyed; }

        public static void Destroy(Object obj) { Engine.Destroy(obj); }
        public static void DestroyObject(Object obj) { Engine.Destroy(obj); }
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject._keep = true;
        }
        public static Object FindObjectOfType(Type type) { return Engine.FindObjectOfType(type); }

        public static Object Instantiate(Object original) { return Engine.Instantiate(original, null, null); }
        public static Object Instantiate(Object original, Transform parent) { return Engine.Instantiate(original, parent, null); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Object copy = Engine.Instantiate(original, null, position);
            Engine.TransformOf(copy).rotation = rotation;
            return copy;
        }
        public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Instantiate(original, null, null); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Engine.Instantiate(original, parent, null); }

        public override string ToString() { return name; }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> _components = new List<Component>();
        internal bool _activeSelf = true;
        internal bool _isAsset;
        internal bool _keep;
        private readonly Transform _transform;

        /// <summary>
        /// Any string can be stored as the tag here. Unity throws when a tag not defined in its tag
        /// manager is set.
        /// </summary>
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            _isAsset = Engine._buildingAsset > 0;
            _transform = new Transform();
            _transform._go = this;
            _components.Add(_transform);
            Engine.Register(this);
        }

        public Transform transform { get { return _transform; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return _activeSelf; } }
        public bool activeInHierarchy
        {
            get { return _activeSelf && (_transform.parent == null || _transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (_activeSelf == value) return;
            bool was = activeInHierarchy;
            _activeSelf = value;
            if (was != activeInHierarchy) Engine.ActivationChanged(this);
        }

        public Component AddComponent(Type componentType)
        {
            Component c = (Component)Activator.CreateInstance(componentType);
            Engine.Serialized(c);
            c._go = this;
            _components.Add(c);
            Engine.Added(c);
            return c;
        }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            foreach (Component c in _components)
            {
                if (!c._destroyed && type.IsInstanceOfType(c)) return c;
            }
            return null;
        }
        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public T[] GetComponents<T>() { return _components.FindAll(c => !c._destroyed && c is T).ConvertAll(c => (T)(object)c).ToArray(); }
        internal IEnumerable<Component> Components { get { return _components.ToArray(); } }
    }

    public class Component : Object
    {
        internal GameObject _go;

        public GameObject gameObject { get { return _go; } }
        public Transform transform { get { return _go.transform; } }
        public string tag { get { return _go.tag; } set { _go.tag = value; } }
        public override string name { get { return _go.name; } set { _go.name = value; } }
        public T GetComponent<T>() { return _go.GetComponent<T>(); }
        public Component GetComponent(Type type) { return _go.GetComponent(type); }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform _parent;
        internal readonly List<Transform> _children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion rotation = Quaternion.identity;

        // Positions add up along the tree; scale and rotation of the parents are not applied.
        public Vector3 position
        {
            get { return _parent == null ? localPosition : _parent.position + localPosition; }
            set { localPosition = _parent == null ? value : value - _parent.position; }
        }

        public Transform root { get { return _parent == null ? this : _parent.root; } }
        public int childCount { get { return _children.Count; } }
        public Transform GetChild(int index) { return _children[index]; }
        public IEnumerator GetEnumerator() { return _children.ToArray().GetEnumerator(); }

        // Setting the parent keeps the world position, as in Unity.
        public Transform parent
        {
            get { return _parent; }
            set
            {
                Vector3 world = position;
                _SetParent(value);
                position = world;
            }
        }

        internal void _SetParent(Transform value)
        {
            if (_parent == value) return;
            bool was = gameObject.activeInHierarchy;
            if (_parent != null) _parent._children.Remove(this);
            _parent = value;
            if (_parent != null) _parent._children.Add(this);
            if (was != gameObject.activeInHierarchy) Engine.ActivationChanged(gameObject);
        }

        public void SetAsFirstSibling()
        {
            // A transform without a parent is left where it is. In Unity, SetAsFirstSibling also
            // reorders root objects within the scene's hierarchy.
            if (_parent == null) return;
            _parent._children.Remove(this);
            _parent._children.Insert(0, this);
        }

        /// <summary>
        /// The translation is added straight to localPosition, with no rotation applied. Unity's
        /// Translate(Vector3) defaults to Space.Self and moves along the object's own rotated axes.
        /// </summary>
        public void Translate(Vector3 translation) { localPosition = localPosition + translation; }
    }

    public class Behaviour : Component
    {
        private bool _enabled = true;

        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                Engine.EnabledChanged(this);
            }
        }

        internal void _SetEnabledQuiet(bool value) { _enabled = value; }

        public bool isActiveAndEnabled { get { return _enabled && !_destroyed && gameObject.activeInHierarchy; } }
    }

    public class Coroutine
    {
        internal readonly IEnumerator _routine;
        internal float _resumeAt;
        internal int _frame;
        internal bool _done;

        internal Coroutine(IEnumerator routine) { _routine = routine; }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool _awoken;
        internal bool _started;
        internal bool _enableSent;
        internal readonly List<Coroutine> _coroutines = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine(routine);
            _coroutines.Add(c);
            Engine.Step(this, c);
            return c;
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in _coroutines) c._done = true;
            _coroutines.Clear();
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float _seconds;

        public WaitForSeconds(float seconds) { _seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }
}
