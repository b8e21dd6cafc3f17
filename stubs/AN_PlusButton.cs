// Stand-in for the native plug-in's Google +1 button, a native overlay that is not rebuilt: it keeps
// and prints its state.
using UnityEngine;

public enum AN_PlusBtnSize { BIG_BUTTON }
public enum AN_PlusBtnAnnotation { INLINE }

public class AN_PlusButton
{
    readonly string url;
    public bool IsShowing { get; private set; } = true;

    public AN_PlusButton(string url, AN_PlusBtnSize size, AN_PlusBtnAnnotation annotation)
    {
        this.url = url;
        Debug.Log("G+ button: created for " + url + " (" + size + ", " + annotation + "), shown");
    }

    public void SetGravity(TextAnchor gravity) => Debug.Log("G+ button: gravity " + gravity);
    public void SetPosition(int x, int y) => Debug.Log("G+ button: position " + x + ", " + y);
    public void Refresh() => Debug.Log("G+ button: refreshed " + url);

    public void Show()
    {
        IsShowing = true;
        Debug.Log("G+ button: shown");
    }

    public void Hide()
    {
        IsShowing = false;
        Debug.Log("G+ button: hidden");
    }
}
