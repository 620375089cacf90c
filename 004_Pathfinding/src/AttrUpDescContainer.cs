/*
 * Indexes attribute-upgrade records by level (m_attrLv) and tracks the highest level seen in
 * MaxLevel. GetNeedMaterial and GetNeedCoin both fetch a level's record through GetData and return
 * an empty value when it is missing.
 */
using System.Collections.Generic;

public class AttrUpDescContainer : LazyDescContainer
{    
    private Dictionary<int, AttrUpDesc> m_attrUpDescDic;
    /// <summary>
    /// Only raised in Load and never lowered, so it stays 0 if the config has no positive level.
    /// </summary>
    public int MaxLevel = 0;
    public AttrUpDescContainer()
    {
    }  

    public AttrUpDesc GetData(int id)
    {
        AttrUpDesc config = null;
        m_attrUpDescDic.TryGetValue(id, out config);
        return config;
    } 

    /// <summary>
    /// 获得玩家位面提升所需物品及物品消耗
    /// </summary>
    /// <param name="army">军种</param>
    /// <param name="lv">位面等级</param>
    public KeyValuePair<int,int> GetNeedMaterial(int army,int lv)
    {
        KeyValuePair<int, int> result;
        result = new KeyValuePair<int, int>();
        // The lookup is by lv. When the level is missing, or no entry matches the army, the
        // default pair (0, 0) is returned.
        AttrUpDesc config = GetData(lv);
        if (config != null)
        {
            for (int i = 0; i < config.m_needMaterial.Length; i++)
            {
                // Each m_needMaterial string is read by index: index 3 is matched against army,
                // and for the first match index 0 becomes the item id and index 2 the count. Index
                // 1 is not read.
                int aimArmy = XmlHelper.GetIntValue(config.m_needMaterial[i], 3);
                if (aimArmy == army)
                {
                    int itemid = XmlHelper.GetIntValue(config.m_needMaterial[i], 0);
                    int itemcount = XmlHelper.GetIntValue(config.m_needMaterial[i], 2);
                    result = new KeyValuePair<int, int>(itemid, itemcount);
                    return result;
                }
            }
        }
        return result;
    }

    /// <summary>
    /// 获得某位面的消耗金钱数
    /// </summary>
    public int GetNeedCoin(int id)
    {
        AttrUpDesc config = GetData(id);
        if (config != null)
            return config.m_needCoin;
        return 0;
    }

    public override void Load()
    {
        m_attrUpDescDic = new Dictionary<int, AttrUpDesc>();
        string xml = ResourcesManager.Instance.LoadConfigXML("AttrUpConfig");
        AttrUpDesc[] config = AttrUpDesc.Parse(xml);
        for (int i = 0; i < config.Length; i++)
        {
            if (!m_attrUpDescDic.ContainsKey(config[i].m_attrLv))
            {
                m_attrUpDescDic.Add(config[i].m_attrLv, config[i]);
                if (MaxLevel < config[i].m_attrLv)
                {
                    MaxLevel = config[i].m_attrLv;
                }
            }
            else
            {
                Debuger.LogWarning("AttrUpConfig :attrLv is repeated: " + config[i].m_attrLv);
            }
        }
    }
}
