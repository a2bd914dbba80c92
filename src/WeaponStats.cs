/// <summary>
/// Per-weapon tuning; Weapon subclasses fill one in Init and Weapon reads it.
/// </summary>
public struct WeaponStats
{
    public float aimDuration;
    public float aimTimeScale;
    public int damage;
    public float zoom;
    public float aimGraceDistance;
    public float recoilFactor;    
    public bool autofire;
}
