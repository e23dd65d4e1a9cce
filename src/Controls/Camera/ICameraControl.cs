/*
 * Declares the camera operations shared by the controls facade, the use case and the rig:
 * following a target at an offset with delays, stopping, and shaking.
 */
using UnityEngine;

namespace ControlsLogic.Implementation.Controls.Camera
{
    //Abkapseln um Misbrauch zu vermeiden
    public interface ICameraControl
    {
        Transform CameraCurrentFollowTarget { get; }
        Vector3 CameraFollowTargetDistance { get; set; }
        float CameraFollowingTargetDelay { get; set; }
        float CameraLookAtTargetDelay { get; set; }

        void CameraFollowTarget(Transform target);

        void CameraStopFollow();

        void ShakeCamera(Vector3 amount, float duration);
    }
}
