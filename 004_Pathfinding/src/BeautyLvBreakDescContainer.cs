/*
 * Indexes the beauty level-break records by level (m_lv) instead of by an id field. IsExist,
 * GetConsume and GetData all read that one dictionary, which exists only after Load.
 */
using System.Collections.Generic;
/// <summary>
/// 美人突破配置查询管理类
/// </summary>
public class BeautyLvBreakDescContainer : LazyDescContainer
{
    private Dictionary<int, BeautyLvBreakDesc> m_BeautyLvBreakDescDic;
	public BeautyLvBreakDescContainer()
	{		
	}
    public Dictionary<int, BeautyLvBreakDesc>BeautyLvBreakDescDic
    {
        get { return m_BeautyLvBreakDescDic; }
    }
    public bool IsExist(int lv)
    {
        // True only for levels present in the config; the record's contents are not checked.
        return m_BeautyLvBreakDescDic.ContainsKey(lv);
    }
    /// <summary>
    /// 获得突破所需消耗
    /// </summary>
    public string[] GetConsume(int id)
    {
        BeautyLvBreakDesc config = null;
        m_BeautyLvBreakDescDic.TryGetValue(id, out config);
        // Returns null both for a missing level and for a record whose first consume entry is the
        // empty string, so callers can treat either case as nothing to consume.
        if (config != null && config.m_consum[0] != string.Empty)
            return config.m_consum;
        return null;
    }
    public BeautyLvBreakDesc GetData(int id)
    {
        BeautyLvBreakDesc config = null;
        m_BeautyLvBreakDescDic.TryGetValue(id, out config);
        return config;
    }
    
	public override void Load()
	{
        m_BeautyLvBreakDescDic = new Dictionary<int, BeautyLvBreakDesc>();

        string xml = ResourcesManager.Instance.LoadConfigXML("BeautyLvBreakConfig");
        BeautyLvBreakDesc[] config = BeautyLvBreakDesc.Parse(xml);
		for (int i = 0; i < config.Length; i++)
		{
            if (!m_BeautyLvBreakDescDic.ContainsKey(config[i].m_lv))
			{
				m_BeautyLvBreakDescDic.Add(config[i].m_lv, config[i]);
			}
			else
			{
				Debuger.LogWarning("BeautyLvBreakConfig :id is repeated:" + config[i].m_lv);
			}
		}
	}

}
