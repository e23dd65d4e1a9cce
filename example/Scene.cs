using System.Reflection;
using ControlsLogic.Implementation;
using ControlsLogic.Implementation.Controls.Aiming;
using ControlsLogic.Implementation.Controls.Camera;
using UnityAdapter.Args;
using UnityEngine;

namespace Example
{
    /// <summary>
    /// The host's part: builds the scene as Unity would load it, hands ControlsComponent the
    /// game's other parts and runs frames.
    /// </summary>
    public class Scene
    {
        public const float FrameTime = 0.02f;
        public readonly GameObject CameraPrefab = new GameObject("CameraRig");
        public readonly GameObject Player = new GameObject("Player");
        public readonly GameObject Body = new GameObject("Body");
        public readonly GameObject Weapon = new GameObject("Weapon");
        public readonly ApplicationCoreConfig Config = new ApplicationCoreConfig();
        public readonly EventBus Events = new EventBus();

        public Scene(ApplicationCoreConfig.ControlMethod controlMethod)
        {
            // A prefab is an asset, not a live object: deactivated, it gets no Awake and no frames.
            this.CameraPrefab.SetActive(false);
            SetSerializedField(this.CameraPrefab.AddComponent<CameraControl>(), "CfgMaxLookAtRotation", new Vector3(30f, 30f, 0f));
            GameObject camera = new GameObject("Camera") { tag = "MainCamera" };
            camera.AddComponent<Camera>();
            camera.transform.parent = this.CameraPrefab.transform;

            this.Player.AddComponent<CharacterFaceAimedPosition>();
            this.Body.transform.parent = this.Player.transform;
            this.Body.transform.localPosition = new Vector3(0f, 1f, 0f);
            SetSerializedField(this.Body.AddComponent<PlayerAimAnimator>(), "SmoothTime", 0.1f);
            this.Weapon.transform.parent = this.Player.transform;
            this.Weapon.transform.localPosition = new Vector3(0f, 1.2f, -0.4f);

            this.Config.CfgCameraPrefab = this.CameraPrefab;
            this.Config.CfgControlMethod = controlMethod;
            this.Config.CfgCameraDistanceToPlayer = new Vector3(0f, 2f, -10f);
            this.Config.CfgCameraFollowDelay = 0.2f;
            this.Config.CfgCameraLookAtDelay = 0.1f;
            this.CreateControls();
        }

        public ControlsComponent Controls { get; private set; }

        /// <summary>
        /// Creates the controls as the game's core does, with the config as it stands.
        /// </summary>
        public void CreateControls()
        {
            this.Controls = new ControlsComponent(new PlayerCharacterLogic(this.Player.transform), this.Config, this.Events, new WeaponItemLogic(this.Weapon));
        }

        public void Run(int frames)
        {
            for (int i = 0; i < frames; i++)
            {
                EngineLoop.RunFrame(FrameTime);
            }
        }

        /// <summary>
        /// Sets a serialized field as the inspector and Unity's serializer do.
        /// </summary>
        private static void SetSerializedField(object component, string field, object value)
        {
            component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(component, value);
        }
    }
}
