// The Unity stand-in's own frame loop, not Unity's API: the host calls RunFrame in place of the
// engine's player loop.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class EngineLoop
    {
        private static readonly List<(MonoBehaviour Owner, IEnumerator Routine, float ResumeAt)> Coroutines = new List<(MonoBehaviour, IEnumerator, float)>();

        /// <summary>
        /// Advances Time by deltaTime and sends FixedUpdate, Update and LateUpdate to the live
        /// objects, resuming the due coroutines before LateUpdate.
        /// </summary>
        public static void RunFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Send("FixedUpdate");
            Send("Update");
            foreach (var coroutine in Coroutines.Where(c => c.ResumeAt <= Time.time).ToList())
            {
                Coroutines.Remove(coroutine);
                if (coroutine.Owner && coroutine.Owner.gameObject.Live)
                {
                    Resume(coroutine.Owner, coroutine.Routine);
                }
            }
            Send("LateUpdate");
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                Coroutines.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.Seconds ?? 0f)));
            }
        }

        private static void Send(string message)
        {
            foreach (GameObject gameObject in GameObject.All.Where(g => g.Live).ToList())
            {
                gameObject.SendMessage(message);
            }
        }
    }
}
