/*
 * Loads the StrategicAdvancedConfig XML and answers rank questions per army type. Load fills a
 * dictionary by m_id to drop repeated ids, then copies its values into a list. Every query scans
 * that list linearly, comparing m_armyType with the numeric value of the EBingFaArmyType. Load
 * must run before any query, and GetPhaseListRange depends on the list's order, which is the order
 * the dictionary enumerates its values.
 */
using System.Collections.Generic;
using System;

public class StrategicAdvancedDescContainer : LazyDescContainer
{
    private Dictionary<int, StrategicAdvancedDesc> m_StrategicsAdvancedDescDic;

    private List<StrategicAdvancedDesc> m_StrategicsAdvancedList;
    public StrategicAdvancedDescContainer()
    {
    }

    public List<StrategicAdvancedDesc> GetArmyPhaseList()
    {
        List<StrategicAdvancedDesc> phaseList = new List<StrategicAdvancedDesc>();
        return phaseList;
    }

    /// <summary>
    /// Returns the first row for the army type whose m_rank equals currentRank, or null if there is
    /// none.
    /// </summary>
    public StrategicAdvancedDesc GetCurrentRankData(EBingFaArmyType type, int currentRank)
    {
        int m_type = (int)type;
        for (int i = 0; i < m_StrategicsAdvancedList.Count; i++)
        {
            if (m_StrategicsAdvancedList[i].m_armyType == m_type && m_StrategicsAdvancedList[i].m_rank == currentRank)
            {
                return m_StrategicsAdvancedList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Finds the row for nextRank and returns its m_condition, or 0 when no such row exists.
    /// </summary>
    public int GetCurrentRankUpLevel(EBingFaArmyType type, int nextRank)
    {
        int m_type = (int)type;
        for (int i = 0; i < m_StrategicsAdvancedList.Count; i++)
        {
            if (m_StrategicsAdvancedList[i].m_armyType == m_type && m_StrategicsAdvancedList[i].m_rank == nextRank)
            {
                return m_StrategicsAdvancedList[i].m_condition;
            }
        }
        return 0;
    }

    /// <summary>
    /// Returns a window of four rows of this army type. If rankLv is found at index 0, or not found
    /// at all, currentIndex stays 0 and rows 1 to 4 are returned, so at least five rows are then
    /// needed. If four or more rows remain from currentIndex onward, the window starts at
    /// currentIndex; otherwise it is the last four rows. Example: with 10 rows and rankLv at index
    /// 8, 10 - 8 = 2 is not above 3, so the start is 8 - (4 - 2) = 6 and rows 6 to 9 are returned.
    /// </summary>
    public List<StrategicAdvancedDesc> GetPhaseListRange(EBingFaArmyType type, int rankLv)
    {
        List<StrategicAdvancedDesc> fullList = new List<StrategicAdvancedDesc>();
        List<StrategicAdvancedDesc> phaseList = new List<StrategicAdvancedDesc>();
        int m_type = (int)type;
        for (int i = 0; i < m_StrategicsAdvancedList.Count; i++)
        {
            if (m_StrategicsAdvancedList[i].m_armyType == m_type)
            {
                fullList.Add(m_StrategicsAdvancedList[i]);
            }
        }

        int currentIndex = 0;
        for (int i = 0; i < fullList.Count; i++)
        {
            if (fullList[i].m_rank == rankLv)
            {
                // IndexOf finds the same object at i, since each row appears in the list only
                // once.
                currentIndex = fullList.IndexOf(fullList[i]);
                break;
            }
        }

        if (currentIndex == 0)
        {
            phaseList = fullList.GetRange(currentIndex + 1, 4);
            return phaseList;
        }

        if (fullList.Count - currentIndex > 3)
        {
            phaseList = fullList.GetRange(currentIndex, 4);
        }
        else
        {
            phaseList = fullList.GetRange(currentIndex - (4 - (fullList.Count - currentIndex)), 4);
        }
        return phaseList;
    }

    /// <summary>
    /// Returns the highest m_rank among this army type's rows, or 0 when the type has none. Ranks
    /// at or below 0 never replace the starting value of 0.
    /// </summary>
    public int GetArmyMaxRank(EBingFaArmyType type)
    {
        int CurrentLv = 0;
        List<StrategicAdvancedDesc> phaseList = new List<StrategicAdvancedDesc>();
        int m_type = (int)type;
        for (int i = 0; i < m_StrategicsAdvancedList.Count; i++)
        {
            if (m_StrategicsAdvancedList[i].m_armyType == m_type)
            {
                phaseList.Add(m_StrategicsAdvancedList[i]);
            }
        }
        for (int i = 0; i < phaseList.Count; i++)
        {
            if (phaseList[i].m_rank > CurrentLv)
            {
                CurrentLv = phaseList[i].m_rank;
            }
        }
        return CurrentLv;
    }

    public override void Load()
    {
        m_StrategicsAdvancedDescDic = new Dictionary<int, StrategicAdvancedDesc>();

        string xml = ResourcesManager.Instance.LoadConfigXML("StrategicAdvancedConfig");
        StrategicAdvancedDesc[] StrategicsAdvancedDescList = StrategicAdvancedDesc.Parse(xml);

        for (int i = 0; i < StrategicsAdvancedDescList.Length; i++)
        {
            if (!m_StrategicsAdvancedDescDic.ContainsKey(StrategicsAdvancedDescList[i].m_id))
            {
                m_StrategicsAdvancedDescDic.Add(StrategicsAdvancedDescList[i].m_id, StrategicsAdvancedDescList[i]);
            }
            else
            {
                Debuger.LogWarning("StrategicAdvancedConfig :id is repeated: " + StrategicsAdvancedDescList[i].m_id);
            }
        }
        // The list is built after deduplication, so it holds one row per id.
        m_StrategicsAdvancedList = new List<StrategicAdvancedDesc>(m_StrategicsAdvancedDescDic.Values);
    }
}
