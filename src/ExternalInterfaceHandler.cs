using UnityEngine;

/// <summary>
/// Singleton bridge between game screens and the ads, sign-in, leaderboard and purchase layer;
/// every outside call goes through MyAdsManager.myScript and is skipped when that is null.
/// </summary>
public class ExternalInterfaceHandler : MonoBehaviour 
{
	private static ExternalInterfaceHandler mInstance = null;

	public static ExternalInterfaceHandler Instance
	{
		get {
			// Created lazily on first access and kept across scene loads, so the pending
			// OnInterfaceCallback survives a scene change.
			if(mInstance == null)
			{
				GameObject go = new GameObject();
				go.name = "ExternalInterfaceHandler";
				DontDestroyOnLoad(go);
				go.AddComponent<ExternalInterfaceHandler>();
				mInstance = go.GetComponent<ExternalInterfaceHandler>();
			}
			return mInstance;
		}
	}

	public delegate void ExternalInterfaceCallBack(eBUTTON_CALL_STATE _btnState);
	/// <summary>
	/// Holds only the callback of the latest OnExternalCallFromGame call; a newer request replaces
	/// an older one still waiting.
	/// </summary>
	public ExternalInterfaceCallBack OnInterfaceCallback;

	
	private eBUTTON_CALL_STATE mButtonState;
	string _status = string.Empty;
	bool isTesting = false;
	int AdLevelNo=0;
	/// <summary>
	/// Call back for On ADS Replated calls for the States menu,inGame, levelComplete and levelFailed
	/// </summary>
	/// <param name="mAdsState">M ads state.</param>
	public void OnAdsRelatedCalls(eADS_STATE mAdsState)
	{
		// Read again on every ad call so each ad uses the level picked most recently; it is 0 when
		// the key was never written.
		AdLevelNo = PlayerPrefs.GetInt ("ClickedLevel");
		switch (mAdsState) {
		
		case eADS_STATE.GamePlay:
			InGame_Ad_INT();
			break;

		case eADS_STATE.LevelComplete:
			LC_AD();
			break;

		case eADS_STATE.LevelFailed:
			LF_AD();
			break;

		case eADS_STATE.Menu:
			Menu_Ad_INT();
			break;

		}
	}

