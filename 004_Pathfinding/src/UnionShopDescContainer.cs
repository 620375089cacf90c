/*
 * Loads union shop rows from UnionShopConfig into a dictionary keyed by m_id. The map is exposed
 * whole through UnionDescDic, which returns the live dictionary, and by id through GetData.
 * IsExist, GetTimesLimit and GetNumLimit all consult the same map, and the limit getters give 0
 * for an unknown id.
 */
using System.Collections.Generic;
using UnityEngine;

public class UnionShopDescContainer : LazyDescContainer
{
    public Dictionary<int, UnionShopDesc> UnionDescDic
    {
        get { return m_unionDescDic; }
    }

    Dictionary<int, UnionShopDesc> m_unionDescDic;

    /// <summary>
    /// Lets callers tell a missing item apart from one whose limits are 0, which the limit getters
    /// cannot do.
    /// </summary>
    public bool IsExist(int id)
    {
        return m_unionDescDic.ContainsKey(id);
    }

    public UnionShopDesc GetData(int id)
    {
        UnionShopDesc UnionShop = null;
        m_unionDescDic.TryGetValue(id, out UnionShop);
        return UnionShop;
    }

    public int GetTimesLimit(int id)
    {
        UnionShopDesc UnionShop = GetData(id);
        if (UnionShop != null)
            return UnionShop.m_timeslimit;
        return 0;
    }

    public int GetNumLimit(int id)
    {
         UnionShopDesc UnionShop = GetData(id);
        if (UnionShop != null)
            return UnionShop.m_numlimit ;
        return 0;
    }

    public override void Load()
    {
        this.m_unionDescDic = new Dictionary<int, UnionShopDesc>();
        string data = ResourcesManager.Instance.LoadConfigXML("UnionShopConfig");
        UnionShopDesc[] descList = UnionShopDesc.Parse(data);
        for (int index = 0; index < descList.Length; ++index)
        {
            if (!m_unionDescDic.ContainsKey(descList[index].m_id))
            {
                m_unionDescDic.Add(descList[index].m_id, descList[index]);
            }
            else
            {
                Debuger.LogWarning("UnionShopConfig :id is repeated: " + descList[index].m_id);
            }
        }
    }
};
