/*
 * Shows the level-failed screen: it displays the saved TotalScore, plays the panel's entry
 * animation and schedules the failed-level ad. It also advances a persistent fail counter that
 * periodically triggers native unlock offers. Button presses then go through
 * LevelFailButtonAction, while Escape returns straight to MenuScene without the Loading scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelFailScript : MonoBehaviour {

	
	public Text TotalCash;
	public Text LevelCash;
	public GameObject NextBtn;
    public GameObject obj_LF;
    
	// Use this for initialization
	void Start () {

        PlayerPrefs.SetInt("CanShowPause", 1);
		TotalCash.text = PlayerPrefs.GetInt("TotalScore").ToString();

        StartCoroutine(obj_LF.GetComponent<MenuAnimationHandler>().onEntryAnimation (0.0f));
		// ShowAd is invoked by name after 0.25 s, so renaming it stops the ad call.
		Invoke ("ShowAd", 0.25f);
        int failCount;

        // LF_COUNT cycles 1, 2, 3, 4, 5, 0 across failures, because 6 wraps to 0. The third fail
        // in each cycle offers level unlocks unless all 15 are open. The fifth offers characters
        // if any of Player2Buyed to Player6Buyed is still 0.
        failCount = PlayerPrefs.GetInt("LF_COUNT") + 1;
        if (failCount > 5)
        {
            failCount = 0;
        }
        Debug.Log("LF COUNT ::" + failCount);
        PlayerPrefs.SetInt("LF_COUNT",failCount);
        if (failCount == 3 && PlayerPrefs.GetInt("UnLockedLevels") < 15)
        {
            ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.UnlockLevels_Native, null);

        }
        else if (failCount == 5)
        {
            if (PlayerPrefs.GetInt("Player2Buyed") == 0 || PlayerPrefs.GetInt("Player3Buyed") == 0 || PlayerPrefs.GetInt("Player4Buyed") == 0 || PlayerPrefs.GetInt("Player5Buyed") == 0 || PlayerPrefs.GetInt("Player6Buyed") == 0)
            {
                ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.UnlockCharacters_Native, null);
            }
        }

	}

    void ShowAd()
    {
        ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.ShowGPlus, null);
        ExternalInterfaceHandler.Instance.OnAdsRelatedCalls(eADS_STATE.LevelFailed);
    }
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("MenuScene");
        }
	}

	void CallNextPage(){
		Application.LoadLevel ("Loading");
	}

    /// <summary>
    /// Retry reloads Loading.LevelToLoadDummy through the Loading scene; Menu clears
    /// StaticVariables.isLS and targets MenuScene. Unknown strings do nothing.
    /// </summary>
    public void LevelFailButtonAction(string ButtonClick)
    {
        if (ButtonClick == "Retry")
        {
            Loading.LevelToLoad = Loading.LevelToLoadDummy;
            UnityEngine.SceneManagement.SceneManager.LoadScene("Loading");
        }
        else if (ButtonClick == "WatchVideo")
        {
            SoundController.Static.PlayClickSound();
            ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinVideoAds, null);
        }
        else if (ButtonClick == "Menu")
        {
            StaticVariables.isLS = false;
            Loading.LevelToLoad = "MenuScene";
            UnityEngine.SceneManagement.SceneManager.LoadScene("Loading");
        }
        else if (ButtonClick == "MG")
        {
            SoundController.Static.PlayClickSound();
            ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.MoreGames, null);
        }
    }
}
