// Stand-in for the Unity engine, not Unity itself: only the members this project calls.
using System;
using N = System.Numerics;

namespace UnityEngine
{
    /// <summary>
    /// Unity's conventions: Euler turns about z, then x, then y, in degrees; +Z is forward, +Y up.
    /// </summary>
    public struct Quaternion
    {
        internal static readonly Quaternion identity = new Quaternion(N.Quaternion.Identity);
        internal readonly N.Quaternion Numerics;

        internal Quaternion(N.Quaternion value)
        {
            this.Numerics = value;
        }

        /// <summary>
        /// Each angle in [0, 360).
        /// </summary>
        public Vector3 eulerAngles
        {
            get
            {
                N.Vector3 forward = N.Vector3.Transform(N.Vector3.UnitZ, this.Numerics);
                N.Vector3 right = N.Vector3.Transform(N.Vector3.UnitX, this.Numerics);
                N.Vector3 up = N.Vector3.Transform(N.Vector3.UnitY, this.Numerics);
                return new Vector3(Degrees(Math.Asin(Math.Clamp(-forward.Y, -1f, 1f))), Degrees(Math.Atan2(forward.X, forward.Z)), Degrees(Math.Atan2(right.Y, up.Y)));
            }
        }

        public static Quaternion Euler(Vector3 euler)
        {
            return new Quaternion(N.Quaternion.CreateFromYawPitchRoll(Radians(euler.y), Radians(euler.x), Radians(euler.z)));
        }

        public static Quaternion LookRotation(Vector3 forward)
        {
            double pitch = Math.Atan2(-forward.y, Math.Sqrt(forward.x * forward.x + forward.z * forward.z));
            return Euler(new Vector3(Degrees(pitch), Degrees(Math.Atan2(forward.x, forward.z)), 0f));
        }

        private static float Radians(float degrees) => (float)(degrees * Math.PI / 180.0);

        private static float Degrees(double radians) => ((float)(radians * 180.0 / Math.PI) % 360f + 360f) % 360f;
    }
}