	/// <summary>
	/// Raises the external call from game event. for the External interactions from the game, button_call_state specify the button state, onCallBack is an callback 
	/// </summary>
	/// <param name="_touchState">_touch state.</param>
	/// <param name="onCallBack">On call back.</param>
	public void OnExternalCallFromGame(eBUTTON_CALL_STATE _touchState,ExternalInterfaceCallBack onCallBack = null)
	{
		// Always overwritten, even with null, so a request made without a callback drops any
		// earlier pending one.
		OnInterfaceCallback = onCallBack; // call back function
		switch (_touchState) 
		{
		
		// G+ Interface Raleted Operations
		case eBUTTON_CALL_STATE.FirstTimeSignIn:
			// Note: First time only
			if(PlayerPrefs.GetInt("FirstSingIn") == 0)
			{
				if(MyAdsManager.myScript)
				{
				MyAdsManager.myScript.Call_GPAuthenticate();
				}
				PlayerPrefs.SetInt("FirstSingIn",1);
			}
			break;
		
		// G Plus Show Login Page
		case eBUTTON_CALL_STATE.SignIn:
		       
			if(MyAdsManager.myScript)
			{
			    MyAdsManager.myScript.Call_Authenticate();
			}
			break;	
		
		// Face Book Interface
		case eBUTTON_CALL_STATE.FBConnect:
			break;	

		// Hide the G+ Button from menu
		case eBUTTON_CALL_STATE.HideGPlus:
			if(MyAdsManager.myScript)
			{
			     MyAdsManager.myScript.HideGPlusBtn();
			}
			break;	
		
		// Show the G+ Button from menu
		case eBUTTON_CALL_STATE.ShowGPlus:
			if(MyAdsManager.myScript)
			{
			      MyAdsManager.myScript.ShowGPlusBtn();
			}
			break;	
			
		// Promo Code	
		case eBUTTON_CALL_STATE.PromoCode:

			break;	

		case eBUTTON_CALL_STATE.ResumeVideoAds:
			
			if(MyAdsManager.myScript)
			{
				MyAdsManager.myScript.ShowRewardedVideoAds(RewardType.WatchToResume);
			}

			break;	

		case eBUTTON_CALL_STATE.RewardVideoAds:
			
			if(MyAdsManager.myScript)
			{
				MyAdsManager.myScript.ShowRewardedVideoAds(RewardType.DoubleReward);
			}

			break;	
			
		case eBUTTON_CALL_STATE.CoinVideoAds:
			
			if(MyAdsManager.myScript)
			{
				MyAdsManager.myScript.ShowRewardedVideoAds(RewardType.Coins);
			}

			break;	

		// Character Unlock
		case eBUTTON_CALL_STATE.CharacterUnlockVideoAds:
			
			if(MyAdsManager.myScript)
			{
				MyAdsManager.myScript.ShowRewardedVideoAds(RewardType.Unlock);
			}

			break;	
			
		
		// Coin Pack 1
		case eBUTTON_CALL_STATE.CoinPack1:
			
			if(MyAdsManager.myScript)
			{
				// Purchase indices are positions in the product list; coin packs use 3 to 7,
				// unlock-all-levels 0, unlock-all-characters 1 and both together 2, and OnReturn
				// matches them by button state.
				MyAdsManager.myScript.InAppPurchase(3);
			}
			
			break;	
				
		// Coin Pack 2
		case eBUTTON_CALL_STATE.CoinPack2:
			
			if(MyAdsManager.myScript)
			{
				MyAdsManager.myScript.InAppPurchase(4);
			}
			
			break;	
				
		// Coin Pack 3
		case eBUTTON_CALL_STATE.CoinPack3:
			
			if(MyAdsManager.myScript)
			{
				MyAdsManager.myScript.InAppPurchase(5);
			}
			
			break;	
				
		// Coin Pack 4
		case eBUTTON_CALL_STATE.CoinPack4:
			
			if(MyAdsManager.myScript)
			{
				MyAdsManager.myScript.InAppPurchase(6);
			}
			
			break;	
				
		// Coin Pack 5
		case eBUTTON_CALL_STATE.CoinPack5:
			
			if(MyAdsManager.myScript)
			{
				MyAdsManager.myScript.InAppPurchase(7);
			}
			
			break;	
				
		// Coin Pack 6
		// Expire
		case eBUTTON_CALL_STATE.CoinPack6:
			
			break;	
				
		// Coin Pack 7
		// Expire
		case eBUTTON_CALL_STATE.CoinPack7:
			
			break;	
				
		// Coin Pack 8
		// Expire
		case eBUTTON_CALL_STATE.CoinPack8:
			
			break;	
				
		// Coin Pack 9
		// Expire
		case eBUTTON_CALL_STATE.CoinPack9:
			
			break;	
				
		// Coin Pack 10
		// Expire
		case eBUTTON_CALL_STATE.CoinPack10:
			
			break;	
		
		// Remove Ads
		// Expire
		case eBUTTON_CALL_STATE.RemoveAds:
			
			break;	
				
		// Unlock All Character
		case eBUTTON_CALL_STATE.UnlockAllCharacter:
			
			if(MyAdsManager.myScript)
			{
				MyAdsManager.myScript.InAppPurchase(1);
			}
			break;	
				
		// Unlock All Levels
		case eBUTTON_CALL_STATE.UnlockAllLevels:
			
			if(MyAdsManager.myScript)
			{
				MyAdsManager.myScript.InAppPurchase(0);
			}
			break;	
				
		// Unlock All Character + Levels
		case eBUTTON_CALL_STATE.UnlockAllLevels_Character:
			
			if(MyAdsManager.myScript)
			{
				MyAdsManager.myScript.InAppPurchase(2);
			}
			break;
				
		// Resume In App Button
		// Not Used
		case eBUTTON_CALL_STATE.ResumeInApp:

			break;

		case eBUTTON_CALL_STATE.DownloadGame_FreeCash:
			
			if(MyAdsManager.myScript)
			{
				MyAdsManager.myScript.Call_DownloadGameReward();
			}
			break;

		case eBUTTON_CALL_STATE.MoreGames:
			
			if(MyAdsManager.myScript)
			{
				MyAdsManager.myScript.Check_MoreGamesLink();
			}
			break;

		// FB Interface
		case eBUTTON_CALL_STATE.FBShare:
			
			if(MyAdsManager.myScript)
			{
				MyAdsManager.myScript.Call_FbShare();
			}
			break;

		// FB Interface
		case eBUTTON_CALL_STATE.FBLike:
			
			if(MyAdsManager.myScript)
			{
				MyAdsManager.myScript.Call_FBLike();
			}
			break;

		// Unlock all levels
		case eBUTTON_CALL_STATE.UnlockLevels_Native: 

			// Not null-checked, unlike the ads calls; NativePopUp.myScript must exist before these
			// states are raised.
			NativePopUp.myScript.UnLockAllLevels();

			break;
		
		// Unlock all Characters
		case eBUTTON_CALL_STATE.UnlockCharacters_Native: 

			NativePopUp.myScript.UnLockAllGuns();

			break;	
				
		}
	}
	
