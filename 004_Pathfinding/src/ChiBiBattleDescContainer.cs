/*
 * Indexes the ChiBiBattleInspireConfig records by m_id. GetData returns the record or null, and
 * GetDesc reads its m_desc, falling back to an empty string for an unknown id.
 */
using System.Collections.Generic;

/// <summary>
/// 赤壁激战排行奖励配置管理类
/// </summary>
public class ChiBiBattleDescContainer : LazyDescContainer
{
	Dictionary<int, ChiBiBattleInspireConfig> m_ChiBiInspireDic;
	public ChiBiBattleDescContainer()
	{		
	}

    /// <summary>
    /// Returns the live dictionary itself, which is null until Load runs.
    /// </summary>
    public Dictionary<int, ChiBiBattleInspireConfig>ChiBiInspireDic
	{
        get { return m_ChiBiInspireDic; } 
	}

    public ChiBiBattleInspireConfig GetData(int id)
	{
        ChiBiBattleInspireConfig config = null;
		m_ChiBiInspireDic.TryGetValue(id, out config);
		return config;
	}

    public string GetDesc(int id)
    {
        ChiBiBattleInspireConfig config = GetData(id);
        if (config!=null)
        {
            return config.m_desc;
        }
        return string.Empty;
    }

	public override void Load()
	{
		m_ChiBiInspireDic = new Dictionary<int, ChiBiBattleInspireConfig>();
		string xml = ResourcesManager.Instance.LoadConfigXML("ChiBiBattleInspireConfig");
        ChiBiBattleInspireConfig[] config = ChiBiBattleInspireConfig.Parse(xml);
		for (int i = 0; i < config.Length; i++)
		{
			// The first record per id is kept; repeated ids are logged as warnings and skipped.
			if (!m_ChiBiInspireDic.ContainsKey(config[i].m_id))
			{
                m_ChiBiInspireDic.Add(config[i].m_id, config[i]);
			}
			else
			{
                Debuger.LogWarning("ChiBiBattleInspireConfig :id is repeated: " + config[i].m_id);
			}
		}
	}
}
