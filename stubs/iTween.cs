// Stand-in for the iTween library: MoveTo, ScaleTo, FadeTo and FadeFrom run on the target through the frame
// loop, each after its "delay" over its "time", linearly. Only the axes given move; other keys are ignored.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    private Hashtable args;
    private string kind;
    private float startAt, time, alphaTo;
    private bool begun;
    private Vector3 from, to;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable h = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
            h[args[i]] = args[i + 1];
        return h;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Add(target, args, "move"); }
    public static void ScaleTo(GameObject target, Hashtable args) { Add(target, args, "scale"); }
    public static void FadeTo(GameObject target, Hashtable args) { Add(target, args, "fade"); }

    // Sets the alpha given at once, then fades back up to the texture's own alpha.
    public static void FadeFrom(GameObject target, Hashtable args)
    {
        iTween t = Add(target, args, "fade");
        t.alphaTo = target.guiTexture.color.a;
        target.guiTexture.color.a = Get(args, args.ContainsKey("a") ? "a" : "alpha", 0f);
    }

    private static iTween Add(GameObject target, Hashtable args, string kind)
    {
        iTween t = target.AddComponent<iTween>();
        t.args = args;
        t.kind = kind;
        t.startAt = Time.time + Get(args, "delay", 0f);
        t.time = Get(args, "time", 1f);
        t.alphaTo = Get(args, "alpha", 0f);
        return t;
    }

    private static float Get(Hashtable args, string key, float otherwise)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
    }

    private void Update()
    {
        if (Time.time < startAt) return;
        if (!begun)
        {
            begun = true;
            from = kind == "move" ? transform.position : kind == "scale" ? transform.localScale : new Vector3(guiTexture.color.a, 0f, 0f);
            to = kind == "fade" ? new Vector3(alphaTo, 0f, 0f) : new Vector3(Get(args, "x", from.x), Get(args, "y", from.y), Get(args, "z", from.z));
        }
        float k = time > 0f ? Mathf.Clamp((Time.time - startAt) / time, 0f, 1f) : 1f;
        Vector3 now = from + (to - from) * k;
        if (kind == "move") transform.position = now;
        else if (kind == "scale") transform.localScale = now;
        else guiTexture.color.a = now.x;
        if (k >= 1f) Destroy(this);
    }
}
