/*
 * Owns a launched target's health and lifetime and reports its end once. Damage from any hit zone
 * lowers hp, and at zero it raises onTargetShot with that zone's points and perfect flag. Running
 * out of lifetime or hitting a non-target object raises onTargetMissed instead. In either case the
 * target spawns a particle and destroys itself.
 */
using System.Linq;
using UnityEngine;

public class TargetParent : MonoBehaviour
{
    public delegate void d_OnTargetShot(TargetType type, int points, Vector3 worldPosition, bool isPerfect);

    public delegate void d_OnTargetMissed(TargetType type);


    [SerializeField] private int hp = 50;
    /// <summary>
    /// Seconds before the target is forced to count as missed.
    /// </summary>
    private float lifeTime = 10;

    /// <summary>
    /// Both events start as empty delegates so that invoking them without subscribers does not
    /// throw.
    /// </summary>
    public d_OnTargetShot onTargetShot =
        (TargetType type, int points, Vector3 worldPosition, bool isPerfect) => { };

    public d_OnTargetMissed onTargetMissed =
        (TargetType type) => { };

    [SerializeField] private TargetType myType;
    [SerializeField] private GameObject missedParticle;

    /// <summary>
    /// Set by the first death of either kind, so later damage, collisions or timeouts raise no
    /// second event.
    /// </summary>
    private bool isDead = false;

    private static int _pointsCountingSkipEvery;
    private static int _pointsCountingSkipCounter;
    private static bool _doPointsCountingHack = false;

    private void PointsCountingHack()
    {
        _pointsCountingSkipCounter++;
        if (_pointsCountingSkipEvery == _pointsCountingSkipCounter)
        {
            _pointsCountingSkipCounter = 0;
            return;
        }

        var t1 = this.gameObject.GetComponentsInChildren<Target>()
            .OrderBy(t => t.Points)
            .Last();

        t1.OnShot(100000);
    }
    
    void Start()
    {
        if (_doPointsCountingHack)
        {
            PointsCountingHack();
        }
    }

    void Update()
    {
        // Lifetime runs down every frame; after 10 seconds an unhit target is forced to miss.
        lifeTime -= Time.deltaTime;

        if (lifeTime <= 0)
        {
            ForceMiss();
        }
    }


    public void Damage(int damage, Target targetShot)
    {
        if (isDead)
        {
            return;
        }

        hp -= damage;

        if (hp <= 0)
        {
            hp = 0;
            // do stuff to die

            isDead = true;

            var part = GameObject.Instantiate(targetShot.GetDestroyParticle());
            part.transform.position = transform.position;

            // Points come from the zone that was hit, so striking a higher-value zone scores more
            // for the same target.
            onTargetShot(myType, targetShot.Points, transform.position, targetShot.IsPerfect);
            Destroy(this.gameObject);
        }
    }

    private void OnCollisionEnter(Collision col)
    {
        // Touching another target is ignored; any other collision counts as a miss.
        if (col.transform.tag == "Target")
        {
            return;
        }

        ForceMiss();
    }

    public void ForceMiss()
    {
        if (isDead)
        {
            return;
        }

        isDead = true;

        onTargetMissed(myType);
        var part = GameObject.Instantiate(missedParticle);
        part.transform.position = transform.position;
        Destroy(this.gameObject);
    }
}
