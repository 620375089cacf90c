/*
 * Loads the integral-reward rows from the ChiBiBattleIntegralConfig XML and indexes them two ways,
 * by id and by group, then builds display text from them. Load must run before any getter, because
 * it creates both dictionaries they read. Load also appends one level-range string per group to
 * m_LvDescList, in ascending group order. All group-level text comes from the first row stored for
 * a group, so the level bounds on later rows of that group are never read.
 */
using System;
using System.Collections.Generic;

public class ChiBiBattleIntegralDescContainer : LazyDescContainer
{
    private Dictionary<int, ChiBiBattleIntegralDesc> m_ChiBiBattleIntegralDescDic;
    /// <summary>
    /// Maps a group to its rows in config order. Rows whose id was a duplicate are still added
    /// here, even though the id dictionary rejected them.
    /// </summary>
    private Dictionary<int, List<ChiBiBattleIntegralDesc>> m_nGroupDataDic;
    /// <summary>
    /// Load appends to this list without clearing it, so it holds one entry per Load call per
    /// group. Index i matches the i-th smallest group key.
    /// </summary>
    public List<string> m_LvDescList = new List<string>();

    public Dictionary<int, List<ChiBiBattleIntegralDesc>> GroupDataDic
    {
        get { return m_nGroupDataDic; }
    }

    public ChiBiBattleIntegralDesc GetData(int id)
    {
        ChiBiBattleIntegralDesc desc = null;
        // TryGetValue leaves desc null for an unknown id, so callers get null instead of an
        // exception.
        m_ChiBiBattleIntegralDescDic.TryGetValue(id, out desc);
        return desc;
    }

    public string GetLvDesc(int group)
    {
        string strResult = string.Empty;
        if (m_nGroupDataDic.ContainsKey(group) &&  m_nGroupDataDic[group].Count > 0)
        {
             ChiBiBattleIntegralDesc desc = m_nGroupDataDic[group][0];
             int iLvLow = desc.m_lvLowerlimit;
             int iLvUp = desc.m_lvUpperLimit;
             // An upper limit of 0 means there is no upper bound. For example, low 40 and up 0
             // gives the LevelUpperThanNum text filled with 40, while low 30 and up 39 gives
             // "Lv.30-Lv.39".
             if (iLvUp != 0)
             {
                 strResult = string.Format("Lv.{0}-Lv.{1}", iLvLow, iLvUp);
             }
             else if (iLvUp == 0)
             {
                 strResult = UIHelper.GetReplaceText("LevelUpperThanNum", new object[1]{ iLvLow });
             }
        }
        return strResult;
    }

    public string GetGroupDesc(int group)
    {
        string strResult = string.Empty;
        if (m_nGroupDataDic.ContainsKey(group) && m_nGroupDataDic[group].Count > 0)
        {
            ChiBiBattleIntegralDesc desc = m_nGroupDataDic[group][0];
            string lvDesc = GetLvDesc (group);
            // Fills the group template with the first row's title and the level text from
            // GetLvDesc. The result is empty when the group is unknown or has no rows.
            strResult = UIHelper.GetReplaceText("ChiBiBattleGroup", new object[2] {desc.m_title,lvDesc});
        }
        return strResult;
    }

    public string GetDesc(int id)
    {
        ChiBiBattleIntegralDesc desc = GetData(id);
        string text = string.Empty;
        if (desc != null)
        {
            // Camp 1 selects the win texts and camp 2 the lose texts; any other camp yields an
            // empty string. Within each camp, a rank of 0 selects the participation-award text
            // instead of the rank text.
            if (desc.m_camp == 1)
            {
                if (desc.m_rank != 0)
                {
                    text = UIHelper.GetReplaceText("ChiBiIntegralWinRank", new object[] { desc.m_rank });
                }
                else
                { 
                    text = UIHelper.GetReplaceText("ChiBiIntegralWinJoinAward", new object[0]);
                }
            }
            else if (desc.m_camp == 2)
            {
                if (desc.m_rank != 0)
                {
                    text = UIHelper.GetReplaceText("ChiBiIntegralLoseRank", new object[] { desc.m_rank });
                }
                else
                { 
                    text = UIHelper.GetReplaceText("ChiBiIntegralLoseJoinAward", new object[0]);
                }
            }
        }
        return text;
    }

    public override void  Load()
    {
        m_ChiBiBattleIntegralDescDic = new Dictionary<int, ChiBiBattleIntegralDesc>();
        m_nGroupDataDic = new Dictionary<int, List<ChiBiBattleIntegralDesc>>();
        string text = ResourcesManager.Instance.LoadConfigXML("ChiBiBattleIntegralConfig");
        ChiBiBattleIntegralDesc[] descList = ChiBiBattleIntegralDesc.Parse(text);
        for (int i = 0; i < descList.Length; i++)
        {
            // The first row with a given id wins and later duplicates are only logged. Grouping
            // below runs either way.
            if (!m_ChiBiBattleIntegralDescDic.ContainsKey(descList[i].m_id))
            {
                m_ChiBiBattleIntegralDescDic.Add(descList[i].m_id, descList[i]);
            }
            else
            {
                Debuger.LogWarning("ChiBiBattleIntegralConfig :id is repeated: " + descList[i].m_id);
            }

            if (!m_nGroupDataDic.ContainsKey(descList[i].m_group))
            {
                m_nGroupDataDic[descList[i].m_group] = new List<ChiBiBattleIntegralDesc>();
            }
            m_nGroupDataDic[descList[i].m_group].Add(descList[i]);
        }
        // The keys are copied and sorted because Dictionary key order is not guaranteed, and
        // m_LvDescList must follow ascending group order.
        List<int> nKeyList = new List<int>(m_nGroupDataDic.Keys);
        nKeyList.Sort();
        for (int i = 0; i < nKeyList.Count; i++)
        {
            string strLvText = GetLvDesc(nKeyList[i]);
            m_LvDescList.Add(strLvText);
        }
    }

}
