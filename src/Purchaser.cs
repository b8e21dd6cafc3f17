using UnityEngine;

/// <summary>
/// Buys the product at an index of AdsManager's product list from the app store, reports the
/// result to analytics and, once paid, hands on to MyAdsManager: 0 all levels, 1 all characters,
/// 2 both, 3 to 7 coin packs 1 to 5. An unpaid purchase grants nothing.
/// </summary>
public class Purchaser : MonoBehaviour
{
    public static Purchaser Instance;

    void Awake()
    {
        Instance = this;
    }

    public void BuyProductID(int index)
    {
        string productId = AdsManager.Instance.productIds[index].id;
        bool paid = AppStore.Buy(productId);
        FirebaseAnalyticsHandler.TrackEvent(productId, paid ? "purchased" : "failed");
        if (!paid)
        {
            MyAdsManager.myScript.ShowToast("Purchase failed, nothing was charged");
        }
        else if (index == 0)
        {
            MyAdsManager.myScript.UnlockAll_Levels();
        }
        else if (index == 1)
        {
            MyAdsManager.myScript.UnlockAll_Upgrades();
        }
        else if (index == 2)
        {
            MyAdsManager.myScript.UnlockAll_UpgradesnLevels();
        }
        else
        {
            MyAdsManager.myScript.InAppPacks_Succes(eBUTTON_CALL_STATE.CoinPack1 + (index - 3));
        }
    }
}
