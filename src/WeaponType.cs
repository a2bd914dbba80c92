/*
 * Weapon choices; MainMenu casts each one to the MissionType with the same index.
 */
using UnityEngine;

public enum WeaponType
{
    PISTOL,
    UZI,
    SNIPER,
    COUNT
}
