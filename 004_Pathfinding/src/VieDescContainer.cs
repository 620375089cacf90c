/*
 * Keeps vie rows from VieConfig keyed by m_rank. Rows are looked up either by rank or as the first
 * row with a given m_rankGroup. GetAllDatas returns the live dictionary, so changes made by
 * callers affect later lookups.
 */
using System.Collections.Generic;
using UnityEngine;

public class VieDescContainer : LazyDescContainer
{

	Dictionary<int, VieDesc> m_vieDescDic;

    public VieDesc GetData(int rank)
    {
        VieDesc vieDesc = null;
        m_vieDescDic.TryGetValue(rank, out vieDesc);
        return vieDesc;
    }

    /// <summary>
    /// Stops at the first match in the dictionary's enumeration order, so when several rows share a
    /// group only one is returned; null when none match.
    /// </summary>
    public VieDesc GetDataByRankGroup(int group)
    {
        VieDesc vieDesc = null;
        foreach (VieDesc desc in m_vieDescDic.Values)
        {
            if (desc.m_rankGroup == group)
            {
                vieDesc = desc;
               break;
            }      
        }
        return vieDesc;
    }

    public Dictionary<int, VieDesc> GetAllDatas()
    {
        return m_vieDescDic;
    }

    public override void Load()
    {
		this.m_vieDescDic = new Dictionary<int, VieDesc>();
        string data = ResourcesManager.Instance.LoadConfigXML("VieConfig");
        VieDesc[] descList = VieDesc.Parse(data);
        for (int index = 0; index < descList.Length; ++index)
        {
            if (!m_vieDescDic.ContainsKey(descList[index].m_rank))
            {
                m_vieDescDic.Add(descList[index].m_rank, descList[index]);
            }
            else
            {
                Debuger.LogWarning("NpcConfig :id is repeated: " + descList[index].m_rank);
            }
        }
    }
};
