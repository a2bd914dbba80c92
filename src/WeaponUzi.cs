using UnityEngine;

/// <summary>
/// Only weapon that fires automatically: a shot every 0.125 unscaled seconds while on target.
/// </summary>
public class WeaponUzi : Weapon
{
    public override void Init()
    {
        weaponStats = new WeaponStats
        {
            aimDuration = 0.125f, // Mark and Shot duration, zero for automatic
            aimTimeScale = 0.25f, // Time slow down factor while mark-holding/aiming
            damage = 20, // Damage per shot
            zoom = 0, // Zoom factor for the camera
            aimGraceDistance = 0.5f, // Distance to target after which target gets dismarked
            recoilFactor = 0.1f,
            autofire = true
        }; base.Init();
    }
}
