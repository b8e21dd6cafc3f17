/*
 * Checks what the game prints for Play Games and analytics: sign-in state flipped by the menu
 * button, score and achievement reports after a win, and analytics events at start and on demand.
 */
using UnityEngine;
using Xunit;

/// <summary>Play Games sign-in, leaderboard, achievements and analytics.</summary>
public class PlayGamesTests : GameTest
{
    [Fact]
    public void SignInButtonTogglesAndTheLabelFollowsOnTheNextMenuStart()
    {
        Assert.Contains("Play Games: signed in", ToMenu());
        Assert.Equal("Sign Out", TextOf("SignInText"));
        // Signing out empties the PlayerAuthenticated key, and the label is read again only after
        // MenuScene has started anew.
        Assert.Contains("Play Games: signed out", Run("MenuHandler.OnButtonClick SignIn"));
        Assert.Equal("", PlayerPrefs.GetString("PlayerAuthenticated"));
        Run("load MenuScene", "wait 3");
        Assert.Equal("Sign In", TextOf("SignInText"));

        // Asking for achievements or the leaderboard while signed out brings a new sign-in into
        // the same log.
        string log = Run("MenuHandler.OnButtonClick Ach", "MenuHandler.OnButtonClick LB");
        Assert.Contains("Play Games: signed in", log);
        Assert.Contains("Play Games: achievements UI", log);
        Assert.Contains("Play Games: leaderboard UI (all boards)", log);
        Assert.Contains("Play Games: signed in", Restart());
    }

    [Fact]
    public void WinsSubmitTheTotalAndUnlockEachReachedAchievementOnce()
    {
        ToMenu();
        PlayerPrefs.SetInt("TotalScore", 9000);
        PlayerPrefs.SetInt("UnLockedLevels", 4);
        PlayerPrefs.SetInt("ClickedLevel", 4);
        // 9000 saved cash plus 7000 for winning the newest level 4 gives the reported 16000; the
        // two achievements reached each add one unlock_achievement event.
        string log = Run("load LevelComplete", "wait 1.1");
        Assert.Contains("Play Games: reported score 16000 to leaderboard_total_cash", log);
        Assert.Contains("reported achievement achievement_rich at 100%", log);
        Assert.Contains("reported achievement achievement_5_levels at 100%", log);
        Assert.Equal(2, log.Split("Analytics: event unlock_achievement").Length - 1);

        // Level 4 is now a replay, so it pays 1500 (16000 to 17500), and neither achievement is
        // reported again.
        log = Run("load LevelComplete", "wait 1.1");
        Assert.Contains("reported score 17500", log);
        Assert.DoesNotContain("reported achievement", log);
    }

    [Fact]
    public void AnalyticsLogsTheStartAndTheGamesEvents()
    {
        // Restart's output holds the start-up lines; with two arguments, a number becomes the
        // value under player_status and a pack name the key under store_inapp.
        string log = Restart() + Run("FirebaseAnalyticsHandler.TrackEvent level_start", "FirebaseAnalyticsHandler.TrackEvent 5 failed",
            "FirebaseAnalyticsHandler.TrackEvent coin_pack_1 purchased");
        Assert.Contains("Analytics: collection on", log);
        Assert.Contains("Analytics: user property sign_up_method = Google", log);
        Assert.Contains("Analytics: event login", log);
        Assert.Contains("Analytics: event level_start", log);
        Assert.Contains("Analytics: event player_status (failed = 5)", log);
        Assert.Contains("Analytics: event store_inapp (coin_pack_1 = purchased)", log);
    }
}
