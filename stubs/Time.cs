// Stand-in for the Unity engine, not Unity itself: only the members this project calls.
namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }

        public static float time { get; internal set; }
    }
}
