// Small working replacement for the iTween Asset Store script (own code, written from its callers
// in LevelStatAnim): MoveFrom and ScaleFrom snap an object to the given value at once, then after
// "delay" ease it back to where it stood over "time" seconds (1 by default).
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    private Vector3 from, to;
    private bool scale;
    private float delay, time, elapsed;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) { hash[args[i]] = args[i + 1]; }
        return hash;
    }

    public static void MoveFrom(GameObject target, Hashtable args)
    {
        Vector3 at = target.transform.position;
        Vector3 start = new Vector3(Number(args, "x", at.x), Number(args, "y", at.y), Number(args, "z", at.z));
        Begin(target, args, start, at, false);
    }

    public static void ScaleFrom(GameObject target, Hashtable args)
    {
        Begin(target, args, (Vector3)args["scale"], target.transform.localScale, true);
    }

    static float Number(Hashtable args, string key, float fallback)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;
    }

    static void Begin(GameObject target, Hashtable args, Vector3 start, Vector3 end, bool scale)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.from = start;
        tween.to = end;
        tween.scale = scale;
        tween.delay = Number(args, "delay", 0);
        tween.time = Number(args, "time", 1);
        tween.Apply(start);
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed < delay) { return; }
        float t = Mathf.Clamp01((elapsed - delay) / time);
        float eased = 1 - (1 - t) * (1 - t) * (1 - t);
        Apply(from + (to - from) * eased);
        if (t >= 1) { Destroy(this); }
    }

    void Apply(Vector3 value)
    {
        if (scale) { transform.localScale = value; }
        else { transform.position = value; }
    }
}
