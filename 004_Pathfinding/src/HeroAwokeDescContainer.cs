/*
 * Holds hero awakening requirements from "HeroAwokeConfig", with one row per quality value. Every
 * getter looks the quality up through GetData and falls back to null or 0 when that quality has no
 * row.
 */
using System.Collections.Generic;

/// <summary>
/// 英雄觉醒数据
/// </summary>
public class HeroAwokeDescContainer : LazyDescContainer
{
    /// <summary>
    /// Keyed by m_quality; for a repeated quality, the first row wins.
    /// </summary>
    private Dictionary<int, HeroAwokeDesc> m_HeroAwokeDescDic;

    public HeroAwokeDescContainer()
    {
    }

    /// <summary>
    /// 获取一条数据
    /// </summary>
    public HeroAwokeDesc GetData(int id)
    {
        // Although the parameter is called id, it is matched against quality keys.
        HeroAwokeDesc desc;
        m_HeroAwokeDescDic.TryGetValue(id, out desc);
        return desc;
    }

    /// <summary>
    /// 获取觉醒材料
    /// </summary>
    public string[] GetMaterial(int quality)
    {
        // Returns the row's m_awokeMaterial array itself, or null when the quality has no row.
        var data = GetData(quality);
        if (data != null)
        {

            return data.m_awokeMaterial;
        }

        return null;
    }

    /// <summary>
    /// 获取需要的灵魂
    /// </summary>
    public int GetNeedSoul(int quality)
    {
        var data = GetData(quality);
        if (data != null)
        {
            return data.m_needSoul;
        }

        return 0;
    }

    /// <summary>
    /// 需要的觉醒次数
    /// </summary>
    public int GetNeedAwoke(int quality)
    {
        var data = GetData(quality);
        if (data != null)
        {
            return data.m_needAwoke;
        }

        return 0;
    }

    public int GetNeedRank(int quality)
    {
        // Reads m_needStar from the row.
        var data = GetData(quality);
        if (data != null)
        {
            return data.m_needStar;
        }

        return 0;
    }

    /// <summary>
    /// Load replaces the dictionary each time it runs, and it must run before any getter.
    /// </summary>
    public override void Load()
    {
        m_HeroAwokeDescDic = new Dictionary<int, HeroAwokeDesc>();

        string xmlStr = ResourcesManager.Instance.LoadConfigXML("HeroAwokeConfig");

        HeroAwokeDesc[] resArray = HeroAwokeDesc.Parse(xmlStr);
        for (int i = 0; i < resArray.Length; i++)
        {
            if (!m_HeroAwokeDescDic.ContainsKey(resArray[i].m_quality))
            {
                m_HeroAwokeDescDic.Add(resArray[i].m_quality, resArray[i]);
            }
            else
            {
                Debuger.LogWarning("HeroAwokeConfig :quality is repeated:" + resArray[i].m_quality);
            }
        }
    }
}
