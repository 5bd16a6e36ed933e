// Stand-in for the Unity engine, not the engine: GameObject and Transform, and the scene that
// holds every live object.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        /// <summary>
        /// Every live object of the loaded scenes, in the order they were made; assets are not here.
        /// </summary>
        internal static readonly List<GameObject> Scene = new List<GameObject>();

        private readonly List<Component> _components = new List<Component>();
        private bool _active = true;
        internal bool kept;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            tag = "Untagged";
            transform = (Transform)Attach(new Transform());
            Scene.Add(this);
        }

        /// <summary>
        /// This stub accepts any string as a tag, and FindGameObjectsWithTag with an unknown tag
        /// returns an empty array. Unity throws for a tag that is not defined in the project.
        /// </summary>
        public string tag { get; set; }

        public Transform transform { get; private set; }

        public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }

        public bool activeInHierarchy
        {
            get { return _active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        internal List<Component> Components { get { return _components; } }

        public void SetActive(bool value)
        {
            // This stub only sets the flag: scripts get no OnEnable or OnDisable, which Unity
            // sends when an object's activation changes.
            _active = value;
        }

        public T AddComponent<T>() where T : Component
        {
            var component = Attach((T)Activator.CreateInstance(typeof(T), true));
            Engine.Send(component, "Awake", null);
            return (T)component;
        }

        public T GetComponent<T>() where T : Component
        {
            return _components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Calls the named method on every script of this object that has it.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var component in _components.ToArray())
            {
                // This stub passes over a script without the method silently, whereas Unity's
                // SendMessage logs an error by default when no component receives the message.
                Engine.Send(component, methodName, value);
            }
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Scene.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
        }

        private Component Attach(Component component)
        {
            component.owner = this;
            _components.Add(component);
            return component;
        }

        internal GameObject CopyHierarchy(Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(parent == null ? name + "(Clone)" : name) { tag = tag, _active = _active };
            copy.transform.Attach(parent);
            map[this] = copy;
            map[transform] = copy.transform;
            foreach (var component in _components.Where(c => !(c is Transform)))
            {
                map[component] = copy.Attach((Component)Activator.CreateInstance(component.GetType(), true));
            }
            foreach (var child in transform.children)
            {
                child.gameObject.CopyHierarchy(copy.transform, map);
            }
            return copy;
        }

        /// <summary>
        /// Takes the object and its children out of the scene, as an asset that gets no frames.
        /// </summary>
        internal void MakeAsset()
        {
            Scene.Remove(this);
            foreach (var child in transform.children)
            {
                child.gameObject.MakeAsset();
            }
        }

        internal void DestroyHierarchy()
        {
            foreach (var child in transform.children.ToArray())
            {
                child.gameObject.DestroyHierarchy();
            }
            foreach (var component in _components.ToArray())
            {
                RemoveComponent(component);
            }
            transform.Attach(null);
            destroyed = true;
            Scene.Remove(this);
        }

        internal void RemoveComponent(Component component)
        {
            Engine.Send(component, "OnDestroy", null);
            _components.Remove(component);
            component.destroyed = true;
        }
    }

    /// <summary>
    /// Position follows the parent by translation only; rotation and scale are the object's own.
    /// </summary>
    public class Transform : Component
    {
        [NonSerialized] private Transform _parent;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();
        private Vector3 _localPosition;

        public Quaternion rotation = Quaternion.AngleAxis(0, Vector3.forward);
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 position
        {
            get { return _parent == null ? _localPosition : _parent.position + _localPosition; }
            set { _localPosition = _parent == null ? value : value - _parent.position; }
        }

        /// <summary>
        /// Keeps the world position, as Unity does.
        /// </summary>
        public Transform parent
        {
            get { return _parent; }
            set
            {
                var world = position;
                Attach(value);
                position = world;
            }
        }

        internal void Attach(Transform parent)
        {
            if (_parent != null)
            {
                _parent.children.Remove(this);
            }
            _parent = parent;
            if (parent != null)
            {
                parent.children.Add(this);
            }
        }
    }
}
