/*
 * Indexes the beauty halo config records by m_id and serves them through GetBeautyHaloDesc, which
 * returns null without logging when the id is absent. Load must run first because it creates the
 * dictionary.
 */
using System.Collections.Generic;
/// <summary>
/// 美人光环配置管理类
/// </summary>
public class BeautyHaloDescContainer : LazyDescContainer
{
	Dictionary<int , BeautyHaloDesc> m_BeautyHaloDic;
	public BeautyHaloDescContainer()
	{		
	}
	/// <summary>
	/// 根据美人ID读取美人光环表
	/// </summary>
	public BeautyHaloDesc GetBeautyHaloDesc(int id)
	{
		BeautyHaloDesc config = null;
		m_BeautyHaloDic.TryGetValue(id, out config);
		return config;
	}

	public override void Load()
	{
		m_BeautyHaloDic = new Dictionary<int , BeautyHaloDesc>();

		string xml = ResourcesManager.Instance.LoadConfigXML("BeautyHaloConfig");
		BeautyHaloDesc[] config = BeautyHaloDesc.Parse(xml);
		for (int i = 0; i < config.Length; i++)
		{
			// Duplicate ids keep the first record and only log a warning.
			if (!m_BeautyHaloDic.ContainsKey(config[i].m_id))
			{
				m_BeautyHaloDic.Add(config[i].m_id , config[i]);
			}
			else
			{
				Debuger.LogWarning("BeautyHaloConfig: id is repeated: " + config[i].m_id);
			}
		}
	}

}
