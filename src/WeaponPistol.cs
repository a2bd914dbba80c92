using UnityEngine;

/// <summary>
/// Fires on release; quarter-speed time while aiming with light zoom.
/// </summary>
public class WeaponPistol : Weapon
{
    public override void Init()
    {
        weaponStats = new WeaponStats
        {
            aimDuration = 0.25f, // Mark and Shot duration, zero for automatic
            aimTimeScale = 0.25f, // Time slow down factor while mark-holding/aiming
            damage = 50, // Damage per shot
            zoom = 15, // Zoom factor for the camera
            aimGraceDistance = 1, // Distance to target after which target gets dismarked
            autofire = false
        };
        base.Init();
    }
}
