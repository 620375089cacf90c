/*
 * Holds hero trial rows from "HeroTrialConfig", keyed by row id, and also keeps a list of every
 * hero id that has at least one trial row. Rows can be looked up either by id or by hero and
 * battle level.
 */
using System.Collections.Generic;


/// <summary>
/// 试炼数据
/// </summary>
public class HeroTrialDescContainer : DescContianer
{
    private Dictionary<int, HeroTrialDesc> m_dic;
    /// <summary>
    /// Holds distinct hero ids in first-seen config order and is rebuilt on each Load.
    /// </summary>
    public List<int> m_heroIDList;

    public HeroTrialDescContainer()
    {

    }

    /// <summary>
    /// 获取一条数据
    /// </summary>
    public HeroTrialDesc GetData( int id)
    {
        HeroTrialDesc desc;
        m_dic.TryGetValue(id, out desc);
        return desc;
    }

    /// <summary>
    /// 获取对应等级英雄的数据
    /// </summary>
    public HeroTrialDesc GetData(int heroID, int battleLevel)
    {
        // Levels above 3 are clamped, so asking for level 5 finds the level-3 row. The search
        // copies all values and returns the first match in dictionary order, or null when there is
        // none.
        if (battleLevel > 3)
            battleLevel = 3;
   
        List<HeroTrialDesc> resultList = new List<HeroTrialDesc>(m_dic.Values);
        HeroTrialDesc desc = resultList.Find(data =>
        {
            return data.m_heroId == heroID && data.m_type== battleLevel;
        });
        return desc;
    }

    /// <summary>
    /// 试炼数据表初始化
    /// </summary>
    public override void Load()
    {
        m_dic = new Dictionary<int, HeroTrialDesc>();
        m_heroIDList = new List<int>();
        string xmlStr = ResourcesManager.Instance.LoadConfigXML("HeroTrialConfig");

        HeroTrialDesc[] resArray = HeroTrialDesc.Parse(xmlStr);

        for (int i = 0; i < resArray.Length; i++)
        {
            if (!m_dic.ContainsKey(resArray[i].m_id))
            {
                m_dic.Add(resArray[i].m_id, resArray[i]);
            }
            else
            {
                Debuger.LogWarning("HeroTrialConfig :id is repeated:" + resArray[i].m_id);
            }

            // This runs even for rows skipped as duplicate ids, so their hero id is still listed.
            if (!m_heroIDList.Contains(resArray[i].m_heroId))
            {
                m_heroIDList.Add(resArray[i].m_heroId);
            }
        }
    }
}
