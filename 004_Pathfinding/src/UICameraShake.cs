using UnityEngine;

/// <summary>
/// Shakes its object (a UI camera or a panel) around its rest position for duration seconds, the
/// swing dying away; StopShake puts it back at once.
/// </summary>
public class UICameraShake : MonoBehaviour
{
    public float duration = 0.5f;
    public float amplitude = 10f;
    public float frequency = 25f;

    private float mElapsed = -1f;
    private Vector3 mRestPos;

    public void StartShake()
    {
        if (mElapsed < 0f)
        {
            mRestPos = transform.localPosition;
        }
        mElapsed = 0f;
        enabled = true;
    }

    public void StopShake()
    {
        if (mElapsed >= 0f)
        {
            transform.localPosition = mRestPos;
        }
        mElapsed = -1f;
    }

    void Update()
    {
        if (mElapsed < 0f)
        {
            return;
        }
        mElapsed += RealTime.deltaTime;
        if (mElapsed >= duration)
        {
            StopShake();
            return;
        }
        float damp = 1f - mElapsed / duration;
        float t = mElapsed * frequency * Mathf.PI * 2f;
        // Two frequencies on the two axes, so the shake does not move along one line.
        Vector3 offset = new Vector3(Mathf.Sin(t), Mathf.Cos(t * 1.3f), 0f) * amplitude * damp;
        transform.localPosition = mRestPos + offset;
    }

    void OnDisable()
    {
        StopShake();
    }
}
