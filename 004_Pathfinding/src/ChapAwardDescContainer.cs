/*
 * Indexes chapter award records by m_key and exposes both the raw dictionary and a lookup,
 * GetChapAwardData, that returns null on a miss.
 */
using System.Collections.Generic;
/// <summary>
/// ChapAwardDescContainer
/// </summary>
public class ChapAwardDescContainer : LazyDescContainer
{
    Dictionary<int, ChapAwardDesc> m_ChapAwardDescDic;
	public ChapAwardDescContainer()
	{		
	}

    /// <summary>
    /// Hands out the live dictionary, so a caller's changes affect every other reader. It is null
    /// until Load runs.
    /// </summary>
    public Dictionary<int, ChapAwardDesc> ChapAwardDescDic
	{
        get { return m_ChapAwardDescDic; } 
	}

    public ChapAwardDesc GetChapAwardData(int key)
    {
        ChapAwardDesc config = null;
        m_ChapAwardDescDic.TryGetValue(key, out config);
        return config;
    }

    public override void Load()
    {
        m_ChapAwardDescDic = new Dictionary<int, ChapAwardDesc>();
        string xml = ResourcesManager.Instance.LoadConfigXML("ChapAwardConfig");
        ChapAwardDesc[] config = ChapAwardDesc.Parse(xml);
        for (int i = 0; i < config.Length; i++)
        {
            // Repeated keys keep the first record and only log a warning.
            if (!m_ChapAwardDescDic.ContainsKey(config[i].m_key))
            {
                m_ChapAwardDescDic.Add(config[i].m_key, config[i]);
            }
            else
            {
                Debuger.LogWarning("ChapAwardConfig :id is repeated:" + config[i].m_key);
            }
        }
    }
}
