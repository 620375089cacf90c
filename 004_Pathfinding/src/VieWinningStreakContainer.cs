/*
 * Holds the vie winning-streak config, indexed by id and split into two lists by m_type: 0 for win
 * and 1 for breakWin. Load creates the dictionary and both lists, so it must run before any
 * getter, and it keeps the first row for each id. Lookups go by id, filter by type, or scan one
 * list for the tier after a streak count.
 */
using UnityEngine;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
public class VieWinningStreakContainer : LazyDescContainer
{
    public enum VieWinType
    {
        win         = 0,
        breakWin    = 1,
    }

    private List<VieWinningStreakDesc> winList = null;
    private List<VieWinningStreakDesc> brokeWinList = null;
    Dictionary<int, VieWinningStreakDesc> m_WinStreakDic = null;

    public VieWinningStreakDesc GetData(int id)
    {
        VieWinningStreakDesc star = null;
        m_WinStreakDic.TryGetValue(id, out star);
        return star;
    }

    /// <summary>
    /// Any type other than win returns brokeWinList. The list returned is the container's own
    /// instance, not a copy.
    /// </summary>
    public List<VieWinningStreakDesc> GetListByType(int type)
    {
        if (type == (int)VieWinType.win)
        {
            return winList;
        }
        else
        {
            return brokeWinList;
        }
    }
    
    public VieWinningStreakDesc GetDataByWinningTime(int winTime)
    {
        return GetDataByType((int)VieWinType.win, winTime);
    }

    public VieWinningStreakDesc GetDataByEndWinning(int winTime)
    {
        return GetDataByType((int)VieWinType.breakWin, winTime);
    }

    /// <summary>
    /// Builds a new list on each call from all dictionary entries whose m_type equals group, so
    /// entries with types outside the enum can also be returned.
    /// </summary>
    public List<VieWinningStreakDesc> GetAwardByWinningTime(int group)
    {
        List<VieWinningStreakDesc> data = new List<VieWinningStreakDesc>();
        foreach (VieWinningStreakDesc desc in m_WinStreakDic.Values)
        {
            if (group == desc.m_type)
            {
                data.Add(desc);
            }
        }

        return data;
    }

    public string GetDesc(int id)
    {
        VieWinningStreakDesc desc = GetData(id);
        string str = string.Empty;

        if (desc != null)
        {
            str = desc.m_desc;
        }

        return str;
    }

    /// <summary>
    /// Scans the list in its stored order for the first entry whose m_value is above time. On an
    /// exact match it returns the next entry instead, or null if the match is the last entry.
    /// Example with values 3, 5 and 10: time 4 gives 5, time 5 gives 10, and both time 10 and time
    /// 12 give null.
    /// </summary>
    private VieWinningStreakDesc GetDataByType(int type, int time)
    {
        VieWinningStreakDesc data = null;

        List<VieWinningStreakDesc> list = (type == (int)VieWinType.win) ? winList : brokeWinList;

        for (int i = 0; i < list.Count; i++)
        {
            if (time < list[i].m_value)
            {
                data = list[i];
                break;
            }
            else if (time == list[i].m_value)
            {
                if (i < list.Count - 1)
                {
                    data = list[i+1];
                }
                break;
            }
        }

        return data;
    }

    public override void Load()
    {
        m_WinStreakDic = new Dictionary<int, VieWinningStreakDesc>();
        string dataText = ResourcesManager.Instance.LoadConfigXML("VieWinningStreakConfig");
        // Load reads descArray.Length directly, so the config text must have the
        // VieWinningStreakConfig root for Parse to return an array.
        VieWinningStreakDesc[] descArray = VieWinningStreakDesc.Parse(dataText);

        for (int i = 0; i < descArray.Length; i++)
        {
            if (!m_WinStreakDic.ContainsKey(descArray[i].m_id))
            {
                m_WinStreakDic.Add(descArray[i].m_id, descArray[i]);
            }
            else
            {
                Debuger.LogWarning("VieWinningStreakConfig :id is repeated: " + descArray[i].m_id);
            }
        }

        this.winList = new List<VieWinningStreakDesc>();
        this.brokeWinList = new List<VieWinningStreakDesc>();
        // With no rows, both lists stay empty rather than null, so GetListByType and GetDataByType
        // still work.
        if (descArray.Length == 0)
        {
            return;
        }

        List<int> keyList = new List<int>(m_WinStreakDic.Keys);

        for (int i = 0; i < keyList.Count; i++)
        {

            // Rows with an m_type other than 0 or 1 stay in the dictionary but join neither list.
            if (m_WinStreakDic[keyList[i]].m_type == (int)VieWinType.win)
            {
                winList.Add(m_WinStreakDic[keyList[i]]);
            }
            else if (m_WinStreakDic[keyList[i]].m_type == (int)VieWinType.breakWin)
            {
                brokeWinList.Add(m_WinStreakDic[keyList[i]]);
            }
        }
    }
}
