/*
 * Loads win-streak reward rows from ChiBiBattleWinStreakConfig and indexes them by id and by
 * group. It also builds one level-range string per group, in ascending group order, into
 * m_LvDescList. Load must run first, since it creates the dictionaries every getter reads. Level
 * text for a group always comes from that group's first row.
 */
using System;
using System.Collections.Generic;

public class ChiBiBattleWinStreakDescContainer : LazyDescContainer
{
    private Dictionary<int, ChiBiBattleWinStreakDesc> m_ChiBiBattleWinStreakDescDic;
    /// <summary>
    /// Maps a group to its rows in config order, including rows whose id was rejected as a
    /// duplicate.
    /// </summary>
    private Dictionary<int, List<ChiBiBattleWinStreakDesc>> m_nGroupDataDic;
    public List<string> m_LvDescList = new List<string>();

    public Dictionary<int, List<ChiBiBattleWinStreakDesc>> GroupDataDic
    {
        get { return m_nGroupDataDic; }
    }

    public ChiBiBattleWinStreakDesc GetData(int id)
    {
        ChiBiBattleWinStreakDesc desc = null;
        m_ChiBiBattleWinStreakDescDic.TryGetValue(id, out desc);
        return desc;
    }

    public string GetLvDesc(int group)
    {
        string strResult = string.Empty;
        if (m_nGroupDataDic.ContainsKey(group) && m_nGroupDataDic[group].Count > 0)
        {
            ChiBiBattleWinStreakDesc desc = m_nGroupDataDic[group][0];
            int iLvLow = desc.m_lvLowerlimit;
            int iLvUp = desc.m_lvUpperLimit;
            // An upper limit of 0 means open-ended. Low 50 with up 0 gives the LevelUpperThanNum
            // text, while low 20 with up 49 gives "Lv.20-Lv.49".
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
        ChiBiBattleWinStreakDesc desc = GetData(id);
        string text = string.Empty;
        if (desc != null)
        {
            // Only the row's m_winStreak count goes into the template. An unknown id gives an
            // empty string.
            text = UIHelper.GetReplaceText("ChiBiBattleWinStreakTimes", new object[] { desc.m_winStreak });
        }
        return text;
    }

    public override void Load()
    {
        m_ChiBiBattleWinStreakDescDic = new Dictionary<int, ChiBiBattleWinStreakDesc>();
        m_nGroupDataDic = new Dictionary<int, List<ChiBiBattleWinStreakDesc>>();
        string text = ResourcesManager.Instance.LoadConfigXML("ChiBiBattleWinStreakConfig");
        ChiBiBattleWinStreakDesc[] descList = ChiBiBattleWinStreakDesc.Parse(text);
        // A null parse result ends Load with both dictionaries empty. GetData then returns null,
        // the level texts are empty, and m_LvDescList is left unchanged.
        if (descList == null)
        {
            return;
        }
        for (int i = 0; i < descList.Length; i++)
        {
            // Duplicate ids keep the first row and log a warning, yet still reach the group list
            // below.
            if (!m_ChiBiBattleWinStreakDescDic.ContainsKey(descList[i].m_id))
            {
                m_ChiBiBattleWinStreakDescDic.Add(descList[i].m_id, descList[i]);
            }
            else
            {
                Debuger.LogWarning("ChiBiBattleWinStreakConfig :id is repeated: " + descList[i].m_id);
            }

            if (!m_nGroupDataDic.ContainsKey(descList[i].m_group))
            {
                m_nGroupDataDic[descList[i].m_group] = new List<ChiBiBattleWinStreakDesc>();
            }
            m_nGroupDataDic[descList[i].m_group].Add(descList[i]);
        }
        List<int> nKeyList = new List<int>(m_nGroupDataDic.Keys);
        // Sorting gives m_LvDescList a stable ascending-group order, which raw Dictionary key
        // order would not guarantee.
        nKeyList.Sort();
        for (int i = 0; i < nKeyList.Count; i++)
        {
            string strLvText = GetLvDesc(nKeyList[i]);
            m_LvDescList.Add(strLvText);
        }
    }

}
