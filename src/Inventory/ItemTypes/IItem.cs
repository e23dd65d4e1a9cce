/*
 * Links an item to the GameObject that stands for it.
 */
using UnityEngine;

namespace Inventory.ItemTypes
{
    public interface IItem
    {
        GameObject GameObjectReference { get; }
    }
}
