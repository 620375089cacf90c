/*
 * Holds the beauty level config keyed by m_lv; GetExp reads m_exp for a level.
 */
using System.Collections.Generic;
/// <summary>
/// 美人等级配置管理类
/// </summary>
public class BeautyLvDescContainer : LazyDescContainer
{
    private Dictionary<int, BeautyLvDesc> m_BeautyLvDic;
	public BeautyLvDescContainer()
	{		
	}

    public int GetExp(int lv)
    {
        BeautyLvDesc config = null;
        m_BeautyLvDic.TryGetValue(lv, out config);
        // A level missing from the config yields 1, not 0; for example, GetExp on a level past the
        // last row returns 1.
        return config == null ? 1 : config.m_exp;
    }


	public override void Load()
	{
        m_BeautyLvDic = new Dictionary<int, BeautyLvDesc>();

		string xml = ResourcesManager.Instance.LoadConfigXML("BeautyLvConfig");
		BeautyLvDesc[] config = BeautyLvDesc.Parse(xml);
		for (int i = 0; i < config.Length; i++)
		{
			// Repeated levels keep the first row.
			if (!m_BeautyLvDic.ContainsKey(config[i].m_lv))
			{
                m_BeautyLvDic.Add(config[i].m_lv, config[i]);
			}
			else
			{
				Debuger.LogWarning("BeautyLvConfig: lv is repeated: " + config[i].m_lv);
			}
		}
	}

}
