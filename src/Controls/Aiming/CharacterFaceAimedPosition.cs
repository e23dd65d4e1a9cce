/*
 * Keeps the attached object turned toward the side the player aims at. Each physics step compares
 * its own x position with the shared aim position and eases its y rotation over TurnTime seconds
 * with iTween: toward -90 degrees when aiming right, or 90 degrees when aiming left.
 */
using ControlsLogic.Implementation;
using UnityEngine;

namespace ControlsLogic.Implementation.Controls.Aiming
{
    public class CharacterFaceAimedPosition : MonoBehaviour
    {
        private const float TurnTime = 1.0f;

        private enum AimingDirection
        {
            Left,
            Right
        }

        void FixedUpdate()
        {
            // Get aiming vector
            if (GetAimingDirectionX() == AimingDirection.Right)
            {
                iTween.RotateUpdate(gameObject, new Vector3(0f, -90f, 0f), TurnTime);
            }
            else
            {
                iTween.RotateUpdate(gameObject, new Vector3(0f, 90f, 0f), TurnTime);
            }
        }

        private AimingDirection GetAimingDirectionX()
        {
            // An aim point with exactly the same x as the object counts as Right.
            if (transform.position.x > ControlsUseCase.Instance.PlayerAimPosition.x)
            {
                return AimingDirection.Left;
            }
            else
            {
                return AimingDirection.Right;
            }
        }
    }
}
