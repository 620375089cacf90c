/*
 * Loads the RefineConfig XML into a dictionary keyed by item id and answers refine-cost questions
 * from it. Load has to run before any query, because Load is what creates the dictionary.
 * GetMaterialById picks one cost list by star level. GetCoinById and GetItemMaterialById read that
 * list and split it into its coin entry and its non-coin entries, using each entry's type field.
 */
using System.Collections.Generic;

public class RefineDescContainer : DescContianer
{
    Dictionary<int, RefineDesc> m_refineDescDic;

    public RefineDescContainer()
    {
    }

    public Dictionary<int, RefineDesc> RefineDescDic
    {
        get
        {
            return m_refineDescDic;
        }
    }

    public bool IsExist(int id)
    {
        return m_refineDescDic.ContainsKey(id);
    }

    public RefineDesc GetRefineData(int id)
    {
        RefineDesc refineDesc = null;
        m_refineDescDic.TryGetValue(id, out refineDesc);
        return refineDesc;
    }

    /// <summary>
    /// Scans the star's cost entries, reading field 1 of each entry as an ICON_TYPE and field 2 as
    /// the amount. Returns 0 when there is no coin entry; if several coin entries exist, the last
    /// one wins.
    /// </summary>
    public int GetCoinById(int itemId, int star)
    {
        int coin = 0;
        List<string> materialStr = GetMaterialById(itemId, star);
        for (int i = 0; i < materialStr.Count; i++)
        {
            ICON_TYPE eType = (ICON_TYPE)XmlHelper.GetIntValue(materialStr[i], 1);
            if (eType == ICON_TYPE.Coin)
            {
                coin = XmlHelper.GetIntValue(materialStr[i], 2);
            }
        }
        return coin;
    }

    /// <summary>
    /// Returns the raw strings of every cost entry whose type field is not Coin, in config order.
    /// The result is empty for an unknown item or star.
    /// </summary>
    public List<string> GetItemMaterialById(int itemId, int star)
    {
        List<string> itemString = new List<string>();
        List<string> materialStr = GetMaterialById(itemId, star);
        for (int i = 0; i < materialStr.Count; i++)
        {
            ICON_TYPE eType = (ICON_TYPE)XmlHelper.GetIntValue(materialStr[i], 1);
            if (eType != ICON_TYPE.Coin)
            {
                itemString.Add(materialStr[i]);
            }
        }
        return itemString;
    }

    /// <summary>
    /// Stars 0 to 4 select m_refineConsum1 to m_refineConsum5, so star 2 copies m_refineConsum3.
    /// Any other star, or an item id missing from the config, gives an empty list. The result is
    /// always a new list, so callers can change it without altering the loaded entry.
    /// </summary>
    public List<string> GetMaterialById(int itemId, int star)
    {
        List<string> consumList = new List<string>();
        if (!IsExist(itemId))
        {
            return consumList;
        }
        RefineDesc refineDesc = GetRefineData(itemId);
        if (star == 0)
        {
            consumList.AddRange(refineDesc.m_refineConsum1);
        }
        else
        if (star == 1)
        {
            consumList.AddRange(refineDesc.m_refineConsum2);
        }
        else
        if (star == 2)
        {
            consumList.AddRange(refineDesc.m_refineConsum3);
        }
        else
        if (star == 3)
        {
            consumList.AddRange(refineDesc.m_refineConsum4);
        }
        else
        if (star == 4)
        {
            consumList.AddRange(refineDesc.m_refineConsum5);
        }
        return consumList;
    }

    /// <summary>
    /// Rebuilds the dictionary from scratch. When an item id repeats, the first row is kept and
    /// later ones are only logged.
    /// </summary>
    public override void Load()
    {
        m_refineDescDic = new Dictionary<int, RefineDesc>();
        string xml = ResourcesManager.Instance.LoadConfigXML("RefineConfig");
        RefineDesc[] list = RefineDesc.Parse(xml);
        for (int i = 0; i < list.Length; i++)
        {
            if (!m_refineDescDic.ContainsKey(list[i].m_itemId))
            {
                m_refineDescDic.Add(list[i].m_itemId, list[i]);
            }
            else
            {
                Debuger.LogWarning("RefineConfig :id is repeated:" + list[i].m_itemId);
            }
        }
    }
}
