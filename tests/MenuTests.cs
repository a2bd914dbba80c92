/*
 * Tests the main menu through Play: what it prints and hides on opening, gun and difficulty
 * selection with their locks and warnings, the tutorial, panel animations, the unlock effect and
 * the debug buttons. Progress is seeded through the prefs given to Play, such as seven Easy
 * matches, and checked in the printed log, in GameSettings and in the engine's objects.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void TheMenuOpensWithPanelsHiddenLocksFromProgressAndAnalyticsAndAdsStarted()
    {
        // Seven Easy matches open Medium and the Uzi but leave Hard and the sniper locked, as the
        // two checks after the loop show.
        var play = new Play(("MatchesPlayed_Mission_EASY", 7));
        play.Run("wait 0.1");
        foreach (string line in new[]
        {
            "java: Helios.gameLaunch()", "java: Helios.setUser(\"" + SystemInfo.deviceUniqueIdentifier + "\")",
            "ads: initialised, app \"YOUR_ADMOB_APP_ID\"", "ads: banner \"\" 320x50 loaded at Bottom", "ads: interstitial \"\" loaded",
            "playPannel hidden", "warningPopup hidden", "tutorialPanel1 hidden", "tutorialPanel2 hidden", "loadingPopup hidden",
            "mediumLockIcon hidden", "uziLock hidden", "weaponTitle: PISTOL"
        })
        {
            Assert.Contains(line, play.Printed);
        }
        Assert.True(Engine.Find("hardLockIcon").activeSelf);
        Assert.True(Engine.Find("sniperLock").activeSelf);
    }

    [Fact]
    public void ChoosingAGunMovesTheSelectorShowsItAndKeepsItForTheNextVisit()
    {
        var play = new Play();
        string printed = play.Run("press MainMenu DEBUG_COMPLETE", "press SniperSelector OnMouseDown", "wait 0.3");
        Assert.Contains("sound: clipWeaponSelect", printed);
        Assert.Contains("weaponTitle: SUPER PISTOL", printed);
        Assert.Contains("weaponDescription: More ZOOM and more SLOW MOTION, everything you need in a firearm.", printed);
        // The selector reaches x 320 within the 0.3 s wait.
        Assert.Equal(320f, ((RectTransform)Engine.Find("gunSelector").transform).anchoredPosition.x);

        // Back in the menu the stored choice is shown again at once, without the selection sound.
        printed = play.Run("press Game ReturnHome", "wait 0.3");
        Assert.Contains("weaponTitle: SUPER PISTOL", printed);
        Assert.DoesNotContain("clipWeaponSelect", printed);
        Assert.Equal(320f, ((RectTransform)Engine.Find("gunSelector").transform).anchoredPosition.x);
    }

    [Fact]
    public void ALockedGunWarnsWhatToPlayAndGunsAreIgnoredWhileThePlayPanelIsOpen()
    {
        var play = new Play(("MatchesPlayed_Mission_EASY", 6));
        string printed = play.Run("press UziSelector OnMouseDown");
        Assert.Contains("sound: clipLocked", printed);
        // Six Easy matches leave one to play, so the warning uses the singular.
        Assert.Contains("warningText: Play 1 more Easy mission to unlock this gun!", printed);

        play.Run("press MainMenu ShowWarningPopup false", "press MainMenu ShowPlayPannel true");
        // With the play panel open a gun press does nothing, not even a sound.
        Assert.Equal("", play.Run("press PistolSelector OnMouseDown"));
    }

    [Fact]
    public void ALockedDifficultyWarnsAndAnOpenOneShowsTheLoadingPopupAndEntersTheRange()
    {
        var play = new Play(("MatchesPlayed_Mission_EASY", 1));
        string printed = play.Run("press MainMenu AttemptPlayMission 1");
        Assert.Contains("warningPopup shown", printed);
        // One Easy match of the seven needed leaves six, and the count takes the plural.
        Assert.Contains("warningText: Play 6 more Easy missions to unlock Medium difficulty!", printed);
        // No MissionController exists until an open difficulty is entered.
        Assert.Null(Engine.Find("MissionController"));

        printed = play.Run("press MainMenu AttemptPlayMission 0");
        Assert.Contains("sound: clipMissionSelect", printed);
        Assert.Contains("loadingPopup shown", printed);
        Assert.NotNull(Engine.Find("MissionController"));
        Assert.Equal(MissionType.EASY, GameSettings.GetInstance().GetMissionType());
    }

    [Fact]
    public void TheTutorialLogsItsThreeStepsThenEntersTheRange()
    {
        var play = new Play();
        string printed = play.Run("press MainMenu AttemptPlayMission 0", "press MainMenu ShowNextTutorial");
        // A new player is sent into the tutorial first; the range is entered only when it is
        // closed.
        Assert.Contains("tutorialPanel1 hidden\ntutorialPanel2 shown", printed);
        Assert.Null(Engine.Find("MissionController"));

        printed += play.Run("press MainMenu CloseTutorial");
        string step = "java: Helios.newEvent(\"FTUE\", \"ftue_step\").addParameter(\"step_index\", {0}).record()";
        int first = printed.IndexOf(string.Format(step, 1)), second = printed.IndexOf(string.Format(step, 2));
        // Steps 1, 2 and 4 must be logged in that order; step 3 is not checked.
        Assert.True(first >= 0 && second > first && printed.IndexOf(string.Format(step, 4)) > second);
        Assert.NotNull(Engine.Find("MissionController"));
    }

    [Fact]
    public void TheTutorialShowsWhateverDifficultyIsPickedUntilAnEasyMatchIsPlayed()
    {
        // Twenty Medium matches open Hard, but no Easy match has been played, so the tutorial
        // still shows.
        var play = new Play(("MatchesPlayed_Mission_MEDIUM", 20));
        Assert.Contains("tutorialPanel1 shown", play.Run("press MainMenu AttemptPlayMission 2"));
        Assert.Equal(MissionType.HARD, GameSettings.GetInstance().GetMissionType());
    }

    [Fact]
    public void MenuPanelsAnimateInAndOutWithTheirSounds()
    {
        var play = new Play();
        string printed = play.Run("press MainMenu ShowPlayPannel true", "wait 0.5");
        Assert.Contains("sound: clipPlay\nplayPannel shown", printed);
        Assert.Equal(1f, Engine.Find("playPannel").transform.localScale.x, 3);

        // Hiding prints nothing at once; the panel is logged hidden only after its 0.2 s close.
        Assert.Equal("", play.Run("press MainMenu ShowPlayPannel false"));
        Assert.Equal("playPannel hidden\n", play.Run("wait 0.2"));

        play.Run("press UziSelector OnMouseDown", "wait 0.5");
        Assert.Equal("sound: clipLocked\n", play.Run("press MainMenu ShowWarningPopup false"));
        Assert.Equal("warningPopup hidden\n", play.Run("wait 0.2"));
        Assert.Equal("sound: clipOk\nsound: clipBack\n", play.Run("press MainMenu PlayOkSound", "press MainMenu PlayBackSound"));
    }

    [Fact]
    public void TheUnlockEffectAppearsHalfASecondAfterADifficultyOpensAndOnlyOnce()
    {
        var play = new Play(("MatchesPlayed_Mission_EASY", 7));
        play.Run("wait 0.4");
        // Seven Easy matches make the Medium unlock effect due; it appears between 0.4 and 0.6 s
        // after the menu opens.
        Assert.Empty(Object.FindObjectsOfType<Rotator>());
        play.Run("wait 0.2");
        Rotator effect = Assert.Single(Object.FindObjectsOfType<Rotator>());
        Assert.Equal(new Vector3(0, 2.5f, 2f), effect.transform.position);
        Quaternion turned = effect.transform.rotation;
        play.Run("wait 0.5");
        Assert.NotEqual(turned, effect.transform.rotation);
        play.Run("wait 1.5");
        // The effect turns while shown and is destroyed by 2.6 s.
        Assert.True(effect == null);

        play.Run("press Game ReturnHome", "wait 1");
        // Once shown it is marked seen, so a later visit brings none.
        Assert.Empty(Object.FindObjectsOfType<Rotator>());
    }

    [Fact]
    public void DebugButtonsUnlockEverythingAndResetProgress()
    {
        var play = new Play(("mission_0_highscore", 900));
        Assert.True(Engine.Find("DEBUG_DELETE").activeSelf);
        play.Run("press MainMenu DEBUG_COMPLETE");
        Assert.True(GameSettings.CanPlayMission(MissionType.HARD));
        // DEBUG_COMPLETE opens Hard without leaving an unlock effect to show.
        Assert.False(GameSettings.ShouldShowUnlock(MissionType.HARD));

        play.Run("press MainMenu DEBUG_DELETE");
        Assert.False(GameSettings.CanPlayMission(MissionType.MEDIUM));
        // DEBUG_DELETE clears progress and sets the seeded high score back to 0.
        Assert.Equal(0, PlayerPrefs.GetInt("mission_0_highscore"));
    }
}
