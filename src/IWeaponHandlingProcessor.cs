/*
 * Filter that receives aim input and the player transform and returns adjusted input.
 */
using UnityEngine;

public interface IWeaponHandlingProcessor
{
    Vector2 ProcessInput(Vector2 inputIn, Transform playerTransform);
}
