/*
 * Checks the sharing side: a G+ button that shows with the menu and hides off it, like and share
 * actions, and free cash paid for an install seen on resume. It also checks the install check.
 */
using UnityEngine;
using Xunit;

/// <summary>G+ button, sharing, free cash for installs and the install check.</summary>
public class SharingTests : GameTest
{
    [Fact]
    public void GPlusButtonShowsOnTheMenuAndHidesOffIt()
    {
        // The button is built for the store page, placed middle right, and refreshed on resume
        // while the menu shows.
        string log = ToMenu();
        Assert.Contains("G+ button: created for https://market.android.com/details?id=com.example.actiongame", log);
        Assert.Contains("G+ button: gravity MiddleRight", log);
        Assert.Contains("G+ button: position 2, 5", log);
        Assert.Contains("G+ button: refreshed", Run("pause", "resume"));

        // Once the menu is left the button is hidden and resume stops refreshing it; CharSel hides
        // it as well.
        Assert.Contains("G+ button: hidden", Run("MenuHandler.OnButtonClick Play"));
        Assert.DoesNotContain("refreshed", Run("pause", "resume"));
        Run("MenuHandler.OnButtonClick Back", "wait 3");
        Assert.Contains("G+ button: hidden", Run("load CharSel"));
    }

    [Fact]
    public void LikeAndSharesOpenWhatTheyShare()
    {
        Run("load LevelComplete");
        Assert.Contains("Open URL: https://www.facebook.com/examplegamestudio/", Run("LevelCompleteScript.LevelCompleteButtonAction Like"));
        Assert.Contains("Facebook share: Example Action Game | https://play.google.com/store/apps/details?id=com.example.actiongame",
            Run("LevelCompleteScript.LevelCompleteButtonAction Share"));
        // Share joins title and url with a bar, then puts the description after a tab.
        Assert.Contains("Facebook share: Title | url\tabout", Run("FacebookHandler.Share Title url about"));
        Assert.Contains("Native share: Example Action Game", Run("MyAdsManager.Call_ShareNative"));
    }

    [Fact]
    public void FreeCashPaysForARequestedInstallAndRetriesAFailedOne()
    {
        ToMenu();
        // Accepting opens the store for the current game and marks it Requested. On resume the
        // install pays 5000 and marks it Installed, and a second resume pays nothing.
        Assert.Contains("Dialog: Free Cash: Install this game", Run("MyAdsManager.Call_DownloadGameReward"));
        string game = AdsManager.Instance.DownloadGamesBundleIds[AdIDs.CurrentDownloadGame - 1];
        Assert.Contains("Open URL: market://details?id=" + game, Run("answer yes"));
        Assert.Equal("Requested", PlayerPrefs.GetString(game));
        Assert.Contains("Toast: Game Sucessfully installed, 5000 Coins are added", Run("install " + game, "pause", "resume"));
        Assert.Equal(5000, PlayerPrefs.GetInt("TotalScore"));
        Assert.Equal("Installed", PlayerPrefs.GetString(game));
        Assert.DoesNotContain("Toast", Run("pause", "resume"));

        // The next offer names another game. Resuming without the install shows a failure toast
        // and offers again, only once. Accepting the retry and installing brings the total to
        // 10000.
        Run("MyAdsManager.Call_DownloadGameReward", "answer yes");
        string next = AdsManager.Instance.DownloadGamesBundleIds[AdIDs.CurrentDownloadGame - 1];
        Assert.NotEqual(game, next);
        string log = Run("pause", "resume");
        Assert.Contains("Toast: Game instalation Failed", log);
        Assert.Contains("Dialog: Free Cash: The game was not installed", log);
        Assert.DoesNotContain("Toast", Run("pause", "resume"));
        Run("answer yes", "install " + next, "pause", "resume");
        Assert.Equal(10000, PlayerPrefs.GetInt("TotalScore"));

        // A third install reaches 15000, and FreeCash stays hidden even after the menu loads
        // again.
        Run("MyAdsManager.Call_DownloadGameReward", "answer yes");
        Run("install " + AdsManager.Instance.DownloadGamesBundleIds[AdIDs.CurrentDownloadGame - 1], "pause", "resume");
        Assert.Equal(15000, PlayerPrefs.GetInt("TotalScore"));
        Assert.False(Active("FreeCash"));
        Run("load MenuScene");
        Assert.False(Active("FreeCash"));
    }

    [Fact]
    public void InstallCheckFindsOnlyInstalledApps()
    {
        // IsAppInstalled follows the host's install command, and Is_Installed is true after the
        // positive check.
        Assert.False(AppInstallCheck.myScript.IsAppInstalled("com.example.racer"));
        Run("install com.example.racer");
        Assert.True(AppInstallCheck.myScript.IsAppInstalled("com.example.racer"));
        Assert.True(AppInstallCheck.myScript.Is_Installed);
    }
}
