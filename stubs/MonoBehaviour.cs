// Stand-in for the Unity engine, not Unity itself: only the members this project calls.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Component
    {
        /// <summary>
        /// Runs to the first yield at once; EngineLoop resumes it.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            EngineLoop.Resume(this, routine);
        }
    }
}
