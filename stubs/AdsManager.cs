// Stand-in for the ads SDK's AdsManager and its remote settings, an ad service that is not rebuilt:
// ads are printed, a rewarded video is always watched to the end and reported back to MyAdsManager,
// and the settings are set by the host's scenes as inspector values.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public enum ReachedPage { Menu, InGame, LevelComplete, LevelFail }

public class ProductID
{
    public string id;
}

public class AdsManager : MonoBehaviour
{
    public static AdsManager Instance;

    public string GameName, shareUrl, menuAdMarketUrl, moreGamespub, moreGamesPackage;
    public string[] MoreGamesPackageIDs, DownloadGamesBundleIds;
    public ProductID[] productIds;
    public List<int> rateLevels, shareLevels;
    public string Is_DPopUpNeed, DPopupNeedAt, DownLoadGameReward, DownloadGamesCount;
    public float nextSceneLoadingDelay, levelCompleteAdDelay, levelFailAdDelay;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>Shows the menu house ad, a blank placeholder, where the scene has one.</summary>
    void Start()
    {
        if (MenuAdHandler.Instance)
        {
            MenuAdHandler.Instance.Enable(new Texture2D(480, 800));
            Debug.Log("Ad: menu house ad shown");
        }
    }

    public void SetStatus(ReachedPage page, int level)
    {
        Debug.Log("Ad: interstitial for page " + page + ", level " + level);
    }

    public void SetStatusWithDelay(ReachedPage page, float delay, int level)
    {
        StartCoroutine(SetStatusAfter(page, delay, level));
    }

    IEnumerator SetStatusAfter(ReachedPage page, float delay, int level)
    {
        yield return new WaitForSeconds(delay);
        SetStatus(page, level);
    }

    public void ShowRewardedVideo(RewardType type)
    {
        Debug.Log("Ad: rewarded video (" + type + ") watched");
        if (type == RewardType.Coins) MyAdsManager.myScript.VideoSucces_WatchandEarn();
        else if (type == RewardType.DoubleReward) MyAdsManager.myScript.VideoSucces_DoubleReward();
        else if (type == RewardType.WatchToResume) MyAdsManager.myScript.VideoSucces_ResumeGame();
        else MyAdsManager.myScript.VideoSucces_UpgradeUnlock();
    }

    public void ShowMoreGames()
    {
        Application.OpenURL(moreGamesPackage == moreGamespub ? "market://search?q=pub:" + moreGamespub : "market://details?id=" + moreGamesPackage);
    }

    public void ShowToast(string text)
    {
        Debug.Log("Toast: " + text);
    }

    public IEnumerator LoadNextLevel(float delay)
    {
        yield return new WaitForSeconds(delay);
        SceneManager.LoadScene("MenuScene");
    }
}
