/*
 * Indexes the activeness config records by m_id. GetActiveness reads m_awardNum through GetData
 * and returns 0 for an unknown id. The dictionary is only created in Load, so lookups need Load to
 * run first.
 */
using System.Collections.Generic;

/// <summary>
/// 活跃度配置管理类
/// </summary>
public class ActivenessDescContainer : LazyDescContainer
{
	Dictionary<int, ActivenessDesc> m_ActivenessDic;
	public ActivenessDescContainer()
	{		
	}

	public Dictionary<int, ActivenessDesc> ActivenessDic
	{
		get { return m_ActivenessDic; }
	}

	public ActivenessDesc GetData(int id)
	{
        ActivenessDesc config = null;
		m_ActivenessDic.TryGetValue(id, out config);
		return config;
	}

    /// <summary>
    /// 通过ID获取活跃度奖励
    /// </summary>
    public int GetActiveness(int id)
    {
        ActivenessDesc config = GetData(id);
        if (config != null)
            return config.m_awardNum;
        return 0;
    }
	public override void Load()
	{
		m_ActivenessDic = new Dictionary<int, ActivenessDesc>();

		string xml = ResourcesManager.Instance.LoadConfigXML("ActivenessConfig");
		ActivenessDesc[] config = ActivenessDesc.Parse(xml);
		for (int i = 0; i < config.Length; i++)
		{
			// The first record with a given id wins; later duplicates are only logged and dropped.
			if (!m_ActivenessDic.ContainsKey(config[i].m_id))
			{
				m_ActivenessDic.Add(config[i].m_id, config[i]);
			}
			else
			{
				Debuger.Log("ActivenessConfig: id is repeated: " + config[i].m_id);
			}
		}
	}
}
