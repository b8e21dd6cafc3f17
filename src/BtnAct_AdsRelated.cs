/*
 * Button entry points reachable through a static myScript set in Awake. Call_MoreGames passes the
 * click on to MyAdsManager's more-games lookup.
 */
using UnityEngine;

public class BtnAct_AdsRelated : MonoBehaviour
{
    public static BtnAct_AdsRelated myScript;

    void Awake()
    {
        myScript = this;
    }



    public void Call_Authenticate()
    {
    }

    public void Call_ShareNative()
    {
    }

    public void Call_MoreGames()
    {
        // Skips the call when no MyAdsManager has run Awake yet, so an early click does nothing
        // instead of throwing.
        if (MyAdsManager.myScript != null)
        {
            MyAdsManager.myScript.Check_MoreGamesLink();
        }
    }

    public void Call_FBLike()
    {
    }

    public void Call_FbShare()
    {
    }

    public void Call_Feedback()
    {
    }

    public void Call_AchShow()
    {
    }

    public void Call_LbShow()
    {
    }

    public void Call_PromoCode()
    {
    }

    public void Call_PuchaseCheck(int _value)
    {
    }

    public void Call_FBWithOutId()
    {
    }

    public void Call_RewardVideo(RewardType _videotype)
    {
    }

}
