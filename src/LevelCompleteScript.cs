/*
 * Runs once when the level-complete screen opens. It picks which banner to show and advances the
 * unlocked-level count when the player has just beaten their furthest level. It then adds a cash
 * reward to the saved TotalScore and fills the UI texts with the reward breakdown. All progress
 * lives in PlayerPrefs, shared with LevelSelection (which writes ClickedLevel) and the level-fail
 * screen. After scoring it submits the new total, schedules sound, achievement and ad calls on
 * short timers, and starts the panel's entry animation; later button presses arrive through
 * LevelCompleteButtonAction.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelCompleteScript : MonoBehaviour {

    public Text TotalCash;
    public Text LevelCash;
    public Text EnemiesText;
    public Text PropertyDamageText;
    public Text SwagText;
    public GameObject WellDoneObj;
    public GameObject LevelCompleteObj;

    public int RandomNum;

    public GameObject obj_LC;
    
    void Start()
    {
        // Integer Random.Range excludes its upper bound, so this yields 0, 1 or 2. It only chooses
        // which split of the level cash is shown, because every split within a tier sums to the
        // same LevelCash total.
        RandomNum = Random.Range(0,3);
        Debug.Log(RandomNum);
        PlayerPrefs.SetInt("CanShowPause", 1);
        // The >0 test must run before the ==0 block below, which sets IsIntroDone to 1. In the
        // other order a first completion would also fall into this branch and swap the banners
        // back. A missing key reads as 0, so the very first completion shows WellDoneObj.
        if(PlayerPrefs.GetInt("IsIntroDone") > 0 )
        {
            WellDoneObj.SetActive(false);
            LevelCompleteObj.SetActive(true);
        }

        if(PlayerPrefs.GetInt("IsIntroDone") == 0 )
        {
            PlayerPrefs.SetInt("IsIntroDone", 1);
            LevelCompleteObj.SetActive(false);
            WellDoneObj.SetActive(true);
        }

        // Invoke finds methods by name string, so renaming CallFinalLC, CheckAch or ShowAd
        // silently stops these timed calls.
        Invoke("CallFinalLC", 1.22f);

        if (PlayerPrefs.GetInt("UnLockedLevels") >= 15)
        {
            PlayerPrefs.SetInt("UnLockedLevels", 15);
        }

        // A reward tier is paid only when the level just finished is the furthest unlocked one;
        // replaying an earlier level takes the else branch and pays 1500. Example: UnLockedLevels
        // 5 and ClickedLevel 5 make the count 6, which falls in the second tier and pays 14000. At
        // the cap, 15 + 1 is clamped back to 15, so finishing level 15 again still lands here and
        // pays the third tier.
        if (PlayerPrefs.GetInt("ClickedLevel") == PlayerPrefs.GetInt("UnLockedLevels"))
        {
            PlayerPrefs.SetInt("UnLockedLevels", PlayerPrefs.GetInt("UnLockedLevels") + 1);
            if (PlayerPrefs.GetInt("UnLockedLevels") >= 15)
            {
                PlayerPrefs.SetInt("UnLockedLevels", 15);
            }

            // The three tier checks read the same stored count and cover ≤5, 6–10 and >10, so
            // exactly one of them pays out. In every tier each random split of enemies, property
            // damage and swag adds up to LevelCash, e.g. 1500 + 2500 + 3000 = 7000.
            if (PlayerPrefs.GetInt("UnLockedLevels") <= 5)
            {
                Debug.Log("First");
                if (RandomNum == 0)
                {
                    EnemiesText.text = "2000";
                    PropertyDamageText.text = "3000";
                    SwagText.text = "2000";
                }

                if (RandomNum == 1)
                {
                    EnemiesText.text = "1500";
                    PropertyDamageText.text = "2500";
                    SwagText.text = "3000";
                }
                if (RandomNum == 2)
                {
                    EnemiesText.text = "4000";
                    PropertyDamageText.text = "1000";
                    SwagText.text = "2000";
                }
                if (RandomNum == 3)
                {
                    EnemiesText.text = "2000";
                    PropertyDamageText.text = "3000";
                    SwagText.text = "2000";
                }
                LevelCash.text = "7000";
                // TotalScore is read and written back here, so the total shown and submitted below
                // already includes this level's cash.
                PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") + 7000);
            }

            if (PlayerPrefs.GetInt("UnLockedLevels") > 5 && PlayerPrefs.GetInt("UnLockedLevels") <= 10)
            {
                Debug.Log("second");
                if (RandomNum == 0)
                {
                    EnemiesText.text = "5000";
                    PropertyDamageText.text = "4000";
                    SwagText.text = "5000";
                }

                if (RandomNum == 1)
                {
                    EnemiesText.text = "4000";
                    PropertyDamageText.text = "4000";
                    SwagText.text = "6000";
                }
                if (RandomNum == 2)
                {
                    EnemiesText.text = "3000";
                    PropertyDamageText.text = "5000";
                    SwagText.text = "6000";
                }
                if (RandomNum == 3)
                {
                    EnemiesText.text = "3000";
                    PropertyDamageText.text = "5000";
                    SwagText.text = "6000";
                }
                LevelCash.text = "14000";
                PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") + 14000);
            }

            if (PlayerPrefs.GetInt("UnLockedLevels") > 10){
                Debug.Log("Third");
                if (RandomNum == 0)
                {
                    EnemiesText.text = "10000";
                    PropertyDamageText.text = "5000";
                    SwagText.text = "6000";
                }

                if (RandomNum == 1)
                {
                    EnemiesText.text = "8000";
                    PropertyDamageText.text = "7000";
                    SwagText.text = "6000";
                }
                if (RandomNum == 2)
                {
                    EnemiesText.text = "7000";
                    PropertyDamageText.text = "7000";
                    SwagText.text = "7000";
                }
                if (RandomNum == 3)
                {
                    EnemiesText.text = "7000";
                    PropertyDamageText.text = "7000";
                    SwagText.text = "7000";
                }
                LevelCash.text = "21000";
                PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") + 21000);
            }
        }
        else
        {
            EnemiesText.text = "400";
            PropertyDamageText.text = "600";
            SwagText.text = "500";
            LevelCash.text = "1500";
            PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") + 1500);
        }

        // Achievements are checked and the score submitted only after TotalScore has been updated
        // above, so both see the new total.
        COGA.Instance.CheckAchievments();

        ExternalInterfaceHandler.Instance.OnPGSRelatedCalls(eBUTTON_CALL_STATE.SubmitScore, PlayerPrefs.GetInt("TotalScore"));
        TotalCash.text = PlayerPrefs.GetInt("TotalScore").ToString();
        Invoke("CheckAch", 1f);
        Invoke("ShowAd", 0.25f);
        // The entry animation is a coroutine on obj_LC's MenuAnimationHandler; obj_LC must carry
        // that component, or GetComponent returns null here.
        StartCoroutine(obj_LC.GetComponent<MenuAnimationHandler>().onEntryAnimation (0.0f));
	}

    void CheckAch()
    {
        MyAdsManager.myScript.CheckAch_Unlock();
    }

    void CallFinalLC()
    {
        SoundController.Static.PlayFinalLc();
    }

    void ShowAd()
    {
        ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.ShowGPlus, null);
        ExternalInterfaceHandler.Instance.OnAdsRelatedCalls(eADS_STATE.LevelComplete);
    }


	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Called with a string from UI buttons, and an unmatched string does nothing. Scene changes
    /// set Loading.LevelToLoad and then load the Loading scene. Next and Menu both target
    /// MenuScene, and Menu also clears StaticVariables.isLS; Retry reuses Loading.LevelToLoadDummy.
    /// </summary>
    public void LevelCompleteButtonAction(string ButtonClick)
    {
        if (ButtonClick == "Next")
        {
            SoundController.Static.PlayClickSound();
            Loading.LevelToLoad = "MenuScene";
            SceneManager.LoadScene("Loading");
        }
        else if (ButtonClick == "WatchVideo")
        {
            ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinVideoAds, null);
            SoundController.Static.PlayClickSound();
        }
        else if (ButtonClick == "Menu")
        {
            StaticVariables.isLS = false;
            SoundController.Static.PlayClickSound();
            Loading.LevelToLoad = "MenuScene";
            SceneManager.LoadScene("Loading");
        }
        else if (ButtonClick == "MG")
        {
            SoundController.Static.PlayClickSound();
            ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.MoreGames, null);
        }
        else if (ButtonClick == "Retry")
        {
            SoundController.Static.PlayClickSound();
            Loading.LevelToLoad = Loading.LevelToLoadDummy;
            SceneManager.LoadScene("Loading");
        }
        else if (ButtonClick == "Share")
        {
            SoundController.Static.PlayClickSound();
            ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.FBShare, null);
        }
        else if (ButtonClick == "Like")
        {
            SoundController.Static.PlayClickSound();
            ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.FBLike, null);
        }
    }
}
