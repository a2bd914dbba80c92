using System;
using UnityEngine;


[RequireComponent(typeof(TargetParent))]
class SplittyTarget : MonoBehaviour
{
    [SerializeField] private GameObject progenyType;
    [SerializeField] private int progenyCount;
    [SerializeField] private float progenyVelocity;
    [SerializeField] private float progenySpin;
    [SerializeField] private float progenyStartRadius;
    /// <summary>
    /// When true, the missed events triggered by the progenies will call the parents event.
    /// When false, the missed events triggered by the progenies will do nothing more than trigger the missed event on the progenies own parent transform.
    /// </summary>
    [SerializeField] private bool propogateTargetMissedToProgeny;

    private TargetParent _parent;

    void OnShot(TargetType tType, int points, Vector3 worldPosition, bool isPerect)
    {
        Split();
    }

    void Split()
    {
        // Unsubscribing first makes sure a target splits only once.
        _parent.onTargetShot -= OnShot;
        for (int i = 0; i < progenyCount; i++)
        {
            var progeny = Instantiate(progenyType).GetComponent<Rigidbody>();
            var direction = UnityEngine.Random.onUnitSphere;
            var selectedSpin = progenySpin;
            // Downward directions are mirrored upward, and their spin is reversed so they turn the
            // opposite way.
            if (direction.y < 0)
            {
                direction.y = -direction.y;
                selectedSpin = -selectedSpin;
            }

            progeny.transform.position = transform.position + direction * progenyStartRadius;
            progeny.velocity = direction * progenyVelocity;
            progeny.AddTorque(selectedSpin * Vector3.up);

            var progenyParent = progeny.GetComponent<TargetParent>();
            // Assigning the delegate replaces the progeny's default handler with the parent's
            // current list, so progeny hits score for the mission like the parent did.
            progenyParent.onTargetShot = this._parent.onTargetShot;
            if (propogateTargetMissedToProgeny)
            {
                progenyParent.onTargetMissed = this._parent.onTargetMissed;
            }
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        _parent = GetComponent<TargetParent>();
        _parent.onTargetShot += OnShot;
    }
}
