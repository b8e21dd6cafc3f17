using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The Loading scene's script: loads LevelToLoad. LevelToLoadDummy keeps the chosen level for
/// Retry on the result screens.
/// </summary>
public class Loading : MonoBehaviour {

    public static string LevelToLoad;
    public static string LevelToLoadDummy;

    void Start()
    {
        SceneManager.LoadScene(LevelToLoad);
    }
}
