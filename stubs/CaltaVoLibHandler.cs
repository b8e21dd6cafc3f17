// Stand-in for the native share and install-check library: the shares print what they would open,
// and the install check asks the Android device stand-in (the list that the host's install fills).
using UnityEngine;

public class CaltaVoLibHandler
{
    public static readonly CaltaVoLibHandler Instance = new CaltaVoLibHandler();

    public void FBShare(string title, string text) => Debug.Log("Facebook share: " + title + " | " + text);
    public void NativeShare(string text, string imagePath) => Debug.Log("Native share: " + text + (imagePath == "" ? "" : " | " + imagePath));
    public bool IsGameInstalled(string bundleId) => AndroidDevice.Installed.Contains(bundleId);
}
