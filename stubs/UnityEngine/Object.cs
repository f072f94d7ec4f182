// Stand-in for Unity's engine (UnityEngine): objects, components and the scene hierarchy.
// Written from what the game's scripts call; the frame loop that drives them is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        private string _name;
        [NonSerialized] internal bool destroyed;

        public virtual string name
        {
            get { return _name; }
            set { _name = value; }
        }

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed;
            bool bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return base.Equals(other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static void Destroy(Object obj)
        {
            if (obj != null)
                Engine.destroyQueue.Add(obj);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return Engine.Instantiate(original, position, rotation);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.ActiveObjects().SelectMany(g => g.components).OfType<T>().ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true;
        internal bool isPrefab;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.roots.Add(this);
        }

        public Transform transform { get; private set; }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return activeSelfValue; }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (!activeSelfValue || destroyed)
                    return false;
                return transform.parent == null ? Engine.loaded && !isPrefab : transform.parent.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (value == activeSelfValue)
                return;
            bool was = activeInHierarchy;
            activeSelfValue = value;
            if (was != activeInHierarchy)
                Engine.ActivateTree(this, !was);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            if (activeInHierarchy)
                Engine.ActivateComponent(component, true);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Unity's default option logs an error when no component receives the message, but this
        /// stub has no such check.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
                if (behaviour.isActiveAndEnabled)
                    Engine.Send(behaviour, methodName);
        }

        /// <summary>
        /// A name is matched whole against each active object's name, so one with slashes is not
        /// read as a path as in Unity's GameObject.Find.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Engine.ActiveObjects().FirstOrDefault(g => g.name == name);
        }

        /// <summary>
        /// A tag that was never defined gives an empty array here, where Unity throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.ActiveObjects().Where(g => g.tag == tag).ToArray();
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject owner;

        public GameObject gameObject
        {
            get { return owner; }
            internal set { owner = value; }
        }

        public Transform transform
        {
            get { return owner.transform; }
        }

        public string tag
        {
            get { return owner.tag; }
            set { owner.tag = value; }
        }

        public override string name
        {
            get { return owner.name; }
            set { owner.name = value; }
        }

        public T GetComponent<T>() where T : Component
        {
            return owner.GetComponent<T>();
        }

        // Lets a copy made by Instantiate stop sharing mutable state with its original.
        internal virtual void OnCloned()
        {
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// This is a plain field, so setting it calls neither OnEnable nor OnDisable, which Unity's
        /// enabled property does.
        /// </summary>
        public bool enabled = true;

        public bool isActiveAndEnabled
        {
            get { return enabled && owner != null && owner.activeInHierarchy; }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken;
        [NonSerialized] internal bool started;

        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add(new Engine.Call(this, methodName, Time.time + time, 0));
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.invokes.Add(new Engine.Call(this, methodName, Time.time + time, repeatRate));
        }

        public void CancelInvoke()
        {
            Engine.invokes.RemoveAll(call => call.target == this);
        }
    }

    /// <summary>
    /// World position is the parent's position plus the local one; rotation and angles are kept as
    /// values only.
    /// </summary>
    public class Transform : Component, IEnumerable
    {
        [NonSerialized] internal Transform parentValue;
        [NonSerialized] internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localEulerAngles;
        public Quaternion rotation = Quaternion.identity;

        public Vector3 position
        {
            get { return parentValue == null ? localPosition : parentValue.position + localPosition; }
            set { localPosition = parentValue == null ? value : value - parentValue.position; }
        }

        // Keeps the world position, as Unity does, and sends the activation messages that the move
        // causes.
        public Transform parent
        {
            get { return parentValue; }
            set
            {
                bool was = gameObject.activeInHierarchy;
                Vector3 world = position;
                SetParent(value);
                position = world;
                if (was != gameObject.activeInHierarchy)
                    Engine.ActivateTree(gameObject, !was);
            }
        }

        internal void SetParent(Transform newParent)
        {
            if (parentValue != null)
                parentValue.children.Remove(this);
            else
                Engine.roots.Remove(gameObject);
            parentValue = newParent;
            if (newParent != null)
                newParent.children.Add(this);
            else
                Engine.roots.Add(gameObject);
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>
        /// Only direct children are matched, by name alone, while Unity's Transform.Find also takes
        /// a path of names split by slashes.
        /// </summary>
        public Transform Find(string name)
        {
            return children.FirstOrDefault(child => child.name == name);
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToList().GetEnumerator();
        }
    }
}
