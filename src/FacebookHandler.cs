/*
 * Singleton that forwards Facebook shares to CaltaVoLibHandler. It sends either the app's product
 * name with AdsManager's share URL, or caller-supplied text.
 */
using UnityEngine;

public class FacebookHandler : MonoBehaviour
{
    private static FacebookHandler _instance;
    public static FacebookHandler Instance
    {
        get
        {
            // Falls back to a scene search when read before this object's Awake has run.
            if (_instance == null)
            {
                _instance = FindObjectOfType<FacebookHandler>();
            }
            return _instance;
        }
    }

    void Awake()
    {
        _instance = this;
    }

    public void Share()
    {
        CaltaVoLibHandler.Instance.FBShare(Application.productName, AdsManager.Instance.shareUrl);
    }

    public void Share(string title,string url,string description = null)
    {
        // A description is appended to the URL after a tab, so one string carries both. For
        // example, url "u" and description "d" become "u\td".
        if (string.IsNullOrEmpty(description))
        {
            CaltaVoLibHandler.Instance.FBShare(title, url);
        }
        else
        {
            CaltaVoLibHandler.Instance.FBShare(title, url + "\t" + description);
        }
    }
}
