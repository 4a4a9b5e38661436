// Stand-in for the iTween tweening package: ValueTo with from, to, time, onupdate and oncomplete.
// Each frame (scaled time) the tween sends onupdate the value moved linearly from `from` towards
// `to`; at the end it sends `to`, then oncomplete, by SendMessage on the target. Other keys are
// ignored. Stop ends the target's tweens.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeInOutCubic }

    float from, to, duration, elapsed;
    string onupdate, oncomplete;

    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void ValueTo(GameObject target, Hashtable args)
    {
        var tween = target.AddComponent<iTween>();
        tween.from = Convert.ToSingle(args["from"]);
        tween.to = Convert.ToSingle(args["to"]);
        tween.duration = Convert.ToSingle(args["time"]);
        tween.onupdate = args["onupdate"] as string;
        tween.oncomplete = args["oncomplete"] as string;
    }

    public static void Stop(GameObject target)
    {
        foreach (var tween in target.GetComponents<iTween>()) Destroy(tween);
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        bool done = elapsed >= duration;
        if (onupdate != null) gameObject.SendMessage(onupdate, done ? to : from + (to - from) * elapsed / duration);
        if (!done || !this) return;
        Destroy(this);
        if (oncomplete != null) gameObject.SendMessage(oncomplete);
    }
}
