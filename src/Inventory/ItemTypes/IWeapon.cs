/*
 * Marker interface for weapons; it declares no members at all.
 */
namespace Inventory.ItemTypes
{
    public interface IWeapon
    {
    }
}
