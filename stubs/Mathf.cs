// Stand-in for the Unity engine, not Unity itself: only the members this project calls.
namespace UnityEngine
{
    public static class Mathf
    {
        public static float Abs(float f) => System.Math.Abs(f);
    }
}
