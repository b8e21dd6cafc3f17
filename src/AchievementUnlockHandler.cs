using UnityEngine;

/// <summary>
/// Unlocks, once each, the achievements whose UnLockedLevels target has been reached. Targets[i]
/// goes with the achievement index AchievementIndexes[i].
/// </summary>
public class AchievementUnlockHandler : MonoBehaviour
{
    public static AchievementUnlockHandler myScript;
    public int[] Targets;
    public int[] AchievementIndexes;

    void Awake()
    {
        myScript = this;
    }

    public void Check_AchievementUnlock()
    {
        UnlockReached("UnLockedLevels", Targets, AchievementIndexes);
    }

    /// <summary>
    /// Reports each achievement whose target the saved value has reached and that was not reported
    /// before.
    /// </summary>
    public static void UnlockReached(string valueKey, int[] targets, int[] achievementIndexes)
    {
        for (int i = 0; i < targets.Length; i++)
        {
            string doneKey = "AchievementUnlocked" + achievementIndexes[i];
            if (PlayerPrefs.GetInt(valueKey) >= targets[i] && PlayerPrefs.GetInt(doneKey) == 0)
            {
                PlayerPrefs.SetInt(doneKey, 1);
                ExternalInterfaceHandler.Instance.OnPGSRelatedCalls(eBUTTON_CALL_STATE.SubmitAchievement, achievementIndexes[i]);
            }
        }
    }
}
