using System.Linq;
using UnityEngine;

internal class MagnetismWeaponHandler : IWeaponHandlingProcessor
{
    readonly float _strength = 3.5f;
    readonly float _exponent = 45f;
    readonly float _speedThreshold = 0.5f;
    readonly float _directionalBiasStrength = 7f;

    /// <summary>
    /// Pulls the input toward the target most in line with the view and with the current movement;
    /// returns input unchanged when no targets exist.
    /// </summary>
    public Vector2 ProcessInput(Vector2 inputIn, Transform playerTransform)
    {
        Target[] targets = Object.FindObjectsOfType<Target>();

        Target target = targets.OrderByDescending(t =>
            {
                Vector3 dirToTarget = (t.transform.position - playerTransform.position).normalized;
                Vector3 dirToTargetProjected = Vector3.ProjectOnPlane(dirToTarget, playerTransform.forward);
                Vector2 dirToTargetProjectedScreenSpace = ToScreenSpace(dirToTargetProjected, playerTransform);
                var directionalBias = _directionalBiasStrength * Vector2.Dot(inputIn, dirToTargetProjectedScreenSpace);
                // Higher scores win: a target straight ahead scores highest alignment, and
                // movement toward a target raises its score.
                return Vector3.Dot(dirToTarget, playerTransform.forward) + directionalBias;
            })
            .FirstOrDefault();

        if (target == null) return inputIn;

        Vector3 dirToTargetTmp = (target.transform.position - playerTransform.position).normalized;
        float forwardIntensity = Vector3.Dot(dirToTargetTmp, playerTransform.forward);

        // project the target position onto the plane perpendicular to the player's forward direction
        Vector3 targetPosProjectedRight = Vector3.Dot(dirToTargetTmp, playerTransform.right) * playerTransform.right;
        Vector3 targetPosProjectedUp = Vector3.Dot(dirToTargetTmp, playerTransform.up) * playerTransform.up;

        // adjust the result target position to be bound to the camera basis
        Vector3 targetPosForwardProjected = targetPosProjectedRight + targetPosProjectedUp;
        Vector2 targetPosForwardProjectedScreenSpace = ToScreenSpace(targetPosForwardProjected, playerTransform);

        // No pull while still; the pull grows with input speed up to full strength at magnitude
        // 0.5.
        float strength = _strength * Mathf.Clamp01(inputIn.magnitude / _speedThreshold);
        // The power of 45 makes the pull vanish off-centre: alignment 0.99 gives about 0.64, 0.95
        // about 0.10.
        Vector2 outAdditive = targetPosForwardProjectedScreenSpace * Mathf.Pow(forwardIntensity, _exponent) * (strength);

        return outAdditive + inputIn;
    }

    /// <summary>
    /// A vector's components along the player's right and up axes, which are the screen's axes.
    /// </summary>
    static Vector2 ToScreenSpace(Vector3 vector, Transform playerTransform)
    {
        return new Vector2(Vector3.Dot(vector, playerTransform.right), Vector3.Dot(vector, playerTransform.up));
    }
}
