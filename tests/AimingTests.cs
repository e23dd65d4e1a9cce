/*
 * Checks the aim point and the character's turning, using a fresh scene for each test. Each test
 * sets stick axes or the mouse position, or publishes facing events, and then reads the result at
 * once or after running frames. Expected values are traced by hand from scene positions. An idle
 * stick aims one unit to a side of the weapon, a push aims along the stick, and the mouse aims
 * through the main camera at the player's depth.
 */
using System;
using Example;
using UnityAdapter.Args;
using UnityEngine;
using Xunit;
using ZeroTypes.Enums;
using ZeroTypes.EventArguments;

namespace Tests
{
    public class AimingTests : SceneTest
    {
        [Fact]
        public void ControllerAimsFromWeaponOrCharacterAndKeepsTheSideLastPushed()
        {
            Scene scene = this.Start(ApplicationCoreConfig.ControlMethod.Controller);
            scene.Player.transform.position = new Vector3(2f, 0f, 0f);
            Vector3 weapon = scene.Weapon.transform.position;
            // Idle stick: the aim is the weapon's position one unit to the right, e.g. a weapon at
            // (a, b, c) gives (a+1, b, c).
            AssertNear(weapon + Vector3.right, scene.Controls.PlayerAimPosition);
            // A push this small leaves the aim unchanged, so it neither aims nor switches the
            // side.
            Stick(-0.08f, 0.05f);
            AssertNear(weapon + Vector3.right, scene.Controls.PlayerAimPosition);
            Stick(0.2f, 0.8f);
            // This push aims from the character: its position (2, 0, 0) plus the stick (0.2, 0.8,
            // 0) gives (2.2, 0.8, 0).
            AssertNear(new Vector3(2.2f, 0.8f, 0f), scene.Controls.PlayerAimPosition);
            Stick(-0.5f, 0.2f);
            // This leftward push is added to the weapon's position instead of the character's.
            AssertNear(weapon + new Vector3(-0.5f, 0.2f, 0f), scene.Controls.PlayerAimPosition);
            Stick(0f, 0f);
            // Back at idle the aim stays on the left, the side last pushed, rather than resetting
            // to the right.
            AssertNear(weapon + Vector3.left, scene.Controls.PlayerAimPosition);
        }

        [Fact]
        public void FacingEventsTurnTheIdleAim()
        {
            Scene scene = this.Start(ApplicationCoreConfig.ControlMethod.Controller);
            Vector3 weapon = scene.Weapon.transform.position;
            // With no stick input, a FaceLeft event alone moves the idle aim to the weapon's left,
            // and FaceRight brings it back.
            scene.Events.Publish("MovementInput", new MovementInputEventArgs { MovementInput = MovementInputType.FaceLeft });
            AssertNear(weapon + Vector3.left, scene.Controls.PlayerAimPosition);
            scene.Events.Publish("MovementInput", new MovementInputEventArgs { MovementInput = MovementInputType.FaceRight });
            AssertNear(weapon + Vector3.right, scene.Controls.PlayerAimPosition);
        }

        [Fact]
        public void MouseAimsThroughTheMainCameraAtThePlayersDistance()
        {
            Scene scene = this.Start(ApplicationCoreConfig.ControlMethod.Mouse);
            scene.Config.CfgCameraDistanceToPlayer = new Vector3(0f, 0f, -10f);
            scene.Controls.CameraFollowTarget(scene.Player.transform);
            // The rig is given 100 frames to settle at 10 units in front of the player, so the
            // screen centre aims at the player at the origin.
            scene.Run(100);
            AssertNear(Vector3.zero, scene.Controls.PlayerAimPosition);
            Input.mousePosition = new Vector3(Screen.width, Screen.height, 0f);
            // Top-right corner: at distance 10 a 60-degree vertical view reaches 10·tan 30° ≈ 5.77
            // up, and x scales by the aspect ratio, e.g. about 10.26 on a 16:9 screen.
            float halfHeight = 10f * (float)Math.Tan(Math.PI / 6.0);
            AssertNear(new Vector3(halfHeight * Screen.width / Screen.height, halfHeight, 0f), scene.Controls.PlayerAimPosition);
        }

        [Fact]
        public void CharacterTurnsSmoothlyToTheSideOfTheAim()
        {
            Scene scene = this.Start(ApplicationCoreConfig.ControlMethod.Controller);
            // Straight up from the character: level with it counts as right.
            Stick(0f, 0.8f);
            scene.Run(1);
            // After one frame the yaw has moved only -90·FrameTime of the way; 300 more frames
            // reach -90, the right side.
            AssertAngle(-90.0 * Scene.FrameTime, scene.Player.transform.eulerAngles.y);
            scene.Run(300);
            AssertAngle(-90.0, scene.Player.transform.eulerAngles.y);
            Stick(-0.8f, 0f);
            // Pushing left turns the character all the way round to +90 within 400 frames.
            scene.Run(400);
            AssertAngle(90.0, scene.Player.transform.eulerAngles.y);
        }

        [Fact]
        public void AimAnimatorTurnsInTheAimPlaneWithItsLocalYAtZero()
        {
            Scene scene = this.Start(ApplicationCoreConfig.ControlMethod.Controller);
            // Aims from the character at (-0.3, 0.3), down and left of the body at (0, 1).
            Stick(-0.3f, 0.3f);
            scene.Run(1);
            // The aim offset from the body is (-0.3, -0.7), so settled pitch is -atan2(0.7, 0.3) ≈
            // -66.8°, while local yaw stays 0 throughout.
            AssertAngle(0.0, scene.Body.transform.localRotation.eulerAngles.y);
            scene.Run(400);
            Vector3 local = scene.Body.transform.localRotation.eulerAngles;
            AssertAngle(-Math.Atan2(0.7, 0.3) * 180.0 / Math.PI, local.x);
            AssertAngle(0.0, local.y);
        }
    }
}
