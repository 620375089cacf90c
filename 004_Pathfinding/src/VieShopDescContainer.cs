/*
 * Keeps vie shop rows from VieShopConfig keyed by m_id, keeping the first row for a repeated id,
 * and returns one row by id or null. GetAllDatas hands back the stored dictionary itself rather
 * than a copy.
 */
using System.Collections.Generic;
using UnityEngine;

public class VieShopDescContainer : LazyDescContainer
{

	Dictionary<int, VieShopDesc> m_vieShopDescDic;

    public VieShopDesc GetData(int id)
    {
        VieShopDesc vieShopDesc = null;
        m_vieShopDescDic.TryGetValue(id, out vieShopDesc);
        return vieShopDesc;
    }

    public Dictionary<int, VieShopDesc> GetAllDatas()
    {
        return m_vieShopDescDic;
    }

    public override void Load()
    {
		this.m_vieShopDescDic = new Dictionary<int, VieShopDesc>();
        string data = ResourcesManager.Instance.LoadConfigXML("VieShopConfig");
        VieShopDesc[] descList = VieShopDesc.Parse(data);
        for (int index = 0; index < descList.Length; ++index)
        {
            if (!m_vieShopDescDic.ContainsKey(descList[index].m_id))
            {
                m_vieShopDescDic.Add(descList[index].m_id, descList[index]);
            }
            else
            {
                Debuger.LogWarning("NpcConfig :id is repeated: " + descList[index].m_id);
            }
        }
    }
};
