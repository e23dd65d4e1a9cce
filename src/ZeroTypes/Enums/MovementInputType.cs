/*
 * Facing sides a movement input can set; tests show they turn the idle aim.
 */
namespace ZeroTypes.Enums
{
    public enum MovementInputType
    {
        FaceLeft,
        FaceRight
    }
}
