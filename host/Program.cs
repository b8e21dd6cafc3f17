/*
 * Runs the game from a text console: Main boots a session, then hands each line of standard input
 * to Execute until input ends or the quit command returns false. Execute answers host commands
 * such as wait, install, show and prefs itself. Input-like commands (tap, key, pause, resume,
 * answer, load) and component calls are followed by one Engine.Frame so their effects run. Any
 * other first word of the form Type.Method goes to Press, which finds the method by reflection and
 * invokes it on the first live component of that type.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The start: builds the scenes, loads Splash, then reads one command a line from standard input
/// and prints what happens. Time advances only with wait; a button, key, tap, answer or load runs
/// one frame.
/// </summary>
public static class Host
{
    public static void Main()
    {
        Console.WriteLine("Commands: <Component>.<Method> [args], wait <s>, tap <x> <y>, key <KeyCode>, pause, resume, answer yes|no, install <id>, load <scene>, show, prefs, quit");
        Boot();
        string line;
        // The loop ends when ReadLine returns null at end of input or when Execute returns false
        // for quit; the body is empty because Execute does all the work.
        while ((line = Console.ReadLine()) != null && Execute(line))
        {
        }
    }

    /// <summary>Starts the game as a fresh process would, with the saved values of prefsFile.</summary>
    public static void Boot(string prefsFile = null)
    {
        Engine.Reset();
        PlayerPrefs.Open(prefsFile);
        // The product name and bundle identifier are set before the scenes are registered and
        // Splash loads, because Scenes.Managers builds the share link from them and NativePopUp's
        // dialogs read them.
        Application.productName = "Example Action Game";
        Application.bundleIdentifier = "com.example.actiongame";
        Scenes.Register();
        SceneManager.LoadScene("Splash");
        // The frame after the load lets the Splash scene run, in the same way Execute runs a frame
        // after its own load command.
        Engine.Frame();
    }

    /// <summary>Runs one command; false on quit.</summary>
    public static bool Execute(string line)
    {
        // Removing empty entries makes a run of spaces act as one separator, so "wait  2" still
        // gives two words, and a blank line gives none and is skipped.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        try
        {
            switch (words[0])
            {
                case "quit": return false;
                // With the invariant culture, "0.5" means half a second whatever the machine's
                // locale; a missing argument throws, and the catch below prints the error.
                case "wait": Engine.Run(double.Parse(words[1], CultureInfo.InvariantCulture)); return true;
                case "install":
                    // CaltaVoLibHandler.IsGameInstalled looks ids up in this list, so install
                    // stands for the player having installed that game.
                    AndroidDevice.Installed.Add(words[1]);
                    Console.WriteLine("Device: " + words[1] + " installed");
                    return true;
                case "show": Show(); return true;
                case "prefs":
                    foreach (string pref in PlayerPrefs.All()) Console.WriteLine(pref);
                    return true;
                case "tap": Input.Tap(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture)); break;
                case "key": Input.PressKey(Enum.Parse<KeyCode>(words[1])); break;
                case "pause":
                // Both words share one branch; the broadcast argument is true only for pause.
                case "resume": Engine.Broadcast("OnApplicationPause", words[0] == "pause"); break;
                case "answer": NativeDialog.Answer(words[1] == "yes"); break;
                case "load": SceneManager.LoadScene(words[1]); break;
                default: Press(words); break;
            }
            // Only commands that break out of the switch reach this frame; the commands that
            // return above leave the game unchanged.
            Engine.Frame();
        }
        catch (Exception e)
        {
            // Reflection wraps a method's own exception in TargetInvocationException, so the inner
            // exception's message is printed when there is one.
            Console.WriteLine("Error: " + (e.InnerException ?? e).Message);
        }
        return true;
    }

    /// <summary>A UI button: calls the public method of the active component, as Unity's button
    /// wiring does, with the arguments converted to the parameters' types.</summary>
    static void Press(string[] words)
    {
        string[] name = words[0].Split('.');
        // Only a name with exactly one dot is looked up, and only among types in the assembly that
        // holds MenuHandler, so "Foo" or "A.B.C" is an unknown command.
        Type type = name.Length == 2 ? typeof(MenuHandler).Assembly.GetType(name[0]) : null;
        string[] args = words.Skip(1).ToArray();
        if (type == null)
        {
            Console.WriteLine("Unknown command: " + words[0]);
            return;
        }
        // Overloads are tried in the order GetMethods returns them, and only the first one whose
        // argument count fits and whose arguments convert is invoked.
        foreach (MethodInfo method in type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).Where(m => m.Name == name[1]))
        {
            ParameterInfo[] parameters = method.GetParameters();
            // Example: for M(int a, string b = "x"), one or two arguments fit, while zero or three
            // do not.
            if (args.Length > parameters.Length || args.Length < parameters.Count(p => !p.IsOptional)) continue;
            object[] values;
            try
            {
                // Missing trailing arguments take the parameter's declared default. A
                // FormatException or ArgumentException from a conversion moves on to the next
                // overload instead of failing the command.
                values = parameters.Select((p, i) => i < args.Length ? Convert(args[i], p.ParameterType) : p.DefaultValue).ToArray();
            }
            catch (Exception e) when (e is FormatException || e is ArgumentException)
            {
                continue;
            }
            // An instance method runs on the first component, in Engine.Live order, that is of the
            // type or derives from it; a static method needs no target.
            object target = method.IsStatic ? null : Engine.Live().SelectMany(g => g.GetComponents<Component>()).FirstOrDefault(type.IsInstanceOfType);
            // When no such component is live, Press stops here instead of trying another overload.
            if (target == null && !method.IsStatic)
            {
                Console.WriteLine("No active " + type.Name);
                return;
            }
            object result = method.Invoke(target, values);
            if (method.ReturnType != typeof(void)) Console.WriteLine("-> " + result);
            return;
        }
        // This is reached only when no overload matched both the argument count and the
        // conversions.
        Console.WriteLine("No " + words[0] + " takes " + args.Length + " argument(s)");
    }

    /// <summary>
    /// An enum parameter is parsed by member name; anything else goes through ChangeType with the
    /// invariant culture, so "1.5" becomes a float 1.5 and "true" a bool.
    /// </summary>
    static object Convert(string text, Type type) =>
        type.IsEnum ? Enum.Parse(type, text) : System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);

    /// <summary>The scene and each active object with its UI state.</summary>
    static void Show()
    {
        Console.WriteLine("Scene: " + Engine.SceneName);
        foreach (GameObject root in Engine.Roots()) Show(root.transform, 1);
    }

    static void Show(Transform t, int depth)
    {
        // An inactive object is skipped together with its whole subtree.
        if (!t.gameObject.activeInHierarchy) return;
        string state = "";
        foreach (Component c in t.gameObject.GetComponents<Component>())
        {
            // Each recognised component adds its state in component order; an Image without a
            // sprite adds nothing.
            if (c is Text text) state += " text \"" + text.text + "\"";
            else if (c is Button button) state += button.interactable ? " interactable" : " not interactable";
            else if (c is CanvasGroup group) state += " alpha " + group.alpha.ToString(CultureInfo.InvariantCulture);
            else if (c is Image image && image.sprite) state += " sprite " + image.sprite.name;
        }
        // Indentation is two spaces for each level, and roots start at depth 1.
        Console.WriteLine(new string(' ', depth * 2) + t.gameObject.name + state);
        for (int i = 0; i < t.childCount; i++) Show(t.GetChild(i), depth + 1);
    }
}
