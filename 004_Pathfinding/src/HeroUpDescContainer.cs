/*
 * Holds hero level-up rows from "HeroUpConfig", keyed by m_lv, and reads the experience value for
 * a level. Load must run first because it creates the dictionary.
 */
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// 英雄升级
/// </summary>
public class HeroUpDescContainer : DescContianer
{
    private Dictionary<int, HeroUpDesc> m_heroUpDescDic;

    public HeroUpDescContainer()
    {

    }

    public HeroUpDesc GetHeroUpData(int level)
    {
        HeroUpDesc desc;
        m_heroUpDescDic.TryGetValue(level, out desc);
        return desc;
    }

    /// <summary>
    /// A missing level gives 1, not 0, so callers get a nonzero value even past the end of the
    /// table.
    /// </summary>
    public long GetHeroUpExp(int level)
    {
        HeroUpDesc desc;
        m_heroUpDescDic.TryGetValue(level,out desc);
        if(desc!=null)
        {
            return desc.m_exp;
        }
        return 1;
    }

    public override void Load()
    {
        m_heroUpDescDic = new Dictionary<int, HeroUpDesc>();

        string xmlStr = ResourcesManager.Instance.LoadConfigXML("HeroUpConfig");


        HeroUpDesc[] resArray = HeroUpDesc.Parse(xmlStr);
        for (int i = 0; i < resArray.Length; i++)
        {
            // A repeated level keeps the first row and is logged.
            if (!m_heroUpDescDic.ContainsKey(resArray[i].m_lv))
            {
                m_heroUpDescDic.Add(resArray[i].m_lv, resArray[i]);
            }
            else
            {
                Debuger.LogWarning("HeroUpConfig :id is repeated:" + resArray[i].m_lv);
            }
        }
    }


}
