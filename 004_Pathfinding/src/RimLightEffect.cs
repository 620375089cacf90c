using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Flashes a rim light on a building when it is hit. SetMat picks the model of the building's
/// current damage state; ToRim lights its materials fully and lets the light fade out.
/// </summary>
public class RimLightEffect : MonoBehaviour
{
    public float rimTime = 0.3f;
    public Color rimColor = new Color(1f, 0.2f, 0.2f, 1f);

    private const string RIM_COLOR = "_RimColor";
    private const string RIM_POWER = "_RimPower";

    private List<Material> m_Materials = new List<Material>();
    private float m_RimLeft;

    public void SetMat(GameObject stateObj)
    {
        // The old state keeps no rim once the model is swapped.
        ApplyRim(0f);
        m_Materials.Clear();
        if (stateObj == null)
        {
            return;
        }
        Renderer[] renderers = stateObj.GetComponentsInChildren<Renderer>(true);
        for (int i = 0; i < renderers.Length; i++)
        {
            if (renderers[i].material != null)
            {
                m_Materials.Add(renderers[i].material);
            }
        }
        ApplyRim(m_RimLeft > 0f ? m_RimLeft / rimTime : 0f);
    }

    public void ToRim()
    {
        m_RimLeft = rimTime;
        ApplyRim(1f);
    }

    void Update()
    {
        if (m_RimLeft <= 0f)
        {
            return;
        }
        m_RimLeft = Mathf.Max(0f, m_RimLeft - Time.deltaTime);
        ApplyRim(m_RimLeft / rimTime);
    }

    private void ApplyRim(float power)
    {
        for (int i = 0; i < m_Materials.Count; i++)
        {
            m_Materials[i].SetColor(RIM_COLOR, rimColor);
            m_Materials[i].SetFloat(RIM_POWER, power);
        }
    }
}
