// Stand-in for the app store's billing service, which is not rebuilt: every purchase answers unpaid.
// Only a test's own code may set Pays (internal, seen by the tests alone).
using UnityEngine;

public static class AppStore
{
    internal static bool Pays;

    public static bool Buy(string productId)
    {
        Debug.Log("Store: " + productId + (Pays ? " paid" : " not paid"));
        return Pays;
    }
}
