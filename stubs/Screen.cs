// Stand-in for the Unity engine, not Unity itself: only the members this project calls.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width => 1920;

        public static int height => 1080;
    }
}
