// Stands in for Camera Path Animator: a path of points that moves its animation object along at pathSpeed when played, then raises AnimationFinishedEvent and starts the next path.
using System.Collections.Generic;
using UnityEngine;

public class CameraPath : MonoBehaviour
{
    public CameraPath nextPath;
    public List<Vector3> points = new List<Vector3>();

    public float Length
    {
        get
        {
            float len = 0;
            for (int i = 1; i < points.Count; i++) len += Vector3.Distance(points[i - 1], points[i]);
            return len;
        }
    }

    // Point at a fraction of the path's length (0 = start, 1 = end); the path has at least one point.
    public Vector3 GetPathPosition(float percent)
    {
        float want = Mathf.Clamp01(percent) * Length;
        for (int i = 1; i < points.Count; i++)
        {
            float seg = Vector3.Distance(points[i - 1], points[i]);
            if (want <= seg && seg > 0) return Vector3.Lerp(points[i - 1], points[i], want / seg);
            want -= seg;
        }
        return points[points.Count - 1];
    }

    // Fraction of the path's length at the path point nearest to the given position.
    public float GetNearestPoint(Vector3 worldPos, bool accurate)
    {
        float total = Length, best = float.MaxValue, bestAt = 0, along = 0;
        for (int i = 1; i < points.Count; i++)
        {
            Vector3 a = points[i - 1], b = points[i];
            float seg = Vector3.Distance(a, b);
            float t = seg > 0 ? Mathf.Clamp01(Vector3.Dot(worldPos - a, b - a) / (seg * seg)) : 0;
            float d = Vector3.Distance(worldPos, Vector3.Lerp(a, b, t));
            if (d < best) { best = d; bestAt = along + t * seg; }
            along += seg;
        }
        return total > 0 ? bestAt / total : 0;
    }
}

public class CameraPathAnimator : MonoBehaviour
{
    public delegate void AnimationFinishedEventHandler();

    public event AnimationFinishedEventHandler AnimationFinishedEvent;

    public Transform animationObject;
    public bool playOnStart = true;
    public float pathSpeed = 10;
    bool m_Playing, m_Begun;
    float m_Percent;

    public CameraPath cameraPath
    {
        get
        {
            CameraPath path = GetComponent<CameraPath>();
            return path != null ? path : gameObject.AddComponent<CameraPath>();
        }
    }

    public void Play() { m_Playing = true; }

    public void Stop() { m_Playing = false; }

    public void Seek(float percent)
    {
        m_Percent = Mathf.Clamp01(percent);
        if (animationObject != null && cameraPath.points.Count > 0) animationObject.position = cameraPath.GetPathPosition(m_Percent);
    }

    void Update()
    {
        // playOnStart is read on the first frame, after every Start has had the chance to set it.
        if (!m_Begun && playOnStart) m_Playing = true;
        m_Begun = true;
        if (!m_Playing) return;
        float length = cameraPath.Length;
        Seek(length > 0 ? m_Percent + pathSpeed * Time.deltaTime / length : 1);
        if (m_Percent < 1) return;
        m_Playing = false;
        if (AnimationFinishedEvent != null) AnimationFinishedEvent();
        CameraPath next = cameraPath.nextPath;
        if (next != null)
        {
            CameraPathAnimator nextAnimator = next.GetComponent<CameraPathAnimator>();
            if (nextAnimator != null) nextAnimator.Play();
        }
    }
}
