/*
 * Turns player input into view rotation and weapon actions. Start picks the input source for the
 * active input type, then sets up either a cursor weapon with a drag handler or the configured
 * weapon with its model and aiming handlers, and subscribes to the weapon's events. Each frame,
 * the input delta passes through the handler chain and rotates this transform. The weapon model
 * trails the view, and the weapon receives the current position and look direction. Weapon events
 * drive the zoom, the aim progress ring and the model's shot effect.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class Player : MonoBehaviour
{
    [SerializeField] private Camera cam;

    [SerializeField] private RadialProgress aimProgress;
    [SerializeField] private bool useCursor;

    [SerializeField] private Transform weaponTransform;
    [SerializeField] private float weaponLerpFactor = 10;

    private IInputSource playerInputSource;
    private Weapon weapon;
    private Dictionary<InputType, IInputSource> inputSources;
    /// <summary>
    /// Field of view when not zoomed; Zoom subtracts its diff from this value.
    /// </summary>
    private float baseFov = 60;
    private float currentFov = 60;
    private Tween zoomTween;
    private Tween aimTween;

    /// <summary>
    /// The weapon model's local position at rest; aimEndPosition is where it moves while zoomed.
    /// </summary>
    private Vector3 aimInitialPosition = new Vector3(0.32f, -0.9f, 1.8f);
    private Vector3 aimEndPosition = new Vector3(0.00f, -0.65f, 1.2f);
    private List<IWeaponHandlingProcessor> weaponHandlingProcessors;

    private void InitInputSources()
    {
        inputSources = new Dictionary<InputType, IInputSource>()
        {
            {InputType.MOUSE, new MouseInputSource()},
            {InputType.TOUCH, new TouchInputSource()},
            {InputType.GYRO, new GyroInputSource()},
        };
    }

    private void InitWeaponHandlers(Weapon weapon, WeaponType weaponType)
    {
        var magnetism = new MagnetismWeaponHandler();
        var turnExtents = new TurnExtentsWeaponHandling();
        // Default recoil; the UZI replaces it with a weaker one, so recoil strength depends on the
        // weapon type.
        var recoil = new RecoilWeaponHandler(2.5f, 0f);

        if (weaponType == WeaponType.UZI)
        {
            recoil = new RecoilWeaponHandler(0.5f, 0f);
        }

        // Recoil reacts to weapon fire events here, while the list below only lets it adjust
        // input.
        weapon.onFired += recoil.TriggerRecoil;

        weaponHandlingProcessors = new List<IWeaponHandlingProcessor>()
        {
            magnetism,
            turnExtents,
            recoil,
        };
    }

    private void InitCursorWeaponHandlers()
    {
        var cursorHandling = new SimpleDragWeaponHandling();

        weaponHandlingProcessors = new List<IWeaponHandlingProcessor>()
        {
            cursorHandling,
        };
    }


    void Start()
    {
        // Resets the time scale and physics step each time the player starts, so values left from
        // earlier play do not carry over.
        Time.timeScale = 1.0f;
        Time.fixedDeltaTime = 0.02f;
        InitInputSources();
        inputSources.TryGetValue(GameSettings.GetInstance().GetActiveInputType(), out playerInputSource);

        if (useCursor)
        {
            weapon = new WeaponCursor();
            InitCursorWeaponHandlers();
        }
        else
        {
            weapon = GameSettings.GetNewWeapon();
            var weaponType = GameSettings.GetInstance().GetWeaponType();

            // The model is created as a child of weaponTransform; OnTargetShot and OnMissedShot
            // later find it as that transform's first child.
            _weaponGameObject = GameObject.Instantiate(GameSettings.GetInstance().GetWeaponPrefab(weaponType), weaponTransform);
            _weaponGameObject.transform.localPosition = Vector3.zero;

            InitWeaponHandlers(weapon, weaponType);
        }

        weaponTransform.localPosition = aimInitialPosition;

        weapon.onZoom += Zoom;
        weapon.onTargetMarked += OnTargetMarked;
        weapon.onTargetUnmarked += OnTargetUnmarked;
        weapon.onTargetAimupdate += OnTargetAimUpdate;
        weapon.onTargetShot += OnTargetShot;
        weapon.onMissedShot += OnMissedShot;

        aimProgress.gameObject.SetActive(false);

        // Init runs after all event handlers are attached, so any event it raises reaches this
        // component.
        weapon.Init();
    }

    void OnDestroy()
    {
        // Unsubscribes so the weapon stops calling into a destroyed component.
        if (weapon != null)
        {
            weapon.onZoom -= Zoom;
            weapon.onTargetMarked -= OnTargetMarked;
            weapon.onTargetUnmarked -= OnTargetUnmarked;
            weapon.onTargetAimupdate -= OnTargetAimUpdate;
            weapon.onTargetShot -= OnTargetShot;
            weapon.onMissedShot -= OnMissedShot;
        }
    }

    private GameObject _weaponGameObject;

    void Update()
    {
        var inputDelta = playerInputSource.GetInputDelta() * GameSettings.GetSensitivityFactor();
        // The processors are chained in list order, each adjusting the delta the last returned.
        foreach (var processor in weaponHandlingProcessors)
        {
            inputDelta = processor.ProcessInput(inputDelta, transform);
        }

        // Horizontal input yaws around y; vertical input is negated so that upward input gives a
        // negative x angle, which pitches the view up.
        var deltaAngles = new Vector3(-inputDelta.y, inputDelta.x, 0);
        transform.localEulerAngles += deltaAngles;
        if (_weaponGameObject != null)
        {
            // Counter-rotating the model by the same delta holds it still in world space for a
            // moment, and the lerp then eases it back to rest, so it lags behind the view.
            _weaponGameObject.transform.localEulerAngles -= deltaAngles;
            _weaponGameObject.transform.localRotation = Quaternion.Lerp(_weaponGameObject.transform.localRotation,
                Quaternion.identity,
                Time.deltaTime * weaponLerpFactor);
        }

        var playerLookDirection = transform.TransformDirection(Vector3.forward);
        weapon.Update(transform.position, playerLookDirection);

        // Autofire weapons are not fired here; only manual weapons fire on trigger down.
        if (!weapon.WeaponStats.autofire && playerInputSource.GetTriggerDown())
        {
            weapon.Fire(transform.position, playerLookDirection);
        }
    }

    void Zoom(float diff)
    {
        // A positive diff narrows the view and moves the model to aimEndPosition; for example,
        // diff 20 gives 40 degrees. A zero or negative diff returns the model to
        // aimInitialPosition.
        float finalFov = baseFov - diff;
        Vector3 aimDest = diff > 0 ? aimEndPosition : aimInitialPosition;

        // Kills the running tweens before starting new ones so two tweens never drive the same
        // values; both are always created together, so checking one is enough.
        if (zoomTween != null)
        {
            zoomTween.Kill(false);
            aimTween.Kill(false);
        }

        zoomTween = DOTween.To(() => currentFov, x =>
        {
            currentFov = x;
            cam.fieldOfView = x;
        }, finalFov, 0.25f * Time.timeScale);

        aimTween = DOTween.To(() => weaponTransform.localPosition, x => { weaponTransform.localPosition = x; },
            aimDest, 0.25f * Time.timeScale);
    }


    void OnTargetMarked(Target target)
    {
        // The ring is shown only for autofire weapons whose aim takes longer than 0.25 seconds.
        aimProgress.gameObject
            .SetActive(weapon.WeaponStats.autofire && weapon.WeaponStats.aimDuration > 0.25f);
    }

    void OnTargetUnmarked(Target target)
    {
        aimProgress.gameObject.SetActive(false);
    }

    void OnTargetAimUpdate(Target target, float t)
    {
        aimProgress.UpdateProgress(t);
        aimProgress.UpdatePosition(cam, target.gameObject);
    }

    void OnTargetShot(Target target, Vector3 shotPosition)
    {
        // There is no child in cursor mode, so no shot effect plays there.
        if (weaponTransform.childCount > 0)
        {
            var weaponGameobject = weaponTransform.GetChild(0).GetComponent<WeaponGameObject>();
            weaponGameobject.OnShot(shotPosition);
        }
    }

    void OnMissedShot(Target missedTarget, Vector3 shotPosition)
    {
        // Hits and misses play the same model effect at the shot position.
        if (weaponTransform.childCount > 0)
        {
            var weaponGameobject = weaponTransform.GetChild(0).GetComponent<WeaponGameObject>();
            weaponGameobject.OnShot(shotPosition);
        }
    }
}