	/// <summary>
	/// Raises the PGS related calls event the Interactions With Play Games services based on the button state 
	/// </summary>
	/// <param name="_touchState">_touch state.</param>
	/// <param name="ScoreVal">Score value.</param>
	public void OnPGSRelatedCalls(eBUTTON_CALL_STATE _touchState,int ScoreVal = 0)
	{
		switch (_touchState) 
		{
			// Show Achievements
			case eBUTTON_CALL_STATE.ShowAchievement:
				if(MyAdsManager.myScript) 
				{
				MyAdsManager.myScript.Call_AchShow ();
				}
				break;

			// Show Leader boards
			case eBUTTON_CALL_STATE.ShowLeaderboard:
			if(MyAdsManager.myScript) 
			   {
			    MyAdsManager.myScript.Call_LbShow();
			   }
				break;

			// Submit The score to LeaderBoard
			case eBUTTON_CALL_STATE.SubmitScore: //submit score
			if(MyAdsManager.myScript) 
			{
			    MyAdsManager.myScript.Push_LB(ScoreVal);
			}
				break;

			// Submit The Acheievment
			case eBUTTON_CALL_STATE.SubmitAchievement:
			if(MyAdsManager.myScript) 
			{
				MyAdsManager.myScript.AchievementUnlock(ScoreVal);
			}
				break;

		}
	}
	
	/// <summary>
	/// OnReturn handles the state transitions based on Button State (eBUTTON_CALL_STATE mState)
	/// </summary>
	/// <param name="mState">M state.</param>
	/// <param name="_status">_status.</param>
	public void OnReturn(eBUTTON_CALL_STATE mState = eBUTTON_CALL_STATE.None, string _status = "")
	{
		// None means "use the stored mButtonState", which lets the purchase layer report success
		// without passing the state back.
		if(mState == eBUTTON_CALL_STATE.None)
		{
			mState = mButtonState;
		}
		switch (mState) 
		{
		case eBUTTON_CALL_STATE.UnlockAllCharacter:
			PlayerPrefs.SetInt("Player2Buyed" ,1);
			PlayerPrefs.SetInt("Player3Buyed" ,1);
			PlayerPrefs.SetInt("Player4Buyed" ,1);
			PlayerPrefs.SetInt("Player5Buyed" ,1);
			PlayerPrefs.SetInt("Player6Buyed" ,1);
				break;
		case eBUTTON_CALL_STATE.UnlockAllLevels:
			// Writes the unlocked level count directly as 15 and does not add to the current
			// value.
			PlayerPrefs.SetInt("UnLockedLevels" ,15);
				break;
		case eBUTTON_CALL_STATE.UnlockAllLevels_Character:
		     PlayerPrefs.SetInt("UnLockedLevels" ,15);
		      PlayerPrefs.SetInt("Player2Buyed" ,1);
		      PlayerPrefs.SetInt("Player3Buyed" ,1);
		      PlayerPrefs.SetInt("Player4Buyed" ,1);
		      PlayerPrefs.SetInt("Player5Buyed" ,1);
		      PlayerPrefs.SetInt("Player6Buyed" ,1);
			break;

		case eBUTTON_CALL_STATE.Discount:
			break;

		case eBUTTON_CALL_STATE.ResumeInApp: 

			break;

		case eBUTTON_CALL_STATE.DownloadGame_FreeCash:
			// The reward amount comes from FreeCashHandler.myScript, which must already exist when
			// this state returns.
			PlayerPrefs.SetInt("TotalScore" , PlayerPrefs.GetInt("TotalScore") + FreeCashHandler.myScript.DownloadGameReward);

			break;
		}

		// The callback fires once and is then cleared, so a second OnReturn for the same request
		// does not reach the screen again.
		if(OnInterfaceCallback != null)
		{
			OnInterfaceCallback(mState);				
		}
		
		OnInterfaceCallback = null;

	}


