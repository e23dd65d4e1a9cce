// Stand-in for the Unity engine, not Unity itself: only the members this project calls.
namespace UnityEngine
{
    public class SerializeField : System.Attribute
    {
    }
}
