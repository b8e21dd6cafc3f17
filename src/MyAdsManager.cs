/*
 * Facade that game code calls for ads, sharing, Play Games, purchases and reward flows. Each call
 * is forwarded to the matching handler, and results go back through ExternalInterfaceHandler.
 * Awake publishes the instance as myScript, and FreeCashHandler writes its button into
 * Btn_FreeCash. The menu, in-game, level-complete and level-fail calls act only on Android. Rate
 * and share prompts are scheduled with Invoke and check their PlayerPrefs flags again when they
 * fire.
 */
using UnityEngine;

public class MyAdsManager : MonoBehaviour
{
    public static MyAdsManager myScript;
    [HideInInspector]
    public GameObject Btn_FreeCash;
    public static string _discountVisitsKey = "0";
    /// <summary>
    /// Static, so the discount visit is counted once per app run, not on every menu visit.
    /// </summary>
    public static bool _discountVisitCounted;

    void Awake()
    {
        myScript = this; 
    }

	void Start ()
    {
	}


    public void Call_AchShow()//achievements
    {
        PlayGameServicesHandler.Instance.ShowAcheivements();
    }

    public void Call_LbShow()//leaderBoard
    {
        PlayGameServicesHandler.Instance.ShowLeaderBoard(null); //pass null to display all boards we have
    }

    /// <summary>
    /// Both the int and long overloads push the score with a null second argument.
    /// </summary>
    public void Push_LB(int score)//leaderBoard
    {
        PlayGameServicesHandler.Instance.PushScoreToLeaderBoard(score,null);
        print("Score Push Here");
    }
    public void Push_LB(long score)//leaderBoard
    {
        PlayGameServicesHandler.Instance.PushScoreToLeaderBoard(score,null);
        print("Score Push Here");
    }

    public void AchievementUnlock(int ID)
    {
        PlayGameServicesHandler.Instance.UnlockAchievement(ID);
    }

   

    public void Call_FBLike()
    {
        Application.OpenURL("https://www.facebook.com/examplegamestudio/");
    }

    public void Call_FbShare()
    {
        FacebookHandler.Instance.Share();
    }

    public void Call_Authenticate()
    {
        PlayGameServicesHandler.Instance.PlayGamesButtonClick();
    }

    public void Call_ShareNative()
    {
        CaltaVoLibHandler.Instance.NativeShare(AdsManager.Instance.GameName, "");
    }

    /// <summary>
    /// Picks the first package in MoreGamesPackageIDs that is not installed. If all are installed,
    /// or the array is empty, CheckCount reaches the length and moreGamespub is used. For example,
    /// with ids A, B, C where A is installed and B is not: B is chosen and CheckCount ends at 1.
    /// </summary>
    public void Check_MoreGamesLink()
    {
        int CheckCount = 0;
        for (int i = 0; i < AdsManager.Instance.MoreGamesPackageIDs.Length; i++)
        {
            if (!CaltaVoLibHandler.Instance.IsGameInstalled(AdsManager.Instance.MoreGamesPackageIDs[i]))
            {
                AdsManager.Instance.moreGamesPackage = AdsManager.Instance.MoreGamesPackageIDs[i];
                print("Checking For MoreGame Link : " + AdsManager.Instance.MoreGamesPackageIDs[i]);
                // Leaving here keeps CheckCount below the length, so the fallback is skipped.
                break;
            }
            CheckCount += 1;
        }
        if (CheckCount >= AdsManager.Instance.MoreGamesPackageIDs.Length)
        {
            AdsManager.Instance.moreGamesPackage = AdsManager.Instance.moreGamespub;
        }
        AdsManager.Instance.ShowMoreGames();
    }

    public void Call_DownloadGameReward()
    {
        if (FreeCashHandler.myScript != null)
        {
            FreeCashHandler.myScript.Call_DownloadGame();
        }
    }

