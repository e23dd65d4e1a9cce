/*
 * Holds the controls' shared dependencies and wires aiming and camera behaviour together. The
 * constructor stores the config, character, communication and item logic, then publishes itself as
 * the static Instance. It also chooses mouse or controller aiming and routes ShakeCamera events to
 * the camera. Aim reads delegate to the chosen strategy, while camera members delegate to
 * CameraControl.Instance, which is resolved on every call.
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
    internal class ControlsUseCase : IControls, IPlayerAim, ICameraControl
    {
        private readonly ICharacterLogic characterLogic;
        private readonly IPlayerAim playerAim;

        public ControlsUseCase(ICharacterLogic characterLogic, ApplicationCoreConfig config, ICommunication communication, IItemLogic itemLogic)
        {
            this.CameraSetupPrefab = config.CfgCameraPrefab;
            this.Config = config;
            this.characterLogic = characterLogic;
            this.CommunicationComponent = communication;
            this.ItemLogicComponent = itemLogic;
            // Instance, like CommunicationComponent above, must be set before the aim strategy is
            // built. The ControllerAim constructor subscribes through
            // ControlsUseCase.Instance.CommunicationComponent.
            Instance = this;

            // Only the Controller and Mouse methods assign an aim strategy.
            switch (config.CfgControlMethod)
            {
                case ApplicationCoreConfig.ControlMethod.Controller:
                    this.playerAim = new ControllerAim();
                    break;

                case ApplicationCoreConfig.ControlMethod.Mouse:
                    this.playerAim = new MouseAim();
                    break;
            }

            // Shake events take the same path as direct calls, so the rule that only a stronger
            // shake replaces the running one applies to them too.
            this.CommunicationComponent.SubscribeToEvent<ZeroTypes.EventArguments.ShakeCameraEventArgs>("ShakeCamera", args => this.ShakeCamera(args.Amount, args.Duration));
        }

        public Transform CameraCurrentFollowTarget
        {
            get
            {
                // Each camera member resolves CameraControl.Instance anew. A rig placed in the
                // scene is used if its Awake has run; otherwise the configured prefab is
                // instantiated on first access.
                return CameraControl.Instance.CameraCurrentFollowTarget;
            }
        }

        public Vector3 CameraFollowTargetDistance
        {
            get
            {
                return CameraControl.Instance.CameraFollowTargetDistance;
            }
            set
            {
                CameraControl.Instance.CameraFollowTargetDistance = value;
            }
        }

        public float CameraFollowingTargetDelay
        {
            get
            {
                return CameraControl.Instance.CameraFollowingTargetDelay;
            }
            set
            {
                CameraControl.Instance.CameraFollowingTargetDelay = value;
            }
        }

        public float CameraLookAtTargetDelay
        {
            get
            {
                return CameraControl.Instance.CameraLookAtTargetDelay;
            }
            set
            {
                CameraControl.Instance.CameraLookAtTargetDelay = value;
            }
        }

        public ICommunication CommunicationComponent { get; private set; }

        public IItemLogic ItemLogicComponent { get; private set; }

        public Vector3 PlayerAimPosition
        {
            get
            {
                return this.playerAim.PlayerAimPosition;
            }
        }

        /// <summary>
        /// Static and overwritten by each constructed use case; the aiming and camera classes read
        /// it for config and dependencies.
        /// </summary>
        internal static ControlsUseCase Instance { get; private set; }

        internal GameObject CameraSetupPrefab { get; private set; }

        internal ApplicationCoreConfig Config { get; private set; }

        internal ICharacter PlayerCharacterInstance
        {
            get
            {
                // Read from the character logic on each access rather than stored.
                return this.characterLogic.PlayerCharacterInstance;
            }
        }

        public void CameraFollowTarget(Transform target)
        {
            CameraControl.Instance.CameraFollowTarget(target);
        }

        public void CameraStopFollow()
        {
            CameraControl.Instance.CameraStopFollow();
        }

        public void ShakeCamera(Vector3 amount, float duration)
        {
            CameraControl.Instance.ShakeCamera(amount, duration);
        }
    }
}
