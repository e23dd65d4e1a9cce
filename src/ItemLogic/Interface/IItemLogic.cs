/*
 * Marker interface for item logic; it declares no members at all.
 */
namespace ItemLogic.Interface
{
    public interface IItemLogic
    {
    }
}
