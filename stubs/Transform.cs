// Stand-in for the Unity engine, not Unity itself: only the members this project calls.
using System.Collections.Generic;
using N = System.Numerics;

namespace UnityEngine
{
    /// <summary>
    /// position and rotation are world values, composed from the parents' local ones.
    /// </summary>
    public class Transform : Component
    {
        internal readonly List<Transform> Children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        private Transform parentTransform;

        /// <summary>
        /// Keeps the world position and rotation, as Unity does.
        /// </summary>
        public Transform parent
        {
            get
            {
                return this.parentTransform;
            }
            set
            {
                Vector3 worldPosition = this.position;
                Quaternion worldRotation = this.rotation;
                this.parentTransform?.Children.Remove(this);
                this.parentTransform = value;
                value?.Children.Add(this);
                this.position = worldPosition;
                this.rotation = worldRotation;
            }
        }

        /// <summary>
        /// World position here applies only the parents' rotation and position, with no scale,
        /// unlike Unity, where the parents' scale also applies.
        /// </summary>
        public Vector3 position
        {
            get
            {
                return this.parent == null ? this.localPosition : new Vector3(N.Vector3.Transform(this.localPosition.Numerics, this.parent.rotation.Numerics)) + this.parent.position;
            }
            set
            {
                this.localPosition = this.parent == null ? value : new Vector3(N.Vector3.Transform((value - this.parent.position).Numerics, N.Quaternion.Inverse(this.parent.rotation.Numerics)));
            }
        }

        public Quaternion rotation
        {
            get
            {
                return this.parent == null ? this.localRotation : new Quaternion(this.parent.rotation.Numerics * this.localRotation.Numerics);
            }
            set
            {
                this.localRotation = this.parent == null ? value : new Quaternion(N.Quaternion.Inverse(this.parent.rotation.Numerics) * value.Numerics);
            }
        }

        public Vector3 eulerAngles => this.rotation.eulerAngles;
    }
}
