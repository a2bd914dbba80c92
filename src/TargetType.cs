/// <summary>
/// Kinds of target, stored as int; each MissionStep picks one through targetType.
/// </summary>
public enum TargetType : int
{
    SIMPLE,
    BONUS,
    BONUS_XL,
    TARGET_0,
    TARGET_1,
    TARGET_2,
    TARGET_3,
    TARGET_4,
    TARGET_5,
    TARGET_6,
    TARGET_7,
    TARGET_8,
    TARGET_9
}
