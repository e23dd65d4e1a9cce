/*
 * Drives the camera and aiming controls through a scripted scene and prints what they do. The
 * first argument picks mouse or controller control, and the scene is built with that choice. The
 * mouse then starts at the screen centre and the camera is told to follow the player. Each phase
 * sets input state or publishes an event, then Step runs that many frames and prints the aim
 * point, the player's and body's rotations and the camera rig, so input must be set before the
 * Step that should see it.
 */
using System;
using UnityAdapter.Args;
using UnityEngine;
using ZeroTypes.Enums;
using ZeroTypes.EventArguments;

namespace Example
{
    /// <summary>
    /// Runs the controls in a scene: dotnet run --project example [-- controller | mouse]
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            // Only an exact "mouse" first argument picks the mouse; no argument, or any other
            // word, runs the controller.
            bool mouse = args.Length > 0 && args[0] == "mouse";
            Scene scene = new Scene(mouse ? ApplicationCoreConfig.ControlMethod.Mouse : ApplicationCoreConfig.ControlMethod.Controller);
            Input.mousePosition = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
            scene.Controls.CameraFollowTarget(scene.Player.transform);
            Step(scene, mouse ? "mouse at the centre" : "stick idle", 200);
            if (mouse)
            {
                Input.mousePosition = new Vector3(Screen.width / 4f, Screen.height * 0.75f, 0f);
                Step(scene, "mouse up left", 200);
            }
            else
            {
                Input.SetAxis("AimingAxisX", -0.8f);
                Step(scene, "stick pushed left", 200);
                Input.SetAxis("AimingAxisX", 0.2f);
                Input.SetAxis("AimingAxisY", 0.9f);
                Step(scene, "stick pushed up", 200);
                // Axis values persist from step to step, so both are zeroed to show the idle stick
                // again.
                Input.SetAxis("AimingAxisX", 0f);
                Input.SetAxis("AimingAxisY", 0f);
                Step(scene, "stick idle", 200);
                scene.Events.Publish("MovementInput", new MovementInputEventArgs { MovementInput = MovementInputType.FaceLeft });
                Step(scene, "FaceLeft event", 200);
            }
            scene.Events.Publish("ShakeCamera", new ShakeCameraEventArgs { Amount = new Vector3(0.5f, 0.5f, 0f), Duration = 0.5f });
            Step(scene, "shaking", 5);
            Step(scene, "after the shake", 50);
        }

        /// <summary>
        /// Camera.main is read after the frames have run, and its parent is printed as the rig, so
        /// this expects the main camera to sit under a parent.
        /// </summary>
        private static void Step(Scene scene, string name, int frames)
        {
            scene.Run(frames);
            Transform camera = Camera.main.transform;
            Console.WriteLine($"{name}, after {frames} frames:");
            Console.WriteLine($"  aim {scene.Controls.PlayerAimPosition}, player rotation {scene.Player.transform.eulerAngles}, body local rotation {scene.Body.transform.localRotation.eulerAngles}");
            Console.WriteLine($"  camera rig {camera.parent.position} rotation {camera.parent.eulerAngles}, camera local offset {camera.localPosition}");
        }
    }
}
