// Stand-in for the Unity engine, not Unity itself: only the members this project calls.
using System.Linq;

namespace UnityEngine
{
#pragma warning disable CS0660, CS0661
    /// <summary>
    /// A destroyed object compares equal to null and converts to false, as in Unity.
    /// </summary>
    public class Object
    {
        internal bool destroyed;

        public static implicit operator bool(Object exists) => !ReferenceEquals(exists, null) && !exists.destroyed;

        public static bool operator ==(Object a, Object b) => !a && !b || ReferenceEquals(a, b);

        public static bool operator !=(Object a, Object b) => !(a == b);

        /// <summary>
        /// A live deep copy of a GameObject; its components get Awake.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            GameObject copy = ((GameObject)original).Copy(null);
            foreach (GameObject gameObject in copy.Tree().ToList())
            {
                gameObject.SendMessage("Awake");
            }
            return copy;
        }

        public static void Destroy(Object obj)
        {
            if (obj is Component component)
            {
                component.destroyed = true;
                component.gameObject.Components.Remove(component);
                return;
            }
            GameObject destroyed = (GameObject)obj;
            destroyed.transform.parent?.Children.Remove(destroyed.transform);
            foreach (GameObject gameObject in destroyed.Tree().ToList())
            {
                gameObject.destroyed = true;
                GameObject.All.Remove(gameObject);
                gameObject.Components.ForEach(c => c.destroyed = true);
            }
        }
    }
}
