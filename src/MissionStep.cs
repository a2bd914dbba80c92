/*
 * Plain value for one mission step: delays, cannon index, shot force, angle, spin, target type,
 * gravity and end flags.
 */
using UnityEngine;

public struct MissionStep
{
    public float justDelay;
    public float fireDelay;
    public int cannonId;
    public float shotForce;
    public float shotAngle;
    public bool end;
    public Vector3 spin;
    public TargetType targetType;
    public bool ignoreGravity;
}
