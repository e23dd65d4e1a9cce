/*
 * Provides one world-space point the player is currently aiming at.
 */
using UnityEngine;

namespace ControlsLogic.Implementation.Controls.Aiming
{
    public interface IPlayerAim
    {
        Vector3 PlayerAimPosition { get; }
    }
}