    public void DownGameForRewardsSuccess()
    {
        // The game side receives DownloadGame_FreeCash with an empty string.
        ExternalInterfaceHandler.Instance.OnReturn(
                    eBUTTON_CALL_STATE.DownloadGame_FreeCash,
                    "");
    }

    /// <summary>
    /// Entering the menu rescans the download-for-cash offer, counts a discount visit, then reports
    /// the Menu page and level to AdsManager.
    /// </summary>
    public void MenuAd(int CurrentLevel)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (FreeCashHandler.myScript != null)
            {
                FreeCashHandler.myScript.Check_DownloadGame();
            }
            Check_DiscountPopUp();
            if (AdsManager.Instance != null)
            {
                AdsManager.Instance.SetStatus(ReachedPage.Menu, CurrentLevel);
            }
        }
    }

    public void IngameAd(int CurrentLevel)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (AdsManager.Instance != null)
            {
                AdsManager.Instance.SetStatus(ReachedPage.InGame, CurrentLevel);
            }
        }
    }

    public void LevelCompAd(int CurrentLevel)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (AdsManager.Instance != null)
            {
                // Level complete and level fail report after their own AdsManager delays, while
                // the menu and in-game calls report at once.
                AdsManager.Instance.SetStatusWithDelay(ReachedPage.LevelComplete,
                                      AdsManager.Instance.levelCompleteAdDelay, CurrentLevel);
            }
        }
    }

    public void LevelFailAd(int CurrentLevel)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (AdsManager.Instance != null)
            {
                AdsManager.Instance.SetStatusWithDelay(ReachedPage.LevelFail,
                                   AdsManager.Instance.levelFailAdDelay, CurrentLevel);
            }
        }
    }

    public void Call_GPAuthenticate()
    {
        // Starts authentication only when not signed in, so repeated calls do nothing after
        // sign-in.
        if (!PlayGameServicesHandler.Instance.IsSignedIn())
        {
            PlayGameServicesHandler.Instance.AuthenticateOrLogin(SignInEvent.None);
        }
    }

    public void ShowGPlusBtn()
    {
        GPlusButtonHandler.Instance.Show();
    }

    public void HideGPlusBtn()
    {
        GPlusButtonHandler.Instance.Hide();
    }

    public void InAppPurchase(int _value)
    {
        Purchaser.Instance.BuyProductID(_value);
    }

    public void InAppPacks_Succes(eBUTTON_CALL_STATE CoinsState)
    {
        ExternalInterfaceHandler.Instance.OnReturn(
                           CoinsState,
                           "");
    }

    public void UnlockAll_Levels()
    {
        ExternalInterfaceHandler.Instance.OnReturn(
                          eBUTTON_CALL_STATE.UnlockAllLevels,
                          "");
    }
    /// <summary>
    /// Reports UnlockAllCharacter, the state this code pairs with upgrades.
    /// </summary>
    public void UnlockAll_Upgrades()
    {
        ExternalInterfaceHandler.Instance.OnReturn(
                          eBUTTON_CALL_STATE.UnlockAllCharacter,
                          "");
    }

    public void UnlockAll_UpgradesnLevels()
    {
        ExternalInterfaceHandler.Instance.OnReturn(
                          eBUTTON_CALL_STATE.UnlockAllLevels_Character,
                          "");
    }

    /// <summary>
    /// Schedules the rate popup after Delay seconds, only for levels listed in rateLevels and only
    /// while the Is_Rated key is absent.
    /// </summary>
    public void CheckRate(int CurrentLevel, float Delay)
    {
        if (!PlayerPrefs.HasKey(MyGamePrefs.Is_Rated))
        {
            if (AdsManager.Instance.rateLevels.Contains(CurrentLevel))
            {
                // Invoke takes the method name as a string, so renaming CallRateAfterDelay breaks
                // this call without a compile error.
                Invoke("CallRateAfterDelay", Delay);
            }
        }
    }

    /// <summary>
    /// Same scheme as CheckRate, but driven by shareLevels and the Is_Shared key.
    /// </summary>
    public void CheckShare(int CurrentLevel, float Delay)
    {
        if (!PlayerPrefs.HasKey(MyGamePrefs.Is_Shared))
        {
            if (AdsManager.Instance.shareLevels.Contains(CurrentLevel))
            {
                Invoke("CallShareAfterDelay", Delay);
            }
        }
    }

    private void CallRateAfterDelay()
    {
        // Checked again when the delay ends, so rating in the meantime cancels the popup.
        if (!PlayerPrefs.HasKey(MyGamePrefs.Is_Rated))
        {
            print("RATE ::::");
            NativePopUp.myScript.Show_Rate1();
        }
    }

    private void CallShareAfterDelay()
    {
        // The Is_Shared key is checked again after the delay, as in the rate flow.
        if (!PlayerPrefs.HasKey(MyGamePrefs.Is_Shared))
        {
            NativePopUp.myScript.Show_Share();
        }
    }

    public void ShowPromoPopup(string Description)
    {
    }

    public void ShowToast(string message)
    {
        AdsManager.Instance.ShowToast(message);
    }

    //--------------Achievements

    public void CheckAch_Unlock()
    {
        // Runs only once an AchievementUnlockHandler has registered itself.
        if (AchievementUnlockHandler.myScript != null)
        {
            AchievementUnlockHandler.myScript.Check_AchievementUnlock();
        }
    }

    //--------------Coins Handler

    public void Add_Coins(int _coins)
    {
        // GetInt returns 0 for a missing key, so the first call stores _coins itself. A negative
        // value subtracts.
        PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") + _coins);
    }

    //--------------RewardVideo

    public void ShowRewardedVideoAds(RewardType _videotype)
    {
        AdsManager.Instance.ShowRewardedVideo(_videotype);
    }

    public void VideoSucces_WatchandEarn()
    {
        // Each VideoSucces_ method reports one fixed RewardType to ExternalInterfaceHandler.
        ExternalInterfaceHandler.Instance.OnVideoAdsViewSuccess(RewardType.Coins);
    }

    public void VideoSucces_UpgradeUnlock()
    {
        ExternalInterfaceHandler.Instance.OnVideoAdsViewSuccess(RewardType.Unlock);
    }

    public void VideoSucces_ResumeGame()
    {
        ExternalInterfaceHandler.Instance.OnVideoAdsViewSuccess(RewardType.WatchToResume);
    }

    public void VideoSucces_DoubleReward()
    {
        ExternalInterfaceHandler.Instance.OnVideoAdsViewSuccess(RewardType.DoubleReward);
    }

    //--------------Discount PopUp

    public void Check_DiscountPopUp()
    {
        // Counts at most one menu visit per run. When the stored count reaches DPopupNeedAt while
        // Is_DPopUpNeed is "true", the counter restarts at 0. For example, with DPopupNeedAt "3",
        // visits 1 and 2 accumulate and visit 3 resets to 0. int.Parse runs only when the flag is
        // "true".
        if (!_discountVisitCounted)
        {
            // _discountVisitsKey is used as the PlayerPrefs key for a visit counter that persists
            // across sessions.
            if (!PlayerPrefs.HasKey(_discountVisitsKey))
            {
                PlayerPrefs.SetInt(_discountVisitsKey, 0);
            }
            PlayerPrefs.SetInt(_discountVisitsKey, PlayerPrefs.GetInt(_discountVisitsKey) + 1);
            if (AdsManager.Instance.Is_DPopUpNeed == "true"
                && PlayerPrefs.GetInt(_discountVisitsKey) >= int.Parse(AdsManager.Instance.DPopupNeedAt))
            {
                PlayerPrefs.SetInt(_discountVisitsKey, 0);
                print("Am Here IN Popup");
            }
            _discountVisitCounted = true;
        }
    }
}
