/*
 * Indexes BeautyDoubleDesc records by m_id. GetExp and GetCoin each look up one record and scan
 * its m_attr key/value pairs for a single key, returning 0 when either the record or the key is
 * missing.
 */
using System.Collections.Generic;

/// <summary>
/// 美人双修消耗配置管理类
/// </summary>
public class BeautyDoubleDescContainer : LazyDescContainer
{
    private Dictionary<int, BeautyDoubleDesc> m_BeautyDoubleDic;
    public BeautyDoubleDescContainer()
	{		
	}    

    /// <summary>
    /// Returns null for an unknown id without logging.
    /// </summary>
    public BeautyDoubleDesc GetData(int id)
	{
        BeautyDoubleDesc config = null;
        m_BeautyDoubleDic.TryGetValue(id, out config);
		return config;
	}

    public int GetExp(int id)
    {
        BeautyDoubleDesc config = GetData(id);
        if (config == null)
        {
            return 0;
        }
        // The key comparison is exact and case-sensitive. The first pair keyed "exp" wins, so a
        // later duplicate key is never read.
        for (int i = 0; i < config.m_attr.Length; i++)
        {
            if (config.m_attr[i].Key == "exp")
            {
                return config.m_attr[i].Value;
            }
        }
        return 0;
    }

    public int GetCoin(int id)
    {
        BeautyDoubleDesc config = GetData(id);
        if (config == null)
        {
            return 0;
        }
        // Same scan as GetExp, keyed on "coin".
        for (int i = 0; i < config.m_attr.Length; i++)
        {
            if (config.m_attr[i].Key == "coin")
            {
                return config.m_attr[i].Value;
            }
        }
        return 0;
    }


	public override void Load()
	{
        m_BeautyDoubleDic = new Dictionary<int, BeautyDoubleDesc>();

		string xml = ResourcesManager.Instance.LoadConfigXML("BeautyDoubleConfig");
		BeautyDoubleDesc[] config = BeautyDoubleDesc.Parse(xml);
		for (int i = 0; i < config.Length; i++)
		{
			if (!m_BeautyDoubleDic.ContainsKey(config[i].m_id))
			{
                m_BeautyDoubleDic.Add(config[i].m_id, config[i]);
			}
			else
			{
				Debuger.LogWarning("BeautyDoubleDescConfig is repeated: " + config[i].m_id);
			}
		}
	}
}
