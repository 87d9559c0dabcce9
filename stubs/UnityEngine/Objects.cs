// A stand-in for the Unity engine: objects and components, with no hierarchy (each actor is one GameObject).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        // An active copy of the original, its components copied field by field.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // Unity adds "(Clone)" to the copy's name and gives it the original's active state;
            // this stub keeps the name and leaves the copy active.
            GameObject copy = new GameObject(original.name) { tag = original.tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Component component in original.components)
            {
                copy.components.Add(component.CopyTo(copy));
            }
            foreach (MonoBehaviour behaviour in copy.components.OfType<MonoBehaviour>())
            {
                Engine.Send(behaviour, "Awake");
            }
            return copy;
        }

        public static void Destroy(GameObject gameObject)
        {
            // Unity destroys at the end of the frame; this stub removes and deactivates the object
            // at once.
            Engine.Scene.Remove(gameObject);
            gameObject.SetActive(false);
        }
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            // The Transform is not in components, so GetComponent<Transform>() gives null here,
            // unlike Unity.
            transform = new Transform { gameObject = this };
            Engine.Scene.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value) => activeSelf = value;

        public static GameObject Find(string name) => Engine.Scene.Find(g => g.activeSelf && g.name == name);

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T GetComponentInChildren<T>() => GetComponent<T>();
        public T GetComponentInParent<T>() => GetComponent<T>();

        // For the host: Awake runs as the component is added.
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour behaviour)
            {
                Engine.Send(behaviour, "Awake");
            }
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponent<T>();

        internal Component CopyTo(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;

        // Mass 1: an impulse adds the force itself to the velocity.
        public void AddForce(Vector3 force, ForceMode mode) => velocity += force;
    }

    // Colliders are spheres, all of them triggers.
    public class Collider : Component
    {
        public float radius = 1f;
    }

    public class MeshRenderer : Component
    {
        Material own;
        public Material material => own ??= new Material();
    }

    public class Material
    {
        public readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public void SetColor(string name, Color value) => colors[name] = value;
    }

    public class Animator : Component
    {
        public readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public void SetBool(string name, bool value) => values[name] = value;
        public void SetInteger(string name, int value) => values[name] = value;
        public void SetFloat(string name, float value) => values[name] = value;
    }
}

namespace UnityEngine.UI
{
    public class Slider : Component
    {
        public float value;
    }

    public class Image : Component
    {
    }
}
