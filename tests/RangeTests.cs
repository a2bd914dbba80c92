using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RangeTests
{
    [Fact]
    public void ATargetLeftToFlyIsMissedAfterTenSecondsOrOnTheGround()
    {
        new Play().Run(Play.EnterEasy);
        int floating = 0, falling = 0;
        TargetParent high = Play.Target(new Vector3(0, 40, 30), false);
        TargetParent low = Play.Target(new Vector3(10, 5, 10), true);
        high.onTargetMissed += t => floating++;
        low.onTargetMissed += t => falling++;

        Play.Frames(50);
        Assert.Equal(0, falling);
        Play.Frames(20);
        Assert.Equal(1, falling);
        Assert.True(low == null);

        Play.Frames(520);
        Assert.Equal(0, floating);
        Play.Frames(20);
        Assert.Equal(1, floating);
        Assert.True(high == null);
    }

    [Fact]
    public void TheCountdownShowsThreeTwoOneZeroAndCallsBackAtThreeSeconds()
    {
        new Play().Run(Play.EnterEasy);
        Text countdown = Play.Find<Text>("countdownText");
        int calledAt = -1, frame = 0;
        Play.Find<GameCanvas>("GameCanvas").DoCountdown(() => calledAt = frame);
        string shown = countdown.text;
        for (frame = 1; frame <= 200; frame++)
        {
            Play.Frames(1);
            if (!shown.EndsWith(countdown.text))
            {
                shown += countdown.text;
                Assert.InRange(frame, 60 * (shown.Length - 1) - 1, 60 * (shown.Length - 1) + 1);
            }
        }
        Assert.Equal("3210", shown);
        Assert.InRange(calledAt, 179, 181);
    }
}
