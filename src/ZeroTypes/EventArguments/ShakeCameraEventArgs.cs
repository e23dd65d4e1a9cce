/*
 * Payload of a "ShakeCamera" event: a per-axis shake Amount and a Duration.
 */
using UnityEngine;

namespace ZeroTypes.EventArguments
{
    public class ShakeCameraEventArgs
    {
        public Vector3 Amount;
        public float Duration;
    }
}
