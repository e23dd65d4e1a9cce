/*
 * Payload of a "MovementInput" event, carrying one MovementInputType value.
 */
using ZeroTypes.Enums;

namespace ZeroTypes.EventArguments
{
    public class MovementInputEventArgs
    {
        public MovementInputType MovementInput;
    }
}
