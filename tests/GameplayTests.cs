/*
 * Plays the GamePlay scene through the host's typed commands: Level sets ActivityPref and loads
 * GamePlay, Run sends wait, click, slide, enter and exit lines, and the asserts read script
 * fields, active objects found by name, prefs and the captured log. Waits count 0.02 s frames, so
 * the game time they add depends on timeScale, which pause and skip set to 0. The theories set
 * UnlockedActivityPref before the level loads to check the unlock rule from different starting
 * points.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameplayTests : Game
{
    [Fact]
    public void CountdownDropsStarsAtItsThresholdsStopsWhenPausedAndFailsOnce()
    {
        Level(1);
        var timer = GameManager.instance.GameTimer;
        // Counting only unpaused waits after the level opens: 24.5 s here, 30.5 s at 0:59, 40.5 s
        // once Star2 is gone, 89.5 s at 0:00 and 91.5 s at the LosePanel.
        Run("wait 24.5");
        Assert.Equal("1:05", timer.timerText.text);
        Assert.Equal(3, timer.TotalStars);
        // Pausing sets timeScale to 0, so the ten seconds of frames add no game time and the
        // display stays at 1:05.
        Run("click GameManager ActivityPause");
        Run("wait 10");
        Run("click GameManager Play");
        Assert.Equal("1:05", timer.timerText.text);
        Run("wait 6");
        Assert.Equal("0:59", timer.timerText.text);
        Assert.Null(Find("Star1"));
        Assert.NotNull(Find("Star2"));
        Assert.Equal(2, timer.TotalStars);
        Run("wait 10");
        Assert.Null(Find("Star2"));
        Assert.Equal(1, timer.TotalStars);
        Run("wait 49");
        Assert.Equal("0:00", timer.timerText.text);
        Assert.Null(Find("LosePanel"));
        Run("wait 2");
        Assert.NotNull(Find("LosePanel"));
        Assert.Equal(1, timer.TotalStars);
        // Printed counts whole log lines, so one line means the failure was reported once though
        // frames kept running past zero.
        Assert.Equal(1, Printed("LogScreen LevelFailed1"));
    }

    [Fact]
    public void EachRingEnteredHandsTheArrowToTheNextUntilTheLast()
    {
        Level(0);
        var arrow = GameManager.instance.arrow;
        var rings = Find("Rings").transform;
        // Enter finds only active rings, so each entry depends on the previous one having shown
        // the next ring.
        Run("enter Ring1");
        Assert.Null(Find("Ring1"));
        Assert.Same(Find("Ring2").transform, arrow.Target);
        Run("enter Ring2");
        Run("enter Ring3");
        // A further call after the last ring leaves all three inactive and the arrow on Ring3, the
        // last child.
        RingParticleManager.instance.IncrementActivityRing();
        Assert.Equal(0, Enumerable.Range(0, 3).Count(i => rings.GetChild(i).gameObject.activeSelf));
        Assert.Same(rings.GetChild(2), arrow.Target);
    }

    [Fact]
    public void LeavingTheParkingZoneDrainsTheSliderAndEnteringFillsItAgain()
    {
        Level(0);
        Run("enter Parking");
        Run("wait 1");
        var slider = Find("ParkingSlider").GetComponent<Slider>();
        Run("exit Parking");
        Run("wait 1.2");
        Assert.Equal(0, slider.value);
        Assert.False(slider.gameObject.activeSelf);
        Run("enter Parking");
        Run("wait 0.5");
        Assert.True(slider.gameObject.activeSelf);
        Assert.True(slider.value > 0);
    }

    [Fact]
    public void GameOverZoneFailsTheLevelAtOnce()
    {
        Level(0);
        // No wait follows: the panel shows within the trigger call itself.
        Run("enter GameOver");
        Assert.NotNull(Find("LosePanel"));
    }

    [Fact]
    public void PauseAndSkipFreezeTimeUntilPlayOrSkipNo()
    {
        Level(0);
        Run("click GameManager ActivityPause");
        Assert.Equal(0, Time.timeScale);
        Assert.NotNull(Find("PausePanel"));
        // ControlOff during the pause hides controls; Play brings Controls and CarControl back.
        Run("click Canvas ControlOff");
        Run("click GameManager Play");
        Assert.Equal(1, Time.timeScale);
        Assert.Null(Find("PausePanel"));
        Assert.NotNull(Find("Controls"));
        Assert.NotNull(Find("CarControl"));
        Run("click GameManager Skip");
        Assert.Equal(0, Time.timeScale);
        Assert.NotNull(Find("SkipPanel"));
        Assert.Null(Find("Controls"));
        Run("click GameManager SkipNo");
        Assert.Equal(1, Time.timeScale);
        Assert.Null(Find("SkipPanel"));
        Assert.NotNull(Find("CarControl"));
    }

    [Theory]
    [InlineData(0, 0, 1, 1)] // the highest unlocked level unlocks the next
    [InlineData(3, 5, 4, 5)] // an older level unlocks nothing
    [InlineData(9, 9, 9, 9)] // the last level stays
    public void SkipYesMovesToTheNextLevelAndUnlocksOnlyFromTheHighest(int level, int unlocked, int next, int unlockedAfter)
    {
        PlayerPrefsManager.UnlockedActivityPref = unlocked;
        Level(level);
        var before = GameManager.instance;
        Run("click GameManager Skip");
        // AddsCalling.watched is false, so Show_Rewarded_Ads runs no reward callback; the skip
        // still happens and the ad is asked for once.
        Run("click GameManager SkipYes");
        Assert.Equal(next, PlayerPrefsManager.ActivityPref);
        Assert.Equal(unlockedAfter, PlayerPrefsManager.UnlockedActivityPref);
        Assert.Equal(1, Printed("Show_Rewarded_Ads"));
        // 0.1 s is five frames; a new GameManager instance shows the scene was rebuilt.
        Run("wait 0.1");
        Assert.NotSame(before, GameManager.instance);
        Assert.NotNull(Find("Activity" + (next + 1)));
    }

    [Theory]
    [InlineData(2, 5, 3)] // an older level unlocks nothing
    [InlineData(9, 9, 9)] // the last level replays itself
    public void WinningUnlocksByTheRuleAndNextReloadsTheNextLevel(int level, int unlocked, int next)
    {
        PlayerPrefsManager.UnlockedActivityPref = unlocked;
        Level(level);
        var before = GameManager.instance;
        Run("click GameManager ActivityComplete");
        Assert.Equal(unlocked, PlayerPrefsManager.UnlockedActivityPref);
        Run("click GameManager Next");
        Run("wait 0.02");
        // One frame after Next the loading slider has already moved; the 0.1 s after completes the
        // reload.
        Assert.True(GameManager.instance.SliderLoading.value > 0);
        Run("wait 0.1");
        Assert.NotSame(before, GameManager.instance);
        Assert.Equal(next, PlayerPrefsManager.ActivityPref);
        Assert.NotNull(Find("Activity" + (next + 1)));
    }

    [Fact]
    public void DoubleXPaysTheStarsAgainThenRestartAndHomeLeave()
    {
        Level(0);
        // With watched set the reward callback runs, so DoubleX pays: the cash pref reaches 9, all
        // six WinStar objects show and the button hides.
        AddsCalling.watched = true;
        Run("click GameManager ActivityComplete");
        Run("click GameManager DoubleX");
        Assert.Equal(9, PlayerPrefsManager.CashPref);
        Assert.Equal(6, GameManager.instance.stars.Count(s => s.activeSelf));
        Assert.Null(Find("DoubleX"));
        Assert.Equal(1, Printed("Show_Rewarded_Ads"));
        var before = GameManager.instance;
        Run("click GameManager Restart");
        Run("wait 0.1");
        Assert.NotSame(before, GameManager.instance);
        Run("click GameManager Home");
        Run("wait 0.1");
        Assert.Equal("MainMenu", Engine.sceneName);
    }

    [Fact]
    public void WheelSliderEndsSelectTheirControllers()
    {
        Level(0);
        var buttons = Find("CarControl").GetComponent<RCC_MobileButtons>();
        // Values clamp to 0..1: 1 gives controller 2, 0.5 leaves it at 2, and 0 gives controller
        // 0.
        Run("slide WheelSlider 1");
        Run("click GameManager SetWheelController");
        Assert.Equal(2, buttons.controller);
        Run("slide WheelSlider 0.5");
        Run("click GameManager SetWheelController");
        Assert.Equal(2, buttons.controller);
        Run("slide WheelSlider 0");
        Run("click GameManager SetWheelController");
        Assert.Equal(0, buttons.controller);
    }

    [Fact]
    public void HookedCallsDoTheirPart()
    {
        Level(0);
        // Numeric arguments go to one-parameter methods, converted to the parameter's type; both
        // panels appear between 0.9 and 1.1 s later.
        Run("click GameManager ActivityFailed 1");
        Run("click GameManager ActivityComplete 1");
        Run("wait 0.9");
        Assert.Null(Find("LosePanel"));
        Assert.Null(Find("WinPanel"));
        Run("wait 0.2");
        Assert.NotNull(Find("LosePanel"));
        Assert.NotNull(Find("WinPanel"));
        // Particle is inactive, but a named argument also searches inactive objects.
        Run("click GameManager EndingParticalOn Particle");
        Assert.NotNull(Find("Particle"));
        // Level 0's Ring3 is inactive yet found as the argument; the player moves to its position,
        // (30, 0, 90).
        Run("click GameManager SetPlayerPositionAndRotation Ring3");
        Assert.Equal(Find("Rings").transform.GetChild(2).position, GameManager.instance.Player.transform.position);
        Run("click GameManager ControlOff");
        Assert.Null(Find("Controls"));
        Assert.Null(Find("CarControl"));
        // Canvas carries only PanelControl, so that script takes timeOfff and timeScale drops to
        // 0.
        Run("click Canvas timeOfff");
        Assert.Equal(0, Time.timeScale);
    }
}
