// A plain stand-in for the Unity engine. Scenes are not written, so Find creates what it looks up.
using System;
using System.Collections.Generic;
using System.Linq;
namespace UnityEngine
{
    public class GameObject : Object
    {
        private readonly List<Component> components = new List<Component>();
        private bool active = true;
        internal bool destroyed;

        public GameObject(string name) : this(name, true)
        {
        }

        /// <summary>
        /// An object outside the scene (a loaded resource) is no root and gets no frames.
        /// </summary>
        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = (Transform)AddComponent(typeof(RectTransform));
            if (inScene)
            {
                EngineHost.roots.Add(this);
            }
        }

        public Transform transform { get; }

        public bool activeSelf => active;

        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            active = value;
        }

        /// <summary>
        /// The object at that path from a root, made with its parents on the first lookup.
        /// </summary>
        public static GameObject Find(string name)
        {
            return EngineHost.Locate(name, true).gameObject;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        private Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour)
            {
                behaviour.Message("Awake");
            }
            return component;
        }

        /// <summary>
        /// The object's T, added when it has none (scenes are not written).
        /// </summary>
        public T GetComponent<T>()
        {
            if (TryGetComponent(out T component) || typeof(T).IsAbstract || typeof(T).IsInterface)
            {
                return component;
            }
            return (T)(object)AddComponent(typeof(T));
        }

        public bool TryGetComponent<T>(out T component)
        {
            component = components.OfType<T>().FirstOrDefault();
            return component != null;
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour>())
            {
                behaviour.Message(methodName, value);
            }
        }
    }
}
