/*
 * Indexes chapter star records by m_key. GetChapAwardData uses its chapter argument as that key
 * and returns null on a miss.
 */
using System.Collections.Generic;
/// <summary>
/// ChapStarDescContainer
/// </summary>
public class ChapStarDescContainer : LazyDescContainer
{
    Dictionary<int, ChapStarDesc> m_ChapStarDescDic;
	public ChapStarDescContainer()
	{		
	}    
    public ChapStarDesc GetChapAwardData(int chapter)
    {
        ChapStarDesc config = null;
        m_ChapStarDescDic.TryGetValue(chapter, out config);
        return config;
    }
    public override void Load()
    {
        // A new dictionary is created on each Load, so calling Load again discards earlier records
        // instead of merging them.
        m_ChapStarDescDic = new Dictionary<int, ChapStarDesc>();
        string xml = ResourcesManager.Instance.LoadConfigXML("ChapStarConfig");
        ChapStarDesc[] config = ChapStarDesc.Parse(xml);
        for (int i = 0; i < config.Length; i++)
        {
            // The first record per key wins.
            if (!m_ChapStarDescDic.ContainsKey(config[i].m_key))
            {
                m_ChapStarDescDic.Add(config[i].m_key, config[i]);
            }
            else
            {
                Debuger.LogWarning("ChapStarConfig :id is repeated:" + config[i].m_key);
            }
        }
    }
}
