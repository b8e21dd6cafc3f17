using UnityEngine;

/// <summary>
/// Plays the click and level-complete sounds while SoundBool is 1, and the background music, which
/// starts with the scene while MusicBool is 1.
/// </summary>
public class SoundController : MonoBehaviour {

    public static SoundController Static;
    public AudioSource BgMusic, ClickSound, FinalLcSound;

    void Awake()
    {
        Static = this;
    }

    void Start()
    {
        if (PlayerPrefs.GetInt("MusicBool") == 1)
        {
            PlayBg();
        }
    }

    public void PlayClickSound()
    {
        if (PlayerPrefs.GetInt("SoundBool") == 1)
        {
            ClickSound.Play();
        }
    }

    public void PlayFinalLc()
    {
        if (PlayerPrefs.GetInt("SoundBool") == 1)
        {
            FinalLcSound.Play();
        }
    }

    public void PlayBg()
    {
        BgMusic.Play();
    }

    public void StopBg()
    {
        BgMusic.Stop();
    }
}
