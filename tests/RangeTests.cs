/*
 * Tests targets and shooting in the range: when a target counts as missed, the countdown, marking
 * with slowed time and zoom, pistol and Uzi firing, damage over a target's pieces, the bonus XL
 * split, holding and moving a mark, and the music, aim ring, particles and points text that
 * follow. Play.Frames steps at 60 frames a second, as the countdown's text changing every 60
 * frames shows.
 */
using System.Collections.Generic;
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
        // The target made with true reaches the ground and is missed and destroyed between frames
        // 50 and 70.
        Assert.Equal(1, falling);
        Assert.True(low == null);

        Play.Frames(520);
        Assert.Equal(0, floating);
        Play.Frames(20);
        // The one left floating is missed between frames 590 and 610, that is at 600 frames or 10
        // s.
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
                // The n-th new digit must appear within a frame of 60 times n, so 2 near frame 60,
                // 1 near 120 and 0 near 180.
                Assert.InRange(frame, 60 * (shown.Length - 1) - 1, 60 * (shown.Length - 1) + 1);
            }
        }
        Assert.Equal("3210", shown);
        // The callback runs with the 0, near frame 180, that is 3 s.
        Assert.InRange(calledAt, 179, 181);
    }

    static readonly Vector3 Ahead = new Vector3(0, 1.6f, 15f);

    [Fact]
    public void MarkingSlowsTimeAndZoomsAndThePistolFiresOnReleaseWithItsEffects()
    {
        var play = new Play();
        play.Run(Play.EnterEasy);
        TargetParent target = Play.Target(Ahead, false);
        int shots = 0;
        target.onTargetShot += (type, points, position, perfect) => shots++;
        play.Run("wait 0.5");
        // Half a second on the target marks it: time slows to a quarter and the view zooms to a 45
        // degree field.
        Assert.Equal(0.25f, Time.timeScale);
        Assert.Equal(45f, Play.Find<Camera>("Camera").fieldOfView, 1);
        Assert.Equal(0, shots);

        play.Run("release");
        // The pistol fires only on release, and firing restores normal time.
        Assert.Equal(1, shots);
        Assert.Equal(1f, Time.timeScale);
        Assert.NotNull(Engine.Find("hitEffect(Clone)"));
        Assert.NotNull(Engine.Find("muzzleFlash(Clone)"));
        // The trace ends 0.65 short of the target's depth: 15 minus 0.65 gives 14.35.
        Assert.Equal(Ahead.z - 0.65f, Engine.Find("bulletTrace(Clone)").GetComponent<LineRenderer>().positions[1].z, 2);
        Assert.Equal("fire", Engine.Find("PISTOL(Clone)").GetComponent<Animator>().trigger);
    }

    [Fact]
    public void TheUziFiresByItselfWhileOnATarget()
    {
        var play = new Play();
        play.Run("press MainMenu DEBUG_COMPLETE", "press UziSelector OnMouseDown", "press MainMenu AttemptPlayMission 0");
        TargetParent target = Play.Target(Ahead, false);
        int shots = 0;
        target.onTargetShot += (type, points, position, perfect) => shots++;
        play.Run("wait 1");
        // With the Uzi, staying on the target for 1 s fires once without a release.
        Assert.Equal(1, shots);
    }

    [Fact]
    public void DamageAddsUpToTheHitPointsAndTheKillingPieceScores()
    {
        new Play().Run(Play.EnterEasy);
        TargetParent target = Play.Target(new Vector3(10, 20, 10), false);
        var reports = new List<(int, bool)>();
        target.onTargetShot += (type, points, position, perfect) => reports.Add((points, perfect));
        Target[] pieces = target.gameObject.GetComponentsInChildren<Target>();
        pieces[0].OnShot(30);
        Assert.Empty(reports);
        pieces[1].OnShot(30);
        pieces[0].OnShot(30);
        // Hits on separate pieces share one damage total; the report comes from the piece whose
        // hit ends the target, here 200 points and perfect.
        Assert.Equal(new[] { (200, true) }, reports);
    }

    [Fact]
    public void ABonusXlSplitsIntoThreeTargetsThatPassTheirOutcomesOn()
    {
        new Play().Run(Play.EnterEasy);
        TargetParent xl = Play.Target(new Vector3(10, 20, 10), false, TargetType.BONUS_XL);
        int hits = 0, misses = 0;
        xl.onTargetShot += (type, points, position, perfect) => hits++;
        xl.onTargetMissed += type => misses++;
        Play.Frames(1);
        xl.gameObject.GetComponentsInChildren<Target>()[0].OnShot(50);
        Play.Frames(1);

        TargetParent[] progeny = Object.FindObjectsOfType<TargetParent>();
        // Shooting the XL leaves three BONUS targets in place of it.
        Assert.Equal(3, progeny.Length);
        // Mirrored upward, a piece starts 0 to 1 above the split; a frame of gravity takes at most 0.003.
        Assert.All(progeny, p => Assert.True(p.name == "BONUS(Clone)" && p.transform.position.y >= 19.99f));
        progeny[0].gameObject.GetComponentsInChildren<Target>()[0].OnShot(50);
        progeny[1].ForceMiss();
        // The split itself counts as one hit on the XL, so the hit on a piece makes two, and the
        // forced miss makes one miss.
        Assert.Equal((2, 1), (hits, misses));
    }

    [Fact]
    public void AMarkHoldsPastTheMarkingDistanceUntilTheGraceDistanceAndOnlyTheMarkedTargetsEndDropsIt()
    {
        new Play().Run(Play.EnterEasy);
        TargetParent target = Play.Target(new Vector3(-0.3f, 1.6f, 15f), false);
        target.GetComponent<Rigidbody>().velocity = new Vector3(5, 0, 0);
        while (target.transform.position.x < 1f)
        {
            Play.Frames(1);
        }
        // Moving at 5 units a second from x -0.3, the target is still marked at x 1.
        Assert.Equal(0.25f, Time.timeScale);
        while (target.transform.position.x < 1.6f)
        {
            Play.Frames(1);
        }
        // By x 1.6 the mark drops and time returns to normal.
        Assert.Equal(1f, Time.timeScale);

        // The nearer target is marked first, then the ray hits the one behind and the mark moves.
        new Play().Run(Play.EnterEasy);
        TargetParent first = Play.Target(new Vector3(0.55f, 1.6f, 10f), false);
        Play.Target(Ahead, false);
        Play.Frames(1);
        first.ForceMiss();
        // The first target's end does not stop the slowed time, since the mark has moved to the
        // one behind.
        Assert.Equal(0.25f, Time.timeScale);
    }

    [Fact]
    public void RangeComponentsFollowTheTimeTheAimAndTheHits()
    {
        var play = new Play();
        play.Run("press MainMenu DEBUG_COMPLETE", "press UziSelector OnMouseDown", "press MainMenu AttemptPlayMission 0");
        Play.Target(Ahead, false);
        Play.Frames(2);
        // The music pitch follows the slowed time scale of 0.25.
        Assert.Equal(0.25f, Play.Find<AudioSource>("Music").pitch);
        Assert.InRange(Play.Find<Image>("aimProgress").fillAmount, 0.1f, 0.99f);
        Assert.True(Play.Find<RectTransform>("aimProgress").anchoredPosition.y > 0);

        // The Uzi fires within 0.5 s, playing one of the three destroy clips and restoring the
        // pitch.
        Assert.Matches("sound: destroyParticle.clips\\[[0-2]\\]", play.Run("wait 0.5"));
        Assert.Equal(1f, Play.Find<AudioSource>("Music").pitch);
        GameObject particle = Engine.Find("destroyParticle(Clone)");
        Assert.NotNull(particle);
        play.Run("wait 1");
        Assert.True(particle == null);

        Play.Next().gameObject.GetComponentsInChildren<Target>()[0].OnShot(50);
        Play.Frames(1);
        Vector2 points = Play.Find<RectTransform>("pointsText").anchoredPosition;
        Assert.True(points.x > 0 && points.y > 0);

        Play.Target(new Vector3(10, 20, 10), false).ForceMiss();
        Assert.DoesNotContain("missedParticle", play.Run("wait 0.05"));
        // The missed particle's sound plays between 0.05 and 0.15 s after the miss.
        Assert.Contains("sound: missedParticle.clip", play.Run("wait 0.1"));
    }
}
