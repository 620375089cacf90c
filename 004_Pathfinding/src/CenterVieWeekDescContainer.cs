/*
 * Groups the week config rows by m_groupType, keeping each group's rows in file order. The five
 * GetXByRank methods share one lookup. Each converts the ERankGroup to its int key, finds the
 * first row in that group whose inclusive range m_value1..m_value2 contains the rank, and reads
 * one string field of that row as an int. An unknown group, no matching range or an empty field
 * each give 0.
 */
using System.Collections.Generic;

/// <summary>
/// 跨服战周期配置管理类
/// </summary>
public class CenterVieWeekDescContainer : LazyDescContainer
{
    /// <summary>
    /// A group absent from this map has no rows; an empty list is never stored.
    /// </summary>
    Dictionary<int, List<CenterVieWeekDesc>> m_GroupDic;
	public CenterVieWeekDescContainer()
	{		
	}

    public List<CenterVieWeekDesc> GetGroupPrizeList(int group)
    {
        List<CenterVieWeekDesc> data;
        // Returns null, not an empty list, for an unknown group.
        m_GroupDic.TryGetValue(group, out data);
        return data;
    }

    public int GetWingByRank(ERankGroup rankGroup, int rank)
    {
        // The enum value is used directly as the m_groupType key, so the enum numbering must match
        // the config's group numbers.
        int intRankGroup = (int)rankGroup;
        if (!m_GroupDic.ContainsKey(intRankGroup))
        {
            return 0;
        }

        List<CenterVieWeekDesc> descList = m_GroupDic[intRankGroup];
        for (int i = 0; i < descList.Count; i++)
        {
            // Ranges are inclusive at both ends and checked in file order. For example, rows 1-1
            // and 2-10 with rank 5 pick the second row; overlapping ranges resolve to the earlier
            // row.
            if (rank <= descList[i].m_value2 && rank >= descList[i].m_value1)
            {
                // An empty field on the matching row returns 0 at once; later rows are not
                // searched, even if their ranges also contain the rank.
                if (string.IsNullOrEmpty(descList[i].m_wing))
                {
                    return 0;
                }
                else
                {
                    // Only index 0 of the field is read.
                    return XmlHelper.GetIntValue(descList[i].m_wing, 0);
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// Same lookup as GetWingByRank, reading m_artifact.
    /// </summary>
    public int GetArtifactByRank(ERankGroup rankGroup, int rank)
    {
        int intRankGroup = (int)rankGroup;
        if (!m_GroupDic.ContainsKey(intRankGroup))
        {
            return 0;
        }

        List<CenterVieWeekDesc> descList = m_GroupDic[intRankGroup];
        for (int i = 0; i < descList.Count; i++)
        {
            if (rank <= descList[i].m_value2 && rank >= descList[i].m_value1)
            {
                if (string.IsNullOrEmpty(descList[i].m_artifact))
                {
                    return 0;
                }
                else
                {
                    return XmlHelper.GetIntValue(descList[i].m_artifact, 0);
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// Same lookup as GetWingByRank, reading m_clothes.
    /// </summary>
    public int GetClothesByRank(ERankGroup rankGroup, int rank)
    {
        int intRankGroup = (int)rankGroup;
        if (!m_GroupDic.ContainsKey(intRankGroup))
        {
            return 0;
        }

        List<CenterVieWeekDesc> descList = m_GroupDic[intRankGroup];
        for (int i = 0; i < descList.Count; i++)
        {
            if (rank <= descList[i].m_value2 && rank >= descList[i].m_value1)
            {
                if (string.IsNullOrEmpty(descList[i].m_clothes))
                {
                    return 0;
                }
                else
                {
                    return XmlHelper.GetIntValue(descList[i].m_clothes, 0);
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// Same lookup as GetWingByRank, reading m_horse.
    /// </summary>
    public int GetHorseByRank(ERankGroup rankGroup, int rank)
    {
        int intRankGroup = (int)rankGroup;
        if (!m_GroupDic.ContainsKey(intRankGroup))
        {
            return 0;
        }

        List<CenterVieWeekDesc> descList = m_GroupDic[intRankGroup];
        for (int i = 0; i < descList.Count; i++)
        {
            if (rank <= descList[i].m_value2 && rank >= descList[i].m_value1)
            {
                if (string.IsNullOrEmpty(descList[i].m_horse))
                {
                    return 0;
                }
                else
                {
                    return XmlHelper.GetIntValue(descList[i].m_horse, 0);
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// Same lookup as GetWingByRank, reading m_title.
    /// </summary>
    public int GetTitleByRank(ERankGroup rankGroup, int rank)
    {
        int intRankGroup = (int)rankGroup;
        if (!m_GroupDic.ContainsKey(intRankGroup))
        {
            return 0;
        }

        List<CenterVieWeekDesc> descList = m_GroupDic[intRankGroup];
        for (int i = 0; i < descList.Count; i++)
        {
            if (rank <= descList[i].m_value2 && rank >= descList[i].m_value1)
            {
                if (string.IsNullOrEmpty(descList[i].m_title))
                {
                    return 0;
                }
                else
                {
                    return XmlHelper.GetIntValue(descList[i].m_title, 0);
                }
            }
        }
        return 0;
    }
	public override void Load()
	{
        m_GroupDic = new Dictionary<int, List<CenterVieWeekDesc>>();
		string xml = ResourcesManager.Instance.LoadConfigXML("CenterVieWeekConfig");
		CenterVieWeekDesc[] config = CenterVieWeekDesc.Parse(xml);
        // Rows are appended in parse order, which is the order the rank scans rely on when ranges
        // overlap.
        List<CenterVieWeekDesc> data = new List<CenterVieWeekDesc>(config);
        for (int i = 0; i < data.Count; i++ )
        {
            if(!m_GroupDic.ContainsKey(data[i].m_groupType))
            {
                List<CenterVieWeekDesc> descList = new List<CenterVieWeekDesc>{data[i]};
                m_GroupDic[data[i].m_groupType] = descList;
            }
            else
            {
                m_GroupDic[data[i].m_groupType].Add(data[i]);
            }
        }
	}
}
