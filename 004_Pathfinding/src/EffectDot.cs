using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Attach points of a model (bones such as "E_headT", "E_handL"). Effects are parented to them by
/// name. A model without the component is searched through its hierarchy; an unknown or empty name
/// gives the model root.
/// </summary>
public class EffectDot : MonoBehaviour
{
    private Dictionary<string, Transform> m_DotDic = new Dictionary<string, Transform>();

    public Transform GetEffectDot(string dotName)
    {
        if (string.IsNullOrEmpty(dotName))
        {
            return transform;
        }
        Transform dot;
        if (m_DotDic.TryGetValue(dotName, out dot) && dot != null)
        {
            return dot;
        }
        dot = FindDot(transform, dotName);
        if (dot == null)
        {
            Debuger.LogWarning("EffectDot: " + name + " has no dot " + dotName);
            return transform;
        }
        m_DotDic[dotName] = dot;
        return dot;
    }

    public static Transform GetDotTrans(GameObject obj, string dotName)
    {
        if (obj == null)
        {
            return null;
        }
        EffectDot dot = obj.GetComponent<EffectDot>();
        if (dot == null)
        {
            dot = obj.AddComponent<EffectDot>();
        }
        return dot.GetEffectDot(dotName);
    }

    private static Transform FindDot(Transform parent, string dotName)
    {
        for (int i = 0; i < parent.childCount; i++)
        {
            Transform child = parent.GetChild(i);
            if (child.name == dotName)
            {
                return child;
            }
            Transform found = FindDot(child, dotName);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }
}
