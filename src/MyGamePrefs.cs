/*
 * PlayerPrefs key names. MyAdsManager tests Is_Rated and Is_Shared to stop repeat prompts.
 */
using UnityEngine;

public class MyGamePrefs : MonoBehaviour {

    public static string Is_Shared = "Is_SharedA";
    public static string Is_Rated = "Is_RatedA";
    public static string Is_RewardShared = "Is_RewardSharedA";
    public static string TotalCash = "TotalcashA";
}
