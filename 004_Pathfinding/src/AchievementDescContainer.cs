/*
 * Loads the achievement config XML into two indexes: one by id for single lookups, and one by
 * m_achieveType that holds that type's records in file order. GetDesc, GetStateDesc and GetPoint
 * all go through GetData and fall back to an empty string or 0 when the id is unknown. Load must
 * run before any lookup, because it is where both dictionaries are created.
 */
using System.Collections.Generic;

/// <summary>
///  成就配置管理类
/// </summary>
public class AchievementDescContainer : DescContianer
{
	Dictionary<int, AchievementDesc> m_AchievementDescDic;
	/// <summary>
	/// Unlike the id index, this one does not filter duplicates: a record with a repeated id is
	/// still appended to its type list, so one type can hold two entries with the same id.
	/// </summary>
	Dictionary<int, List<AchievementDesc>> m_TypeDescDic;
	public AchievementDescContainer()
	{		
	}
	
	public Dictionary<int, List<AchievementDesc>> TypeDescDic
	{
		get { return m_TypeDescDic; } 
	}

	public AchievementDesc GetData(int id)
	{
        AchievementDesc config = null;
		m_AchievementDescDic.TryGetValue(id, out config);
		return config;
	}
    public string GetDesc(int id)
    {
        AchievementDesc config = GetData(id);
        string result = string.Empty;
        if (config != null)
        {
            result = config.m_achieveName;
        }
        return result;
    }

    public string GetStateDesc(int id)
    {
        AchievementDesc config = GetData(id);
        string result = string.Empty;
        if (config != null)
        {
            result = config.m_desc;
        }
        return result;
    }

    public int GetPoint(int id)
    {
        AchievementDesc config = GetData(id);
        int result = 0;
        if (config != null)
        {
            result = config.m_achievePoints;
        }
        return result;
    }

	public override void Load()
	{
		m_AchievementDescDic = new Dictionary<int, AchievementDesc>();
		m_TypeDescDic = new Dictionary<int, List<AchievementDesc>>();
		string xml = ResourcesManager.Instance.LoadConfigXML("AchievementConfig");
		AchievementDesc[] config = AchievementDesc.Parse(xml);
		for (int i = 0; i < config.Length; i++)
		{
			if (!m_AchievementDescDic.ContainsKey(config[i].m_id))
			{
				m_AchievementDescDic.Add(config[i].m_id, config[i]);
			}
			else
			{
				Debuger.LogWarning("AchievementConfig :id is repeated: " + config[i].m_id);
			}

			if (!m_TypeDescDic.ContainsKey(config[i].m_achieveType))
			{
				m_TypeDescDic[config[i].m_achieveType] = new List<AchievementDesc>();
			}
			m_TypeDescDic[config[i].m_achieveType].Add(config[i]);
		}
	}

}
