/*
 * Each test drives the game through host command strings and timed waits, then checks the scene
 * name, the printed output or the saved PlayerPrefs values, covering the splash ad, the page
 * interstitials, the discount counter, the rewarded videos and the more-games button.
 */
using UnityEngine;
using Xunit;

/// <summary>Splash house ad, page ads, discount counter, rewarded videos and more games.</summary>
public class AdsTests : GameTest
{
    [Fact]
    public void SplashShowsTheHouseAdAndItsButtonsLoadTheMenuAfterTheDelay()
    {
        Assert.Equal("blank 480x800", GameObject.Find("MenuAdBg").GetComponent<UnityEngine.UI.Image>().sprite.name);
        // After Close the ad hides at once, but the scene is still Splash after 0.9 seconds.
        Run("MenuAdHandler.Close", "wait 0.9");
        Assert.False(Active("MenuAd"));
        Assert.Equal("Splash", Engine.SceneName);
        // With 1.1 seconds gone in all, the menu has loaded, so the delay falls between 0.9 and
        // 1.1 seconds.
        Run("wait 0.2");
        Assert.Equal("MenuScene", Engine.SceneName);

        Restart();
        // Clicking the ad opens its store page and still moves on to the menu within 1.1 seconds.
        Assert.Contains("Open URL: market://details?id=com.example.housead", Run("MenuAdHandler.ClickOnAd", "wait 1.1"));
        Assert.Equal("MenuScene", Engine.SceneName);
    }

    [Fact]
    public void EachPageShowsItsInterstitial()
    {
        PlayerPrefs.SetInt("ClickedLevel", 4);
        Assert.Contains("interstitial for page Menu, level 4", ToMenu());
        Assert.Contains("interstitial for page InGame, level 4", Run("ExternalInterfaceHandler.OnAdsRelatedCalls GamePlay"));
        foreach (string scene in new[] { "LevelComplete", "LevelFail" })
        {
            // The result pages show their interstitial only between 1.7 and 1.8 seconds after the
            // load.
            Assert.DoesNotContain("interstitial", Run("load " + scene, "wait 1.7"));
            Assert.Contains("interstitial for page " + scene + ", level 4", Run("wait 0.1"));
        }
    }

    [Fact]
    public void TheDiscountCounterCountsAppStartsAndResetsAtItsLimit()
    {
        ToMenu();
        // Reloading the menu within one run leaves the counter at 1, so only app starts count.
        Run("load MenuScene", "wait 1");
        Assert.Equal(1, PlayerPrefs.GetInt("0"));
        Restart();
        ToMenu();
        Assert.Equal(2, PlayerPrefs.GetInt("0"));
        Restart();
        // The third start reaches the limit: it shows the popup and stores 0 in place of 3.
        Assert.Contains("Am Here IN Popup", ToMenu());
        Assert.Equal(0, PlayerPrefs.GetInt("0"));
    }

    [Fact]
    public void RewardedVideosPayCoinsAndCallTheWaitingScreenBack()
    {
        ToMenu();
        Run("MenuHandler.OnButtonClick Play", "wait 2", "MenuHandler.OnButtonClick WatchVideo");
        Assert.Equal(500, PlayerPrefs.GetInt("TotalScore"));
        Run("load LevelFail", "LevelFailScript.LevelFailButtonAction WatchVideo");
        Assert.Equal(1000, PlayerPrefs.GetInt("TotalScore"));
        Run("load LevelComplete", "LevelCompleteScript.LevelCompleteButtonAction WatchVideo", "ExternalInterfaceHandler.OnExternalCallFromGame RewardVideoAds");
        // The two LevelComplete actions raise the total from 1000 to 4000.
        Assert.Equal(1000 + 1500 + 500 + 1000, PlayerPrefs.GetInt("TotalScore"));

        eBUTTON_CALL_STATE answer = eBUTTON_CALL_STATE.None;
        // These two states are passed straight back to the callback that was given.
        ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.ResumeVideoAds, s => answer = s);
        Assert.Equal(eBUTTON_CALL_STATE.ResumeVideoAds, answer);
        ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CharacterUnlockVideoAds, s => answer = s);
        Assert.Equal(eBUTTON_CALL_STATE.CharacterUnlockVideoAds, answer);
    }

    [Fact]
    public void MoreGamesOpensTheFirstGameNotInstalledElseThePublisherPage()
    {
        ToMenu();
        Assert.Contains("Open URL: market://details?id=com.example.racer", Run("MenuHandler.OnButtonClick MG"));
        // Installing the first game moves the button on to the next game in the list.
        Assert.Contains("Open URL: market://details?id=com.example.puzzle", Run("install com.example.racer", "MenuHandler.OnButtonClick MG"));
        Run("install com.example.puzzle", "install com.example.shooter");
        // With all three games installed, the publisher's search page opens instead.
        Assert.Contains("Open URL: market://search?q=pub:Example Game Studio", Run("BtnAct_AdsRelated.Call_MoreGames"));
    }
}
