// Stands in for iTween: a component added to the target that moves, rotates or shakes it over the given time on the engine's clock, then sends its "oncomplete" message.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum LoopType { none, loop }

    enum Kind { MoveTo, RotateBy, ShakePosition }

    Kind m_Kind;
    Hashtable m_Args;
    float m_Time, m_Elapsed;
    bool m_IsLocal, m_IgnoreTimeScale;
    LoopType m_Loop;
    Vector3 m_From, m_To;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable h = new Hashtable(args.Length / 2);
        for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
        return h;
    }

    // "position" (Vector3 or Transform), "time" or "speed" (units per second), "looktarget" (Vector3 or Transform), "islocal".
    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.MoveTo); }

    // Turns by "x"/"y"/"z" or "amount" degrees over "time".
    public static void RotateBy(GameObject target, Hashtable args) { Launch(target, args, Kind.RotateBy); }

    // Jitters the position by up to "amount" (or "x"/"y"/"z"), fading over "time", then puts it back.
    public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, args, Kind.ShakePosition); }

    public static void Stop(GameObject target)
    {
        foreach (iTween t in target.GetComponents<iTween>())
        {
            t.enabled = false;
            Destroy(t);
        }
    }

    static void Launch(GameObject target, Hashtable args, Kind kind)
    {
        iTween t = target.AddComponent<iTween>();
        t.m_Kind = kind;
        t.m_Args = args;
        t.m_IsLocal = args.ContainsKey("islocal") && (bool)args["islocal"];
        t.m_IgnoreTimeScale = args.ContainsKey("ignoretimescale") && (bool)args["ignoretimescale"];
        // iTween's own LoopType also has pingPong. Keys such as "easetype" and "delay" are never
        // read by this stub, whereas iTween applies them.
        t.m_Loop = args.ContainsKey("looptype") ? (LoopType)args["looptype"] : LoopType.none;
        t.m_Time = args.ContainsKey("time") ? System.Convert.ToSingle(args["time"]) : 1f;
        Transform tr = target.transform;
        switch (kind)
        {
            case Kind.MoveTo:
                t.m_From = t.m_IsLocal ? tr.localPosition : tr.position;
                t.m_To = AsVector(args["position"]);
                if (args.ContainsKey("speed")) t.m_Time = Vector3.Distance(t.m_From, t.m_To) / System.Convert.ToSingle(args["speed"]);
                break;
            case Kind.RotateBy:
                t.m_From = t.m_IsLocal ? tr.localEulerAngles : tr.eulerAngles;
                // The amounts are added as degrees here. iTween's RotateBy multiplies them by 360,
                // treating them as whole turns.
                t.m_To = t.m_From + Amount(args);
                break;
            case Kind.ShakePosition:
                t.m_From = t.m_IsLocal ? tr.localPosition : tr.position;
                t.m_To = Amount(args);
                break;
        }
    }

    static Vector3 AsVector(object v) { return v is Transform tr ? tr.position : (Vector3)v; }

    static Vector3 Amount(Hashtable args)
    {
        if (args.ContainsKey("amount")) return (Vector3)args["amount"];
        return new Vector3(Axis(args, "x"), Axis(args, "y"), Axis(args, "z"));
    }

    static float Axis(Hashtable args, string key) { return args.ContainsKey(key) ? System.Convert.ToSingle(args[key]) : 0f; }

    void Update()
    {
        m_Elapsed += m_IgnoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
        bool done = m_Elapsed >= m_Time;
        float p = m_Time <= 0f ? 1f : Mathf.Clamp01(m_Elapsed / m_Time);
        Apply(p);
        if (!done) return;
        if (m_Loop == LoopType.loop) { m_Elapsed = 0f; return; }
        object receiver = m_Args["oncompletetarget"];
        if (m_Args.ContainsKey("oncomplete"))
            ((receiver as GameObject) ?? gameObject).SendMessage((string)m_Args["oncomplete"], m_Args["oncompleteparams"], SendMessageOptions.DontRequireReceiver);
        Destroy(this);
    }

    void Apply(float p)
    {
        Transform tr = transform;
        Vector3 v;
        switch (m_Kind)
        {
            case Kind.MoveTo:
                // Progress is linear in this stub. iTween eases by default (easeOutExpo), so
                // positions between the start and the end differ, though the final position is the
                // same.
                v = Vector3.Lerp(m_From, m_To, p);
                if (m_IsLocal) tr.localPosition = v; else tr.position = v;
                if (m_Args.ContainsKey("looktarget")) tr.LookAt(AsVector(m_Args["looktarget"]));
                break;
            case Kind.RotateBy:
                v = Vector3.Lerp(m_From, m_To, p);
                if (m_IsLocal) tr.localEulerAngles = v; else tr.eulerAngles = v;
                break;
            case Kind.ShakePosition:
                float left = 1f - p;
                v = m_From + new Vector3(Random.Range(-m_To.x, m_To.x) * left, Random.Range(-m_To.y, m_To.y) * left, Random.Range(-m_To.z, m_To.z) * left);
                if (m_IsLocal) tr.localPosition = v; else tr.position = v;
                break;
        }
    }
}
