/*
 * Asks the Android package manager, through Unity's Java bridge, whether a package can be
 * launched. The answer is both returned and stored in Is_Installed, and other scripts reach the
 * component through the static myScript set in Awake.
 */
using System;
using UnityEngine;

public class AppInstallCheck : MonoBehaviour
{
    public static AppInstallCheck myScript;
    [HideInInspector]
    public bool Is_Installed;

    private void Awake ()
    {
        myScript = this;
    }

	void Start ()
    {	
	}
	
	void Update ()
    {
	}

    /// <summary>
    /// A package counts as installed only when getLaunchIntentForPackage returns an intent. If that
    /// call throws, the exception is logged, launchIntent stays null and the result is false.
    /// </summary>
    public bool IsAppInstalled(string bundleID)
    {
        AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject ca = up.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject packageManager = ca.Call<AndroidJavaObject>("getPackageManager");
        Debug.Log(" ********LaunchOtherApp ");
        AndroidJavaObject launchIntent = null;
        try
        {
            launchIntent = packageManager.Call<AndroidJavaObject>("getLaunchIntentForPackage", bundleID);

        }
        catch (Exception ex)
        {
            Debug.Log("exception" + ex.Message);
        }
        if (launchIntent == null)
        {
            Is_Installed = false;
            return false;
        }
        else
        {
            Is_Installed = true;
            return true;
        }
    }
}
