// Stand-in for the Unity engine, not the engine: the little of Unity's own work that lets the
// scripts run. The host calls Frame once a frame and fills each scene as it loads.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static double Time;

        /// <summary>
        /// Fills a scene as it loads: by its build index, or by its name with index -1.
        /// </summary>
        public static Action<int, string> LoadScene = (index, name) => { };

        /// <summary>
        /// One frame of 1/targetFrameRate s on active objects: Start before a script's first
        /// Update, then Update, then the Invoke and InvokeRepeating calls that are due, then
        /// OnGUI.
        /// </summary>
        public static void Frame()
        {
            Time += 1.0 / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60);
            foreach (var script in Scripts().Where(s => !s.started))
            {
                script.started = true;
                Send(script, "Start", null);
            }
            foreach (var script in Scripts().Where(s => s.started))
            {
                Send(script, "Update", null);
            }
            foreach (var script in Scripts().Where(s => s.started))
            {
                foreach (var invocation in script.invocations.Where(i => i.Next <= Time + 1e-6).ToList())
                {
                    invocation.Next += invocation.Rate;
                    Send(script, invocation.Method, null);
                }
            }
            Event.current = new Event { type = EventType.Repaint };
            foreach (var script in Scripts().Where(s => s.started))
            {
                Send(script, "OnGUI", null);
            }
            Event.current = null;
        }

        /// <summary>
        /// Destroys every object and asset and sets the clock and frame rate back, as a new start.
        /// </summary>
        public static void Reset()
        {
            foreach (var gameObject in GameObject.Scene.Where(o => o.transform.parent == null).ToList())
            {
                gameObject.DestroyHierarchy();
            }
            Resources.Assets.Clear();
            Time = 0;
            Application.targetFrameRate = -1;
        }

        /// <summary>
        /// The enabled scripts of active objects; one destroyed on the way is passed over.
        /// </summary>
        private static IEnumerable<MonoBehaviour> Scripts()
        {
            var scripts = GameObject.Scene.Where(o => o.activeInHierarchy).SelectMany(o => o.Components)
                .OfType<MonoBehaviour>().ToList();
            return scripts.Where(s => s.enabled && !s.destroyed);
        }

        /// <summary>
        /// Calls a message on a script, as Unity does: a missing method is no error, and an
        /// exception is logged and the frame goes on.
        /// </summary>
        internal static void Send(Component component, string method, object value)
        {
            var info = component is MonoBehaviour
                ? component.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(m => m.Name == method && m.GetParameters().Length <= 1)
                : null;
            if (info == null)
            {
                return;
            }
            try
            {
                info.Invoke(component, info.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
        }
    }
}
