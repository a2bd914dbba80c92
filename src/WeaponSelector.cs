/*
 * Clicking this object's collider asks the menu to select its configured weapon.
 */
using UnityEngine;

public class WeaponSelector : MonoBehaviour
{
    [SerializeField]
    private MainMenu menu;
    [SerializeField]
    private WeaponType weaponType;

    private void OnMouseDown()
    {
        menu.AttemptSelectedWeapon(weaponType);
    }
}
