// Stand-in for the Unity engine (Unity cannot be had here): objects, components and the scene,
// with only the members that the scripts, the start and the tests call. Not Unity's code.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        // False for null and for destroyed objects, as in "if (player)".
        public static implicit operator bool(Object obj)
        {
            return (object)obj != null && !obj.destroyed;
        }

        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            return original.Copy(original.name + "(Clone)", parent).Wake();
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = original.Copy(original.name + "(Clone)", null);
            copy.transform.position = position;
            copy.transform.localRotation = rotation;
            return copy.Wake();
        }

        /// <summary>
        /// Destruction takes effect at once, children first, with OnDestroy sent immediately,
        /// unlike Unity, which destroys at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                foreach (var child in go.transform.children.ToArray())
                {
                    Destroy(child.gameObject);
                }
                go.transform.parent = null;
                Engine.objects.Remove(go);
                foreach (var component in go.components)
                {
                    component.Send("OnDestroy");
                    component.destroyed = true;
                }
            }
            else if (obj is Component component)
            {
                component.Send("OnDestroy");
                component.gameObject.components.Remove(component);
            }
            obj.destroyed = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Engine.Live<T>().FirstOrDefault();
        }
    }

    public class ScriptableObject : Object
    {
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool inScene;

        /// <summary>
        /// Any string is accepted as a tag, unlike Unity, which throws for a tag not defined in the
        /// project.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        internal bool activeSelf { get; private set; } = true;
        public Transform transform { get { return (Transform)components[0]; } }

        internal bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            this.inScene = inScene;
            components.Add(new Transform { gameObject = this });
            if (inScene)
            {
                Engine.objects.Add(this);
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T();
            Attach(component);
            return component;
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            if (inScene && activeInHierarchy)
            {
                Wake();
            }
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        /// <summary>
        /// No OnEnable or OnDisable is sent, unlike Unity, which sends them as objects turn on and
        /// off.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value && inScene && activeInHierarchy)
            {
                Wake();
            }
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
        }

        public static GameObject FindWithTag(string tag)
        {
            return Engine.objects.FirstOrDefault(go => go.tag == tag && go.activeInHierarchy);
        }

        // Awake for every component not woken yet, then for the active children: parents first.
        internal GameObject Wake()
        {
            if (!activeInHierarchy)
            {
                return this;
            }
            foreach (var component in components.ToArray())
            {
                if (!component.awoken)
                {
                    component.awoken = true;
                    component.Send("Awake");
                }
            }
            foreach (var child in transform.children.ToArray())
            {
                child.gameObject.Wake();
            }
            return this;
        }

        internal GameObject Copy(string name, Transform parent)
        {
            var copy = new GameObject(name, true) { tag = tag, activeSelf = activeSelf };
            copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            foreach (var component in components.Skip(1))
            {
                // This is a shallow copy: fields keep pointing at the original's objects and share
                // its lists, unlike Unity, which remaps references within the copied hierarchy and
                // copies serialized lists.
                var clone = component.Clone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            foreach (var child in transform.children)
            {
                child.gameObject.Copy(child.gameObject.name, copy.transform);
            }
            return copy;
        }

        internal void SendToAll(string message, object argument)
        {
            foreach (var component in components.ToArray())
            {
                if (component && activeInHierarchy)
                {
                    component.Send(message, argument);
                }
            }
        }
    }

    public class Component : Object
    {
        internal bool awoken;
        internal bool started;

        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentsInChildren<T>().FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>()
        {
            var found = new List<T>();
            Collect(gameObject, found);
            return found.ToArray();
        }

        static void Collect<T>(GameObject go, List<T> found)
        {
            if (go.activeInHierarchy)
            {
                found.AddRange(go.components.OfType<T>());
                foreach (var child in go.transform.children)
                {
                    Collect(child.gameObject, found);
                }
            }
        }

        // Messages are found by name, public or private, as the engine does.
        internal void Send(string message, params object[] arguments)
        {
            var method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
            {
                method.Invoke(this, method.GetParameters().Length == 0 ? null : arguments);
            }
        }

        internal Component Clone()
        {
            var clone = (Component)MemberwiseClone();
            clone.awoken = false;
            clone.started = false;
            return clone;
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public class Transform : Component
    {
        private Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent
        {
            get { return parentTransform; }
            // Setting parent keeps localPosition, so the world position follows the new parent,
            // unlike Unity, where setting parent keeps the world position.
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        // World position: the parent's world position plus the local one. Parent rotation and
        // scale are not applied.
        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } }

        public Transform Find(string childName)
        {
            return children.FirstOrDefault(child => child.gameObject.name == childName);
        }

        public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo)
        {
            // relativeTo is ignored, and the turn is always about local axes, unlike Unity's
            // Space.World.
            localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        }

        public void Translate(Vector3 translation, Space relativeTo)
        {
            // relativeTo is ignored, and the move is always along world axes, unlike Unity's
            // Space.Self.
            position = position + translation;
        }
    }
}
