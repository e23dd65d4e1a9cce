/*
 * Tests how the controls build, configure, move and shake the camera rig. The rig is instantiated
 * from the configured prefab, whose CameraControl may sit on its root or on a child, and its
 * settings start equal to the config. When the rig is destroyed, the next camera call makes a new
 * one. A rig already placed in the scene is used unchanged. Other tests trace where following,
 * look-at clamping, a dropped target, a changed follow delay and shakes leave the rig or the
 * camera.
 */
using System;
using ControlsLogic.Implementation.Controls.Camera;
using Example;
using UnityAdapter.Args;
using UnityEngine;
using Xunit;
using ZeroTypes.EventArguments;

namespace Tests
{
    public class CameraTests : SceneTest
    {
        /// <summary>
        /// The rig is the main camera's parent: following and look-at move and turn it, while
        /// shakes only offset the camera's local position under it.
        /// </summary>
        private static Transform Rig => Camera.main.transform.parent;

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void PrefabIsInstantiatedOnceWithTheConfigAndAnewWhenDestroyed(bool cameraControlOnChild)
        {
            Scene scene = this.Start(ApplicationCoreConfig.ControlMethod.Controller);
            // Here the prefab is nested under an inactive root, so CameraControl is found on a
            // child, and the controls are created anew after the config changes.
            if (cameraControlOnChild)
            {
                GameObject root = new GameObject("Rig");
                root.SetActive(false);
                scene.CameraPrefab.transform.parent = root.transform;
                scene.Config.CfgCameraPrefab = root;
                scene.CreateControls();
            }
            Assert.Equal(scene.Config.CfgCameraDistanceToPlayer, scene.Controls.CameraFollowTargetDistance);
            Assert.Equal(scene.Config.CfgCameraFollowDelay, scene.Controls.CameraFollowingTargetDelay);
            Assert.Equal(scene.Config.CfgCameraLookAtDelay, scene.Controls.CameraLookAtTargetDelay);
            // With the rig destroyed there is no main camera until the next camera call, even
            // CameraStopFollow, instantiates the prefab again.
            DestroyMainCameraRig();
            Assert.Null(Camera.main);
            scene.Controls.CameraStopFollow();
            Assert.NotNull(Camera.main);
        }

        [Fact]
        public void RigPlacedInTheSceneIsUsedAsItIs()
        {
            Scene scene = this.Start(ApplicationCoreConfig.ControlMethod.Controller);
            GameObject rig = new GameObject("SceneRig");
            GameObject camera = new GameObject("Camera") { tag = "MainCamera" };
            camera.AddComponent<Camera>();
            camera.transform.parent = rig.transform;
            rig.AddComponent<CameraControl>();
            // A rig added to the scene after start is picked up by lookup and keeps its own zero
            // distance, not the config's.
            Assert.Equal(Vector3.zero, scene.Controls.CameraFollowTargetDistance);
        }

        [Fact]
        public void PrefabWithoutCameraControlFails()
        {
            Scene scene = this.Start(ApplicationCoreConfig.ControlMethod.Controller);
            scene.Config.CfgCameraPrefab = new GameObject("Empty");
            scene.CreateControls();
            // A prefab holding no CameraControl fails on the first camera call with this message.
            Exception exception = Assert.Throws<Exception>(() => scene.Controls.CameraStopFollow());
            Assert.StartsWith("There is no CameraComponent script", exception.Message);
        }

        [Fact]
        public void RigFollowsAndLooksAtTheTargetWithinTheMaximumRotation()
        {
            Scene scene = this.Start(ApplicationCoreConfig.ControlMethod.Controller);
            scene.Controls.CameraFollowTarget(scene.Player.transform);
            scene.Run(100);
            // With the player at the origin the rig settles at (0, 2, -10), looking down
            // atan(2/10) ≈ 11.3°.
            AssertNear(new Vector3(0f, 2f, -10f), Rig.position);
            AssertAngle(Math.Atan2(2.0, 10.0) * 180.0 / Math.PI, Rig.eulerAngles.x);
            AssertAngle(0.0, Rig.eulerAngles.y);
            scene.Controls.CameraFollowTargetDistance = new Vector3(0f, 10f, -1f);
            scene.Run(100);
            // Looking at the target from (0, 10, -1) would need atan(10/1) ≈ 84.3° of pitch, so
            // the 30° result shows the limit; the same holds below at -30°.
            AssertAngle(30.0, Rig.eulerAngles.x);
            scene.Controls.CameraFollowTargetDistance = new Vector3(0f, -10f, -1f);
            scene.Run(100);
            AssertAngle(-30.0, Rig.eulerAngles.x);
        }

