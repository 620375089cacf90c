/*
 * Indexes the buff config by m_nId and serves records through GetData, which logs a warning and
 * returns null for an unknown id.
 */
using System.Collections.Generic;

/// <summary>
///  Buff配置管理类
/// </summary>
public class BuffDescContainer : DescContianer
{
    Dictionary<int, BuffDesc> m_kBuffDescDic;
	public BuffDescContainer()
	{		
	}

    public BuffDesc GetData(int id)
    {
        BuffDesc config = null;
        if (!m_kBuffDescDic.TryGetValue(id, out config))
        {
            Debuger.LogWarning("Buff id: " + id + " is not exist!");
        }

        return config;
    }

    public override void Load()
    {
        m_kBuffDescDic = new Dictionary<int, BuffDesc>();
        string xml = ResourcesManager.Instance.LoadConfigXML("BuffConfig");
        BuffDesc[] config = BuffDesc.Parse(xml);
        for (int i = 0; i < config.Length; i++)
        {
            // The first record per id wins and repeats are only logged, so a later row can never
            // override an earlier one.
            if (!m_kBuffDescDic.ContainsKey(config[i].m_nId))
            {
                m_kBuffDescDic.Add(config[i].m_nId, config[i]);
            }
            else
            {
                Debuger.LogWarning("BuffConfig :id is repeated: " + config[i].m_nId);
            }
        }
    }
}
