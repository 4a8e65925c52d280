/*
 * Checks how play begins: the splash's timed switch to the main menu, the setup done when a level
 * starts, and the win after parking. Tests advance time with wait commands and read results from
 * the scene, player prefs and GameManager.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests : Game
{
    [Fact]
    public void SplashOpensTheMainMenuAfterFiveSeconds()
    {
        // Checking at 4.9 and 5.1 seconds brackets the five-second switch.
        Run("wait 4.9");
        Assert.Equal("Splash", Engine.sceneName);
        Run("wait 0.2");
        Assert.Equal("MainMenu", Engine.sceneName);
    }

    [Fact]
    public void StartingALevelSetsUpTheChosenCarItsSkyActivityAndArrow()
    {
        PlayerPrefsManager.CharacterPref = 1;
        // Level index 3 with CharacterPref 1 gives Car2, Sky4 and Activity4, each name one above
        // the number set.
        Level(3);
        Run("wait 0.04");
        var car = Find("Car2");
        Assert.Null(Find("Car1"));
        Assert.Same(car.transform, Find("Camera").GetComponent<RCC_Camera>().playerCar);
        Assert.Equal("Sky4", RenderSettings.skybox.name);
        Assert.NotNull(Find("Activity4"));
        Assert.Equal(Find("Start").transform.position, car.transform.position);
        var arrow = car.GetComponentInChildren<ArrowController>();
        var ring = Find("Ring1").transform;
        Assert.Same(ring, arrow.Target);
        // The arrow's rotation equals LookRotation of the vector from the arrow to Ring1.
        Assert.Equal(Quaternion.LookRotation(ring.position - arrow.transform.position), arrow.transform.rotation);
    }

    [Fact]
    public void ParkingFillsTheSliderAndWinsTheLevel()
    {
        Level(0);
        Run("enter Parking");
        // The win panel appears between 2.4 and 2.6 seconds of parking.
        Run("wait 2.4");
        Assert.Null(Find("WinPanel"));
        Run("wait 0.2");
        Assert.NotNull(Find("WinPanel"));
        // Winning level 0 leaves cash at 6 and unlocks level 1.
        Assert.Equal(6, PlayerPrefsManager.CashPref);
        Assert.Equal(1, PlayerPrefsManager.UnlockedActivityPref);
        Assert.Equal(3, GameManager.instance.stars.Count(s => s.activeSelf));
        Assert.False(GameManager.instance.GameTimer.enabled);
        // Time scale ends at 0.0001 rather than zero, with the timer disabled.
        Assert.Equal(0.0001f, Time.timeScale);
    }
}
