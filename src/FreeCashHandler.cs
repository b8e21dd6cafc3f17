/*
 * Runs a download-a-game-for-coins offer. AdsManager supplies bundle ids, a target count and a
 * reward, and each id's state string ("Null", "Requested", "Installed") is kept in PlayerPrefs
 * under the id itself. AdIDs.CurrentDownloadGame is a 1-based cursor into that list, advanced past
 * games marked installed and wrapping to 1. Call_DownloadGame opens the popup and sets
 * Is_OpendForReward; when the app resumes, the current game is checked and the reward goes through
 * MyAdsManager. The free-cash button is hidden once the installed count reaches the target.
 */
using UnityEngine;

public class FreeCashHandler : MonoBehaviour
{
    public static FreeCashHandler myScript;
    /// <summary>
    /// Master switch: when false, Check_DownloadGame and Call_DownloadGame do nothing.
    /// </summary>
    public bool Is_FreeCashNeed;
    [HideInInspector]
    public int DownloadGameReward = 5000;
    [HideInInspector]
    public bool Is_OpendForReward;
    [HideInInspector]
    public int DounloadedGamesCount;
    public static string[] DownloadRequest;

    void Awake()
    {
        myScript = this;
        // This script sits on the menu's free-cash button, which it hides.
        MyAdsManager.myScript.Btn_FreeCash = gameObject;
        DounloadedGamesCount = 0;
    }

    /// <summary>
    /// The steps run in a fixed order. First the scan settles the count and the stored states, then
    /// the cursor moves past installed games, then the game at the cursor is checked for a pending
    /// request.
    /// </summary>
    public void Check_DownloadGame()
    {
        DownloadGameReward = int.Parse(AdsManager.Instance.DownLoadGameReward);
        if (Is_FreeCashNeed)
        {
            Check_InitGamesDownload();
            CheckForCurrentGame();
            Check_RequestedGamesDownload();
        }
    }

    public void Call_DownloadGame()
    {
        if (Is_FreeCashNeed)
        {
            // A cursor beyond the configured count means no game is left to offer, so the button
            // is hidden instead of the popup. For example, with count "3" and cursor 4, the button
            // is hidden.
            if (AdIDs.CurrentDownloadGame > int.Parse(AdsManager.Instance.DownloadGamesCount))
            {
                HideFreeCashBtn();
                return;
            }
            // Moves the cursor to the next game not marked installed before the popup is shown.
            CheckForCurrentGame();
            Is_OpendForReward = true;
            NativePopUp.myScript.Show_DownloadGame();
        }
    }

    /// <summary>
    /// Unity calls this with false when the app regains focus, such as after the player comes back
    /// from another app. That is when a reward is looked for.
    /// </summary>
    private void OnApplicationPause(bool IsPaused)
    {
        if (!IsPaused)
        {
            Give_DownloadGameReward();
        }
    }

    private void Give_DownloadGameReward()
    {
        if (Is_OpendForReward)
        {
            Check_CurrentRequestedGamesDownload();
        }
    }

    /// <summary>
    /// Walks the first DownloadGamesCount ids, so the id array must be at least that long. An
    /// unseen id is stored as "Null" and raised to "Installed" if present. An "Installed" id is
    /// rechecked and set back to "Null" if removed. Other states, such as "Requested", are left
    /// alone. For example, with count 2, A present and B unseen and absent: count becomes 1, A is
    /// "Installed" and B is "Null".
    /// </summary>
    void Check_InitGamesDownload()
    {
        for (int i = 0; i < int.Parse(AdsManager.Instance.DownloadGamesCount); i++)
        {
            if (!PlayerPrefs.HasKey(AdsManager.Instance.DownloadGamesBundleIds[i]))
            {
                PlayerPrefs.SetString(AdsManager.Instance.DownloadGamesBundleIds[i], "Null");
                // The result is read from Is_Installed on the next line rather than from the
                // return value.
                AppInstallCheck.myScript.IsAppInstalled(AdsManager.Instance.DownloadGamesBundleIds[i]);
                if (AppInstallCheck.myScript.Is_Installed)
                {
                    DounloadedGamesCount += 1;
                    PlayerPrefs.SetString(AdsManager.Instance.DownloadGamesBundleIds[i], "Installed");
                }
            }
            else if (PlayerPrefs.GetString(AdsManager.Instance.DownloadGamesBundleIds[i]) == "Installed")
            {
                AppInstallCheck.myScript.IsAppInstalled(AdsManager.Instance.DownloadGamesBundleIds[i]);
                if (AppInstallCheck.myScript.Is_Installed)
                {
                    DounloadedGamesCount += 1;
                    PlayerPrefs.SetString(AdsManager.Instance.DownloadGamesBundleIds[i], "Installed");
                }
                else
                {
                    PlayerPrefs.SetString(AdsManager.Instance.DownloadGamesBundleIds[i], "Null");
                }
            }

            // Checked inside the loop, so the button is hidden as soon as the target is reached
            // mid-scan.
            if (DounloadedGamesCount >= int.Parse(AdsManager.Instance.DownloadGamesCount))
            {
                HideFreeCashBtn();
            }
        }
    }

