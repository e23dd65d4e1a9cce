using CharacterLogic.Interface;
using UnityEngine;

namespace Example
{
    /// <summary>
    /// The game core's character logic, reduced to the player character.
    /// </summary>
    public class PlayerCharacterLogic : ICharacterLogic, ICharacter
    {
        public PlayerCharacterLogic(Transform characterTransform)
        {
            this.CharacterTransform = characterTransform;
        }

        public ICharacter PlayerCharacterInstance => this;

        public Transform CharacterTransform { get; }
    }
}
