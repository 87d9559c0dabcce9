// A stand-in for the Unity engine: the frame, the clock, the input and the console.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> Scene = new List<GameObject>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        // A new, empty scene with the clock at 0.
        public static void Clear()
        {
            Scene.Clear();
            touching.Clear();
            Time.time = 0f;
        }

        // One frame: Start, Update, FixedUpdate, then rigidbodies move and triggers are sent.
        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            List<MonoBehaviour> behaviours = Active().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            // Unity runs FixedUpdate on its own fixed timestep, zero or more times per frame and
            // before Update; this stub sends Update, then exactly one FixedUpdate, each frame.
            behaviours.ForEach(b => Send(b, "Update"));
            behaviours.ForEach(b => Send(b, "FixedUpdate"));
            foreach (Rigidbody body in Active().Select(g => g.GetComponent<Rigidbody>()).Where(r => r != null))
            {
                body.transform.position += body.velocity * deltaTime;
            }
            List<Collider> colliders = Active().SelectMany(g => g.components.OfType<Collider>()).ToList();
            // Unity sends trigger messages only when at least one of the two objects has a
            // Rigidbody; this stub pairs any two overlapping colliders.
            HashSet<(Collider, Collider)> now = colliders.SelectMany((a, i) => colliders.Skip(i + 1)
                .Where(b => a.gameObject != b.gameObject && Vector3.Distance(a.transform.position, b.transform.position) < a.radius + b.radius)
                .Select(b => (a, b))).ToHashSet();
            foreach ((Collider a, Collider b) in now.Except(touching).ToList())
            {
                Trigger(a, b, "OnTriggerEnter");
            }
            foreach ((Collider a, Collider b) in touching.Except(now).ToList())
            {
                Trigger(a, b, "OnTriggerExit");
            }
            touching = now;
        }

        static List<GameObject> Active() => Scene.Where(g => g.activeSelf).ToList();

        static void Trigger(Collider a, Collider b, string message)
        {
            a.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(m => Send(m, message, b));
            b.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(m => Send(m, message, a));
        }

        // A message to a script's own method, as the engine sends it; what the script throws goes to the console.
        internal static void Send(MonoBehaviour behaviour, string message, params object[] args)
        {
            MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null || !behaviour.gameObject.activeSelf)
            {
                return;
            }
            try
            {
                method.Invoke(behaviour, args);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(behaviour.GetType().Name + "." + message + ": " + e.InnerException.Message);
            }
        }
    }

    public static class Time
    {
        public static float time, deltaTime;
    }

    public enum KeyCode
    {
        Space, W, A, S, D
    }

    public enum ForceMode
    {
        Impulse
    }

    // The keys held and the axes, set by the host.
    public static class Input
    {
        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetKey(KeyCode key) => keys.Contains(key);
        /// <summary>
        /// An axis that is not set gives 0 here, unlike Unity, which throws for an axis not defined
        /// in its input settings.
        /// </summary>
        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent)
        {
        }
    }
}
