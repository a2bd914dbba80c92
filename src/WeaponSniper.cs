using UnityEngine;

/// <summary>
/// Slowest to aim but with the most zoom and the widest grace before unmarking.
/// </summary>
public class WeaponSniper : Weapon
{
    public override void Init()
    {
        weaponStats = new WeaponStats
        {
            aimDuration = 0.5f, // Mark and Shot duration, zero for automatic
            aimTimeScale = 0.25f, // Time slow down factor while mark-holding/aiming
            damage = 50, // Damage per shot
            zoom = 35, // Zoom factor for the camera
            aimGraceDistance = 1.25f, // Distance to target after which target gets dismarked
            recoilFactor = 1,
            autofire = false
        };
        base.Init();
    }

}
