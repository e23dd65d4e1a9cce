/*
 * Exposes the currently active weapon of the controls as IWeapon.
 */
using Inventory.ItemTypes;

namespace ItemLogic.Interface.Controls.Weapons
{
    public interface IWeaponControls
    {
        IWeapon ActiveWeapon { get; }
    }
}
