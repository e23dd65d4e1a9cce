/*
 * Turns gamepad aiming axes into a world aim point, falling back to the last facing direction when
 * the stick is idle. Facing comes from two sources, and both write currentPlayerInput: the
 * MovementInput event subscribed in the constructor, and the stick x input read in the getter.
 */
using ControlsLogic.Implementation.Controls.Aiming;
using UnityEngine;
using ControlsLogic.Implementation;
using Inventory.ItemTypes;
using ItemLogic.Interface.Controls.Weapons;
using ZeroTypes.Enums;

namespace ControlsLogic.Implementation.Controls.Aiming
{
    // Controller
    internal class ControllerAim : IPlayerAim
    {
        private MovementInputType currentPlayerInput = MovementInputType.FaceRight;

        public ControllerAim()
        {
            ControlsUseCase.Instance.CommunicationComponent.SubscribeToEvent<ZeroTypes.EventArguments.MovementInputEventArgs>("MovementInput", x =>
            {
                if (x.MovementInput == MovementInputType.FaceLeft || x.MovementInput == MovementInputType.FaceRight)
                {
                    this.currentPlayerInput = x.MovementInput;
                }
            });
        }

        public Vector3 PlayerAimPosition
        {
            get
            {
                Vector3 aimOrigin;
                IWeapon weapon = ((IWeaponControls)ControlsUseCase.Instance.ItemLogicComponent).ActiveWeapon;
                float aimAxisX = Input.GetAxis("AimingAxisX");
                float aimAxisY = Input.GetAxis("AimingAxisY");

                // Axes within 0.1 of zero count as idle, which acts as a dead zone.
                bool axisInUse = Mathf.Abs(aimAxisX) > 0.1f || Mathf.Abs(aimAxisY) > 0.1f;

                // && binds before ||, so the weapon is the origin when the stick is idle or pushed
                // more than 0.35 sideways. For example, x 0.2 and y 0.8 aim from the character
                // even when a weapon is active.
                if (weapon != null && (axisInUse && Mathf.Abs(aimAxisX) > 0.35f || !axisInUse))
                {
                    aimOrigin = ((IItem)weapon).GameObjectReference.transform.position;
                }
                else
                {
                    aimOrigin = ControlsUseCase.Instance.PlayerCharacterInstance.CharacterTransform.position;
                }

                if (axisInUse)
                {
                    if (aimAxisX > 0.1f)
                    {
                        this.currentPlayerInput = MovementInputType.FaceRight;
                    }
                    else if (aimAxisX < -0.1f)
                    {
                        this.currentPlayerInput = MovementInputType.FaceLeft;
                    }

                    // The raw axis values form the offset, so the point lies at most about one
                    // unit from the origin on each axis.
                    return aimOrigin + new Vector3(aimAxisX, aimAxisY, 0);
                }
                else
                {
                    // With the stick idle, the point sits one unit left or right of the origin,
                    // following the last facing.
                    switch (this.currentPlayerInput)
                    {
                        case MovementInputType.FaceLeft:
                            return aimOrigin + Vector3.left;

                        case MovementInputType.FaceRight:
                            return aimOrigin + Vector3.right;

                        default:
                            return aimOrigin;
                    }
                }
            }
        }
    }
}
