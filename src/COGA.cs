using UnityEngine;

/// <summary>
/// Unlocks, once each, the achievements whose TotalScore target has been reached. Targets[i] goes
/// with the achievement index AchievementIndexes[i].
/// </summary>
public class COGA : MonoBehaviour
{
    public static COGA Instance;
    public int[] Targets;
    public int[] AchievementIndexes;

    void Awake()
    {
        Instance = this;
    }

    public void CheckAchievments()
    {
        AchievementUnlockHandler.UnlockReached("TotalScore", Targets, AchievementIndexes);
    }
}
