// Stand-in for the Unity engine, not Unity itself: only the members this project calls.
using System;
using System.Linq;
using N = System.Numerics;

namespace UnityEngine
{
    public class Camera : Component
    {
        public float fieldOfView = 60f;

        /// <summary>
        /// The first live camera whose object is tagged MainCamera.
        /// </summary>
        public static Camera main => GameObject.All.Where(g => g.Live && g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        /// <summary>
        /// A perspective projection; position.z is the depth along the camera's forward.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float halfHeight = position.z * (float)Math.Tan(this.fieldOfView * Math.PI / 360.0);
            float x = (2f * position.x / Screen.width - 1f) * halfHeight * Screen.width / Screen.height;
            float y = (2f * position.y / Screen.height - 1f) * halfHeight;
            return new Vector3(N.Vector3.Transform(new N.Vector3(x, y, position.z), this.transform.rotation.Numerics)) + this.transform.position;
        }
    }
}
