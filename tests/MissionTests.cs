/*
 * Tests missions in the range: an Easy run to its results and saved score, ranks, the order of a
 * mission's steps, the timed random mission, the hit streak and the analytics events sent on a
 * mission's start and on closing. Play.PlayOut runs a mission to its end; with null it scores
 * nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MissionTests
{
    static string Shown(string name)
    {
        return Play.Find<Text>(name).text;
    }

    [Fact]
    public void AnEasyMissionRunsItsWavesToTheResultsAndSavesTheScore()
    {
        var play = new Play();
        play.Run(Play.EnterEasy);
        Assert.Equal("0/19", Shown("targetProgress"));
        Play.PlayOut("Ring");

        Assert.Equal("19/19", Shown("targetProgress"));
        // The Ring run's 3610 is exactly half of the Bullseye run's 7220 in the next test, and
        // that share ranks A+.
        Assert.Equal("3610", Shown("resultsScore"));
        Assert.Equal("HIGH SCORE: 3610", Shown("resultsHighScore"));
        Assert.Equal("TARGET HITS: 19/19", Shown("resultsTargetHits"));
        Assert.Equal("PERFECT TARGET HITS: 0", Shown("resultsTargetPerfectHits"));
        Assert.Equal("HIGHEST STREAK: x2.8", Shown("resultsHighestStreak"));
        Assert.Equal("A+", Shown("resultsRank"));
        Assert.Equal(3610, PlayerPrefs.GetInt("mission_0_highscore"));
        Assert.Equal(1, GameSettings.GetNumberOfMatchesPlayed(MissionType.EASY));
        Assert.Contains("java: Helios.newEvent(\"MissionEnd\", \"mission_end_EASY\").addParameter(\"final_score\", 3610).record()", play.Printed);
    }

    [Fact]
    public void TheRankFollowsTheShareOfTheBestScoreAndABonusXlCountsFourHitOrMissed()
    {
        foreach (var (piece, score, rank) in new[] { ("Bullseye", "7220", "Ω"), (null, "0", "C") })
        {
            new Play().Run(Play.EnterEasy);
            Play.PlayOut(piece);
            // Hit or not, all 19 targets end and are counted in the progress.
            Assert.Equal("19/19", Shown("targetProgress"));
            Assert.Equal(score, Shown("resultsScore"));
            Assert.Equal(rank, Shown("resultsRank"));
        }
    }

    [Fact]
    public void MissionsHandOutTheirStepsInOrderThenEndForever()
    {
        var easy = new Mission_Easy();
        easy.Init();
        Assert.Equal(19, easy.TargetCount());
        Assert.Equal(0.5f, easy.GetNextStep().justDelay);
        Assert.Equal(17, easy.GetNextStep().cannonId);
        // The first two steps are taken above, so the loop leaves StepCount steps taken in all
        // before the end step, which then repeats until Reset.
        for (int step = 2; step < easy.StepCount(); step++)
        {
            Assert.False(easy.GetNextStep().end);
        }
        Assert.True(easy.GetNextStep().end);
        Assert.True(easy.GetNextStep().end);
        easy.Reset();
        Assert.Equal(0.5f, easy.GetNextStep().justDelay);
    }

    [Fact]
    public void ARandomMissionShowsTheTimeLeftAndEndsAfterTwentySeconds()
    {
        var play = new Play();
        play.Run("press Game SetDifficulty 3", "press Game EnterSRange");
        Play.LookDown();
        play.Run("wait 4.1");
        // The clock starts after the 3 s countdown: 4.1 s in, 1.1 s of 20 has run, leaving 18.9.
        Assert.Equal("18.9s  0", Shown("targetProgress"));
        Assert.NotEmpty(Object.FindObjectsOfType<TargetParent>());
        play.Run("wait 18.8");
        // At 22.9 s, 19.9 s after the countdown, the results are not yet shown; by 24.2 s they
        // are.
        Assert.False(Engine.Find("resultsContainer").activeSelf);
        play.Run("wait 1.3");
        Assert.Equal("TARGET HITS: 0/30", Shown("resultsTargetHits"));
    }

    [Fact]
    public void HitsBuildAStreakThatAMissResetsAndTheScoreCountsUp()
    {
        var play = new Play();
        play.Run(Play.EnterEasy);
        Play.LookDown();
        Play.Next().gameObject.GetComponentsInChildren<Target>()[0].OnShot(50);
        Assert.Contains("pointsText: +100", play.Run("wait 0.3"));
        // A first hit gives 100 and raises the multiplier by a tenth.
        Assert.Equal("x1.1", Shown("multiplierText"));

        Play.Next().gameObject.GetComponentsInChildren<Target>()[0].OnShot(50);
        Play.Frames(1);
        // The score counts up over frames rather than jumping, so one frame after the second hit
        // it lies between the old 100 and the new 210.
        Assert.InRange(int.Parse(Shown("scoreText")), 101, 209);
        string printed = play.Run("wait 0.3");
        // The second hit gives 100 at x1.1, so +110, and the total becomes 210.
        Assert.Contains("pointsText: +110", printed);
        Assert.Contains("multiplierText: x1.2", printed);
        Assert.Equal("210", Shown("scoreText"));
        play.Run("wait 1");
        Assert.Equal(0f, Play.Find<Text>("pointsText").color.a);

        Play.Next().ForceMiss();
        // A miss resets the multiplier, so the next hit is worth 100 again.
        Assert.Contains("multiplierText: x1.0", play.Run("wait 0.1"));
        Play.Next().gameObject.GetComponentsInChildren<Target>()[0].OnShot(50);
        Assert.Contains("pointsText: +100", play.Run("wait 0.3"));
    }

    [Fact]
    public void AnalyticsEventsReachTheJavaLibraryWithTheirNamesAndValues()
    {
        var play = new Play();
        play.Run("press MainMenu DEBUG_COMPLETE", "press SniperSelector OnMouseDown", "press MainMenu AttemptPlayMission 2");
        Engine.Quit();
        // The sniper is sent as weapon type 2 and Hard as the event name's suffix.
        Assert.Contains("java: Helios.newEvent(\"MissionStart\", \"mission_start_HARD\").addParameter(\"weapon_type\", 2).record()", play.Printed);
        Assert.EndsWith("java: Helios.gameClose()\n", play.Printed);
    }
}
