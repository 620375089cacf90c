/*
 * Loads the SoulShopConfig XML into a dictionary keyed by m_id and answers per-entry questions
 * about the shop from it. Each query does its own TryGetValue. A missing key therefore gives null,
 * false or an empty string, depending on the method, rather than an exception. Load creates the
 * dictionary and has to run first.
 */
using System.Collections.Generic;

public class SoulShopDescContainer : LazyDescContainer
{
    private Dictionary<int, SoulShopDesc> m_SoulShopDescDic;

    public SoulShopDescContainer()
    {
    }

    /// <summary>
    /// Exposes the container's own dictionary, so any change made through it affects every later
    /// lookup.
    /// </summary>
    public Dictionary<int, SoulShopDesc> SoulShopDescDic
    {
        get
        {
            return m_SoulShopDescDic;
        }
    }

    public SoulShopDesc GetSoulShopData(int key)
    {
        SoulShopDesc soulShopDesc = null;
        m_SoulShopDescDic.TryGetValue(key, out soulShopDesc);
        return soulShopDesc;
    }

    /// <summary>
    /// Returns true only when the entry exists and its m_purchase is exactly 1. Any other value, or
    /// a missing key, gives false.
    /// </summary>
    public bool GetIfPurchaseLimit(int key)
    {
        SoulShopDesc soulShopDesc = null;
        m_SoulShopDescDic.TryGetValue(key, out soulShopDesc);
        if (soulShopDesc != null && soulShopDesc.m_purchase == 1)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Returns the entry's m_item string as stored, or an empty string for an unknown key.
    /// </summary>
    public string GetSoulItem(int key)
    {
        SoulShopDesc soulShopDesc = null;
        m_SoulShopDescDic.TryGetValue(key, out soulShopDesc);
        if (soulShopDesc != null)
        {
            return soulShopDesc.m_item;
        }
        else
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// Repeated ids keep the first row and log a warning.
    /// </summary>
    public override void Load()
    {
        m_SoulShopDescDic = new Dictionary<int, SoulShopDesc>();
        string xml = ResourcesManager.Instance.LoadConfigXML("SoulShopConfig");
        SoulShopDesc[] soulShopList = SoulShopDesc.Parse(xml);
        for (int i = 0; i < soulShopList.Length; i++)
        {
            if (!m_SoulShopDescDic.ContainsKey(soulShopList[i].m_id))
            {
                m_SoulShopDescDic.Add(soulShopList[i].m_id, soulShopList[i]);
            }
            else
            {
                Debuger.LogWarning("SoulShopConfig :id is repeated:" + soulShopList[i].m_id);
            }
        }
    }
}
