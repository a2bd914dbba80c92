/*
 * Tests when interstitial and video ads show around matches, a match being scripted as entering
 * the range and returning home, by searching the printed log for the ads lines.
 */
using UnityEngine.Advertisements;
using Xunit;

public class AdsTests
{
    static string Match(Play play)
    {
        return play.Run("press Game EnterSRange", "press Game ReturnHome");
    }

    [Fact]
    public void EverySecondReturnHomeShowsTheInterstitialAndFetchesANewOne()
    {
        var play = new Play();
        Assert.DoesNotContain("ads: interstitial \"\" shown", Match(play));
        Assert.Contains("ads: interstitial \"\" shown", Match(play));
        // The replacement interstitial loads between 1.9 and 2.1 s after the show, and the third
        // return home, an odd one, prints no ads line.
        Assert.DoesNotContain("loaded", play.Run("wait 1.9"));
        Assert.Contains("ads: interstitial \"\" loaded", play.Run("wait 0.2"));
        Assert.DoesNotContain("ads:", Match(play));
    }

    [Fact]
    public void AReadyVideoGoesFirstAndNoAdShowsWhileAnUnlockEffectWaits()
    {
        var play = new Play(("MatchesPlayed_Mission_EASY", 7));
        Advertisement.ready.Add("video");
        Match(play);
        Assert.DoesNotContain("ads:", Match(play));
        play.Run("wait 1");
        string printed = Match(play);
        Assert.Contains("ads: Unity Ads video shown", printed);
        Assert.DoesNotContain("interstitial", printed);
    }
}
