/// <summary>
/// First-time user experience steps, in the order the tutorial reaches them, sent to analytics as
/// the step index.
/// </summary>
public static class FTUEStepFlags
{
    public const int FTUE_START = 1;
    public const int FTUE_COMPLETE = 2;
    public const int FTUE_MISSION_START = 4;
}
