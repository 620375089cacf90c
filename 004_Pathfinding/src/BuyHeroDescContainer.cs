/*
 * Indexes the hero purchase config by m_id. GetBuyHeroData returns the record, or null without
 * logging, and only works after Load has created the dictionary.
 */
using System.Collections.Generic;

public class BuyHeroDescContainer : DescContianer
{
    Dictionary<int, BuyHeroDesc> m_BuyHeroDescDic;
	public BuyHeroDescContainer()
	{		
	}
    public BuyHeroDesc GetBuyHeroData(int id)
    {
        BuyHeroDesc config = null;
        m_BuyHeroDescDic.TryGetValue(id, out config);
        return config;
    }

    public override void Load()
    {
        m_BuyHeroDescDic = new Dictionary<int, BuyHeroDesc>();

        string xml = ResourcesManager.Instance.LoadConfigXML("BuyHeroConfig");
        BuyHeroDesc[] config = BuyHeroDesc.Parse(xml);
        for (int i = 0; i < config.Length; i++)
        {
            // Duplicate ids keep the first parsed record and log a warning for each later one.
            if (!m_BuyHeroDescDic.ContainsKey(config[i].m_id))
            {
                m_BuyHeroDescDic.Add(config[i].m_id, config[i]);
            }
            else
            {
                Debuger.LogWarning("BuyHeroConfig :id is repeated:" + config[i].m_id);
            }
        }
    }
}
