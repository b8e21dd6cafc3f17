using UnityEngine;

using Firebase;
using Firebase.Analytics;

public class FirebaseAnalyticsHandler : MonoBehaviour {

    /// <summary>
    /// Stays unavailable until Start finishes checking. Analytics is only set up when the status
    /// becomes Available.
    /// </summary>
    DependencyStatus dependencyStatus = DependencyStatus.UnavailableOther;

    // Use this for initialization
    protected void Start()
    {
        // Setup FirebaseApp
        dependencyStatus = Firebase.FirebaseApp.CheckDependencies();
        if (dependencyStatus != DependencyStatus.Available)
        {
            // The continuation runs on the task's scheduler rather than Unity's main loop, so
            // InitializeFirebase may run from there.
            Firebase.FirebaseApp.FixDependenciesAsync().ContinueWith(task =>
            {
                dependencyStatus = Firebase.FirebaseApp.CheckDependencies();
                if (dependencyStatus == DependencyStatus.Available)
                {
                    InitializeFirebase();
                }
                else
                {
                    Debug.LogError(
                        "Could not resolve all Firebase dependencies: " + dependencyStatus);
                }
            });
        }
        else
        {
            InitializeFirebase();
        }
    }

    /// <summary>
    /// Initialize Firebase Analytics
    /// </summary>
    private void InitializeFirebase()
    {
        Debug.Log("Enabling data collection.");
        // Collection is enabled before any property or event is sent. The login event is logged on
        // every start.
        FirebaseAnalytics.SetAnalyticsCollectionEnabled(true);

        // Set the user's sign up method.
        Debug.Log("Set user properties.");
        FirebaseAnalytics.SetUserProperty(
            FirebaseAnalytics.UserPropertySignUpMethod,
            "Google");

        AnalyticsLogin();
    }

    /// <summary>
    ///Function to Initiate Analytics Login
    /// </summary>
    public void AnalyticsLogin()
    {
        Debug.Log("Logging a login event.");
        FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventLogin);
    }

    /// <summary>
    /// Track custom events
    /// </summary>
    public static void TrackEvent(string eventName)
    {
        FirebaseAnalytics.LogEvent(eventName);
    }

    /// <summary>
    /// Track User Over levels
    /// </summary>
    public static void TrackEvent(int reachedLevel, string status)
    {
        // The second argument is the parameter name. TrackEvent(5, "failed") logs "player_status"
        // with a parameter "failed" = 5.
        FirebaseAnalytics.LogEvent("player_status", status,reachedLevel);
    }

    /// <summary>
    /// Track InApp
    /// </summary>
    public static void TrackEvent(string storeId, string status)
    {
        // storeId becomes the parameter name and status its string value.
        FirebaseAnalytics.LogEvent("store_inapp",storeId,status);
    }

    /// <summary>
    /// Call when user has unlocked an achievement on social gaming network.
    /// </summary>
    public static void AchievementUnlocked()
    {
        FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventUnlockAchievement);
    }
}
