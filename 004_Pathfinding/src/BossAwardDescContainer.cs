/*
 * Indexes the boss award config by m_rankGroup, one record per group. GetData logs a warning and
 * returns null for an unknown group, and the dictionary only exists after Load.
 */
using System.Collections.Generic;

/// <summary>
///  BOSS挑战奖励配置管理类
/// </summary>
public class BossAwardDescContainer : DescContianer
{
    Dictionary<int, BossAwardDesc> m_kBossAwardDescDic;
	public BossAwardDescContainer()
	{		
	}
    public BossAwardDesc GetData(int id)
    {
        BossAwardDesc config = null;
        if (!m_kBossAwardDescDic.TryGetValue(id, out config))
        {
            Debuger.LogWarning("BossAward group: " + id + " is not exist!");
        }

        return config;
    }

	public override void Load()
	{
        m_kBossAwardDescDic = new Dictionary<int, BossAwardDesc>();
		string xml = ResourcesManager.Instance.LoadConfigXML("BossAwardConfig");
        BossAwardDesc[] config = BossAwardDesc.Parse(xml);
		for (int i = 0; i < config.Length; i++)
		{
            // A second record in the same group is dropped with a warning, so each group maps to
            // exactly one record.
            if (!m_kBossAwardDescDic.ContainsKey(config[i].m_rankGroup))
            {
                m_kBossAwardDescDic.Add(config[i].m_rankGroup, config[i]);
			}
			else
			{
                Debuger.LogWarning("BossAwardConfig :Group is repeated: " + config[i].m_rankGroup);
			}
		}
	}
}
