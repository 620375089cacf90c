/*
 * Holds fusion recipes from the "FusionConfig" XML, keyed by the pair (kind id, item id), and
 * works out from the player's inventory how many times a recipe can be made. Each m_material entry
 * is a string read with XmlHelper.GetIntValue: field 0 is taken as the item id, field 1 as its
 * main type and field 2 as the required number. Load must run before any lookup because it creates
 * the dictionary.
 */
using System.Collections.Generic;
using UnityEngine;

public class FusionDescContainer : DescContianer
{
    private Dictionary<KeyValuePair<int, int>, FusionDesc> m_kFusionDescDic;

    public FusionDescContainer()
    { }

    public Dictionary<KeyValuePair<int, int>, FusionDesc> FusionDescDic
    {
        get { return m_kFusionDescDic; }
    }

    /// <summary>
    /// Scans every recipe and every material in dictionary enumeration order and returns the first
    /// recipe that uses the given id with the given type, or null when none does.
    /// </summary>
    public FusionDesc GetDataByMaterial(int itemId, int type)
    {
        Debuger.Log("Init   " + itemId + "   " + type);

        FusionDesc desc = null;
        foreach (var item in m_kFusionDescDic.Values)
        {
            for (int m = 0; m < item.m_material.Length; m++)
            {
                string material = item.m_material[m];
                int id = XmlHelper.GetIntValue(material, 0);
                int itemType = XmlHelper.GetIntValue(material, 1);

                if (id == itemId && itemType == type)
                {
                    Debuger.Log("materil   " + id + "    ItemType  " + itemType);
                    return item;
                }
            }
        }

        return desc;
    }

    public FusionDesc GetData(int kindId, int tempId)
    {
        FusionDesc desc = null;
        m_kFusionDescDic.TryGetValue(new KeyValuePair<int, int>(kindId, tempId), out desc);
        return desc;
    }

    /// <summary>
    /// The result is the smallest number of whole crafts over all materials. Needing 2 of A with 5
    /// owned gives 2, and needing 3 of B with 4 owned gives 1, so the answer is 1. A material whose
    /// type is neither EQUIP nor ITEM counts as 0, and an empty material list leaves the result at
    /// -1.
    /// </summary>
    public int GetEnableFusionCount(int kindId, int itemId)
    {
        FusionDesc desc = GetData(kindId, itemId);
        int enableCount = -1;
        for (int i = 0; i < desc.m_material.Length; i++)
        {
            int id = XmlHelper.GetIntValue(desc.m_material[i], 0);
            int itemType = XmlHelper.GetIntValue(desc.m_material[i], 1);
            int reqNum = XmlHelper.GetIntValue(desc.m_material[i], 2);
            int curCount = 0;

            if (itemType == (int)ItemMainType.EQUIP)
            {
                curCount = Mathf.FloorToInt(GamePlayer.Instance.GetEquipManager().GetEquipCount(id) / reqNum);
            }
            else if (itemType == (int)ItemMainType.ITEM)
            {
                curCount = Mathf.FloorToInt(GamePlayer.Instance.GetItemManager().GetItemCount(id) / reqNum);
            }

            // The first material seeds the minimum, and after that only smaller counts replace it.
            if (enableCount < 0)
            {
                enableCount = curCount;
            }

            if (curCount < enableCount)
            {
                enableCount = curCount;
            }
        }

        return enableCount;
    }

    public override void Load()
    {
        m_kFusionDescDic = new Dictionary<KeyValuePair<int, int>, FusionDesc>();

        string xmlStr = ResourcesManager.Instance.LoadConfigXML("FusionConfig");

        FusionDesc[] resArray = FusionDesc.Parse(xmlStr);
        for (int i = 0; i < resArray.Length; i++)
        {
            // This is the same pair key that GetData builds, so (m_kindId, m_itemId) must be
            // unique; repeats after the first are logged and skipped.
            KeyValuePair<int, int> kPair = new KeyValuePair<int, int>(resArray[i].m_kindId, resArray[i].m_itemId);
            if (!m_kFusionDescDic.ContainsKey(kPair))
            {
                m_kFusionDescDic.Add(kPair, resArray[i]);
            }
            else
            {
                Debuger.LogWarning("FusionConfig :kindId is repeated:" + resArray[i].m_kindId
                                          + " :itemId is repeated:" + resArray[i].m_itemId);
            }
        }
    }
}
