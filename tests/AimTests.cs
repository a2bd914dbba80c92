/*
 * Tests how input turns the player's view: gyro tilt, touch swipes scaled by the sensitivity
 * slider, the mouse, magnetism toward targets, recoil after a shot and the soft limit past forty
 * degrees. Each case starts a fresh Play, runs scripted commands and reads Play.View, whose x
 * grows turning right and y looking up, in degrees, as the Euler(-30, 50, 0) case shows by reading
 * 50 and about 30.
 */
using UnityEngine;
using Xunit;

public class AimTests
{
    [Fact]
    public void AGyroHeldStillAtATiltTurnsTheViewOnceAndThenNoMore()
    {
        var play = new Play();
        play.Run("press GameSettings SetInputType 1", "tilt 20 0 0");
        play.Run(Play.EnterEasy);
        play.Run("wait 0.1");
        Assert.Equal(0f, Play.View().x, 1);
        // Only the change from the tilt held when the range opened turns the view: 30 minus 20
        // gives 10 degrees.
        play.Run("tilt 30 0 0");
        Assert.Equal(10f, Play.View().x, 1);
        Play.Frames(30);
        Assert.Equal(10f, Play.View().x, 1);
    }

    [Fact]
    public void TheSensitivitySliderScalesTheTurnOfTheSameSwipe()
    {
        var play = new Play();
        play.Run("touch 100 0");
        float once = Play.View().x;
        play.Run("slide SensitivitySlider 2", "touch 100 0");
        // The turns add up: the first swipe's turn plus the same swipe at factor 2 makes three
        // times it.
        Assert.Equal(3 * once, Play.View().x, 2);
        Assert.Equal(2f, PlayerPrefs.GetFloat("sensitivityFactor"));
    }

    [Fact]
    public void MagnetismPullsTowardTheTargetAhead()
    {
        var play = new Play();
        play.Run(Play.EnterEasy);
        Play.Target(new Vector3(1.3f, 1.6f, 15f), false);
        Play.Target(new Vector3(-6.3f, 1.6f, 13.6f), false);
        // The swipe is straight up, so any turn to the right comes from the pull toward the target
        // ahead, not the one far to the left.
        play.Run("touch 0 100");
        Assert.True(Play.View().x > 0.1f);

        // Looking up and to the right, a target straight above the view's centre pulls straight up.
        play = new Play();
        play.Run(Play.EnterEasy);
        Transform view = Engine.Find("Player").transform;
        view.localRotation = Quaternion.Euler(-30, 50, 0);
        Play.Target(view.position + view.forward * 15 + view.up * 2, false).transform.rotation = view.rotation;
        play.Run("touch 0 20");
        Assert.Equal(50f, Play.View().x, 2);
        Assert.True(Play.View().y > 30.8f);
    }

    [Fact]
    public void AShotsRecoilTurnsTheViewAfterwards()
    {
        var play = new Play();
        play.Run(Play.EnterEasy);
        Play.Target(new Vector3(0, 1.6f, 15f), false);
        play.Run("wait 0.1", "release");
        float pitch = Play.View().y;
        Play.Frames(30);
        Assert.True(Play.View().y - pitch > 1f);

        // Frames of 0.05 s, as on a phone at 20 fps, release the kick once and no more.
        play = new Play();
        play.Run(Play.EnterEasy);
        Play.Target(new Vector3(0, 1.6f, 15f), false);
        play.Run("wait 0.1", "release");
        pitch = Play.View().y;
        // At 60 frames a second, a time scale of 3 makes each frame 0.05 s of game time.
        Time.timeScale = 3;
        Play.Frames(30);
        Assert.InRange(Play.View().y - pitch, 2.4f, 2.6f);
    }

    [Fact]
    public void TheMouseTurnsTheViewAndItsClickFires()
    {
        var play = new Play();
        play.Run("press GameSettings SetInputType 0");
        play.Run(Play.EnterEasy);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        play.Run("mouse 1 0");
        // One unit of mouse movement turns the view by 2 degrees.
        Assert.Equal(2f, Play.View().x, 2);

        play.Run("wait 0.5");
        Transform view = Engine.Find("Player").transform;
        TargetParent target = Play.Target(view.position + view.forward * 15, false);
        int shots = 0;
        target.onTargetShot += (type, points, position, perfect) => shots++;
        play.Run("wait 0.1");
        // With the mouse, staying on a target does not fire; only the click does.
        Assert.Equal(0, shots);
        play.Run("click");
        Assert.Equal(1, shots);
    }

    [Fact]
    public void TurnsSoftenPastFortyDegreesOnlyTowardTheLimit()
    {
        var play = new Play();
        play.Run(Play.EnterEasy);
        play.Run("touch 810 0");
        Assert.Equal(50f, Play.View().x, 1);
        play.Run("touch 162 0");
        // The first swipe shows 16.2 px per degree, 810 px for 50; beyond that, 162 px turns only
        // 6 degrees instead of 10, while the swipe back gives the full 10.
        Assert.Equal(56f, Play.View().x, 1);
        play.Run("touch -162 0");
        Assert.Equal(46f, Play.View().x, 1);
    }

    [Fact]
    public void InTheMenuADragOverATargetTurnsSlower()
    {
        var play = new Play();
        play.Run("touch 100 0");
        float free = Play.View().x;
        play.Run("touch -100 -326");
        float before = Play.View().x;
        play.Run("touch 100 0");
        // The second swipe moves the view back and down over a menu target, where the same 100 px
        // turns only 0.8 as far.
        Assert.Equal(0.8f * free, Play.View().x - before, 2);
    }
}