    /// <summary>
    /// Pays for an install begun earlier. The game at the cursor (1-based, hence the - 1) must be
    /// present and still stored as "Requested". Marking it "Installed" afterwards stops it from
    /// being paid again.
    /// </summary>
    void Check_RequestedGamesDownload()
    {
        if (AdsManager.Instance.DownloadGamesBundleIds.Length > 0 
            && DounloadedGamesCount < int.Parse(AdsManager.Instance.DownloadGamesCount))
        {
            AppInstallCheck.myScript.IsAppInstalled(AdsManager.Instance.DownloadGamesBundleIds[AdIDs.CurrentDownloadGame - 1]);
            if (AppInstallCheck.myScript.Is_Installed 
                && PlayerPrefs.GetString(AdsManager.Instance.DownloadGamesBundleIds[AdIDs.CurrentDownloadGame - 1])
                == "Requested")
            {
                Add_FreeCash();
                DounloadedGamesCount += 1;
                AdsManager.Instance.ShowToast("Game Sucessfully installed, " + DownloadGameReward + " Coins are added");
                PlayerPrefs.SetString(AdsManager.Instance.DownloadGamesBundleIds[AdIDs.CurrentDownloadGame - 1], "Installed");
            }
        }
    }

    /// <summary>
    /// The resume path after the popup. If the cursor's game is installed, it pays once, marks the
    /// game and moves the cursor on. Otherwise it shows a failure toast and the retry popup, and
    /// clears the flag so later resumes do not report again.
    /// </summary>
    void Check_CurrentRequestedGamesDownload()
    {
        if (AdsManager.Instance.DownloadGamesBundleIds.Length > 0
            && DounloadedGamesCount < int.Parse(AdsManager.Instance.DownloadGamesCount))
        {
            AppInstallCheck.myScript.IsAppInstalled(AdsManager.Instance.DownloadGamesBundleIds[AdIDs.CurrentDownloadGame - 1]);
            if (AppInstallCheck.myScript.Is_Installed)
            {
                if (Is_OpendForReward)
                {
                    Add_FreeCash();
                    DounloadedGamesCount += 1;
                    Is_OpendForReward = false;
                    AdsManager.Instance.ShowToast("Game Sucessfully installed, " + DownloadGameReward + " Coins are added");
                    PlayerPrefs.SetString(AdsManager.Instance.DownloadGamesBundleIds[AdIDs.CurrentDownloadGame - 1], "Installed");
                }
                CheckForCurrentGame();
            }
            else
            {
                AdsManager.Instance.ShowToast("Game instalation Failed, Please try again");
                NativePopUp.myScript.Show_DownloadGameRetry();
                Is_OpendForReward = false;
            }
        }
    }

    /// <summary>
    /// Advances the 1-based cursor, wrapping from DownloadGamesCount back to 1, and recurses while
    /// the game it lands on is marked "Installed". For example, with count 3, cursor 2, game 3
    /// installed and game 1 not: the cursor goes to 3, then wraps to 1 and stops. Once the count
    /// reaches the target, the button is hidden instead.
    /// </summary>
    private void CheckForCurrentGame()
    {
        if (DounloadedGamesCount < int.Parse(AdsManager.Instance.DownloadGamesCount))
        {
            if (AdIDs.CurrentDownloadGame < int.Parse(AdsManager.Instance.DownloadGamesCount))
            {
                AdIDs.CurrentDownloadGame += 1;
                if (PlayerPrefs.GetString(AdsManager.Instance.DownloadGamesBundleIds[AdIDs.CurrentDownloadGame - 1])
                    == "Installed")
                {
                    CheckForCurrentGame();
                }
            }
            else
            {
                AdIDs.CurrentDownloadGame = 1;
                if (PlayerPrefs.GetString(AdsManager.Instance.DownloadGamesBundleIds[AdIDs.CurrentDownloadGame - 1])
                   == "Installed")
                {
                    CheckForCurrentGame();
                }
            }
        }
        else
        {
            HideFreeCashBtn();
        }
    }

    private void CheckForCurrentRequestGame()
    {
        if (DounloadedGamesCount < int.Parse(AdsManager.Instance.DownloadGamesCount))
        {
            if (AdIDs.CurrentDownloadGame < int.Parse(AdsManager.Instance.DownloadGamesCount))
            {
                AdIDs.CurrentDownloadGame += 1;
                if (PlayerPrefs.GetString(AdsManager.Instance.DownloadGamesBundleIds[AdIDs.CurrentDownloadGame - 1])
                    == "Installed")
                {
                    CheckForCurrentRequestGame();
                }
            }
            else
            {
                AdIDs.CurrentDownloadGame = 1;
                if (PlayerPrefs.GetString(AdsManager.Instance.DownloadGamesBundleIds[AdIDs.CurrentDownloadGame - 1])
                   == "Installed")
                {
                    CheckForCurrentRequestGame();
                }
            }
        }
        else
        {
            HideFreeCashBtn();
        }
    }

    /// <summary>
    /// The coins themselves are handed out by MyAdsManager, which reports DownloadGame_FreeCash to
    /// the game.
    /// </summary>
    private void Add_FreeCash()
    {
        MyAdsManager.myScript.DownGameForRewardsSuccess();
    }

    /// <summary>
    /// Awake stored this script's own object as Btn_FreeCash, so hiding deactivates this object.
    /// </summary>
    private void HideFreeCashBtn()
    {
        MyAdsManager.myScript.Btn_FreeCash.SetActive(false);
    }

    
}
