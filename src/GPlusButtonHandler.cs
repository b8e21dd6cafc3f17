/*
 * Manages a single plus-one button for this app's store page, created on the first Show and kept
 * afterwards. The static isHidden flag records whether the button should be visible, so resuming
 * the app refreshes only a shown button. Loading any scene hides it.
 */
using UnityEngine;

public class GPlusButtonHandler : MonoBehaviour
{
    /// <summary>
    /// Static, so the shown/hidden state outlives this component. It starts as hidden.
    /// </summary>
    private static bool isHidden = true;
    private AN_PlusButton PlusButton;
    private string PlusUrl = "https://market.android.com/details?id=";

    private static GPlusButtonHandler _instance;
    public static GPlusButtonHandler Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<GPlusButtonHandler>();
            }
            return _instance;
        }
    }

    void Awake()
    {
        _instance = this;
    }

    public void Create()
    {
        // The early return means the bundle identifier is appended to PlusUrl only once and only
        // one button is ever built.
        if (PlusButton != null)
        {
            return;
        }

        PlusUrl += Application.bundleIdentifier;

        PlusButton = new AN_PlusButton(PlusUrl, AN_PlusBtnSize.BIG_BUTTON, AN_PlusBtnAnnotation.INLINE);
        PlusButton.SetGravity(TextAnchor.MiddleRight);
        SetPosition(2, 5);
    }

    public void Hide()
    {
        Debug.Log(" --------------------- HIDE g+");
        isHidden = true;
        if (PlusButton != null)
        {
            PlusButton.Hide();
        }
    }

    public void Show()
    {
        Debug.Log(" --------------------- SHOW g+");

        isHidden = false;
        if (PlusButton != null)
        {
            PlusButton.Show();
        }
        else
        {
            // The first Show builds the button instead of showing an existing one.
            Create();
        }
    }


    void OnApplicationPause(bool IsPaused)
    {
        if (!IsPaused)
        {
            // Refreshes only a button that exists and is meant to be visible.
            if (PlusButton != null && isHidden == false)
            {
                PlusButton.Refresh();
            }
        }
    }

    public void SetPosition(int x, int y)
    {
        if (PlusButton != null)
        {
            PlusButton.SetPosition(x, y);
        }
    }

    void OnLevelWasLoaded(int level)
    {
        Hide();
    }

    /// <summary>
    /// The status argument is ignored; any call just hides the button.
    /// </summary>
    void unityhideGplus(string status)
    {
        Hide();
    }

}
