/*
 * Softens aim input near rotation limits of 40 degrees in each direction. Yaw and pitch are
 * converted to signed degrees, with left and down negative. Input pushing further past a limit is
 * scaled by 1 minus the overshoot divided by 25. Input moving back toward the center is left
 * unchanged.
 */
using UnityEngine;

internal class TurnExtentsWeaponHandling : IWeaponHandlingProcessor
{
    readonly float _maxLeft = 40;
    readonly float _maxRight = 40;
    readonly float _maxUp = 40;
    readonly float _maxDown = 40;

    float _softBorder = 25f;

    public Vector2 ProcessInput(Vector2 inputIn, Transform playerTransform)
    {
        Vector3 currRotation = playerTransform.rotation.eulerAngles;

        // Yaw 350 becomes -10, which is left. Pitch is inverted because a positive x angle looks
        // down: x of 350 becomes 10 (up), and x of 20 becomes -20 (down).
        Vector2 effective = new Vector2(
            currRotation.y > 180 ? currRotation.y - 360 : currRotation.y,
            currRotation.x > 180 ? 360 - currRotation.x : -currRotation.x);

        Vector2 res = inputIn;
        var overLeft = -effective.x - _maxLeft;
        if (overLeft > 0 && res.x < 0)
        {
            var multiplier = overLeft / _softBorder;
            res.x *= (1 - multiplier);
        }

        // Example: at 50 degrees right the overshoot is 10, so the multiplier is 0.4 and rightward
        // input is scaled by 0.6; at 65 degrees it reaches zero.
        var overRight = effective.x - _maxRight;
        if (overRight > 0 && res.x > 0)
        {
            var multiplier = overRight / _softBorder;
            res.x *= (1 - multiplier);
        }

        var overDown = -effective.y - _maxDown;
        if (overDown > 0 && res.y < 0)
        {
            var multiplier = overDown / _softBorder;
            res.y *= (1 - multiplier);
        }

        var overUp = effective.y - _maxUp;
        if (overUp > 0 && res.y > 0)
        {
            var multiplier = overUp / _softBorder;
            res.y *= (1 - multiplier);
        }

        return res;
    }
}
