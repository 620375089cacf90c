/*
 * Indexes the activity config records by m_id, then splits the kept records into two public lists
 * by m_activityType. Type 4 goes to m_FestivalData and type 5 to m_LoveData; records of any other
 * type stay only in the dictionary.
 */
using System.Collections.Generic;

/// <summary>
/// 限时礼包配置管理类
/// </summary>
public class ActivityDescContainer : LazyDescContainer
{
	Dictionary<int, ActivityDesc> m_ActivityDic;

    public List<ActivityDesc> m_LoveData;
    public List<ActivityDesc> m_FestivalData;

	public ActivityDescContainer()
	{		
	}

    public override void Load()
	{
		m_ActivityDic = new Dictionary<int, ActivityDesc>();
        m_LoveData = new List<ActivityDesc>();
        m_FestivalData = new List<ActivityDesc>();

		string xml = ResourcesManager.Instance.LoadConfigXML("ActivityConfig");
		ActivityDesc[] config = ActivityDesc.Parse(xml);
		for (int i = 0; i < config.Length; i++)
		{
			if (!m_ActivityDic.ContainsKey(config[i].m_id))
			{
				m_ActivityDic.Add(config[i].m_id, config[i]);
			}
			else
			{
				Debuger.LogWarning("BeautyConfig: id is repeated: " + config[i].m_id);
			}
		}
         // Splitting from the dictionary values instead of the parsed array means records dropped
         // as duplicate ids never reach either list.
         List<ActivityDesc> allData = new
                    List<ActivityDesc>(m_ActivityDic.Values);

        for (int i = 0; i < allData.Count;i++ )
        {
            if(allData[i].m_activityType ==4)
            {
                m_FestivalData.Add(allData[i]);
            }
            else if(allData[i].m_activityType ==5)
            {
                m_LoveData.Add(allData[i]);
            }
        }
	}
}