	/// <summary>
	/// Raises the video ads view success event. Based on the Reward type it will update the Total coins or the Resume Call back or CharacterUnlock   
	/// </summary>
	/// <param name="mRewardType">M reward type.</param>
	public void OnVideoAdsViewSuccess(RewardType mRewardType)
	{
		// Coin rewards only update TotalScore and never call the callback, which stays set; the
		// resume and unlock rewards call it but leave it set, unlike OnReturn.
		if(mRewardType == RewardType.Coins)
		{
			// Adds a fixed 500 coins, so 1200 becomes 1700; DoubleReward adds 1000.
			PlayerPrefs.SetInt("TotalScore" , PlayerPrefs.GetInt("TotalScore") + 500);

		} 
		else if(mRewardType == RewardType.DoubleReward)
		{
			PlayerPrefs.SetInt("TotalScore" , PlayerPrefs.GetInt("TotalScore") + 1000);

		}
		else if(mRewardType == RewardType.WatchToResume)
		{
			if(OnInterfaceCallback != null)
			{
				OnInterfaceCallback(eBUTTON_CALL_STATE.ResumeVideoAds);				
			}
		}
		else if(mRewardType == RewardType.Unlock)
		{
			if(OnInterfaceCallback != null)
			{
				OnInterfaceCallback(eBUTTON_CALL_STATE.CharacterUnlockVideoAds);				
			}
		}

	}


	/// <summary>
	/// Gets the stored label for a buy button from its product id, "Buy" by default
	/// </summary>
	/// <returns>The string for buy buttons.</returns>
	/// <param name="buttonId">Button identifier.</param>
	public string getStringForBuyButtons(int buttonId)
	{
		string buttonLabel = "Buy";
		
		if(MyAdsManager.myScript) 
		{
		// Labels are stored in PlayerPrefs under the product id, and "Buy" is used when no entry
		// exists; buttonId must be a valid index into productIds.
		buttonLabel = PlayerPrefs.GetString(AdsManager.Instance.productIds[buttonId].id, "Buy");
		}
		
		return buttonLabel;
	}


	public void InGame_Ad_INT()
	{

		if(MyAdsManager.myScript)
		{
		  MyAdsManager.myScript.IngameAd(AdLevelNo);
		}
		
	}

	public void Menu_Ad_INT()
	{
		
		if(MyAdsManager.myScript)
		{
		    MyAdsManager.myScript.MenuAd(AdLevelNo);
		}
	}

	private void LC_AD()
	{
		if (MyAdsManager.myScript == null) 
		{
			return;
		}
		// The level-complete ad is shown first, then the rate and share prompts are checked for
		// the same level, each with the value 0.1.
		MyAdsManager.myScript.LevelCompAd(AdLevelNo);
		Debug.Log("Level No ::" +AdLevelNo);
		MyAdsManager.myScript.CheckRate(AdLevelNo,0.1f);
		MyAdsManager.myScript.CheckShare(AdLevelNo,0.1f);
		
	}

	private void LF_AD()
	{

		if(MyAdsManager.myScript)
		{
		    MyAdsManager.myScript.LevelFailAd(AdLevelNo);
		}
	}
	
	 
}
