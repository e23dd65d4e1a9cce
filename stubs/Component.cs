// Stand-in for the Unity engine, not Unity itself: only the members this project calls.
using System.Reflection;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => this.gameObject.transform;

        internal Component Clone() => (Component)this.MemberwiseClone();

        internal void Send(string methodName)
        {
            this.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }
}
