using UnityEngine;

internal class RecoilWeaponHandler : IWeaponHandlingProcessor
{
    Vector2 _storedRecoil;

    readonly Vector2 _recoilPerShot = new Vector2(0, 2.5f);
    readonly float _recoilingSpeed = 50f;

    /// <summary>
    /// Constructor arguments replace the field's default per-shot kick.
    /// </summary>
    public RecoilWeaponHandler(float recoilY = 2.5f, float recoilX = 0)
    {
        _recoilPerShot = new Vector2(recoilX, recoilY);
    }

    public void TriggerRecoil(WeaponStats weaponStats)
    {
        _storedRecoil += _recoilPerShot;
        _storedRecoil += Random.insideUnitCircle * weaponStats.recoilFactor;
    }

    public Vector2 ProcessInput(Vector2 inputIn, Transform playerTransform)
    {
        // Releases stored recoil as an exponential decay, a share of 50 × deltaTime per frame; a
        // frame of 0.02 seconds or longer releases all that is stored.
        Vector2 toAdd = Mathf.Clamp01(_recoilingSpeed * Time.deltaTime) * _storedRecoil;
        inputIn += toAdd;
        _storedRecoil -= toAdd;

        return inputIn;
    }
}
