/*
 * Acts as one hit zone of a TargetParent. It holds points, a radius and a perfect flag, forwards
 * damage to its parent, and raises onDead when the parent reports a shot or a miss.
 */
using UnityEngine;

public class Target : MonoBehaviour
{
    [SerializeField] private int points = 100;
    [SerializeField] private float baseRadius = 1.0f;
    [SerializeField] private TargetParent parentTarget;
    [SerializeField] private GameObject destroyParticle;
    [SerializeField] private bool isPerfect;

    public delegate void d_OnDead();

    /// <summary>
    /// Starts as an empty delegate so that calling it with no subscribers does not throw.
    /// </summary>
    public d_OnDead onDead = () => { };

    public float Radius
    {
        get { return baseRadius; }
    }

    public bool IsPerfect { get => isPerfect; }

    public int Points
    {
        get { return points; }
    }

    // Start is called before the first frame update
    void Start()
    {
        // A target with no parent never raises onDead.
        if (parentTarget != null)
        {
            parentTarget.onTargetMissed += (t) => { onDead(); };
            parentTarget.onTargetShot += (tType, pts, wld, pfct) => { onDead(); };
        }
    }

    public virtual void OnShot(int damage)
    {
        // The parent decides when the target dies and reports this zone's points.
        parentTarget.Damage(damage, this);
    }

    public int GetID()
    {
        // Zones that share a parent also share its ID.
        if (parentTarget)
        {
            return parentTarget.GetInstanceID();
        }

        return GetInstanceID();
    }

    public GameObject GetDestroyParticle()
    {
        return destroyParticle;
    }
}
