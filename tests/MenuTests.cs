/*
 * Drives the menu scenes with text commands such as click and wait. It then checks scene names,
 * the music clip, the on-screen cash text, player-pref values and printed requests. Each test
 * opens a scene, acts on it and asserts the result. Many checks come only after a wait, because
 * scene switches and rewards land after a delay.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Game
{
    /// <summary>
    /// Reads the name of the clip on the SoundManager's AudioSource, which tells the tests which
    /// scene's music is playing.
    /// </summary>
    static string Music() => Find("SoundManager").GetComponent<AudioSource>().clip.name;

    [Fact]
    public void MainMenuOpensWithItsMusicTimeAndCash()
    {
        // Time scale is set to zero first, so the later check proves that opening the main menu
        // resets it to one.
        Time.timeScale = 0;
        Open("MainMenu");
        Assert.Equal("MainMenuMusic", Music());
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("3", Find("Cash").GetComponent<TextMeshProUGUI>().text);
    }

    [Fact]
    public void PlayShowsLoadingAsksForAnAdAndOpensCharacterSelection()
    {
        Open("MainMenu");
        Run("click MainMenu LoadPlay");
        Assert.NotNull(Find("Loading"));
        // The ad request is expected right after the click, before any time passes.
        Assert.Equal(1, Printed("Show_Ads"));
        Run("wait 0.1");
        Assert.Equal("CharacterSelection", Engine.sceneName);
    }

    [Fact]
    public void MoreCashPaysOneAfterASecondWithARewardedAd()
    {
        Open("MainMenu");
        // With watched set before the click, the rewarded ad is expected to pay out.
        AddsCalling.watched = true;
        Run("click MainMenu MoreCash");
        Assert.Equal(1, Printed("Show_Rewarded_Ads"));
        // After 0.9 seconds the pref still holds 3, so the payout has not landed yet. At 1.1
        // seconds the cash text shows 4.
        Run("wait 0.9");
        Assert.Equal(3, PlayerPrefsManager.CashPref);
        Run("wait 0.2");
        Assert.Equal("4", Find("Cash").GetComponent<TextMeshProUGUI>().text);
    }

    [Fact]
    public void LinksOpenTheirAddressesAndRateUsAsksForARating()
    {
        Open("MainMenu");
        Run("click MainMenu Moregame");
        Run("click MainMenu privacyPolicy");
        Run("click MainMenu RateUs");
        // Each link click is expected to print exactly one OpenURL line.
        Assert.Equal(1, Printed("OpenURL https://play.google.com/store/apps/developer?id=Example+Studio"));
        Assert.Equal(1, Printed("OpenURL https://privacy-policy.example/"));
        Assert.Equal(1, Printed("Show_Rating"));
    }

    [Fact]
    public void ExitAsksThenNoReloadsTheMenuAndYesQuits()
    {
        Open("MainMenu");
        var menu = Find("MainMenu");
        Run("click MainMenu Exit");
        Assert.NotNull(Find("ExitPanel"));
        Run("click MainMenu NO");
        Run("wait 0.02");
        // The menu object found after NO is a different instance, which shows the scene was
        // reloaded rather than the panel merely hidden.
        Assert.NotSame(menu, Find("MainMenu"));
        Assert.Null(Find("ExitPanel"));
        // YES is clicked on the reloaded menu, and Engine.quit records the quit.
        Run("click MainMenu YES");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void CharacterSelectionPlaysItsMusicAndLeadsOn()
    {
        Open("CharacterSelection");
        Assert.Equal("CharacterSelectionMusic", Music());
        Run("click CharacterSelection LoadLevelSelect");
        Run("wait 0.02");
        Assert.Equal("LevelSelection", Engine.sceneName);
        // The scene is reopened so the second button starts from character selection and not from
        // level selection.
        Open("CharacterSelection");
        Run("click CharacterSelection Loadplaygame");
        Run("wait 0.02");
        Assert.Equal("GamePlay", Engine.sceneName);
    }

    [Fact]
    public void LevelSelectionOpensUnlockedLevelsAndPlaysThePickedOne()
    {
        PlayerPrefsManager.UnlockedActivityPref = 2;
        Open("LevelSelection");
        for (int i = 0; i < 10; i++)
        {
            // With UnlockedActivityPref at 2, levels 0 to 2 are clickable and levels 3 to 9 show
            // the image on their first child. For example, Level3 is not interactable and its
            // image is enabled.
            Assert.Equal(i <= 2, Find("Level" + i).GetComponent<Button>().interactable);
            Assert.Equal(i > 2, Find("Level" + i).transform.GetChild(0).GetComponent<Image>().enabled);
        }
        Run("click Level3 PlayLvl 3");
        // Clicking the locked Level3 must not start loading.
        Assert.Null(Find("Loading"));
        Run("click Level2 PlayLvl 2");
        Assert.Equal(2, PlayerPrefsManager.ActivityPref);
        Assert.Equal(1, Printed("Show_Ads"));
        // Picking level 2 stores 2 in ActivityPref but logs screen 3, one more than the index.
        Assert.Equal(1, Printed("LogScreen 3"));
        Run("wait 0.02");
        // By 0.02 seconds the loading slider has moved past zero, and by 0.12 seconds the scene
        // has switched.
        Assert.True(Find("LoadingSlider").GetComponent<Slider>().value > 0);
        Run("wait 0.1");
        Assert.Equal("GamePlay", Engine.sceneName);
    }

    [Fact]
    public void LevelSelectionBackReturnsToTheMainMenu()
    {
        Open("LevelSelection");
        Run("click LevelSelection Back");
        Run("wait 0.1");
        Assert.Equal("MainMenu", Engine.sceneName);
    }

    [Fact]
    public void UiConntlorRestartReloadsTheOpenSceneAndHomeOpensTheMenu()
    {
        Open("CharacterSelection");
        var before = Find("CharacterSelection");
        Run("click CharacterSelection Restart");
        Run("wait 0.02");
        // Restart counts as a reload because the CharacterSelection object is now a new instance.
        Assert.NotSame(before, Find("CharacterSelection"));
        Run("click CharacterSelection Home");
        Run("wait 0.02");
        Assert.Equal("MainMenu", Engine.sceneName);
    }
}
