/*
 * Plays a shot's visuals: a hit effect at the point facing the anchor, a muzzle flash at the
 * anchor facing the point, and a line trace between them. An optional animator then gets a random
 * shot variant and the fire trigger.
 */
using UnityEngine;

public class WeaponGameObject : MonoBehaviour
{
    [SerializeField]
    private Transform shootAnchor;
    [SerializeField]
    private GameObject hitEffect;
    [SerializeField]
    private GameObject muzzleFlash;
    [SerializeField]
    private GameObject bulletTrace;
    [SerializeField]
    private Animator animations;



    public void OnShot(Vector3 pointShot)
    {
        GameObject e = Instantiate(hitEffect);
        GameObject m = Instantiate(muzzleFlash);
        LineRenderer l = Instantiate(bulletTrace).GetComponent<LineRenderer>();


        e.transform.position = pointShot;
        e.transform.LookAt(shootAnchor.position);
        m.transform.position = shootAnchor.position;
        m.transform.LookAt(pointShot);


        l.SetPosition(0, shootAnchor.position);
        l.SetPosition(1, pointShot);

        if (animations != null)
        {
            // The integer Random.Range excludes its upper bound, so the variant is 1, 2 or 3.
            animations.SetInteger("shot", Random.Range(1, 4));
            animations.SetTrigger("fire");
        }
    }
}
