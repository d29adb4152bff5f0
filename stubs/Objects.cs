/*
 * Stand-in for Unity's object model: Object (a destroyed one equals null, as in the engine),
 * GameObject, Component, MonoBehaviour with its coroutines, Transform with a parent, and the
 * attributes the scripts carry. Only the members the scripts call, plus what the host needs.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Only GameObjects reach Engine's destroy and keep calls, and a GameObject's components are
    /// flagged destroyed along with it, so they too compare equal to null.
    /// </summary>
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        /// <summary>
        /// A component passed here is ignored in this stub, whereas Unity destroys that component
        /// alone.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject o) Engine.Destroy(o);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            if (target is GameObject o) Engine.Keep(o);
        }

        public static Object FindObjectOfType(Type type) { return Engine.Find(type); }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return base.Equals(other); }
        public override int GetHashCode() { return base.GetHashCode(); }
        /// <summary>
        /// Gives the bare name, where Unity appends the type in parentheses.
        /// </summary>
        public override string ToString() { return name; }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.Register(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && !destroyed && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value) Engine.Awaken();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (transform != null) Engine.Awaken();
            return c;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (var c in components)
                if (c is T t) return t;
            return null;
        }

        public IEnumerable<Component> Components { get { return components; } }

        internal void Destroyed()
        {
            destroyed = true;
            foreach (var c in components) c.destroyed = true;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
        public bool CompareTag(string tag) { return gameObject.tag == tag; }
    }

    public class MonoBehaviour : Component
    {
        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        Transform parentTransform;

        /// <summary>Setting the parent keeps the world position, as the engine's parent does.</summary>
        public Transform parent
        {
            get { return parentTransform; }
            set { var p = position; parentTransform = value; position = p; }
        }

        public Vector3 position
        {
            get { return parentTransform is null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform is null ? value : value - parentTransform.position; }
        }

        /// <summary>
        /// False for the transform itself, unlike Unity's, which counts an identical transform as
        /// its own child.
        /// </summary>
        public bool IsChildOf(Transform other)
        {
            return parentTransform != null && (parentTransform == other || parentTransform.IsChildOf(other));
        }
    }

    /// <summary>A running coroutine; another coroutine that yields it waits until it ends.</summary>
    public class Coroutine
    {
        internal bool done;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored: AddComponent here adds no required component, as Unity's does.
        /// </summary>
        public RequireComponent(Type type) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }
}
