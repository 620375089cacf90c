/*
 * Builds ranking groups from RankingListConfig. Rows are first keyed by m_id, and then one row per
 * m_groupType is copied into m_DataList. GetGroupInfo, RankToGroup and GetGroupMinLV read only
 * m_DataList, so group lookups see just that one row per group. Load must run before any of them.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 排行榜分组容器
/// </summary>
public class RankingListDescContainer : DescContianer
{
    //数据容器
    private Dictionary<int, RankingListDesc> m_dataDescDic;

    /// <summary>
    /// This field is public and keyed by group type, and only Load fills it.
    /// </summary>
    public Dictionary<int, RankingListDesc> m_DataList;
    public RankingListDescContainer()
    {

    }

    /// <summary>
    /// 获取对象数据
    /// </summary>
    public RankingListDesc GetGroupInfo(int index)
    {
        RankingListDesc data = null;
        m_DataList.TryGetValue(index, out data);
        return data;
    }

    /// <summary>
    /// 根据等级获取应该在哪个组
    /// </summary>
    public int RankToGroup(int level)
    {
        foreach (RankingListDesc info in m_DataList.Values)
        {
            // Group 0 is skipped, so it is never returned as a match; 0 is returned only when no
            // group fits.
            if (info.m_groupType == 0)
            {
                continue;
            }
            // Both limits are inclusive. With limits 10 and 20, levels 10 and 20 both match and 21
            // does not.
            if (level >= info.m_lvLowerlimit && level <= info.m_lvUpperLimit)
            {
                return info.m_groupType;
            }

        }
        return 0;
    }


    //查找对应组的最小限制

    public int GetGroupMinLV(int group)
    {
        RankingListDesc tempinfo = GetGroupInfo(group);
        int minLV = 0;
        // GetGroupInfo gives null for an unknown group, so this line requires the group to exist
        // in m_DataList.
        minLV = tempinfo.m_lvLowerlimit;
        return minLV;
    }
    /// <summary>
    /// 读取配置表
    /// </summary>
    public override void Load()
    {
        this.m_dataDescDic = new Dictionary<int, RankingListDesc>();
        this.m_DataList = new Dictionary<int, RankingListDesc>();
        string xml = ResourcesManager.Instance.LoadConfigXML("RankingListConfig");
        RankingListDesc[] dataList = RankingListDesc.Parse(xml);
        for (int i = 0; i < dataList.Length; i++)
        {
            if (!this.m_dataDescDic.ContainsKey(dataList[i].m_id))
            {
                this.m_dataDescDic.Add(dataList[i].m_id, dataList[i]);
            }
            else
            {
                Debuger.LogWarning("AchievementConfig :id is repeated: " + dataList[i].m_id);
            }
        }
        //从全部描述表中建立细化的容器
        List<RankingListDesc> tmpList = new List<RankingListDesc>(this.m_dataDescDic.Values);
        for (int i = 0; i < tmpList.Count; i++)
        {
            // The first row met for a group type is kept, and later rows of the same group are
            // ignored.
            if (!m_DataList.ContainsKey(tmpList[i].m_groupType))
            {
                m_DataList[tmpList[i].m_groupType] = tmpList[i];
            }

        }


    }
}
