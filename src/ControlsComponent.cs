/*
 * Public entry point of the controls logic, exposing aiming and camera control. It builds a
 * ControlsUseCase from the character, config, communication and item dependencies and forwards
 * every property and method to it unchanged.
 */
using ControlsLogic.Implementation.Controls.Aiming;
using ControlsLogic.Implementation.Controls.Camera;
using ControlsLogic.Interface;
using UnityAdapter.Args;
using UnityEngine;
using CharacterLogic.Interface;
using Communication.Interface;
using ItemLogic.Interface;

namespace ControlsLogic.Implementation
{
    public class ControlsComponent : IControls, IPlayerAim, ICameraControl
    {
        private readonly ControlsUseCase useCase;

        public ControlsComponent(ICharacterLogic characterLogic, ApplicationCoreConfig config, ICommunication communication, IItemLogic itemLogic)
        {
            // Building the use case also makes it the static ControlsUseCase.Instance that the
            // aiming and camera classes read. It also picks the aim strategy from the config and
            // subscribes to ShakeCamera events.
            this.useCase = new ControlsUseCase(characterLogic, config, communication, itemLogic);
        }

        public Transform CameraCurrentFollowTarget
        {
            get
            {
                // Camera reads and writes go through CameraControl.Instance, so the first one can
                // instantiate the camera prefab.
                return this.useCase.CameraCurrentFollowTarget;
            }
        }

        public Vector3 CameraFollowTargetDistance
        {
            get
            {
                return this.useCase.CameraFollowTargetDistance;
            }
            set
            {
                this.useCase.CameraFollowTargetDistance = value;
            }
        }

        public float CameraFollowingTargetDelay
        {
            get
            {
                return this.useCase.CameraFollowingTargetDelay;
            }
            set
            {
                this.useCase.CameraFollowingTargetDelay = value;
            }
        }

        public float CameraLookAtTargetDelay
        {
            get
            {
                return this.useCase.CameraLookAtTargetDelay;
            }
            set
            {
                this.useCase.CameraLookAtTargetDelay = value;
            }
        }

        public Vector3 PlayerAimPosition
        {
            get
            {
                // The aim point is computed on each read, not cached.
                return this.useCase.PlayerAimPosition;
            }
        }

        public void CameraFollowTarget(Transform target)
        {
            this.useCase.CameraFollowTarget(target);
        }

        public void CameraStopFollow()
        {
            this.useCase.CameraStopFollow();
        }

        public void ShakeCamera(Vector3 amount, float duration)
        {
            this.useCase.ShakeCamera(amount, duration);
        }
    }
}
