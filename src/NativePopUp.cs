/*
 * Each public method opens one yes/no dialog through NativeDialog and passes the action to run on
 * yes, saving a PlayerPrefs flag where one is needed. Awake puts the instance in myScript, so
 * callers can reach it only after the Managers object has woken. The two free-cash dialogs share
 * RequestDownload, and the unlock dialogs pass their request to ExternalInterfaceHandler.
 */
using UnityEngine;

/// <summary>
/// Native yes/no dialogs. Each "yes" does the matching action; "no" does nothing.
/// </summary>
public class NativePopUp : MonoBehaviour
{
    public static NativePopUp myScript;
    const string StoreUrl = "market://details?id=";

    void Awake()
    {
        myScript = this;
    }

    public void Show_Rate1()
    {
        NativeDialog.Show("Rate Us", "Enjoying " + Application.productName + "? Please rate it.", () =>
        {
            PlayerPrefs.SetInt(MyGamePrefs.Is_Rated, 1);
            Application.OpenURL(StoreUrl + Application.bundleIdentifier);
        });
    }

    public void Show_Share()
    {
        NativeDialog.Show("Share", "Share " + Application.productName + " with your friends?", () =>
        {
            PlayerPrefs.SetInt(MyGamePrefs.Is_Shared, 1);
            FacebookHandler.Instance.Share();
        });
    }

    public void Show_DownloadGame()
    {
        NativeDialog.Show("Free Cash", "Install this game and get " + FreeCashHandler.myScript.DownloadGameReward + " coins?", RequestDownload);
    }

    public void Show_DownloadGameRetry()
    {
        NativeDialog.Show("Free Cash", "The game was not installed. Try again?", () =>
        {
            // The retry sets FreeCashHandler's Is_OpendForReward before making the same request as
            // the first dialog.
            FreeCashHandler.myScript.Is_OpendForReward = true;
            RequestDownload();
        });
    }

    public void UnLockAllLevels()
    {
        NativeDialog.Show("Unlock All Levels", "Unlock all levels now?", () =>
            ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.UnlockAllLevels));
    }

    public void UnLockAllGuns()
    {
        NativeDialog.Show("Unlock All Characters", "Unlock all characters now?", () =>
            ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.UnlockAllCharacter));
    }

    /// <summary>
    /// Marks the current download game as requested, the state FreeCashHandler pays on, and opens
    /// its store page.
    /// </summary>
    void RequestDownload()
    {
        // CurrentDownloadGame is 1-based, so slot 1 reads index 0; a slot past the array's length
        // throws.
        string bundleId = AdsManager.Instance.DownloadGamesBundleIds[AdIDs.CurrentDownloadGame - 1];
        // The bundle id itself is the prefs key under which this game is marked as requested.
        PlayerPrefs.SetString(bundleId, "Requested");
        Application.OpenURL(StoreUrl + bundleId);
    }
}
