/*
 * Keeps union office rows from UnionOfficeConfig keyed by m_id. Getters expose each row's name,
 * requirements, welfare factor and permission flags. Every getter reads the row through GetData
 * and falls back to an empty string, 0, 0.0f or false when the id is missing, so an unknown office
 * has no permissions. Load creates the dictionary and has to run before any getter.
 */
using System.Collections.Generic;
using UnityEngine;

public class UnionOfficeDescContainer : LazyDescContainer
{

	Dictionary<int, UnionOfficeDesc> m_unionOfficeDescDic;

    public UnionOfficeDesc GetData(int id)
    {
        UnionOfficeDesc unionOfficeDesc = null;
        m_unionOfficeDescDic.TryGetValue(id, out unionOfficeDesc);
        return unionOfficeDesc;
    }


    public string GetOfficeName(int id)
    {
        UnionOfficeDesc unionOfficeDesc = GetData(id);
        if (unionOfficeDesc != null)
            return unionOfficeDesc.m_office;
        return string.Empty;
    }


    /// <summary>
    /// The requirement getters return 0 for an unknown id, the same value as a row that has no
    /// requirement.
    /// </summary>
    public int GetOfficeReqContribution(int id)
    {
        UnionOfficeDesc unionOfficeDesc = GetData(id);
        if (unionOfficeDesc != null)
            return unionOfficeDesc.m_contribution;
        return 0;
    }

    public int GetOfficeReqRanking(int id)
    {
        UnionOfficeDesc unionOfficeDesc = GetData(id);
        if (unionOfficeDesc != null)
            return unionOfficeDesc.m_ranking;
        return 0;
    }


    /// <summary>
    /// Returns m_welfare as stored; an unknown id gives 0.0f.
    /// </summary>
    public float GetWelfareFactor(int id)
    {
        UnionOfficeDesc unionOfficeDesc = GetData(id);
        if (unionOfficeDesc != null)
            return unionOfficeDesc.m_welfare;
        return 0.0f;
    }

    /// <summary>
    /// Each permission getter from here maps one flag: m_opNotice, m_opExamine, m_opMember,
    /// m_opDemise, m_opUp, m_opDissolution, m_opTick, m_opSummon, m_oPreset and m_opUnionWar. All
    /// of them return false for an unknown id.
    /// </summary>
    public bool GetEnableChangeAnnoucement(int id)
    {
        UnionOfficeDesc unionOfficeDesc = GetData(id);
        if (unionOfficeDesc != null)
            return unionOfficeDesc.m_opNotice;
        return false;
    }

    public bool GetEnableExamineMember(int id)
    {
        UnionOfficeDesc unionOfficeDesc = GetData(id);
        if (unionOfficeDesc != null)
            return unionOfficeDesc.m_opExamine;
        return false;
    }

    public bool GetEnablePromotion(int id)
    {
        UnionOfficeDesc unionOfficeDesc = GetData(id);
        if (unionOfficeDesc != null)
            return unionOfficeDesc.m_opMember;
        return false;
    }
    public bool GetEnableDemise(int id)
    {
        UnionOfficeDesc unionOfficeDesc = GetData(id);
        if (unionOfficeDesc != null)
            return unionOfficeDesc.m_opDemise;
        return false;
    }

    public bool GetEnableUpgradeForce(int id)
    {
        UnionOfficeDesc unionOfficeDesc = GetData(id);
        if (unionOfficeDesc != null)
            return unionOfficeDesc.m_opUp;
        return false;
    }

    public bool GetEnableDissolveForce(int id)
    {
        UnionOfficeDesc unionOfficeDesc = GetData(id);
        if (unionOfficeDesc != null)
            return unionOfficeDesc.m_opDissolution;
        return false;
    }

    public bool GetEnableKickMember(int id)
    {
        UnionOfficeDesc unionOfficeDesc = GetData(id);
        if (unionOfficeDesc != null)
            return unionOfficeDesc.m_opTick;
        return false;
    }

    public bool GetEnableSummonBoss(int id)
    {
        UnionOfficeDesc unionOfficeDesc = GetData(id);
        if (unionOfficeDesc != null)
            return unionOfficeDesc.m_opSummon;
        return false;
    }

    public bool GetResetPermission(int id)
    {
        UnionOfficeDesc unionOfficeDesc = GetData(id);
        if (unionOfficeDesc != null)
            return unionOfficeDesc.m_oPreset;
        return false;
    }

    /// <summary>
    /// The parameter is named lv but is used as the office id key, like the id in every other
    /// getter here.
    /// </summary>
    public bool GetOpenUnionWar(int lv)
    {
        UnionOfficeDesc unionOfficeDesc = GetData(lv);
        if (unionOfficeDesc != null)
            return unionOfficeDesc.m_opUnionWar;
        return false;
    }

    public override void Load()
    {
		this.m_unionOfficeDescDic = new Dictionary<int, UnionOfficeDesc>();
        string data = ResourcesManager.Instance.LoadConfigXML("UnionOfficeConfig");
        UnionOfficeDesc[] descList = UnionOfficeDesc.Parse(data);
        for (int index = 0; index < descList.Length; ++index)
        {
            // A repeated id keeps the first row and only logs a warning.
            if (!m_unionOfficeDescDic.ContainsKey(descList[index].m_id))
            {
                m_unionOfficeDescDic.Add(descList[index].m_id, descList[index]);
            }
            else
            {
                Debuger.LogWarning("UnionOfficeConfig :id is repeated: " + descList[index].m_id);
            }
        }
    }
};
