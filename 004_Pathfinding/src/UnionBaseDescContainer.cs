/*
 * Loads union level rows from UnionBaseConfig keyed by m_id, and while loading tracks the highest
 * m_unionLv in m_MaxLv. After the loop, GetOpenLv derives m_BossLv and m_FubenLv from the rows'
 * open flags, so those fields hold their values only once Load has finished. The id getters return
 * a field of the row or a zero default. The level getters first clamp the level to
 * VersionDifferenceConstantManager's force level limit and then use it as the id key.
 */
using System.Collections.Generic;
using UnityEngine;

public class UnionBaseDescContainer : LazyDescContainer
{

	Dictionary<int, UnionBaseDesc> m_unionBaseDescDic;

    //公会最高等级
    public int m_MaxLv = 0;

    //公会中Boss开放最小等级
    public int m_BossLv;

    //公会副本开放的最小等级
    public int m_FubenLv;

    public UnionBaseDesc GetData(int id)
    {
        UnionBaseDesc UnionBase = null;
        m_unionBaseDescDic.TryGetValue(id, out UnionBase);
        return UnionBase;
    }


    /// <summary>
    /// Each id getter below follows the same pattern: read the row through GetData and fall back to
    /// 0 or an empty string when the id is absent.
    /// </summary>
    public int GetLevelUpCostBuild(int id)
    {
        UnionBaseDesc UnionBase = GetData(id);
        if (UnionBase != null)
            return UnionBase.m_useBuild;
        return 0;
    }

    public string GetDesc(int id)
    {
        UnionBaseDesc UnionBase = GetData(id);
        if (UnionBase != null)
            return UnionBase.m_desc;
        return string.Empty;
    }

    public int GetLevelUpCostCapital(int id)
    {
        UnionBaseDesc UnionBase = GetData(id);
        if (UnionBase != null)
            return UnionBase.m_useCapital;
        return 0;
    }

    public int GetMaxMemberNum(int id)
    {
        UnionBaseDesc UnionBase = GetData(id);
        if (UnionBase != null)
            return UnionBase.m_membersCap;
        return 0;
    }

    public int GetSalaryCoin(int id)
    {
        UnionBaseDesc UnionBase = GetData(id);
        if (UnionBase != null)
            return UnionBase.m_wage;
        return 0;
    }

    public int GetSalaryGold(int id)
    {
        UnionBaseDesc UnionBase = GetData(id);
        if (UnionBase != null)
            return UnionBase.m_gold;
        return 0;
    }

    public int GetMinisterNum(int id)
    {
        UnionBaseDesc UnionBase = GetData(id);
        if (UnionBase != null)
            return UnionBase.m_minister;
        return 0;
    }


    /// <summary>
    /// Clamps lv to the force level limit before the lookup, so level 50 with a limit of 30 reads
    /// the row keyed 30. A missing row yields 9999999 rather than 0.
    /// </summary>
    public int GetComsumeFaith(int lv)
    {
        if (lv > VersionDifferenceConstantManager.Instance.GetForceLvLimit()) lv = VersionDifferenceConstantManager.Instance.GetForceLvLimit();
        UnionBaseDesc UnionBase = GetData(lv);
        if (UnionBase != null)
        {
            return UnionBase.m_faithConsum;
        }
        return 9999999;
    }

    public int GetMaxFaith(int lv)
    {
        if (lv > VersionDifferenceConstantManager.Instance.GetForceLvLimit()) lv = VersionDifferenceConstantManager.Instance.GetForceLvLimit();
        UnionBaseDesc UnionBase = GetData(lv);
        if (UnionBase != null)
        {
            return UnionBase.m_faith;
        }
        return 9999999;
    }


    /// <summary>
    /// Shares the clamp with the other level getters; a missing row reports the feature as closed.
    /// </summary>
    public bool GetEnablePlayFuben(int lv)
    {
        if (lv > VersionDifferenceConstantManager.Instance.GetForceLvLimit()) lv = VersionDifferenceConstantManager.Instance.GetForceLvLimit();
        UnionBaseDesc UnionBase = GetData(lv);
        if (UnionBase != null)
        {
            return UnionBase.m_openUnionFb;
        }
        return false;
    }


    public bool GetEnablePlayBoss(int lv)
    {
        if (lv > VersionDifferenceConstantManager.Instance.GetForceLvLimit()) lv = VersionDifferenceConstantManager.Instance.GetForceLvLimit();
        UnionBaseDesc UnionBase = GetData(lv);
        if (UnionBase != null)
        {
            return UnionBase.m_openUnionBoss;
        }
        return false;
    }

    /// <summary>
    /// Same clamp as above; an unknown level gives a fighter limit of 0.
    /// </summary>
    public int GetBattleMaxMember( int lv)
    {

        if (lv > VersionDifferenceConstantManager.Instance.GetForceLvLimit()) lv = VersionDifferenceConstantManager.Instance.GetForceLvLimit();
        UnionBaseDesc UnionBase = GetData(lv);
        if (UnionBase != null)
        {
            return UnionBase.m_fightersLimit;
        }
        return 0;

    }
    public override void Load()
    {
		this.m_unionBaseDescDic = new Dictionary<int, UnionBaseDesc>();
        string data = ResourcesManager.Instance.LoadConfigXML("UnionBaseConfig");
        UnionBaseDesc[] descList = UnionBaseDesc.Parse(data);
        for (int index = 0; index < descList.Length; ++index)
        {
            if (!m_unionBaseDescDic.ContainsKey(descList[index].m_id))
            {
                m_unionBaseDescDic.Add(descList[index].m_id, descList[index]);

                // Exchange max level of union
                if (m_MaxLv < descList[index].m_unionLv)
                {
                    m_MaxLv = descList[index].m_unionLv;
                }
            }
            else
            {
                Debuger.LogWarning("UnionBaseConfig :id is repeated: " + descList[index].m_id);
            }
        }

        //Calc the open lv of fuben and boss
        GetOpenLv();
    }

    /// <summary>
    /// Calc the open lv of boss and fuben
    /// </summary>
    void GetOpenLv()
    {
        // Both start at the top level, so if no row sets the matching open flag, the open level
        // stays at m_MaxLv.
        int bossLv = m_MaxLv;
        int fubenLv = m_MaxLv;

        // Keeps the lowest m_unionLv among rows with the flag set. With m_MaxLv 10 and the boss
        // flag on at levels 4 through 10, bossLv ends as 4. The >= test lets a row at the current
        // minimum match again, which changes nothing.
        foreach(UnionBaseDesc u in m_unionBaseDescDic.Values)
        {
            if( u.m_openUnionBoss && bossLv >= u.m_unionLv)
            {
                bossLv = u.m_unionLv;
            }

            if( u.m_openUnionFb && fubenLv >= u.m_unionLv)
            {
                fubenLv = u.m_unionLv;
            }
        }

        m_BossLv = bossLv;
        m_FubenLv = fubenLv;
    }
};
