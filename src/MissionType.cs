/// <summary>
/// Difficulty levels. MainMenu casts ints and WeaponType values to these, so their order matters.
/// </summary>
public enum MissionType
{
    EASY,
    MEDIUM,
    HARD,
    RANDOM,
}
