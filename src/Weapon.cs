/*
 * Base aiming weapon that holds at most one marked target. Each frame, Update auto-marks the
 * nearest target near the aim line and re-marks whatever Target collider the forward ray actually
 * hits. For autofire weapons it also counts aim time and calls Fire once aimDuration is reached.
 * It unmarks once the aim line drifts past aimGraceDistance plus the target's radius. Marking
 * slows time to aimTimeScale, and unmarking restores the values Init captured, so Init must run
 * before Update. Subclasses replace weaponStats in Init and then call base.Init.
 */
using System.Linq;
using UnityEngine;

public class Weapon
{
    public delegate void d_OnZoom(float zoomOffset);

    public delegate void d_OnTargetMarked(Target target);

    public delegate void d_OnTargetUnmarked(Target target);

    public delegate void d_OnTargetAimupdate(Target target, float t);

    public delegate void d_OnTargetShot(Target target, Vector3 shotPosition);

    public delegate void d_OnMissedShot(Target target, Vector3 shotPosition);

    public delegate void d_OnFired(WeaponStats ws);

    /// <summary>
    /// Defaults used only until a subclass's Init replaces the whole struct.
    /// </summary>
    protected WeaponStats weaponStats = new WeaponStats
    {
        aimDuration = 0, // Mark and Shot duration, zero for automatic
        aimTimeScale = 0, // Time slow down factor while mark-holding/aiming
        damage = 0, // Damage per shot
        zoom = 0, // Zoom factor for the camera
        aimGraceDistance = 0, // Distance to target after which target gets dismarked
        recoilFactor = 0.07f,
        autofire = true
    };


    public WeaponStats WeaponStats { get { return weaponStats; } }

    /// <summary>
    /// Extra radius around a target within which the aim line auto-marks it.
    /// </summary>
    float _markDistance = 0.1f;

    protected Target markedTarget;
    /// <summary>
    /// -1 means nothing is marked; compared with GetID to tell a new target from the current one.
    /// </summary>
    protected int markedTargetID = -1;
    /// <summary>
    /// Aim time in unscaled seconds, reset on each new mark and on unmark.
    /// </summary>
    protected float timeToShoot = 0;

    /// <summary>
    /// Overwritten in Init with the time settings that unmarking restores.
    /// </summary>
    float initialTimeScale = 1;
    float initialFixedDeltaTime = 0.02f;

    /// <summary>
    /// Point where the last Update ray hit a Target; ShootTarget reports it.
    /// </summary>
    Vector3 hitPosition = Vector3.zero;

    /// <summary>
    /// Start as no-op delegates so they can be invoked without null checks.
    /// </summary>
    public d_OnZoom onZoom = (a) => { };
    public d_OnTargetMarked onTargetMarked = (a) => { };
    public d_OnTargetUnmarked onTargetUnmarked = (a) => { };
    public d_OnTargetAimupdate onTargetAimupdate = (target, t) => { };
    public d_OnTargetShot onTargetShot = (target, shotPosition) => { };
    public d_OnMissedShot onMissedShot = (target, shotPosition) => { };
    public d_OnFired onFired = (ws) => { };

    public virtual void Init()
    {
        initialTimeScale = Time.timeScale;
        initialFixedDeltaTime = Time.fixedDeltaTime;
    }

    /// <summary>
    /// Measures the perpendicular distance from the sphere center to the whole line through
    /// startPoint, so targets behind the player also pass. Example: start at the origin, direction
    /// (0,0,1), center (1,0,5): the projection is (0,0,5) and the distance is 1, so radius 1.1
    /// passes and 0.9 fails.
    /// </summary>
    bool RaycastSphere(Vector3 startPoint, Vector3 direction, Vector3 sphereCenter, float sphereRadius)
    {
        sphereCenter -= startPoint;

        Vector3 projectCenter = (Vector3.Dot(sphereCenter, direction.normalized) * direction.normalized);

        float distance = (projectCenter - sphereCenter).magnitude;
        return distance < sphereRadius;
    }

