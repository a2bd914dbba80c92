/*
 * While the forward ray from the player hits a collider tagged "Target", the aim input is scaled
 * by 0.8, which slows movement over targets.
 */
using UnityEngine;

internal class SimpleDragWeaponHandling : IWeaponHandlingProcessor
{
    readonly float _dragFactor = 0.8f;

    public Vector2 ProcessInput(Vector2 inputIn, Transform playerTransform)
    {
        Vector3 pos = playerTransform.position;
        Vector3 dir = playerTransform.forward;

        if (Physics.Raycast(pos, dir, out RaycastHit hit) && hit.collider.tag == "Target")
        {
            return inputIn * _dragFactor;
        }

        return inputIn;
    }
}
