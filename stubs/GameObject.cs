// Stand-in for the Unity engine, not Unity itself: only the members this project calls.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Live while it is not destroyed and it and its parents are active; only live objects get
    /// Awake and the frame loop's messages.
    /// </summary>
    public class GameObject : Object
    {
        internal static readonly List<GameObject> All = new List<GameObject>();
        internal readonly List<Component> Components = new List<Component>();
        private bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            this.transform = this.Attach(new Transform());
            All.Add(this);
        }

        public string name;

        public string tag = "Untagged";

        public Transform transform { get; }

        internal bool Live => this && this.active && (this.transform.parent == null || this.transform.parent.gameObject.Live);

        public void SetActive(bool value)
        {
            this.active = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = this.Attach(new T());
            if (this.Live)
            {
                component.Send("Awake");
            }
            return component;
        }

        public T GetComponent<T>() => this.Components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Looks on this object first, then on its children.
        /// </summary>
        public T GetComponentInChildren<T>() => this.Tree().SelectMany(g => g.Components).OfType<T>().FirstOrDefault();

        /// <summary>
        /// Calls the method of that name, private ones too, on each component that has it.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (Component component in this.Components.ToList())
            {
                component.Send(methodName);
            }
        }

        internal IEnumerable<GameObject> Tree() => new[] { this }.Concat(this.transform.Children.SelectMany(c => c.gameObject.Tree()));

        internal GameObject Copy(Transform parent)
        {
            GameObject copy = new GameObject(this.name) { tag = this.tag };
            copy.transform.parent = parent;
            copy.transform.localPosition = this.transform.localPosition;
            copy.transform.localRotation = this.transform.localRotation;
            foreach (Component component in this.Components.Where(c => !(c is Transform)))
            {
                copy.Attach(component.Clone());
            }
            foreach (Transform child in this.transform.Children)
            {
                child.gameObject.Copy(copy.transform);
            }
            return copy;
        }

        private T Attach<T>(T component) where T : Component
        {
            component.gameObject = this;
            this.Components.Add(component);
            return component;
        }
    }
}
