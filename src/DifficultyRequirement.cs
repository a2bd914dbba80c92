/// <summary>
/// Value pairing a play count with the mission type it requires.
/// </summary>
public struct DifficultyRequirement
{
    public int playCount;
    public MissionType requiredType;
}
