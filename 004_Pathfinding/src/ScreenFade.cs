using UnityEngine;

/// <summary>
/// Camera fade: FadeIn covers the screen with fadeColor and uncovers it over fadeTime seconds.
/// </summary>
public class ScreenFade : MonoBehaviour
{
    public float fadeTime = 0.5f;
    public Color fadeColor = Color.black;

    private float m_Alpha;

    public void FadeIn()
    {
        m_Alpha = 1f;
        enabled = true;
    }

    void Update()
    {
        m_Alpha = fadeTime > 0f ? Mathf.Max(0f, m_Alpha - Time.deltaTime / fadeTime) : 0f;
        if (m_Alpha <= 0f)
        {
            enabled = false;
        }
    }

    void OnGUI()
    {
        if (m_Alpha <= 0f)
        {
            return;
        }
        GUI.color = new Color(fadeColor.r, fadeColor.g, fadeColor.b, m_Alpha);
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), Texture2D.whiteTexture);
    }
}
