/*
 * Loads end-win-streak rows from EndWinStreakConfig, indexes them by id and by group, and builds
 * one level-range string per group into m_LvDescList. Groups are visited in ascending key order.
 * Load must run before the getters, which read the dictionaries it creates. Group level text is
 * taken from the first row stored for that group.
 */
using System;
using System.Collections.Generic;

public class EndWinStreakDescContainer : LazyDescContainer
{
    private Dictionary<int, EndWinStreakDesc> m_EndWinStreakDic;
    /// <summary>
    /// Maps a group to its rows in config order. Rows with a repeated id are included here even
    /// though GetData returns only the first one.
    /// </summary>
    private Dictionary<int, List<EndWinStreakDesc>> m_nGroupDataDic;
    public List<string> m_LvDescList = new List<string>();

    public Dictionary<int, List<EndWinStreakDesc>> GroupDataDic
    {
        get { return m_nGroupDataDic; }
    }

    public EndWinStreakDesc GetData(int id)
    {
        EndWinStreakDesc desc = null;
        m_EndWinStreakDic.TryGetValue(id, out desc);
        return desc;
    }

    public string GetLvDesc(int group)
    {
        string strResult = string.Empty;
        if (m_nGroupDataDic.ContainsKey(group) && m_nGroupDataDic[group].Count > 0)
        {
            EndWinStreakDesc desc = m_nGroupDataDic[group][0];
            int iLvLow = desc.m_lvLowerlimit;
            int iLvUp = desc.m_lvUpperLimit;
            // An upper limit of 0 marks an open-ended range. Low 60 with up 0 uses the
            // LevelUpperThanNum text, while low 1 with up 59 gives "Lv.1-Lv.59".
            if (iLvUp != 0)
            {
                strResult = string.Format("Lv.{0}-Lv.{1}", iLvLow, iLvUp);
            }
            else if (iLvUp == 0)
            {
                strResult = UIHelper.GetReplaceText("LevelUpperThanNum", new object[1] { iLvLow });
            }
        }
        return strResult;
    }

    public string GetDesc(int id)
    {
        EndWinStreakDesc desc = GetData(id);
        string text = string.Empty;
        if (desc != null)
        {
            // The row's m_endWinStreak count fills the template. An unknown id gives an empty
            // string.
            text = UIHelper.GetReplaceText("ChiBiBattleEndStreakTimes", new object[] { desc.m_endWinStreak });
        }
        return text;
    }

    public override void Load()
    {
        m_EndWinStreakDic = new Dictionary<int, EndWinStreakDesc>();
        m_nGroupDataDic = new Dictionary<int, List<EndWinStreakDesc>>();
        string text = ResourcesManager.Instance.LoadConfigXML("EndWinStreakConfig");
        EndWinStreakDesc[] descList = EndWinStreakDesc.Parse(text);
        for (int i = 0; i < descList.Length; i++)
        {
            // The first row per id is kept and later ones are logged, but every row still joins
            // its group below.
            if (!m_EndWinStreakDic.ContainsKey(descList[i].m_id))
            {
                m_EndWinStreakDic.Add(descList[i].m_id, descList[i]);
            }
            else
            {
                Debuger.LogWarning("EndWinStreakConfig :id is repeated: " + descList[i].m_id);
            }

            if (!m_nGroupDataDic.ContainsKey(descList[i].m_group))
            {
                m_nGroupDataDic[descList[i].m_group] = new List<EndWinStreakDesc>();
            }
            m_nGroupDataDic[descList[i].m_group].Add(descList[i]);
        }
        List<int> nKeyList = new List<int>(m_nGroupDataDic.Keys);
        // Sorted keys keep m_LvDescList in ascending group order, so its index lines up with group
        // rank.
        nKeyList.Sort();
        for (int i = 0; i < nKeyList.Count; i++)
        {
            string strLvText = GetLvDesc(nKeyList[i]);
            m_LvDescList.Add(strLvText);
        }
    }

}
