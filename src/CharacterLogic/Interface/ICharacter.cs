/*
 * Exposes a character's Transform, its place and rotation in the scene.
 */
using UnityEngine;

namespace CharacterLogic.Interface
{
    public interface ICharacter
    {
        Transform CharacterTransform { get; }
    }
}
