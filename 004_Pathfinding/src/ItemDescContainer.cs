/*
 * Holds item descriptions read from the ItemConfig XML in a dictionary keyed by item id, and
 * answers per-field lookups from it. Load builds the dictionary and must run before any other
 * member, since the field stays null until then. Lookups that go through GetItemData log a warning
 * on an unknown id. The others return a silent default.
 */
using System.Collections.Generic;

public class ItemDescContainer : DescContianer
{
    private Dictionary<int, ItemDesc> m_itemDescDic;

    public ItemDescContainer()
    { }

    public Dictionary<int, ItemDesc> ItemDescDic
    {
        get { return m_itemDescDic; }
    }

    public bool IsExist(int id)
    {
        return m_itemDescDic.ContainsKey(id);
    }

    /// <summary>
    /// On a miss, TryGetValue leaves desc at its default (null), which is returned after the
    /// warning. Callers below test for that null.
    /// </summary>
    public ItemDesc GetItemData(int id)
    {
        ItemDesc desc;
        if (!m_itemDescDic.TryGetValue(id, out desc))
        {
            Debuger.LogWarning("item id = " + id + " is not Exist!");
        }
        return desc;
    }

    public string GetItemName(int id)
    {
        ItemDesc desc = GetItemData(id);
        if (desc != null)
        {
            return desc.m_name;
        }

        return string.Empty;
    }

    /// <summary>
    /// Reads the dictionary directly, so a missing id gives 0 without a warning.
    /// </summary>
    public int GetItemReqvLv(int id)
    {
        ItemDesc desc;
        if (m_itemDescDic.TryGetValue(id, out desc))
        {
            return desc.m_reqLv;
        }

        return 0;
    }

    public int GetItemColor(int id)
    {
        ItemDesc desc = GetItemData(id);
        if (desc != null)
        {
            return desc.m_color;
        }

        // Unknown ids fall back to color 1, not 0.
        return 1;
    }

    public string GetItemRescode(int id)
    {
        ItemDesc desc = GetItemData(id);
        if (desc != null)
        {
            return desc.m_resCode;
        }

        return "none";
    }

    /// <summary>
    /// Gives 0 both for unknown ids and for items whose main type is not SOUL. int.Parse throws if
    /// m_attrValue is not an integer.
    /// </summary>
    public int GetSoulHeroTempID(int id)
    {
        ItemDesc desc;
        if (m_itemDescDic.TryGetValue(id, out desc))
        {
            if(desc.m_mainType == (int)ItemMainType.SOUL)
            {
                return int.Parse(desc.m_attrValue);
            }
        }

        return 0;
    }

    public int GetItemMainType(int id)
    {
        ItemDesc desc;
        if (m_itemDescDic.TryGetValue(id, out desc))
        {
            return desc.m_mainType;
        }

        return 0;
    }

    public int GetItemNextId(int id)
    {
        ItemDesc desc;
        if (m_itemDescDic.TryGetValue(id, out desc))
        {
            return desc.m_nextID;
        }
        return 0;
    }

    /// <summary>
    /// Replaces any earlier dictionary. On a repeated id the first entry is kept and later ones are
    /// only logged.
    /// </summary>
    public override void Load()
    {
        m_itemDescDic = new Dictionary<int, ItemDesc>();
        string xmlStr = ResourcesManager.Instance.LoadConfigXML("ItemConfig");

        ItemDesc[] resArray = ItemDesc.Parse(xmlStr);
        for (int i = 0; i < resArray.Length; i++)
        {
            if (!m_itemDescDic.ContainsKey(resArray[i].m_id))
            {
                m_itemDescDic.Add(resArray[i].m_id, resArray[i]);
            }
            else
            {
                Debuger.LogWarning("ItemConfig :id is repeated:" + resArray[i].m_id);
            }
        }
    }
}
