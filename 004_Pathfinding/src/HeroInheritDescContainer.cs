/*
 * Holds hero inheritance costs from "HeroInheritConfig", keyed by each row's m_star, and reads the
 * material requirement for a given rank. Load must run first because the dictionary is only
 * created there.
 */
using System.Collections.Generic;

/// <summary>
/// 英雄继承数据
/// </summary>
public class HeroInheritDescContainer : LazyDescContainer
{
    private Dictionary<int, HeroInheritDesc> m_HeroInheritDic;

    public HeroInheritDescContainer()
    { }

    /// <summary>
    /// Exposes the live dictionary rather than a copy.
    /// </summary>
    public Dictionary<int, HeroInheritDesc> HeroInheritDic
    {
        get { return m_HeroInheritDic; }
    }

    /// <summary>
    /// The rank argument is matched against the m_star keys, and the method returns null when it is
    /// absent.
    /// </summary>
    public HeroInheritDesc GetData(int rank)
    {
        HeroInheritDesc desc = null;
        m_HeroInheritDic.TryGetValue(rank, out desc);
        return desc;
    }

    public string GetNeedMaterial(int rank)
    {
        HeroInheritDesc desc = GetData(rank);
        if (desc != null)
        {
            return desc.m_needMaterial;
        }

        return string.Empty;
    }

    /// <summary>
    /// Reads field 2 of the m_needMaterial string through XmlHelper.GetIntValue; an unknown rank
    /// gives 0.
    /// </summary>
    public int GetNeedMaterialNum(int rank)
    {
        int num = 0;
        HeroInheritDesc desc = GetData(rank);
        if (desc != null)
        {
            num = XmlHelper.GetIntValue(desc.m_needMaterial, 2);
        }

        return num;
    }

    public override void Load()
    {
        m_HeroInheritDic = new Dictionary<int, HeroInheritDesc>();

        string xmlStr = ResourcesManager.Instance.LoadConfigXML("HeroInheritConfig");

        HeroInheritDesc[] resArray = HeroInheritDesc.Parse(xmlStr);
        for (int i = 0; i < resArray.Length; i++)
        {
            // A repeated m_star keeps the first row and logs each later one.
            if (!m_HeroInheritDic.ContainsKey(resArray[i].m_star))
            {
                m_HeroInheritDic.Add(resArray[i].m_star, resArray[i]);
            }
            else
            {
                Debuger.LogWarning("HeroInheritConfig :id is repeated: " + resArray[i].m_star);
            }
        }
    }
}
