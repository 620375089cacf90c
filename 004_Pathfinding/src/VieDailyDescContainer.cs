/*
 * Loads vie daily rows from VieDailyConfig keyed by m_id and offers group-based views of them:
 * every row with a given group, or the row whose m_value1 to m_value2 span covers a rank. Group
 * names and numbers come from DataManager's RankingListDescContainer rather than from these rows.
 * GetGroupDesc and GetGroup therefore need that container loaded as well.
 */
using System.Collections.Generic;
using UnityEngine;

public class VieDailyDescContainer : LazyDescContainer
{

    Dictionary<int, VieDailyDesc> m_DataDic;

    public VieDailyDesc GetData(int id)
    {
        VieDailyDesc VieDaily = null;
        m_DataDic.TryGetValue(id, out VieDaily);
        return VieDaily;
    }
    /// <summary>
    /// Rows with group 0 are skipped, so asking for group 0 always yields an empty list; each call
    /// builds a new list.
    /// </summary>
    public List<VieDailyDesc> RankToGroup(int group)
    {
        List<VieDailyDesc> newList = new List<VieDailyDesc>();
        foreach (VieDailyDesc vie in m_DataDic.Values )
        {
            if (vie.m_group == 0)
            {
                continue;
            }
            if (group == vie.m_group)
            {
                newList.Add(vie);
            }
        }
        return newList;
    }

    /// <summary>
    /// Returns the name of the first ranking entry whose nonzero m_groupType matches, or an empty
    /// string. GetGroup below does the reverse lookup by name and gives 0 when no name matches.
    /// </summary>
    public string GetGroupDesc(int group)
    {
        List<RankingListDesc> newList = new List<RankingListDesc>(DataManager.Instance.RankingListDescContainer.m_DataList.Values);
        for (int i = 0; i < newList.Count; i++)
        {
            if (newList[i].m_groupType == 0)
            {
                continue;
            }
            if (newList[i].m_groupType == group)
            {
                return newList[i].m_groupName;
            }
        }
        return string.Empty;
    }

    public string GetDesc(int id)
    {
        VieDailyDesc VieDaily = GetData(id);
        string desc = string.Empty;
        desc = VieDaily.m_desc;
        return desc;
    }

    public int GetGroup(string group)
    {
        List<RankingListDesc> newList = new List<RankingListDesc>(DataManager.Instance.RankingListDescContainer.m_DataList.Values);
        for(int i = 0;i < newList.Count;i++)
        {
            if(newList[i].m_groupName == group)
            {
                return newList[i].m_groupType;
            }
        }
        return 0;
    }

    /// <summary>
    /// Takes the first row of the group whose inclusive range holds the rank; with m_value1 1 and
    /// m_value2 10, rank 5 and rank 10 both match. The order follows the dictionary's enumeration,
    /// and null comes back when no range fits.
    /// </summary>
    public VieDailyDesc GetDataByRankAndGroup(int rank, int group)
    {
        VieDailyDesc VieDaily = null;
        List<VieDailyDesc> newList = new List<VieDailyDesc>(m_DataDic.Values);
        List<VieDailyDesc> groupList = newList.FindAll((VieDailyDesc obj) =>
        {
            return obj.m_group == group;
        });

        for (int i = 0; i < groupList.Count; i++)
        {
            if (rank <= groupList[i].m_value2 && rank >= groupList[i].m_value1)
            {
                return groupList[i];
            }
        }
        return VieDaily;
    }

    public override void Load()
    {
		this.m_DataDic = new Dictionary<int, VieDailyDesc>();
        string data = ResourcesManager.Instance.LoadConfigXML("VieDailyConfig");
        VieDailyDesc[] descList = VieDailyDesc.Parse(data);
        for (int index = 0; index < descList.Length; ++index)
        {
            if (!m_DataDic.ContainsKey(descList[index].m_id))
            {
                m_DataDic.Add(descList[index].m_id, descList[index]);
            }
            else
            {
                Debuger.LogWarning("VieDailyConfig :id is repeated: " + descList[index].m_id);
            }
        }
    }
};
