// Stand-in for the Firebase SDK (FirebaseApp and Analytics), an analytics service that no package
// serves for this engine: dependencies are always available, and each analytics call is printed as
// its record, none while collection is off.
using System.Threading.Tasks;
using UnityEngine;

namespace Firebase
{
    public enum DependencyStatus { Available, UnavailableOther }

    public static class FirebaseApp
    {
        public static DependencyStatus CheckDependencies() => DependencyStatus.Available;
        public static Task FixDependenciesAsync() => Task.CompletedTask;
    }
}

namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        public const string UserPropertySignUpMethod = "sign_up_method";
        public const string EventLogin = "login";
        public const string EventUnlockAchievement = "unlock_achievement";
        static bool collecting;

        public static void SetAnalyticsCollectionEnabled(bool enabled)
        {
            collecting = enabled;
            Debug.Log("Analytics: collection " + (enabled ? "on" : "off"));
        }

        public static void SetUserProperty(string name, string property) => Record("user property " + name + " = " + property);
        public static void LogEvent(string name) => Record("event " + name);
        public static void LogEvent(string name, string parameterName, int parameterValue) => Record("event " + name + " (" + parameterName + " = " + parameterValue + ")");
        public static void LogEvent(string name, string parameterName, string parameterValue) => Record("event " + name + " (" + parameterName + " = " + parameterValue + ")");

        static void Record(string entry)
        {
            if (collecting) Debug.Log("Analytics: " + entry);
        }
    }
}
