using UnityEngine;

/// <summary>
/// Keeps a hint icon shown for fTime seconds, then fades its widget out over fadeTime and hides
/// the object. Setting fTime again restarts the count.
/// </summary>
public class AutoSprAlphaDisable : MonoBehaviour
{
    public float fTime = 30f;
    public float fadeTime = 0.5f;

    private UIWidget m_Widget;
    private float m_Fade;

    void OnEnable()
    {
        m_Widget = GetComponent<UIWidget>();
        m_Fade = fadeTime;
        SetAlpha(1f);
    }

    void Update()
    {
        if (fTime > 0f)
        {
            fTime -= Time.deltaTime;
            m_Fade = fadeTime;
            return;
        }
        m_Fade -= Time.deltaTime;
        SetAlpha(fadeTime > 0f ? Mathf.Clamp01(m_Fade / fadeTime) : 0f);
        if (m_Fade <= 0f)
        {
            gameObject.SetActive(false);
            SetAlpha(1f);
        }
    }

    private void SetAlpha(float alpha)
    {
        if (m_Widget != null)
        {
            m_Widget.alpha = alpha;
        }
    }
}
