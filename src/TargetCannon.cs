using UnityEngine;

/// <summary>
/// Launches targets from its own position, in its own x-y plane: angle 0 is its right, 90 up and
/// 180 its left.
/// </summary>
public class TargetCannon : MonoBehaviour
{
    private GameObject ammo;

    public void SetAmmo(GameObject newAmmo)
    {
        ammo = newAmmo;
    }

    public TargetParent Shoot(float force, float angle, Vector3 spin)
    {
        GameObject shot = Instantiate(ammo, transform.position, transform.rotation);
        Rigidbody body = shot.GetComponent<Rigidbody>();
        float radians = angle * Mathf.Deg2Rad;
        body.velocity = (transform.right * Mathf.Cos(radians) + transform.up * Mathf.Sin(radians)) * force;
        body.AddTorque(spin);
        return shot.GetComponent<TargetParent>();
    }

    /// <summary>
    /// Force, angle and spin are drawn from the ranges the scripted missions use for shots that
    /// rise into view.
    /// </summary>
    public TargetParent RandomShoot()
    {
        var spin = new Vector3(Random.Range(-15f, 15f), Random.Range(-15f, 15f), 0);
        return Shoot(Random.Range(12f, 14f), Random.Range(80f, 100f), spin);
    }
}
