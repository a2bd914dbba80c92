/*
 * Tests the unlock bookkeeping of GameSettings on its own, without a Play session; the assembly
 * attribute runs all tests one at a time because they share the static engine and prefs.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameSettingsTests
{
    [Fact]
    public void UnlocksCountMatchesOfTheRequiredTypeAndTheEffectShowsOnce()
    {
        Engine.Reset();
        PlayerPrefs.UseFile(null);
        new GameObject("GameSettings").AddComponent<GameSettings>();
        GameSettings.ResetPlayerData();

        Assert.True(GameSettings.CanPlayMission(MissionType.EASY));
        Assert.False(GameSettings.ShouldShowUnlock(MissionType.MEDIUM));
        for (int played = 0; played < 6; played++)
        {
            GameSettings.IncreaseMatchesPlayed(MissionType.EASY);
        }
        // Medium opens after seven Easy matches, so six played leaves one.
        Assert.Equal(1, GameSettings.GetMatchesNeededToUnlock(MissionType.MEDIUM));
        Assert.False(GameSettings.CanPlayMission(MissionType.MEDIUM));

        GameSettings.IncreaseMatchesPlayed(MissionType.EASY);
        Assert.Equal(0, GameSettings.GetMatchesNeededToUnlock(MissionType.MEDIUM));
        // The unlock effect is due once Medium opens and stops being due as soon as it is marked
        // seen.
        Assert.True(GameSettings.ShouldShowUnlock(MissionType.MEDIUM));
        GameSettings.SetSeenUnlockEffect(MissionType.MEDIUM);
        Assert.False(GameSettings.ShouldShowUnlock(MissionType.MEDIUM));

        // Hard counts Medium matches only, never the Easy ones.
        Assert.Equal(20, GameSettings.GetMatchesNeededToUnlock(MissionType.HARD));
        Assert.False(GameSettings.CanPlayMission(MissionType.HARD));
    }
}
