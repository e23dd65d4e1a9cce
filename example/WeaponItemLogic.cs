using Inventory.ItemTypes;
using ItemLogic.Interface;
using ItemLogic.Interface.Controls.Weapons;
using UnityEngine;

namespace Example
{
    /// <summary>
    /// The game core's item logic, reduced to one active weapon.
    /// </summary>
    public class WeaponItemLogic : IItemLogic, IWeaponControls, IWeapon, IItem
    {
        public WeaponItemLogic(GameObject weapon)
        {
            this.GameObjectReference = weapon;
        }

        public IWeapon ActiveWeapon => this;

        public GameObject GameObjectReference { get; }
    }
}
