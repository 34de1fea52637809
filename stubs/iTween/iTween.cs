// Working replacement for the iTween calls the game makes: MoveTo / ScaleTo / RotateTo really animate an
// object over frames in scaled time, from a Hashtable of arguments (keys read without regard to case).
// One tween of each kind lives on an object: a new one replaces the old, and it ends with its object.
// Player.Frame ticks them once a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Tweens here are plain objects kept in a static list and advanced by Player.Frame, whereas iTween
/// adds each tween as a MonoBehaviour component on its target.
/// </summary>
public class iTween
{
    /// <summary>
    /// Holds only eleven of iTween's ease types; iTween also offers quad, cubic, expo, spring,
    /// punch and others, and none of those can be named here.
    /// </summary>
    public enum EaseType
    {
        linear,
        easeInElastic,
        easeOutElastic,
        easeInOutElastic,
        easeInBack,
        easeOutBack,
        easeInOutBack,
        easeInBounce,
        easeOutBounce,
        easeInOutBounce,
        easeOutSine,
    }

    public enum LoopType { none, loop, pingPong }

    enum Kind { Move, Scale, Rotate }

    static readonly List<iTween> running = new List<iTween>();

    readonly GameObject target;
    readonly Kind kind;
    readonly Hashtable args;
    readonly bool local;
    readonly float delay;
    readonly EaseType ease;
    readonly LoopType loop;
    float time;
    double elapsed;
    bool started, fresh = true, done;
    Vector3[] points;
    float length;

