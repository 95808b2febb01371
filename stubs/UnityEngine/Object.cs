// Stand-in for Unity's engine (not Unity itself): objects, components and the transform
// hierarchy that the scripts use, enough for the host in example/ to run them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string objectName;

        public virtual string name { get => objectName; set => objectName = value; }

        internal virtual bool alive => true;

        public static implicit operator bool(Object o) => o is not null && o.alive;

        /// <summary>A live copy of the original's whole hierarchy (see Engine.Copy).</summary>
        public static T Instantiate<T>(T original) where T : Object => Engine.Copy(original);

        /// <summary>
        /// This marks the root of the target, so a child keeps its whole hierarchy, while Unity
        /// works only on root objects and warns for others.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) => Engine.ObjectOf(target).root.kept = true;
    }

    public class GameObject : Object
    {
        /// <summary>
        /// Any string is accepted here, while Unity throws when the tag is not defined in the tag
        /// manager.
        /// </summary>
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed, kept;

        /// <summary>
        /// As in Unity, a Transform type among the components (RectTransform) replaces the plain
        /// Transform. The object is live in the current scene until the scene is left.
        /// </summary>
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = (Transform)Attach(components.FirstOrDefault(typeof(Transform).IsAssignableFrom) ?? typeof(Transform));
            foreach (Type type in components.Where(t => !typeof(Transform).IsAssignableFrom(t)))
                Attach(type);
            Engine.live.Add(this);
        }

        public GameObject gameObject => this;

        internal override bool alive => !destroyed;

        internal GameObject root => transform.parent ? transform.parent.gameObject.root : this;

        internal IEnumerable<GameObject> tree => transform.children.SelectMany(c => c.gameObject.tree).Prepend(this);

        Component Attach(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponentsInChildren<T>() => tree.SelectMany(g => g.components.OfType<T>()).ToArray();

        public static GameObject FindWithTag(string tag) => Engine.live.FirstOrDefault(g => g.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        internal override bool alive => gameObject.alive;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }
    }

    public class RectTransform : Transform
    {
        public Rect rect;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(System.Collections.IEnumerator routine) => Engine.StartCoroutine(this, routine);

        public static void print(object message) => Debug.Log(message);
    }
}
