/*
 * Projects the mouse cursor into the world as the aim point, using the main camera.
 */
using ControlsLogic.Implementation.Controls.Aiming;
using UnityEngine;
using ControlsLogic.Implementation;

namespace ControlsLogic.Implementation.Controls.Aiming
{
    // Mouse
    public class MouseAim : IPlayerAim
    {
        private float _cameraDistanceToPlayer;

        public Vector3 PlayerAimPosition
        {
            get
            {
                return this.CalculateAimedPosition();
            }
        }

        private Vector3 CalculateAimedPosition()
        {
            Vector3 cameraPosition = UnityEngine.Camera.main.transform.position;
            Vector3 characterPosition = ControlsUseCase.Instance.PlayerCharacterInstance.CharacterTransform.position;
            // Depth for ScreenToWorldPoint is the straight-line distance from the camera to the
            // character. It is recomputed on each read, so the point follows both camera and
            // character movement.
            this._cameraDistanceToPlayer = Vector3.Distance(cameraPosition, characterPosition);

            return UnityEngine.Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, this._cameraDistanceToPlayer));
        }
    }
}
