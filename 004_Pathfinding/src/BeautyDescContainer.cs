/*
 * Indexes the beauty config by m_id. GetBeautyName and GetBeautyHeroId go through GetBeautyDesc,
 * so an unknown id logs a warning before they fall back to an empty string or 0. IsBeauty answers
 * by hero id instead, scanning every record.
 */
using System.Collections.Generic;
/// <summary>
/// 美人配置管理类
/// </summary>
public class BeautyDescContainer : LazyDescContainer
{
	Dictionary<int, BeautyDesc> m_BeautyDic;
	public BeautyDescContainer()
	{		
	}
    public Dictionary<int,BeautyDesc>BeautyDic
    {
        get { return m_BeautyDic; }
    }
    public BeautyDesc GetBeautyDesc(int id)
    {
        BeautyDesc config = null;
        m_BeautyDic.TryGetValue(id, out config);
        if (config == null)
            Debuger.LogWarning("Beauty is not exist: " + id);
        return config;
    }
    public string GetBeautyName(int id)
    {
        BeautyDesc config = GetBeautyDesc(id);
        if (config != null)
            return config.m_name;
        return string.Empty;
    }
    public int GetBeautyHeroId(int id)
    {
        BeautyDesc config = GetBeautyDesc(id);
        if (config != null)
            return config.m_heroId;
        return 0;
    }
    /// <summary>
    /// 判断此武将是否是绝色形象
    /// </summary>
    public bool IsBeauty(int heroId)
    {
        // A linear scan over all values is needed because the dictionary is keyed by beauty id,
        // not hero id. It returns true on the first record whose m_heroId matches.
        foreach (BeautyDesc desc in m_BeautyDic.Values)
        {
            if (desc.m_heroId == heroId)
                return true;
        }
        return false;
    }

	public override void Load()
	{
		m_BeautyDic = new Dictionary<int, BeautyDesc>();

		string xml = ResourcesManager.Instance.LoadConfigXML("BeautyConfig");
		BeautyDesc[] config = BeautyDesc.Parse(xml);
		for (int i = 0; i < config.Length; i++)
		{
			if (!m_BeautyDic.ContainsKey(config[i].m_id))
			{
				m_BeautyDic.Add(config[i].m_id, config[i]);
			}
			else
			{
				Debuger.LogWarning("BeautyConfig: id is repeated: " + config[i].m_id);
			}
		}
	}

}
