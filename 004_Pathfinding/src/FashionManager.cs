/*
 * Holds owned fashions by uid and, separately, which uid fills each FashionType slot. Init loads
 * both from server lists. Add and update calls put each affected fashion straight into the slot
 * named by its description's m_kind. Wear, unload and delete calls send MainPlayerWearFashion. The
 * getters turn slot uids back into Fashion objects through GetFashion, which returns null for
 * unknown uids.
 */
using System.Collections.Generic;
using netData;
public class FashionManager
{
    private Dictionary<long, Fashion> m_FashionDic;
    private Dictionary<FashionType, long> m_WoreFashionDic;

    public FashionManager()
    {
        m_FashionDic = new Dictionary<long, Fashion>();
        m_WoreFashionDic = new Dictionary<FashionType, long>();
    }

    public Dictionary<long, Fashion> FashionDic { get { return m_FashionDic; } }

    public Dictionary<FashionType, long> WoreFashionDic { get { return m_WoreFashionDic; } }

    /// <summary>
    /// Worn slots are keyed by each entry's pos here, while WearFashion keys by m_kind. Entries
    /// naming a fashion that is not owned are skipped, and curWearList must be non-null.
    /// </summary>
    public void Init(List<FashionData> dataList, List<CharFashionData> curWearList)
    {
        m_FashionDic.Clear();
        if (null != dataList)
        {
            for (int index = 0; index < dataList.Count; index++)
            {
                Fashion fashion = new Fashion(dataList[index]);
                m_FashionDic[fashion.Uid] = fashion;
            }
        }

        m_WoreFashionDic.Clear();
        for (int index = 0; index < curWearList.Count; index++)
        {
            Fashion fashion = GetFashion(curWearList[index].id);
            if (null != fashion)
            {
                FashionType fashionType = (FashionType)curWearList[index].pos;
                m_WoreFashionDic[fashionType] = curWearList[index].id;
            }
        }
    }

    /// <summary>
    /// Each added fashion is worn at once, replacing whatever held its slot, and one event is sent
    /// per fashion.
    /// </summary>
    public void AddFashion(List<FashionData> addDataList)
    {
        if (null == addDataList)
        {
            return;
        }
        for (int index = 0; index < addDataList.Count; index++)
        {
            Fashion fashion = new Fashion(addDataList[index]);
            m_FashionDic[fashion.Uid] = fashion;
            WearFashion(fashion.Uid);
        }
    }

    /// <summary>
    /// Removes owned fashions only. Worn slots are not touched, so a removed uid can stay in
    /// m_WoreFashionDic and resolve to null.
    /// </summary>
    public void DelFashion(List<long> delDataList)
    {
        if(null == delDataList)
        {
            return;
        }
        for (int index = 0; index < delDataList.Count; index++)
        {
            if(m_FashionDic.ContainsKey(delDataList[index]))
            {
                m_FashionDic.Remove(delDataList[index]);
            }
        }

        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.MainPlayerWearFashion);
    }

    public void UpdataFashion(List<FashionData> updataDataList)
    {
        if(null == updataDataList)
        {
            return;
        }

        for (int index = 0; index < updataDataList.Count; index++)
        {
            Fashion fashion = GetFashion(updataDataList[index].id);
            if(null != fashion)
            {
                fashion.UpdateData(updataDataList[index]);
                WearFashion(fashion.Uid);
            }
        }
    }

    public void WearFashion(long fashionUid)
    {
        Fashion fashion = GetFashion(fashionUid);
        if(null == fashion)
        {
            Debuger.LogError("WearFashion Error! The Fashion is not exist, uid:" + fashionUid);
            return;
        }
        FashionType type = (FashionType)fashion.BaseData.m_kind;
        m_WoreFashionDic[type] = fashionUid;

        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.MainPlayerWearFashion);
    }

    /// <summary>
    /// Sets the slot to 0 instead of removing the key, so the slot stays listed and GetWearFashions
    /// still adds an entry for it.
    /// </summary>
    public void UnloadFashion(int pos)
    {
        FashionType type = (FashionType)pos;
        if (m_WoreFashionDic.ContainsKey(type))
        {
            m_WoreFashionDic[type] = 0;
        }

        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.MainPlayerWearFashion);
    }

    public Fashion GetFashion(long uid)
    {
        Fashion fashion = null;
        m_FashionDic.TryGetValue(uid, out fashion);
        return fashion;
    }

    /// <summary>
    /// Returns one element per slot key, so slots set to 0 or holding removed uids can appear as
    /// null elements.
    /// </summary>
    public List<Fashion> GetWearFashions()
    {
        List<Fashion> list = new List<Fashion>();
        foreach(long uid in m_WoreFashionDic.Values)
        {
            list.Add(GetFashion(uid));
        }
        return list;
    }

    public Fashion GetWearFashionByIndex(FashionType type)
    {
        if (m_WoreFashionDic.ContainsKey(type))
        {
            return GetFashion(m_WoreFashionDic[type]);
        }

        return null;
    }

    public Fashion GetWearClothes()
    {
        return GetWearFashionByIndex(FashionType.Cloth);
    }

    public Fashion GetWearWing()
    {
        return GetWearFashionByIndex(FashionType.Wing);
    }

    public Fashion GetWearWeapon()
    {
        return GetWearFashionByIndex(FashionType.Weapon);
    }

    public Fashion GetWearHorse()
    {
        return GetWearFashionByIndex(FashionType.Horse);
    }
}
