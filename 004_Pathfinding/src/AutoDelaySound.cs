using UnityEngine;

/// <summary>
/// Plays a 2D sound delay seconds after the object (or the component) is enabled.
/// </summary>
public class AutoDelaySound : MonoBehaviour
{
    public string soundName;
    public float delay = 0.5f;

    private float m_Left;
    private bool m_Played;

    void OnEnable()
    {
        m_Left = delay;
        m_Played = false;
    }

    void Update()
    {
        if (m_Played)
        {
            return;
        }
        m_Left -= Time.deltaTime;
        if (m_Left <= 0f)
        {
            m_Played = true;
            if (!string.IsNullOrEmpty(soundName))
            {
                AudioManager.Instance.Play2DSound(soundName);
            }
        }
    }
}
