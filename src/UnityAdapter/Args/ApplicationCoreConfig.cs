using UnityEngine;

namespace UnityAdapter.Args
{
    /// <summary>
    /// The settings the game's core hands to the controls.
    /// </summary>
    public class ApplicationCoreConfig
    {
        public GameObject CfgCameraPrefab;
        public ControlMethod CfgControlMethod;
        public Vector3 CfgCameraDistanceToPlayer;
        public float CfgCameraFollowDelay;
        public float CfgCameraLookAtDelay;

        public enum ControlMethod
        {
            Controller,
            Mouse
        }
    }
}
