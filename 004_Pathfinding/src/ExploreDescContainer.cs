/*
 * Loads explore terrain rows from ExploreConfig into an id dictionary, then derives per-area data
 * from them. Every area id gets one representative row, and the ids are collected into a list.
 * Area getters read name, color and level from that representative, and terrain getters read the
 * id dictionary. Load must run before either, since it builds all of these collections.
 */
using System.Collections.Generic;
using UnityEngine;

public class ExploreDescContainer : DescContianer
{
    private Dictionary<int, ExploreDesc> m_ExploreDic;
    /// <summary>
    /// Maps an area id to the first row met for that area while walking m_ExploreDic.Values. That
    /// row supplies the area's name, color and level.
    /// </summary>
    private Dictionary<int, ExploreDesc> m_MapBaseDic;
    private List<ExploreDesc> m_ExploreList;
    /// <summary>
    /// Each area id appears once, in the order first met during Load.
    /// </summary>
    private List<int> m_MapIdList;
    public List<int> MapIdList
    {
        get { return m_MapIdList; }
    }

    public ExploreDesc GetData(int id)
    {
        ExploreDesc desc = null;
        m_ExploreDic.TryGetValue(id, out desc);
        return desc;
    }

    public string GetAreaName(int areaId)
    {
        if (m_MapBaseDic.ContainsKey(areaId))
        {
            return m_MapBaseDic[areaId].m_mapName;
        }
        return string.Empty;
    }

    public string GetAreaColor(int areaId)
    {
        if (m_MapBaseDic.ContainsKey(areaId))
        {
            return m_MapBaseDic[areaId].m_mapColor;
        }
        return string.Empty;
    }

    public int GetAreaLvNeed(int areaId)
    {
        if (m_MapBaseDic.ContainsKey(areaId))
        {
            return m_MapBaseDic[areaId].m_lv;
        }
        return 0;
    }

    public ExploreDesc GetAreaBaseData(int areaId)
    {
        if (m_MapBaseDic.ContainsKey(areaId))
        {
            return m_MapBaseDic[areaId];
        }
        return null;
    }

    public string[] GetTerrainNeed(int id)
    {
        if (m_ExploreDic.ContainsKey(id))
        {
            return m_ExploreDic[id].m_armyType;
        }
        // An unknown terrain id returns a new empty array rather than null.
        return new string[0];
    }

    public int GetAreaIdByTerrainId(int id)
    {
        if (m_ExploreDic.ContainsKey(id))
        {
            return m_ExploreDic[id].m_mapId;
        }
        return 0;
    }

    public override void Load()
    {
        m_ExploreDic = new Dictionary<int, ExploreDesc>();
        m_ExploreList = new List<ExploreDesc>();
        m_MapBaseDic = new Dictionary<int, ExploreDesc>();
        m_MapIdList = new List<int>();
        string text = ResourcesManager.Instance.LoadConfigXML("ExploreConfig");
        ExploreDesc[] descList = ExploreDesc.Parse(text);
        for (int i = 0; i < descList.Length; i++)
        {
            if (!m_ExploreDic.ContainsKey(descList[i].m_id))
            {
                m_ExploreDic.Add(descList[i].m_id, descList[i]);
            }
            else
            {
                Debuger.LogWarning("ExploreConfig id is repeated: " + descList[i].m_id);
            }
        }

        // The list is rebuilt from the deduplicated dictionary, replacing the instance created
        // above. Which row represents an area therefore follows the order of m_ExploreDic.Values.
        m_ExploreList = new List<ExploreDesc>(m_ExploreDic.Values);
        for (int i = 0; i < m_ExploreList.Count; i++)
        {
            if (!m_MapBaseDic.ContainsKey(m_ExploreList[i].m_mapId))
            {
                m_MapBaseDic[m_ExploreList[i].m_mapId] = m_ExploreList[i];
                m_MapIdList.Add(m_ExploreList[i].m_mapId);
            }
        }
    }
}

/// <summary>
/// Holds one requirement built from raw ints. The casts to ExploreArmyReqv and EMili do not check
/// the values, so numbers outside those enums are kept as they are.
/// </summary>
public class ExploreReqv
{
    public ExploreArmyReqv m_Reqv;
    public EMili m_ArmyType;
    public int m_Star;
    public int m_Num;
    public ExploreReqv(int reqv, int army, int star, int num)
    {
        m_Reqv = (ExploreArmyReqv)reqv;
        m_ArmyType = (EMili)army;
        m_Star = star;
        m_Num = num;
    }
}
