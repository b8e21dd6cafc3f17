/*
 * Shows a menu ad image. When the ad is closed or clicked, it hides itself and asks AdsManager to
 * load the next level after its configured delay. Awake disables the object, so the ad stays
 * hidden until Enable receives a texture.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuAdHandler : MonoBehaviour {

    private static MenuAdHandler _instance;

    [Header("Menu Ad Components")]
    public Image menuAdBg;

    public static MenuAdHandler Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<MenuAdHandler>();
            }
            return _instance;
        }
    }

    void Awake()
    {
        _instance = this;
        Disable();
    }

    public void Enable(Texture2D tex)
    {
        // The sprite covers the whole texture, with its pivot at the bottom-left corner
        // (Vector2.zero).
        menuAdBg.sprite = Sprite.Create(tex, new Rect(0.0f, 0.0f, tex.width, tex.height), Vector2.zero);
        gameObject.SetActive(true);
    }

    public void Disable()
    {
        gameObject.SetActive(false);
    }

    public void Close()
    {
        Disable();
        // The coroutine runs on AdsManager because this object was just deactivated and cannot
        // start coroutines itself.
        AdsManager.Instance.StartCoroutine(AdsManager.Instance.LoadNextLevel(AdsManager.Instance.nextSceneLoadingDelay));
    }

    public void ClickOnAd()
    {
        Application.OpenURL(AdsManager.Instance.menuAdMarketUrl);
        // The store page opens first; Close then hides the ad and continues to the next level.
        Close();
    }
}
