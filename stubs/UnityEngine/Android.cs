// Stand-in for the Android device behind Unity's AndroidJavaClass / AndroidJavaObject (not Unity,
// not Android): the package manager gives a launch intent only for the apps in Installed, which the
// host's install command fills.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class AndroidDevice
    {
        public static readonly HashSet<string> Installed = new HashSet<string>();
    }

    public class AndroidJavaObject
    {
        readonly string javaClass;

        public AndroidJavaObject(string javaClass) { this.javaClass = javaClass; }

        public T GetStatic<T>(string fieldName) => (T)(object)new AndroidJavaObject(javaClass + "." + fieldName);

        public T Call<T>(string methodName, params object[] args)
        {
            if (methodName == "getPackageManager") return (T)(object)new AndroidJavaObject("android.content.pm.PackageManager");
            if (methodName == "getLaunchIntentForPackage" && !AndroidDevice.Installed.Contains((string)args[0])) return default;
            return (T)(object)new AndroidJavaObject(javaClass + "." + methodName);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