        [Fact]
        public void DestroyedTargetIsDroppedAndStopLeavesTheRigWhereItIs()
        {
            Scene scene = this.Start(ApplicationCoreConfig.ControlMethod.Controller);
            GameObject target = new GameObject("Target");
            scene.Controls.CameraFollowTarget(target.transform);
            scene.Run(1);
            UnityEngine.Object.Destroy(target);
            scene.Run(1);
            // One frame after the target is destroyed it is dropped, and the rig follows nothing.
            Assert.Null(scene.Controls.CameraCurrentFollowTarget);
            scene.Controls.CameraFollowTarget(scene.Player.transform);
            scene.Run(10);
            scene.Controls.CameraStopFollow();
            Vector3 stopped = Rig.position;
            scene.Player.transform.position = new Vector3(5f, 0f, 0f);
            scene.Run(10);
            // After stopping, the rig stays put even though the player moves 5 units.
            AssertNear(stopped, Rig.position);
        }

        [Fact]
        public void SettingsReachTheRigAndANewFollowDelayChangesTheNextMove()
        {
            Scene scene = this.Start(ApplicationCoreConfig.ControlMethod.Controller);
            scene.Controls.CameraFollowTarget(scene.Player.transform);
            scene.Run(100);
            scene.Controls.CameraLookAtTargetDelay = 0.5f;
            Assert.Equal(0.5f, scene.Controls.CameraLookAtTargetDelay);
            scene.Controls.CameraFollowTargetDistance = new Vector3(0f, 2f, -20f);
            Assert.Equal(new Vector3(0f, 2f, -20f), scene.Controls.CameraFollowTargetDistance);
            scene.Controls.CameraFollowingTargetDelay = 0.1f;
            Assert.Equal(0.1f, scene.Controls.CameraFollowingTargetDelay);
            scene.Run(1);
            // Starting from z -10, one frame with delay 0.1 covers a fifth of the gap to the new
            // -20, reaching -12.
            AssertNear(new Vector3(0f, 2f, -12f), Rig.position);
            scene.Controls.CameraFollowingTargetDelay = Scene.FrameTime;
            scene.Run(1);
            // A delay equal to one frame's time closes the rest of the gap in a single frame.
            AssertNear(new Vector3(0f, 2f, -20f), Rig.position);
        }

        [Fact]
        public void ShakeStaysWithinItsAmountIgnoresWeakerOnesAndEndsAtRest()
        {
            Scene scene = this.Start(ApplicationCoreConfig.ControlMethod.Controller);
            scene.Controls.ShakeCamera(new Vector3(1f, 1f, 0f), 0.5f);
            Transform camera = Camera.main.transform;
            scene.Run(3);
            Vector3 offset = camera.localPosition;
            // After 3 frames the camera is offset sideways within the amount of 1 on x and y, and
            // not at all on z, whose amount is 0.
            Assert.True(offset.x != 0f && Math.Abs(offset.x) <= 1f && Math.Abs(offset.y) <= 1f && offset.z == 0f, $"offset {offset}");
            // Were the weaker shake taken, it would still run after the stronger one's time.
            scene.Controls.ShakeCamera(new Vector3(0.1f, 0f, 0f), 2f);
            scene.Run(30);
            // After 33 frames in all, the stronger shake has ended and the camera is back exactly
            // at zero offset.
            Assert.Equal(Vector3.zero, camera.localPosition);
            // The same weak shake, sent through the event bus with nothing stronger running, is
            // taken: x moves within 0.1 and y stays 0.
            scene.Events.Publish("ShakeCamera", new ShakeCameraEventArgs { Amount = new Vector3(0.1f, 0f, 0f), Duration = 0.5f });
            scene.Run(3);
            offset = camera.localPosition;
            Assert.True(offset.x != 0f && Math.Abs(offset.x) <= 0.1f && offset.y == 0f, $"offset {offset}");
        }
    }
}
