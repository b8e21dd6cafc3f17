// Replacement for iTween, a third-party tweening script that no package serves: the calls the game
// makes (ScaleTo, MoveTo of x, PunchScale, ValueTo with onupdate), run over the engine's frames as a
// component on the target and ending exactly on the target value. Every ease type is run linearly.
// A new tween of the same kind on an object replaces the older one.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeOutBack, easeOutBounce }

    string kind;
    Hashtable args;
    float time, elapsed;
    Vector3 from;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void ScaleTo(GameObject target, Hashtable args) => Add(target, "scale", args, target.transform.localScale);
    public static void MoveTo(GameObject target, Hashtable args) => Add(target, "move", args, target.transform.localPosition);
    public static void PunchScale(GameObject target, Hashtable args) => Add(target, "punch", args, target.transform.localScale);
    public static void ValueTo(GameObject target, Hashtable args) => Add(target, "value", args, new Vector3(Number(args, "from"), 0, 0));

    static float Number(Hashtable args, string key) => Convert.ToSingle(args[key]);

    static void Add(GameObject target, string kind, Hashtable args, Vector3 from)
    {
        foreach (iTween old in target.GetComponents<iTween>())
            if (old.kind == kind) Destroy(old);
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
        tween.from = from;
        tween.time = Number(args, "time");
    }

    void Update()
    {
        elapsed += (float)Engine.Step;
        float t = time <= 0 ? 1 : Math.Min(1, elapsed / time);
        if (kind == "scale") transform.localScale = Vector3.Lerp(from, (Vector3)args["scale"], t);
        else if (kind == "move") transform.localPosition = new Vector3(from.x + (Number(args, "x") - from.x) * t, from.y, from.z);
        else if (kind == "punch")
        {
            float swing = (float)(Math.Sin(t * Math.PI * 2) * (1 - t));
            transform.localScale = t < 1 ? from + new Vector3(Number(args, "x"), Number(args, "y"), 0) * swing : from;
        }
        else
        {
            float value = from.x + (Number(args, "to") - from.x) * t;
            foreach (MonoBehaviour script in ((GameObject)args["onupdatetarget"]).GetComponents<MonoBehaviour>())
                Engine.Send(script, (string)args["onupdate"], value);
        }
        if (t >= 1) Destroy(this);
    }
}
