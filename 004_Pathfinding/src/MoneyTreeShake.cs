using UnityEngine;

/// <summary>
/// Shakes a UI object (a money tree, a lock) for time seconds by swinging it around z, then puts
/// it back at rest.
/// </summary>
public class MoneyTreeShake : MonoBehaviour
{
    public float time = 0.6f;
    public float angle = 8f;
    public float frequency = 12f;

    private float m_Elapsed = -1f;
    private Vector3 m_RestAngles;

    public bool IsShaking
    {
        get { return m_Elapsed >= 0f; }
    }

    public void Shake()
    {
        if (!IsShaking)
        {
            m_RestAngles = transform.localEulerAngles;
        }
        m_Elapsed = 0f;
    }

    void Update()
    {
        if (!IsShaking)
        {
            return;
        }
        m_Elapsed += Time.deltaTime;
        if (m_Elapsed >= time)
        {
            m_Elapsed = -1f;
            transform.localEulerAngles = m_RestAngles;
            return;
        }
        // The swing dies away linearly over the shake time.
        float damp = 1f - m_Elapsed / time;
        float z = Mathf.Sin(m_Elapsed * frequency * Mathf.PI * 2f) * angle * damp;
        transform.localEulerAngles = new Vector3(m_RestAngles.x, m_RestAngles.y, m_RestAngles.z + z);
    }
}
