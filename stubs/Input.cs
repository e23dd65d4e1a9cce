// Stand-in for the Unity engine, not Unity itself: only the members this project calls.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Stands in for the devices too: the host sets what is read.
    /// </summary>
    public static class Input
    {
        private static readonly Dictionary<string, float> Axes = new Dictionary<string, float>();

        public static Vector3 mousePosition { get; set; }

        public static float GetAxis(string axisName) => Axes.GetValueOrDefault(axisName);

        public static void SetAxis(string axisName, float value)
        {
            Axes[axisName] = value;
        }
    }
}
