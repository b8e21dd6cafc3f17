// Stand-in for the Unity engine (not Unity): the value types, attributes, assets and services that
// the game's scripts call. Art is a blank placeholder; sounds print what plays; Debug prints to the
// console; the camera maps a screen point to the world point with the same x and y.
using System;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero => new Vector2(0, 0);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * t;
        /// <summary>
        /// Any index other than 0 or 1 gives z, whereas Unity throws for indices outside 0 to 2.
        /// </summary>
        public float this[int i] => i == 0 ? x : i == 1 ? y : z;
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color red => new Color(1, 0, 0, 1);
        public static Color white => new Color(1, 1, 1, 1);
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }

    public enum KeyCode { None = 0, Escape = 27 }
    public enum RuntimePlatform { Android = 11 }
    public enum TextAnchor { MiddleRight = 5 }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>A blank placeholder texture of the given size.</summary>
    public class Texture2D : Object
    {
        public int width, height;
        public Texture2D(int width, int height) { this.width = width; this.height = height; name = "blank " + width + "x" + height; }
    }

    public class Sprite : Object
    {
        public Texture2D texture;
        /// <summary>
        /// The rect and pivot are ignored here; Unity uses them to cut and place the sprite.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, name = texture.name };
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying;
        public void Play() { isPlaying = true; Debug.Log("Sound: " + clip.name + " plays"); }
        public void Stop() { isPlaying = false; Debug.Log("Sound: " + clip.name + " stops"); }
    }

    public class Camera : Behaviour
    {
        public static Camera main => Object.FindObjectOfType<Camera>();
        public Ray ScreenPointToRay(Vector3 point) => new Ray(new Vector3(point.x, point.y, transform.position.z), Vector3.forward);
    }

    public class Collider : Component
    {
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }

    public static class Physics
    {
        /// <summary>The nearest box collider of an active object that the ray enters.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = default;
            foreach (BoxCollider box in Engine.Live().SelectMany(g => g.GetComponents<BoxCollider>()))
            {
                // Bounds come from position, center and size alone, with no transform scale as
                // Unity applies. A ray that starts inside a box hits it at distance 0, which Unity
                // does not report.
                Vector3 min = box.transform.position + box.center - box.size * 0.5f, max = min + box.size;
                float near = 0, far = float.MaxValue;
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    if (ray.direction[i] == 0)
                    {
                        if (ray.origin[i] < min[i] || ray.origin[i] > max[i]) far = -1;
                        continue;
                    }
                    float t1 = (min[i] - ray.origin[i]) / ray.direction[i], t2 = (max[i] - ray.origin[i]) / ray.direction[i];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near <= far && (hit.collider == null || near < hit.distance)) hit = new RaycastHit { collider = box, distance = near };
            }
            return hit.collider != null;
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
        /// <summary>
        /// Draws nothing, whereas Unity draws the line in the editor's Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public static class Input
    {
        static KeyCode keyDown;
        static bool mouseUp;
        public static Vector3 mousePosition;
        public static bool GetKeyDown(KeyCode key) => key == keyDown;
        /// <summary>
        /// Only the left button is ever reported; other buttons always give false, unlike Unity.
        /// </summary>
        public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;

        /// <summary>The host's input: a key or a tap counts for the next frame.</summary>
        public static void PressKey(KeyCode key) => keyDown = key;

        public static void Tap(float x, float y)
        {
            mousePosition = new Vector3(x, y, 0);
            mouseUp = true;
        }

        internal static void EndFrame()
        {
            keyDown = KeyCode.None;
            mouseUp = false;
        }
    }

    public static class Application
    {
        public static string productName = "", bundleIdentifier = "";
        /// <summary>
        /// Always Android here, unlike Unity, which reports the platform it runs on.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;
        /// <summary>
        /// Only logs the URL; Unity hands it to the system to open.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("Open URL: " + url);
        public static void LoadLevel(string name) => Engine.LoadScene(name);
    }

    /// <summary>Stand-in for the sign-in service behind Unity's Social API: one local player who is
    /// signed in on request; the UIs and reports it is asked for are printed.</summary>
    public static class Social
    {
        public static readonly LocalUser localUser = new LocalUser();

        public static void ShowAchievementsUI() => Debug.Log("Play Games: achievements UI");
        public static void ShowLeaderboardUI(string board = null) => Debug.Log("Play Games: leaderboard UI " + (board ?? "(all boards)"));

        public static void ReportScore(long score, string board, Action<bool> callback) =>
            Report("score " + score + " to " + board, callback);

        public static void ReportProgress(string achievement, double progress, Action<bool> callback) =>
            Report("achievement " + achievement + " at " + progress + "%", callback);

        static void Report(string what, Action<bool> callback)
        {
            Debug.Log("Play Games: " + (localUser.authenticated ? "reported " : "not signed in, not reported: ") + what);
            callback(localUser.authenticated);
        }
    }

    public class LocalUser
    {
        public bool authenticated;

        /// <summary>
        /// Sign-in always succeeds at once here, which the real service does not promise.
        /// </summary>
        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            Debug.Log("Play Games: signed in");
            callback(true);
        }

        /// <summary>The stand-in's sign-out, which the Play Games plug-in offers beside the Social API.</summary>
        public void SignOut()
        {
            authenticated = false;
            Debug.Log("Play Games: signed out");
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.LoadScene(sceneName);
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool raycastTarget = true;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1;
    }
}
