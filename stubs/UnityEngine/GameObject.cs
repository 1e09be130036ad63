// Stand-in for UnityEngine.GameObject: a named node with a Transform and components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject : Object
    {
        static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            Transform t = new Transform();
            t.gameObject = this;
            components.Add(t);
            all.Add(this);
        }

        public string tag { get; set; } = "Untagged";

        public int layer { get; set; }

        public Transform transform { get { return (Transform)components[0]; } }

        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        /// <summary>Finds an active object by name anywhere in the scene.</summary>
        public static GameObject Find(string name)
        {
            // Compares the whole name only, so a path such as Parent/Child finds nothing in this
            // stub. Unity's Find treats a name containing a slash as a hierarchy path.
            return all.Find(g => g.name == name && g.activeInHierarchy);
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool wasActive = activeInHierarchy;
            active = value;
            if (wasActive != activeInHierarchy) Activate(value);
        }

        void Activate(bool on)
        {
            foreach (Component c in components.ToArray())
            {
                if (c is MonoBehaviour b)
                {
                    if (on) b.Enable(); else if (b.enabled) b.Send("OnDisable");
                }
            }
            foreach (Transform child in transform)
            {
                if (child.gameObject.activeSelf) child.gameObject.Activate(on);
            }
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T found) return found;
            }
            return default(T);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Attach(component);
            return component;
        }

        void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour b)
            {
                MonoBehaviour.live.Add(b);
                if (activeInHierarchy) b.Enable();
            }
        }

        internal void CollectInChildren<T>(List<T> found)
        {
            foreach (Component c in components)
            {
                if (c is T match) found.Add(match);
            }
            foreach (Transform child in transform)
            {
                child.gameObject.CollectInChildren(found);
            }
        }

        internal GameObject Copy()
        {
            GameObject copy = new GameObject(name);
            copy.tag = tag;
            copy.layer = layer;
            copy.active = active;
            Transform t = transform;
            copy.transform.localPosition = t.localPosition;
            copy.transform.localRotation = t.localRotation;
            copy.transform.localScale = t.localScale;
            foreach (Component c in components)
            {
                if (!(c is Transform)) copy.Attach(c.Clone(copy));
            }
            foreach (Transform child in t)
            {
                child.gameObject.Copy().transform.parent = copy.transform;
            }
            return copy;
        }

        internal void MarkDestroyed()
        {
            destroyed = true;
            all.Remove(this);
            foreach (Component c in components)
            {
                c.destroyed = true;
                if (c is MonoBehaviour b) MonoBehaviour.live.Remove(b);
            }
            foreach (Transform child in transform)
            {
                child.gameObject.MarkDestroyed();
            }
        }
    }
}
