using System;
using Example;
using UnityAdapter.Args;
using UnityEngine;
using Xunit;

// The tests share the controls' static state, the camera rig and Input.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Each test runs in the example's scene; afterwards its player and rigs are destroyed, so the
    /// next test's first camera call makes a new rig.
    /// </summary>
    public abstract class SceneTest : IDisposable
    {
        protected Scene scene;

        protected SceneTest()
        {
            Stick(0f, 0f);
            Input.mousePosition = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
        }

        public void Dispose()
        {
            UnityEngine.Object.Destroy(this.scene.Player);
            while (Camera.main != null)
            {
                DestroyMainCameraRig();
            }
        }

        protected static void DestroyMainCameraRig()
        {
            Transform root = Camera.main.transform;
            while (root.parent != null)
            {
                root = root.parent;
            }
            UnityEngine.Object.Destroy(root.gameObject);
        }

        protected Scene Start(ApplicationCoreConfig.ControlMethod controlMethod)
        {
            return this.scene = new Scene(controlMethod);
        }

        protected static void Stick(float x, float y)
        {
            Input.SetAxis("AimingAxisX", x);
            Input.SetAxis("AimingAxisY", y);
        }

        protected static void AssertNear(Vector3 expected, Vector3 actual)
        {
            Assert.True(Vector3.Distance(expected, actual) < 0.01f, $"expected {expected}, got {actual}");
        }

        protected static void AssertAngle(double expected, float actual)
        {
            Assert.True(Math.Abs(((actual - expected) % 360.0 + 540.0) % 360.0 - 180.0) < 0.5, $"expected {expected}, got {actual}");
        }
    }
}
