// Stand-in for UnityEngine.Object, Component, Behaviour and MonoBehaviour: no engine behind them,
// only the object model and the messages (Awake, OnEnable, OnDisable, Start, Invoke, coroutines)
// that the game's scripts rely on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return o != null; }

        public override bool Equals(object other) { return base.Equals(other); }

        public override int GetHashCode() { return base.GetHashCode(); }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        /// <summary>Copy of a mesh, or deep copy of a GameObject's hierarchy and components, named with "(Clone)".</summary>
        public static Object Instantiate(Object original)
        {
            Object copy = original is Mesh mesh ? (Object)mesh.Copy() : ((GameObject)original).Copy();
            copy.name = original.name + "(Clone)";
            return copy;
        }

        /// <summary>Takes a GameObject out of its parent, or a component off its object.</summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                go.transform.parent = null;
                go.MarkDestroyed();
            }
            else if (obj is Component c && !(c is Transform))
            {
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>();
            gameObject.CollectInChildren(found);
            return found.ToArray();
        }

        internal virtual Component Clone(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal static readonly List<MonoBehaviour> live = new List<MonoBehaviour>();
        internal bool awoken;
        internal bool started;

        /// <summary>Calls the named method once the host's clock has moved on delay seconds.</summary>
        public void Invoke(string methodName, float time)
        {
            Host.invokes.Add(new KeyValuePair<float, Action>(Time.time + time, () => Send(methodName)));
        }

        /// <summary>Runs the enumerator to its end, waiting on each WWW that it yields.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            while (routine.MoveNext())
            {
                (routine.Current as WWW)?.Wait();
            }
        }

        /// <summary>Calls a message method by name, private ones included, as Unity does.</summary>
        internal void Send(string message)
        {
            if (destroyed) return;
            for (Type type = GetType(); type != null; type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (method != null)
                {
                    method.Invoke(this, null);
                    return;
                }
            }
        }

        internal override Component Clone(GameObject owner)
        {
            MonoBehaviour copy = (MonoBehaviour)base.Clone(owner);
            copy.awoken = copy.started = false;
            return copy;
        }

        internal void Enable()
        {
            if (!awoken)
            {
                awoken = true;
                Send("Awake");
            }
            if (enabled) Send("OnEnable");
        }
    }
}
