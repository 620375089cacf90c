/*
 * Holds hero star-up rows from "HeroStarConfig", keyed by m_star, and reads per-star values with
 * defaults for stars that have no row. Load must run before any query because it creates the
 * dictionary.
 */
using System.Collections.Generic;

/// <summary>
/// 英雄升星
/// </summary>
public class HeroStarDescContainer : LazyDescContainer
{
    private Dictionary<int, HeroStarDesc> m_heroStarDescDic;

    public HeroStarDescContainer()
    { }

    public HeroStarDesc GetHeroStarData(int star)
    {
        HeroStarDesc desc;
        m_heroStarDescDic.TryGetValue(star, out desc);
        return desc;
    }

    /// <summary>
    /// Returns m_upItem, or 0 when the star has no row.
    /// </summary>
    public int GetUpItemNum(int star)
    {
        HeroStarDesc desc;
        m_heroStarDescDic.TryGetValue(star, out desc);
        if (desc != null)
        {
            return desc.m_upItem;
        }

        return 0;
    }

    public string GetArmyPhaseName(int star)
    {
        // Checking ContainsKey and then using the indexer gives the same result as one
        // TryGetValue; an unknown star gives an empty string.
        if (m_heroStarDescDic.ContainsKey(star))
        {
            return m_heroStarDescDic[star].m_prefixName;
        }
        return string.Empty;
    }

    public override void Load()
    {
        m_heroStarDescDic = new Dictionary<int, HeroStarDesc>();

        string xmlStr = ResourcesManager.Instance.LoadConfigXML("HeroStarConfig");

        HeroStarDesc[] resArray = HeroStarDesc.Parse(xmlStr);
        for (int i = 0; i < resArray.Length; i++)
        {
            // A repeated star keeps the first row and is logged.
            if (!m_heroStarDescDic.ContainsKey(resArray[i].m_star))
            {
                m_heroStarDescDic.Add(resArray[i].m_star, resArray[i]);
            }
            else
            {
                Debuger.LogWarning("HeroStarConfig :id is repeated:" + resArray[i].m_star);
            }
        }
    }
}