    public void Update(Vector3 playerPos, Vector3 fwd)
    {
        // Auto-marking runs only when nothing is marked; among targets near the aim line, the one
        // closest to the player wins.
        if (markedTarget == null)
        {
            // looking for a target to auto mark when no other marks are active
            Target target = Object.FindObjectsOfType<Target>()
            .Where(t => RaycastSphere(playerPos, fwd, t.transform.position, _markDistance + t.Radius))
            .OrderBy(t => Vector3.Distance(t.transform.position, playerPos))
            .FirstOrDefault();

            if (target != null)
            {
                MarkTarget(target);
            }
        }

        RaycastHit hit;

        if (Physics.Raycast(playerPos, fwd, out hit) && hit.collider.tag == "Target")
        {
            Target hitTarget = hit.collider.GetComponent<Target>();

            hitPosition = hit.point;
            // Switches to whichever target the ray actually hits, even if a different one was
            // auto-marked.
            if (hitTarget.GetID() != markedTargetID)
            {
                MarkTarget(hitTarget);
            }

            if (weaponStats.autofire)
            {
                // Dividing by timeScale counts unscaled seconds, so the slow-motion aim does not
                // lengthen the delay; at scale 0.25 a real 0.016 second frame has a deltaTime of
                // 0.004 and adds 0.016.
                timeToShoot += Time.deltaTime / Time.timeScale;
                // Reports progress as a fraction; with the Uzi's aimDuration of 0.125, 0.0625
                // unscaled seconds gives 0.5.
                onTargetAimupdate(markedTarget, timeToShoot / weaponStats.aimDuration);

                // Fire unmarks and resets the timer, so the next frame re-marks the target and
                // counts again from 0.
                if (timeToShoot >= weaponStats.aimDuration)
                {
                    Fire(playerPos, fwd);
                }
            }
        }

        // Also runs after a shot; in that case Fire has already cleared markedTarget.
        if (markedTarget != null && !RaycastSphere(playerPos, fwd, markedTarget.transform.position, weaponStats.aimGraceDistance + markedTarget.Radius))
        {
            UnmarkTarget();
        }
    }

    /// <summary>
    /// Time is slowed on every call, even for the current target. fixedDeltaTime uses a fixed 0.02
    /// base, so a scale of 0.25 gives 0.005. The timer reset, zoom and onTargetMarked happen only
    /// when the ID changes.
    /// </summary>
    public virtual void MarkTarget(Target target)
    {
        Time.timeScale = weaponStats.aimTimeScale;
        Time.fixedDeltaTime = weaponStats.aimTimeScale * 0.02f;

        if (markedTargetID != target.GetID())
        {
            timeToShoot = 0;
            onZoom(weaponStats.zoom);
            onTargetMarked(target);
        }

        // The last marked target's death handler goes first, so only the marked target's death
        // unmarks.
        if (markedTarget != null) markedTarget.onDead -= UnmarkTarget;
        markedTarget = target;
        markedTargetID = markedTarget.GetID();

        // Lets the target's death unmark it.
        markedTarget.onDead += UnmarkTarget;

    }

    /// <summary>
    /// Restores the time settings captured in Init, notifies listeners, removes the death handler,
    /// then resets the ID, timer and zoom.
    /// </summary>
    public virtual void UnmarkTarget()
    {
        if (markedTarget == null)
        {
            Debug.LogWarning("Called UnmakrTarget with no Marked Target");
            return;
        }
        Time.timeScale = initialTimeScale;
        Time.fixedDeltaTime = initialFixedDeltaTime;

        onTargetUnmarked(markedTarget);
        markedTarget.onDead -= UnmarkTarget;
        markedTarget = null;
        markedTargetID = -1;
        timeToShoot = 0;
        onZoom(0);
    }

    /// <summary>
    /// Unmarks first, so time is restored before damage is applied. The reported point is
    /// hitPosition from the last Update, and calling this with nothing marked logs the warning.
    /// </summary>
    public virtual void ShootTarget(Target target)
    {
        UnmarkTarget();
        target.OnShot(weaponStats.damage);
        onTargetShot(target, hitPosition);
        onFired(weaponStats);
    }

    /// <summary>
    /// Requires a marked target. It raycasts again, so it may damage a different Target than the
    /// marked one. A miss is reported against the marked target, which stays marked. If the ray
    /// hits nothing, no event fires.
    /// </summary>
    public void Fire(Vector3 playerPos, Vector3 fwd)
    {
        if (markedTarget == null) return;

        RaycastHit hit;

        if (Physics.Raycast(playerPos, fwd, out hit))
        {
            if (hit.collider.tag == "Target")
            {
                Target hitTarget = hit.collider.GetComponent<Target>();
                UnmarkTarget();
                hitTarget.OnShot(weaponStats.damage);
                onTargetShot(hitTarget, hit.point);
            }
            else
            {
                onMissedShot(markedTarget, hit.point);
            }

            onFired(weaponStats);

        }
    }
}
