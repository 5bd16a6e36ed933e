// Stand-in for the Unity engine, not the engine: Object, Component, Behaviour and MonoBehaviour,
// with Unity's copying (Instantiate), destroying and keeping across scene loads.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] internal bool destroyed;

        public string name { get; set; }

        public static Object Instantiate(Object original)
        {
            // Anything that is not a GameObject fails this cast here; Unity also takes a
            // component, copies its whole GameObject and returns the matching component.
            return Copy((GameObject)original, null);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Copy((GameObject)original, copy =>
            {
                copy.transform.position = position;
                copy.transform.rotation = rotation;
            });
        }

        /// <summary>
        /// Copies the hierarchy, then every component's fields, pointing references into the
        /// original's hierarchy at the matching copies; Awake runs once all is in place.
        /// </summary>
        private static GameObject Copy(GameObject original, Action<GameObject> place)
        {
            var map = new Dictionary<Object, Object>();
            var copy = original.CopyHierarchy(null, map);
            foreach (var pair in map)
            {
                if (pair.Key is Component)
                {
                    CopyFields(pair.Key, pair.Value, map);
                }
            }
            if (place != null)
            {
                place(copy);
            }
            foreach (var pair in map)
            {
                if (pair.Value is Component)
                {
                    Engine.Send((Component)pair.Value, "Awake", null);
                }
            }
            return copy;
        }

        private static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (var type = from.GetType(); type != typeof(Object); type = type.BaseType)
            {
                // Private fields are copied too here, while Unity copies only public or
                // SerializeField fields and leaves the rest as a new instance has them.
                foreach (var field in type.GetFields(flags))
                {
                    // Event handlers are not serialized in Unity, so a copy starts without them.
                    if (!field.IsDefined(typeof(NonSerializedAttribute), false) && !typeof(Delegate).IsAssignableFrom(field.FieldType))
                    {
                        field.SetValue(to, Remap(field.GetValue(from), map));
                    }
                }
            }
        }

        private static object Remap(object value, Dictionary<Object, Object> map)
        {
            Object copy;
            if (value is Object && map.TryGetValue((Object)value, out copy))
            {
                return copy;
            }
            var array = value as Array;
            if (array == null)
            {
                // Lists and other class instances go over as the same reference, so original and
                // copy share them; Unity serializes them, giving the copy its own.
                return value;
            }
            var result = (Array)array.Clone();
            for (var i = 0; i < result.Length; i++)
            {
                result.SetValue(Remap(result.GetValue(i), map), i);
            }
            return result;
        }

        /// <summary>
        /// A GameObject goes with its children; a component goes alone. OnDestroy runs at once.
        /// </summary>
        public static void Destroy(Object obj)
        {
            var gameObject = obj as GameObject;
            if (gameObject != null)
            {
                gameObject.DestroyHierarchy();
            }
            else
            {
                ((Component)obj).gameObject.RemoveComponent((Component)obj);
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            var gameObject = target as GameObject ?? ((Component)target).gameObject;
            gameObject.kept = true;
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject owner;

        public GameObject gameObject { get { return owner; } }

        public Transform transform { get { return owner.transform; } }

        public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }

        public Animation animation { get { return GetComponent<Animation>(); } }

        public T GetComponent<T>() where T : Component
        {
            return owner.GetComponent<T>();
        }

        public T GetComponentInChildren<T>() where T : Component
        {
            // Children are searched here whether active or not; Unity's call without arguments
            // skips inactive ones.
            return GetComponent<T>() ?? transform.children.Select(c => c.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool started;
        [NonSerialized] internal readonly List<Invocation> invocations = new List<Invocation>();

        /// <summary>
        /// Calls the named method once, after time seconds.
        /// </summary>
        public void Invoke(string methodName, float time)
        {
            InvokeRepeating(methodName, time, float.PositiveInfinity);
        }

        /// <summary>
        /// Calls the named method after time seconds, then every repeatRate seconds.
        /// </summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            invocations.Add(new Invocation { Method = methodName, Next = Engine.Time + time, Rate = repeatRate });
        }

        internal class Invocation
        {
            public string Method;
            public double Next;
            public double Rate;
        }
    }
}
