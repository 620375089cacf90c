/*
 * Unity calls OnRenderImage on a camera's component each frame. The material is made from
 * curShader on first use, and disabling destroys it, so the next enabled frame makes a new one.
 */
using UnityEngine;

/// <summary>
/// Camera image effect that greys the screen: 0 leaves the colours, 1 is fully grey.
/// </summary>
public class ScreenGray : MonoBehaviour
{
    public Shader curShader;
    public float grayScaleAmount = 1f;

    private const string AMOUNT = "_LuminosityAmount";

    private Material m_Material;

    private Material GrayMaterial
    {
        get
        {
            if (m_Material == null && curShader != null)
            {
                m_Material = new Material(curShader);
            }
            return m_Material;
        }
    }

    void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        // Amounts outside 0..1 are clamped, so 1.4 acts as 1.
        float amount = Mathf.Clamp01(grayScaleAmount);
        if (amount > 0f && GrayMaterial != null)
        {
            GrayMaterial.SetFloat(AMOUNT, amount);
            Graphics.Blit(source, destination, GrayMaterial);
        }
        else
        {
            // At amount 0 or with no shader, the frame is copied unchanged.
            Graphics.Blit(source, destination);
        }
    }

    void OnDisable()
    {
        if (m_Material != null)
        {
            Destroy(m_Material);
            m_Material = null;
        }
    }
}
