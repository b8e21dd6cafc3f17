using UnityEngine;

/// <summary>
/// What to open once a sign-in asked for by a button has succeeded.
/// </summary>
public enum SignInEvent { None, ShowAchievements, ShowLeaderboard }

/// <summary>
/// Play Games sign-in, leaderboard and achievements through the Social API. The saved
/// PLAYER_AUTHENTICATED value is what the menu's Sign In / Sign Out label reads.
/// </summary>
public class PlayGameServicesHandler : MonoBehaviour
{
    public static PlayGameServicesHandler Instance;
    public string LeaderboardId;
    public string[] AchievementIds;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// A player who was signed in when the game last closed is signed in again.
    /// </summary>
    void Start()
    {
        if (PlayerPrefs.GetString(GameConstants.PLAYER_AUTHENTICATED) == "Success")
        {
            AuthenticateOrLogin(SignInEvent.None);
        }
    }

    public bool IsSignedIn()
    {
        return Social.localUser.authenticated;
    }

    public void AuthenticateOrLogin(SignInEvent onSignedIn)
    {
        Social.localUser.Authenticate(success =>
        {
            if (!success)
            {
                return;
            }
            PlayerPrefs.SetString(GameConstants.PLAYER_AUTHENTICATED, "Success");
            if (onSignedIn == SignInEvent.ShowAchievements)
            {
                ShowAcheivements();
            }
            else if (onSignedIn == SignInEvent.ShowLeaderboard)
            {
                ShowLeaderBoard(null);
            }
        });
    }

    /// <summary>
    /// The menu's sign-in button: signs out when signed in, else signs in.
    /// </summary>
    public void PlayGamesButtonClick()
    {
        if (IsSignedIn())
        {
            Social.localUser.SignOut();
            PlayerPrefs.SetString(GameConstants.PLAYER_AUTHENTICATED, "");
        }
        else
        {
            AuthenticateOrLogin(SignInEvent.None);
        }
    }

    public void ShowAcheivements()
    {
        if (IsSignedIn())
        {
            Social.ShowAchievementsUI();
        }
        else
        {
            AuthenticateOrLogin(SignInEvent.ShowAchievements);
        }
    }

    /// <summary>
    /// A null id shows all boards.
    /// </summary>
    public void ShowLeaderBoard(string id)
    {
        if (IsSignedIn())
        {
            Social.ShowLeaderboardUI(id);
        }
        else
        {
            AuthenticateOrLogin(SignInEvent.ShowLeaderboard);
        }
    }

    /// <summary>
    /// A null id reports to this game's leaderboard.
    /// </summary>
    public void PushScoreToLeaderBoard(long score, string id)
    {
        Social.ReportScore(score, id ?? LeaderboardId, success => { });
    }

    public void UnlockAchievement(int index)
    {
        Social.ReportProgress(AchievementIds[index], 100.0, success =>
        {
            if (success)
            {
                FirebaseAnalyticsHandler.AchievementUnlocked();
            }
        });
    }
}
