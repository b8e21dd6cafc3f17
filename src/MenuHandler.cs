/*
 * Drives the main menu scene. It seeds default saved settings and, on start, shows either the menu
 * or the level-selection panel. Every UI button press goes through OnButtonClick, which acts
 * according to the shared StaticVariables.mPopUpState. Each panel change is a coroutine that fades
 * a full-screen image up, swaps panels while the screen is covered, and fades the image back down,
 * with iTween calling OnValueChange to set the alpha. The state is set to None at the start of
 * each transition, so clicks are ignored until a panel's entry animation sets the next state;
 * MenuPopUPAnimations does this for the pop-up panels.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;

public class MenuHandler : MonoBehaviour {

	public GameObject obj_Menu,obj_LS;
	/// <summary>
	/// Level buttons in level order. SetLevelUnlockValues reads indices 0 to 14, so the array needs
	/// at least 15 entries, and GetAllLevelsObjects indexes it by the unlocked count minus one.
	/// </summary>
	public GameObject[] obj_LevelObj;
    public GameObject obj_Settings,obj_Store,obj_Shop;
    /// <summary>
    /// Written only just before the shop opens and read only by CloseShop.
    /// </summary>
    ePOPUP mPrevState;
    /// <summary>
    /// Full-screen fade image; only its alpha is changed, and only by OnValueChange.
    /// </summary>
    public Image _img;
    float fTopBarPosY;
    public GameObject _SliderContent;
    public GameObject LS_UnlockLvls;

    public Image _Sound, _Music;
    public Text txt_Sound,txt_Music;
    public Sprite _SoundOn,_soundOff,_MusicOn,_MusicOff;

    /// <summary>
    /// Alpha of _img as last set by a tween. Each fade starts from this value, so a fade started
    /// while another is running continues from the present alpha instead of jumping. Starting at 1
    /// makes the first FadeOut ramp down from fully opaque.
    /// </summary>
    float alphaVal = 1f;

    void Awake()
    {
        // Must run before SetSoundMusicImg so the SoundBool and MusicBool keys exist; an absent
        // key reads as 0 and would show both as off.
        SetDataFirstTime();
       
        SetSoundMusicImg();

    }


    void Start()
    {
		ExternalInterfaceHandler.Instance.OnAdsRelatedCalls(eADS_STATE.Menu);
        ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.ShowGPlus);
		ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.FirstTimeSignIn);
		// Updates the sign-in label once, a quarter second after start.
		Invoke ("CheckForSignIn", 0.25f);

        // No panel is active yet, so button presses are ignored until an entry animation sets a
        // state.
        StaticVariables.mPopUpState = ePOPUP.None;

        // isLS is set when a level is started, so returning to this scene opens level selection
        // directly instead of the main menu.
        if (StaticVariables.isLS)
        {
            StartCoroutine(ShowLevelSelection(0f));
        }
        else
        {
            StartCoroutine(ShowMenuPage(0f));
        }
    }



    #region ALL_BUTTONS
    /// <summary>
    /// Receives the pressed button's name. The same name means different things on different
    /// panels, so the method first switches on the shared pop-up state. A press while the state is
    /// None, as during a transition, or a name not listed for the current state does nothing.
    /// </summary>
    public void OnButtonClick(string _btnClick)
    {
        Debug.Log("Button :" + _btnClick + "::State::"+StaticVariables.mPopUpState);
        switch (StaticVariables.mPopUpState)
        {
            case ePOPUP.Menu:
                if (_btnClick == "Play")
                {
                    SoundController.Static.PlayClickSound();
					ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.HideGPlus);
                    // Clearing the state blocks further clicks. The menu is hidden at 0.4 s, after
                    // ShowLevelSelection's 0.35 s fade has already covered the screen.
                    StaticVariables.mPopUpState = ePOPUP.None;
                    StartCoroutine(CloseMenuPage(0.4f));
                    StartCoroutine(ShowLevelSelection(0f));
                }
                else if (_btnClick == "Settings")
                {
                    SoundController.Static.PlayClickSound();
					ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.HideGPlus);
                    StaticVariables.mPopUpState = ePOPUP.None;
                    StartCoroutine(ShowSettings(0f));

                }
                else if (_btnClick == "Store")
                {
                    SoundController.Static.PlayClickSound();
					ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.HideGPlus);
                    StaticVariables.mPopUpState = ePOPUP.None;
                    StartCoroutine(ShowStore(0f));

                }
                else if (_btnClick == "Shop")
                {
                    SoundController.Static.PlayClickSound();
					ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.HideGPlus);
                    // Remembered so CloseShop can restore this state and its buttons answer again
                    // after the shop closes.
                    mPrevState = StaticVariables.mPopUpState;
                    StaticVariables.mPopUpState = ePOPUP.None;
                    StartCoroutine(ShowShop(0f));
                }
				else if(_btnClick =="SignIn")
				{
					SoundController.Static.PlayClickSound ();
					ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.SignIn);
				}
				else if(_btnClick =="Ach")
				{
				    SoundController.Static.PlayClickSound ();
				   	ExternalInterfaceHandler.Instance.OnPGSRelatedCalls (eBUTTON_CALL_STATE.ShowAchievement, 0);
				}
				else if(_btnClick == "LB")
				{
					SoundController.Static.PlayClickSound ();
				   	ExternalInterfaceHandler.Instance.OnPGSRelatedCalls (eBUTTON_CALL_STATE.ShowLeaderboard, 0);
				}
				else if (_btnClick == "MG") {
					SoundController.Static.PlayClickSound ();
				   	ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.MoreGames);
				}
                 break;
            case ePOPUP.LevelSelection:
                if (_btnClick == "Shop")
                {
                    SoundController.Static.PlayClickSound();
                    mPrevState = StaticVariables.mPopUpState;
                    StaticVariables.mPopUpState = ePOPUP.None;
                    StartCoroutine(ShowShop(0f));

                }
                else if (_btnClick == "WatchVideo")
                {
                    SoundController.Static.PlayClickSound();
                    ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinVideoAds);

                }
				else if(_btnClick =="Back")
                {
                    SoundController.Static.PlayClickSound();
                    // Covers the screen and hides this panel at 0.35 s, once the fade is complete.
                    // ShowMenuPage then starts at 0.4 s and fades the cover away over the menu.
                    StaticVariables.mPopUpState = ePOPUP.None;
                    FadeIn();
                    StartCoroutine(CloseLevelSelection(0.35f));
                    StartCoroutine(ShowMenuPage(0.4f));
                }
				else if(_btnClick =="MG")
                {
                    SoundController.Static.PlayClickSound();
                   	ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.MoreGames);
                }
				else if(_btnClick == "UnlockLevels")
				{
					SoundController.Static.PlayClickSound();
					// OnInAppCallback is passed along so the level buttons can be redrawn when the
					// unlock result comes back.
					ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.UnlockAllLevels,OnInAppCallback);
				}
                // Button names are level numbers. Each one stores its number under ClickedLevel
                // and picks a scene name that does not follow the number: button "3" stores 3 and
                // sets Level4, and button "5" sets AssistantLevel1.
                if (_btnClick == "1")
                {
                    SoundController.Static.PlayClickSound();
                    PlayerPrefs.SetInt("ClickedLevel", 1);
                    Loading.LevelToLoadDummy = "Level1";
                    StartCoroutine(ChangeSceneAfterSelectLevel());
                }
                if (_btnClick == "2")
                {
                    SoundController.Static.PlayClickSound();
                    PlayerPrefs.SetInt("ClickedLevel", 2);
                    Loading.LevelToLoadDummy = "Level2";
                    StartCoroutine(ChangeSceneAfterSelectLevel());
                }
                if (_btnClick == "3")
                {
                    SoundController.Static.PlayClickSound();
                    PlayerPrefs.SetInt("ClickedLevel", 3);
                    Loading.LevelToLoadDummy = "Level4";
                    StartCoroutine(ChangeSceneAfterSelectLevel());
                }
                if (_btnClick == "4")
                {
                    SoundController.Static.PlayClickSound();
                    PlayerPrefs.SetInt("ClickedLevel", 4);
                    Loading.LevelToLoadDummy = "Level5";
                    StartCoroutine(ChangeSceneAfterSelectLevel());
                }
                if (_btnClick == "5")
                {
                    SoundController.Static.PlayClickSound();
                    PlayerPrefs.SetInt("ClickedLevel", 5);
                    Loading.LevelToLoadDummy = "AssistantLevel1";
                    StartCoroutine(ChangeSceneAfterSelectLevel());
                }
                if (_btnClick == "6")
                {
                    SoundController.Static.PlayClickSound();
                    PlayerPrefs.SetInt("ClickedLevel", 6);
                    Loading.LevelToLoadDummy = "Level3";
                    StartCoroutine(ChangeSceneAfterSelectLevel());
                }
                if (_btnClick == "7")
                {
                    SoundController.Static.PlayClickSound();
                    PlayerPrefs.SetInt("ClickedLevel", 7);
                    Loading.LevelToLoadDummy = "Level7";
                    StartCoroutine(ChangeSceneAfterSelectLevel());
                }
                if (_btnClick == "8")
                {
                    SoundController.Static.PlayClickSound();
                    PlayerPrefs.SetInt("ClickedLevel", 8);
                    Loading.LevelToLoadDummy = "Level11";
                    StartCoroutine(ChangeSceneAfterSelectLevel());
                }
                if (_btnClick == "9")
                {
                    SoundController.Static.PlayClickSound();
                    PlayerPrefs.SetInt("ClickedLevel", 9);
                    Loading.LevelToLoadDummy = "Level9";
                    StartCoroutine(ChangeSceneAfterSelectLevel());
                }
                if (_btnClick == "10")
                {
                    SoundController.Static.PlayClickSound();
                    PlayerPrefs.SetInt("ClickedLevel", 10);
                    Loading.LevelToLoadDummy = "AssistantLevel2";
                    StartCoroutine(ChangeSceneAfterSelectLevel());
                }
                if (_btnClick == "11")
                {
                    SoundController.Static.PlayClickSound();
                    PlayerPrefs.SetInt("ClickedLevel", 11);
                    Loading.LevelToLoadDummy = "Level13";
                    StartCoroutine(ChangeSceneAfterSelectLevel());
                }
                if (_btnClick == "12")
                {
                    SoundController.Static.PlayClickSound();
                    PlayerPrefs.SetInt("ClickedLevel", 12);
                    Loading.LevelToLoadDummy = "Level15";
                    StartCoroutine(ChangeSceneAfterSelectLevel());
                }
                if (_btnClick == "13")
                {
                    SoundController.Static.PlayClickSound();
                    PlayerPrefs.SetInt("ClickedLevel", 13);
                    Loading.LevelToLoadDummy = "Level16";
                    StartCoroutine(ChangeSceneAfterSelectLevel());
                }
                if (_btnClick == "14")
                {
                    SoundController.Static.PlayClickSound();
                    PlayerPrefs.SetInt("ClickedLevel", 14);
                    Loading.LevelToLoadDummy = "Level19";
                    StartCoroutine(ChangeSceneAfterSelectLevel());
                }
                if (_btnClick == "15")
                {
                    SoundController.Static.PlayClickSound();
                    PlayerPrefs.SetInt("ClickedLevel", 15);
                    Loading.LevelToLoadDummy = "AssistantLevel3";
                    StartCoroutine(ChangeSceneAfterSelectLevel());
                }
                break;
            case ePOPUP.Settings:
                if (_btnClick == "Shop")
                {
                    SoundController.Static.PlayClickSound();
                    mPrevState = StaticVariables.mPopUpState;
                    StaticVariables.mPopUpState = ePOPUP.None;
                    StartCoroutine(ShowShop(0f));
                }
                else if (_btnClick == "WatchVideo")
                {
                    SoundController.Static.PlayClickSound();
                    ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinVideoAds);

                }
				else if(_btnClick =="Back")
                {
                    SoundController.Static.PlayClickSound();
                    StaticVariables.mPopUpState = ePOPUP.None;
                    FadeIn();
                    StartCoroutine(CloseSettings(0.35f));
                    StartCoroutine(ShowMenuPage(0.4f));
                }
				else if(_btnClick =="MG")
                {
                    SoundController.Static.PlayClickSound();
                   	ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.MoreGames);
                }

                else if (_btnClick == "Music")
                {
                    SoundController.Static.PlayClickSound();
                    ChangeMusic();
                }
                else if (_btnClick == "Sound")
                {
                    SoundController.Static.PlayClickSound();
                    ChangeSound();
                }
                else if (_btnClick == "Promo")
                {

                }
                    break;
            case ePOPUP.Shop:
                if (_btnClick == "Back")
                {
                    SoundController.Static.PlayClickSound();
                    // Unlike the other Back buttons, this one does not reopen the menu. CloseShop
                    // instead restores the saved state of the panel the shop was opened over.
                    StaticVariables.mPopUpState = ePOPUP.None;
                    FadeIn();
                    StartCoroutine(CloseShop(0.35f));
                }
                else if (_btnClick == "MG")
                {
                    SoundController.Static.PlayClickSound();
                   	ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.MoreGames);
                }
                break;
            case ePOPUP.Store:
                if (_btnClick == "Back")
                {
                    SoundController.Static.PlayClickSound();
                    StaticVariables.mPopUpState = ePOPUP.None;
                    FadeIn();
                    StartCoroutine(CloseStore(0.35f));
                    StartCoroutine(ShowMenuPage(0.4f));
                }
                else if (_btnClick == "MG")
                {
                    SoundController.Static.PlayClickSound();
                   	ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.MoreGames);
                }
                break;
        }

    }
	/// <summary>
	/// Receives the result type. Only UnlockAllLevels is handled, by redrawing the level buttons
	/// from the unlocked count as stored at that moment.
	/// </summary>
	public void OnInAppCallback(eBUTTON_CALL_STATE mState)
	{
		switch (mState) 
		{
		case eBUTTON_CALL_STATE.UnlockAllLevels:
			{
				SetLevelUnlockValues ();
			}
			break;
		}
			
	}

    /// <summary>
    /// Fades to cover, waits the 0.35 s the fade takes, then loads the Loading scene with CharSel
    /// as the next target; the chosen level stays in Loading.LevelToLoadDummy.
    /// </summary>
    IEnumerator ChangeSceneAfterSelectLevel()
    {
        StaticVariables.mPopUpState = ePOPUP.None;
        FadeIn();
        yield return new WaitForSeconds(0.35f);
        Loading.LevelToLoad = "CharSel";
		SceneManager.LoadScene("Loading");
		// Still runs even though it follows LoadScene, because Unity performs the scene switch at
		// the end of the frame. It makes the next visit to this scene open on level selection.
		StaticVariables.isLS = true;
    }

    /// <summary>
    /// Waits the delay and starts fading the cover out. 0.25 s later it shows the menu and starts
    /// its entry animation, so the menu appears while the cover is still fading.
    /// </summary>
    IEnumerator ShowMenuPage(float delayTime = 0f)
    {
        yield return new WaitForSeconds(delayTime);
        FadeOut();
        yield return new WaitForSeconds(0.25f);
		ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.ShowGPlus);
        obj_Menu.SetActive(true);
        StartCoroutine(obj_Menu.GetComponent<MenuAnimationHandler>().onEntryAnimation());
    }
    /// <summary>
    /// Only deactivates the menu after the delay; callers choose a delay that falls after the
    /// fade-in has covered the screen.
    /// </summary>
    IEnumerator CloseMenuPage(float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        obj_Menu.SetActive(false);
    }

    /// <summary>
    /// Waits the delay, then fades to cover over 0.35 s. While hidden, it activates the panel and
    /// refreshes the level buttons, then starts the entry animation that later sets the
    /// LevelSelection state. The cover fades out 0.25 s after the animation starts.
    /// </summary>
    IEnumerator ShowLevelSelection(float delayTime = 0f)
    {
        yield return new WaitForSeconds(delayTime);
        FadeIn();
        yield return new WaitForSeconds(0.35f);
        obj_LS.SetActive(true);
        // Refreshed on every opening so the buttons match the current stored unlocked count.
        SetLevelUnlockValues();
		ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.HideGPlus);
        StartCoroutine(obj_LS.GetComponent<MenuPopUPAnimations>().onEntryAnimation(ePOPUP.LevelSelection));
        yield return new WaitForSeconds(0.25f);
        FadeOut();

	}
    IEnumerator CloseLevelSelection(float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        obj_LS.SetActive(false);
    }

    /// <summary>
    /// Same fade-and-swap as ShowLevelSelection, except that it also hides the menu 0.1 s after the
    /// screen is covered.
    /// </summary>
    IEnumerator ShowSettings(float delayTime = 0f)
    {
        yield return new WaitForSeconds(delayTime);
        FadeIn();
        yield return new WaitForSeconds(0.35f);
        StartCoroutine(CloseMenuPage(0.1f));
        obj_Settings.SetActive(true);
        StartCoroutine(obj_Settings.GetComponent<MenuPopUPAnimations>().onEntryAnimation(ePOPUP.Settings));
        yield return new WaitForSeconds(0.25f);
        FadeOut();

    }
    IEnumerator CloseSettings(float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        
        obj_Settings.SetActive(false);
    }
    /// <summary>
    /// Same pattern as ShowSettings, using the store panel and the Store state.
    /// </summary>
    IEnumerator ShowStore(float delayTime = 0f)
    {
        yield return new WaitForSeconds(delayTime);
        FadeIn();
        yield return new WaitForSeconds(0.35f);
        StartCoroutine(CloseMenuPage(0.1f));
        obj_Store.SetActive(true);
        StartCoroutine(obj_Store.GetComponent<MenuPopUPAnimations>().onEntryAnimation(ePOPUP.Store));
        yield return new WaitForSeconds(0.25f);
        FadeOut();

    }
    IEnumerator CloseStore(float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        
        obj_Store.SetActive(false);
    }
    /// <summary>
    /// Unlike Settings and Store, it leaves the panel it was opened from active underneath, which
    /// is what lets CloseShop return to that panel.
    /// </summary>
    IEnumerator ShowShop(float delayTime = 0f)
    {
        yield return new WaitForSeconds(delayTime);
        FadeIn();
        yield return new WaitForSeconds(0.35f);
        obj_Shop.SetActive(true);
        StartCoroutine(obj_Shop.GetComponent<MenuPopUPAnimations>().onEntryAnimation(ePOPUP.Shop));
        yield return new WaitForSeconds(0.25f);
        FadeOut();

    }
    /// <summary>
    /// Hides the shop, waits 0.4 s, then restores mPrevState and fades out. Until the restore, the
    /// state stays None, so no clicks are handled during the return.
    /// </summary>
    IEnumerator CloseShop(float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        
        obj_Shop.SetActive(false);
        yield return new WaitForSeconds(0.4f);
        StaticVariables.mPopUpState = mPrevState;
        FadeOut();
    }

    /// <summary>
    /// Tweens _img's alpha from its current value up to 1 over 0.35 s. The callers' 0.35 s waits
    /// match this duration, so panels change only while the screen is fully covered. iTween calls
    /// OnValueChange by name on this object at each update.
    /// </summary>
    public void FadeIn()
    {
        iTween.ValueTo(gameObject, iTween.Hash("from", alphaVal, "to", 1f, "time", 0.35f, "easetype", iTween.EaseType.linear, "onupdate", "OnValueChange", "onupdatetarget", this.gameObject));
    }

    /// <summary>
    /// Tweens the alpha down to 0 over 0.5 s, revealing the panel underneath.
    /// </summary>
    public void FadeOut()
    {
        iTween.ValueTo(gameObject, iTween.Hash("from", alphaVal, "to", 0f, "time", 0.5f, "easetype", iTween.EaseType.linear, "onupdate", "OnValueChange", "onupdatetarget", this.gameObject));
    }

    /// <summary>
    /// Keeps alphaVal in step with the image so the next fade starts from the value on screen; only
    /// the alpha channel changes.
    /// </summary>
    public void OnValueChange(float valChange)
    {
        alphaVal = valChange;
        _img.color = new Color(_img.color.r, _img.color.g, _img.color.b, alphaVal);
    }

    /// <summary>
    /// Writes a default only for keys that are absent, so existing progress and settings are kept.
    /// The unlocked count is capped at 15 on every run.
    /// </summary>
    void SetDataFirstTime()
    {
        if (!PlayerPrefs.HasKey("SoundBool"))
        {
			PlayerPrefs.SetInt("SoundBool",1);
        }
        if (!PlayerPrefs.HasKey("MusicBool"))
        {
			PlayerPrefs.SetInt("MusicBool",1);
        }
        if (!PlayerPrefs.HasKey("UnLockedLevels"))
        {
			PlayerPrefs.SetInt("UnLockedLevels", 1);
        }
       
        if (!PlayerPrefs.HasKey("secondAsstdone"))
        {
			PlayerPrefs.SetInt("secondAsstdone", 0);
        }
        if (!PlayerPrefs.HasKey("ThirdAsstdone"))
        {
			    PlayerPrefs.SetInt("ThirdAsstdone", 0);
        }
        if (!PlayerPrefs.HasKey("FourthAsstdone"))
        {
			PlayerPrefs.SetInt("FourthAsstdone", 0);

        }
        // The cap keeps GetAllLevelsObjects' index (UnLockedLevels - 1) within the 15 buttons; for
        // example, a stored 17 becomes 15.
        if(PlayerPrefs.GetInt("UnLockedLevels") >= 15)
        {
            PlayerPrefs.SetInt("UnLockedLevels", 15);
        }
        if (!PlayerPrefs.HasKey("BossAsst"))
        {
            PlayerPrefs.SetInt("BossAsst", 0);

        }

        if (!PlayerPrefs.HasKey("TempAd1"))
        {
            PlayerPrefs.SetInt("TempAd1", 0);

        }
        if (!PlayerPrefs.HasKey("TempAd2"))
        {
            PlayerPrefs.SetInt("TempAd2", 0);

        }
        if (!PlayerPrefs.HasKey("TempForEnveHelp"))
        {
            PlayerPrefs.SetInt("TempForEnveHelp", 0);

        }
    }
    /// <summary>
    /// Button i, from 1 to 15, is enabled at full opacity when i is at most UnLockedLevels.
    /// Otherwise it is disabled, dimmed to alpha 0.25 and stops receiving raycasts. For example,
    /// with 4 unlocked, buttons 1 to 4 are playable and 5 to 15 are dimmed.
    /// </summary>
    void SetLevelUnlockValues()
    {        
        for (int i=1; i<=15; i++)
        {
            GameObject LvlBtn = obj_LevelObj[i-1];            
            if (i <= PlayerPrefs.GetInt("UnLockedLevels"))
            {
                LvlBtn.GetComponent<Button>().enabled = true;
                LvlBtn.GetComponent<Image>().raycastTarget = true;
                LvlBtn.GetComponent<Button>().interactable = true;
                LvlBtn.GetComponent<CanvasGroup>().alpha = 1f;
                // The third child is hidden on unlocked buttons and shown on locked ones, so each
                // button needs at least three children.
                LvlBtn.transform.GetChild(2).gameObject.SetActive(false);               
            }
            else
            {
              
                LvlBtn.GetComponent<CanvasGroup>().alpha = 0.25f;
                LvlBtn.GetComponent<Button>().enabled = false;
                LvlBtn.GetComponent<Image>().raycastTarget = false;
                LvlBtn.GetComponent<Button>().interactable = false;
                LvlBtn.transform.GetChild(2).gameObject.SetActive(true);
            }
          
        }
        GetAllLevelsObjects();
    }
    /// <summary>
    /// Hides the unlock-all button once all 15 levels are open. It then scrolls the slider so the
    /// highest unlocked button sits 300 units from the left: with button 4 at x = 1200, the content
    /// moves to x = -900. The index is valid only for a stored count from 1 to 15.
    /// </summary>
    void GetAllLevelsObjects()
    {
        if(PlayerPrefs.GetInt("UnLockedLevels") >= 15)
        {
            LS_UnlockLvls.SetActive(false);
        }
        _SliderContent.transform.localPosition = new Vector3(-obj_LevelObj[PlayerPrefs.GetInt("UnLockedLevels") - 1].transform.localPosition.x + 300, 0, _SliderContent.transform.localPosition.z);

    }
    /// <summary>
    /// Only flips the stored flag and redraws the labels; unlike ChangeMusic, it calls nothing on
    /// SoundController.
    /// </summary>
    void ChangeSound()
    {
        if (PlayerPrefs.GetInt("SoundBool") == 1)
        {
			PlayerPrefs.SetInt("SoundBool",0);
        }
        else
        {
			PlayerPrefs.SetInt("SoundBool",1);
        }
        SetSoundMusicImg();

    }

    /// <summary>
    /// Any stored value other than 1 shows as off.
    /// </summary>
    void SetSoundMusicImg()
    {
		if (PlayerPrefs.GetInt("SoundBool")== 1)
        {
            txt_Sound.text = "Sound On";
            _Sound.sprite = _SoundOn;
        }
        else
        {
            txt_Sound.text = "Sound Off";
            _Sound.sprite = _soundOff;
        }
		if (PlayerPrefs.GetInt("MusicBool")== 1)
        {
            txt_Music.text = "Music On";
            _Music.sprite = _MusicOn;
        }
        else
        {
            txt_Music.text = "Music Off";
            _Music.sprite = _MusicOff;
        }

    }
    /// <summary>
    /// Flips MusicBool, stops or starts the background music to match, then redraws the labels.
    /// </summary>
    void ChangeMusic()
    {
        if (PlayerPrefs.GetInt("MusicBool") == 1)
        {
			PlayerPrefs.SetInt("MusicBool",0);
            SoundController.Static.StopBg();
        }
        else
        {
			PlayerPrefs.SetInt("MusicBool",1);
            SoundController.Static.PlayBg();
        }
        SetSoundMusicImg();
    }

	/// <summary>
	/// Shows Sign Out when the stored authentication string equals "Success" and Sign In otherwise.
	/// GameObject.Find only finds active objects, so nothing changes if the label is inactive or
	/// absent.
	/// </summary>
	void CheckForSignIn()
	{
		if (PlayerPrefs.GetString (GameConstants.PLAYER_AUTHENTICATED)== "Success") 
		{
			if(GameObject.Find("SignInText"))
			{
				GameObject.Find("SignInText").GetComponent<Text>().text = "Sign Out";
			}
		}
		else
		{
			if(GameObject.Find("SignInText"))
			{
				GameObject.Find("SignInText").GetComponent<Text>().text = "Sign In";
			}
		}
	}
    #endregion
}
