/*
 * Gives the player's character as an ICharacter instance.
 */
namespace CharacterLogic.Interface
{
    public interface ICharacterLogic
    {
        ICharacter PlayerCharacterInstance { get; }
    }
}
