using UnityEngine;

/// <summary>
/// Cursor weapon keeps normal time, never marks, and does no damage.
/// </summary>
public class WeaponCursor : Weapon
{
    public override void Init()
    {
        weaponStats = new WeaponStats
        {
            aimDuration = 1, // Mark and Shot duration, zero for automatic
            aimTimeScale = 1, // Time slow down factor while mark-holding/aiming
            damage = 0, // Damage per shot
            zoom = 0, // Zoom factor for the camera
            aimGraceDistance = 0 // Distance to target after which target gets dismarked
        };

        base.Init();
    }

    /// <summary>
    /// Never marks, so the base Update never changes the time scale or zoom for this weapon.
    /// </summary>
    public override void MarkTarget(Target target)
    {
        // do nothing
    }

    public override void ShootTarget(Target target)
    {
        // do nothing
    }
}
