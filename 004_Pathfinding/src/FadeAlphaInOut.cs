/*
 * Fades the alpha of a colour property on every renderer under this object over a set time, either
 * in or out in a straight line, and when asked hands the object back to EffectManager.HideEffect
 * at the end. Renderers and their shared materials are gathered on enable. The fade writes to
 * per-renderer material copies, and OnDisable puts the recorded shared materials back.
 */
using System.Collections.Generic;
using UnityEngine;

public class FadeAlphaInOut : MonoBehaviour
{
    private bool m_IsFade = false;
    private float m_StartFadeTime;
    private bool m_IsFadeOut = false;
    private bool m_IsInManager = false;
    private string m_PropertyName = "_TintColor";
    private float m_FadeTime = 0.8f;
    /// <summary>
    /// Maps each renderer to its shared material as first seen; the ContainsKey check keeps later
    /// enables from overwriting that original.
    /// </summary>
    private Dictionary<Renderer, Material> m_Materials = new Dictionary<Renderer, Material>();

    public void FadeOut( float fadeTime)
    {
        Fade("_TintColor", fadeTime, true, true);
    }

    public void FadeOut(string propertyName, float fadeTime)
    {
        Fade( propertyName, fadeTime, true, true);
    }

    public void FadeIn( float fadeTime)
    {
        Fade("_TintColor", fadeTime, false, true);
    }

    public void FadeIn(string propertyName, float fadeTime)
    {
        Fade( propertyName, fadeTime, false, true);
    }

    public void OnlyFadeOut(float fadeTime)
    {
        Fade("_TintColor", fadeTime, true, false);
    }

    public void OnlyFadeIn(float fadeTime)
    {
        Fade("_TintColor", fadeTime, false,false);
    }

    /// <param name="inManager">如果执行完毕，是否放入池中</param>
    public void Fade(string propertyName, float fadeTime, bool fadeout,bool inManager)
    {
        m_PropertyName = propertyName;
        m_FadeTime = fadeTime;
        m_IsFadeOut = fadeout;
        m_IsInManager = inManager;
        m_StartFadeTime = Time.time;
        m_IsFade = true;
    }

    void OnEnable()
    {
        FindMaterial(this.gameObject);
    }

    void FindMaterial(GameObject obj)
    {
        if (obj == null)
        {
            return;
        }
        if (obj.renderer != null && !m_Materials.ContainsKey(obj.renderer))
        {
            m_Materials.Add(obj.renderer, obj.renderer.sharedMaterial);
        }
        for (int i = 0; i < obj.transform.childCount; i++)
        {
            FindMaterial(obj.transform.GetChild(i).gameObject);
        }
    }



    // Update is called once per frame
    void Update()
    {
        if (!m_IsFade)
        {
            return;
        }
        // Example: a 1 second fade-out checked 0.25 s after it started sets alpha to 0.75; a
        // fade-in at the same moment sets 0.25.
        if (Time.time - m_StartFadeTime < m_FadeTime)
        {
            if (m_IsFadeOut)
            {
                SetMaterialAlpha(1f - (Time.time - m_StartFadeTime) / m_FadeTime);
            }
            else
            {
                SetMaterialAlpha((Time.time - m_StartFadeTime) / m_FadeTime);
            }
        }
        else
        {
            // Once the time runs out, inManager calls HideEffect every frame until the despawn
            // disables the object, and OnDisable then ends the fade. Without inManager, the last
            // written alpha simply stays.
            if (m_IsInManager)
            {
                EffectManager.Instance.HideEffect(transform);
            }
        }
    }

    void OnDisable()
    {
        // Materials are restored only after a fade has started, since only then were material
        // copies made through .material.
        if (m_IsFade)
        {
            foreach (var item in m_Materials)
            {
                if (item.Key == null)
                {
                    continue;
                }
                item.Key.material = item.Value;
            }
        }
        m_IsFade = false;
    }

    void SetMaterialAlpha(float alpha)
    {
        foreach (var item in m_Materials)
        {
            if (item.Key == null)
            {
                continue;
            }
            // Reading item.Key.material gives that renderer its own material copy; values outside
            // 0 to 1 are clamped.
            Color color = item.Key.material.GetColor(m_PropertyName);
            color.a = Mathf.Clamp01(alpha);
            item.Key.material.SetColor(m_PropertyName, color);
        }
    }

}
