// Stand-in for the native Android yes/no dialog: it holds the open question until the host's
// "answer yes|no" or a test answers it; a newer dialog replaces an unanswered one.
using System;
using UnityEngine;

public static class NativeDialog
{
    static Action onYes;

    public static void Show(string title, string message, Action yes)
    {
        onYes = yes;
        Debug.Log("Dialog: " + title + ": " + message + " [yes/no]");
    }

    public static void Answer(bool yes)
    {
        Action action = onYes;
        onYes = null;
        if (action == null)
        {
            Debug.Log("Dialog: none is open");
            return;
        }
        Debug.Log("Dialog: answered " + (yes ? "yes" : "no"));
        if (yes) action();
    }
}