    iTween(GameObject target, Kind kind, Hashtable args)
    {
        this.target = target;
        this.kind = kind;
        this.args = args;
        local = Get("islocal") is bool b && b;
        delay = Number("delay", 0);
        // With no easetype given, this stub eases out along a sine curve, while iTween's default
        // is easeOutExpo.
        ease = Parse("easetype", EaseType.easeOutSine);
        loop = Parse("looptype", LoopType.none);
        time = Number("time", 1);
    }

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        // An odd last argument is dropped silently here, whereas iTween logs an error and returns
        // null when Hash gets an odd number of arguments.
        for (int i = 0; i + 1 < args.Length; i += 2) table[((string)args[i]).ToLowerInvariant()] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, Kind.Move, args); }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, Kind.Scale, args); }
    public static void RotateTo(GameObject target, Hashtable args) { Launch(target, Kind.Rotate, args); }

    static void Launch(GameObject target, Kind kind, Hashtable args)
    {
        if (target == null) return;
        // The new tween takes the turn of the one it replaces: one started anew every frame (Rotation) still moves.
        iTween old = running.FirstOrDefault(t => t.target == target && t.kind == kind);
        running.RemoveAll(t => t.target == target && t.kind == kind);
        running.Add(new iTween(target, kind, args) { fresh = old == null || old.fresh });
    }

    internal static void Clear() { running.Clear(); }

    internal static void Tick(float dt)
    {
        foreach (iTween t in running.ToList())
        {
            if (t.target == null) t.done = true;
            else if (t.target.activeInHierarchy) t.Update(dt);
        }
        running.RemoveAll(t => t.done);
    }

    object Get(string key)
    {
        foreach (DictionaryEntry e in args)
        {
            if (string.Equals((string)e.Key, key, StringComparison.OrdinalIgnoreCase)) return e.Value;
        }
        return null;
    }

    float Number(string key, float fallback)
    {
        object v = Get(key);
        return v == null ? fallback : Convert.ToSingle(v);
    }

    T Parse<T>(string key, T fallback) where T : struct
    {
        object v = Get(key);
        if (v == null) return fallback;
        return Enum.TryParse(v.ToString(), true, out T result) ? result : fallback;
    }

    Vector3 Current
    {
        get
        {
            Transform tr = target.transform;
            if (kind == Kind.Scale) return tr.localScale;
            if (kind == Kind.Rotate) return local ? tr.localEulerAngles : tr.eulerAngles;
            return local ? tr.localPosition : tr.position;
        }
        set
        {
            Transform tr = target.transform;
            if (kind == Kind.Scale) tr.localScale = value;
            else if (kind == Kind.Rotate && local) tr.localEulerAngles = value;
            else if (kind == Kind.Rotate) tr.eulerAngles = value;
            else if (local) tr.localPosition = value;
            else tr.position = value;
        }
    }

    void Begin()
    {
        Vector3 from = Current;
        if (Get("path") is Vector3[] path)
        {
            points = path.ToArray();
        }
        else
        {
            Vector3 to = Get("position") is Vector3 p ? p : from;
            if (Get("x") != null) to.x = Number("x", 0);
            if (Get("y") != null) to.y = Number("y", 0);
            if (Get("z") != null) to.z = Number("z", 0);
            if (kind == Kind.Rotate)
            {
                to = new Vector3(from.x + Mathf.DeltaAngle(from.x, to.x), from.y + Mathf.DeltaAngle(from.y, to.y), from.z + Mathf.DeltaAngle(from.z, to.z));
            }
            points = new[] { from, to };
        }
        length = 0;
        for (int i = 1; i < points.Length; i++) length += Vector3.Distance(points[i - 1], points[i]);
        if (Get("speed") != null) time = length / Number("speed", 1);
    }

    void Update(float dt)
    {
        if (fresh) fresh = false;
        else elapsed += dt;
        if (!started)
        {
            if (elapsed < delay - 1e-6) return;
            started = true;
            Begin();
        }
        double run = elapsed - delay;
        if (time <= 0)
        {
            Current = points[points.Length - 1];
            done = true;
            return;
        }
        int cycle = (int)Math.Floor(run / time + 1e-6);
        float t = (float)(run / time - cycle);
        if (t < 0) t = 0;
        if (loop == LoopType.none && cycle >= 1)
        {
            Current = points[points.Length - 1];
            done = true;
            return;
        }
        if (loop == LoopType.pingPong && cycle % 2 == 1) t = 1 - t;
        Current = Along(Evaluate(ease, t));
    }

    /// <summary>The point at a share of the whole length of the path (a straight line for two points).</summary>
    Vector3 Along(float share)
    {
        if (length <= 0 || points.Length == 2) return Vector3.Lerp(points[0], points[points.Length - 1], share);
        float want = share * length;
        for (int i = 1; i < points.Length; i++)
        {
            float seg = Vector3.Distance(points[i - 1], points[i]);
            if (want <= seg || i == points.Length - 1) return Vector3.Lerp(points[i - 1], points[i], seg > 0 ? Math.Min(want / seg, 1) : 1);
            want -= seg;
        }
        return points[points.Length - 1];
    }

    static float Evaluate(EaseType ease, float t)
    {
        const float s = 1.70158f;
        const float p = 0.3f;
        switch (ease)
        {
            case EaseType.linear:
                return t;
            case EaseType.easeOutSine:
                return Mathf.Sin(t * Mathf.PI / 2);
            case EaseType.easeInBack:
                return t * t * ((s + 1) * t - s);
            case EaseType.easeOutBack:
                return 1 - Evaluate(EaseType.easeInBack, 1 - t);
            case EaseType.easeInOutBack:
                return t < 0.5f ? Evaluate(EaseType.easeInBack, t * 2) / 2 : 0.5f + Evaluate(EaseType.easeOutBack, t * 2 - 1) / 2;
            case EaseType.easeOutBounce:
                if (t < 1 / 2.75f) return 7.5625f * t * t;
                if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
                if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
                t -= 2.625f / 2.75f;
                return 7.5625f * t * t + 0.984375f;
            case EaseType.easeInBounce:
                return 1 - Evaluate(EaseType.easeOutBounce, 1 - t);
            case EaseType.easeInOutBounce:
                return t < 0.5f ? Evaluate(EaseType.easeInBounce, t * 2) / 2 : 0.5f + Evaluate(EaseType.easeOutBounce, t * 2 - 1) / 2;
            case EaseType.easeOutElastic:
                if (t <= 0 || t >= 1) return t;
                return Mathf.Pow(2, -10 * t) * Mathf.Sin((t - p / 4) * 2 * Mathf.PI / p) + 1;
            case EaseType.easeInElastic:
                return 1 - Evaluate(EaseType.easeOutElastic, 1 - t);
            default:
                return t < 0.5f ? Evaluate(EaseType.easeInElastic, t * 2) / 2 : 0.5f + Evaluate(EaseType.easeOutElastic, t * 2 - 1) / 2;
        }
    }
}

/// <summary>A named path of nodes set in the scene; GetPath gives the nodes of the enabled path of that name.</summary>
public class iTweenPath : MonoBehaviour
{
    public string pathName = "";
    public List<Vector3> nodes = new List<Vector3>();

    public static Vector3[] GetPath(string requestedName)
    {
        iTweenPath path = Player.LiveComponents<iTweenPath>().FirstOrDefault(p => p.enabled && p.pathName == requestedName);
        if (path == null)
        {
            Debug.Log("No path with that name (" + requestedName + ") exists! Are you sure you wrote it correctly?");
            return null;
        }
        return path.nodes.ToArray();
    }
}
