/*
 * Loads the SummonConfig XML into a dictionary keyed by m_nId and offers a static helper that
 * turns a summon's stored attribute ratio into a multiplier. Load builds the dictionary and must
 * run before GetData, which returns null for an unknown id.
 */
using System.Collections.Generic;

public class SummonDescContainer : DescContianer
{
    private Dictionary<int, SummonDesc> m_SummonDescDic;

    public SummonDescContainer()
    {
    }

    public SummonDesc GetData(int id)
    {
        SummonDesc summonDesc = null;
        m_SummonDescDic.TryGetValue(id, out summonDesc);
        return summonDesc;
    }

    /// <summary>
    /// Repeated ids keep the first row and log a warning.
    /// </summary>
    public override void Load()
    {
        m_SummonDescDic = new Dictionary<int, SummonDesc>();
        string xml = ResourcesManager.Instance.LoadConfigXML("SummonConfig");
        SummonDesc[] summonList = SummonDesc.Parse(xml);
        for (int i = 0; i < summonList.Length; i++)
        {
            if (!m_SummonDescDic.ContainsKey(summonList[i].m_nId))
            {
                m_SummonDescDic.Add(summonList[i].m_nId, summonList[i]);
            }
            else
            {
                Debuger.LogWarning("SummonConfig :id is repeated: " + summonList[i].m_nId);
            }
        }
    }

    /// <summary>
    /// Returns the stored value of the first m_attrRatio entry whose key equals attr, divided by
    /// 10000, so 2500 becomes 0.25. Only the five keys tested below are recognised. Any other attr,
    /// or a summon without a matching entry, gives 1. desc must not be null, because its array is
    /// read directly.
    /// </summary>
    public static float  GetAttrFactors(SummonDesc desc,string attr)
    {
       for(int i = 0;i<desc.m_attrRatio.Length;i++)
       {
           if(desc.m_attrRatio[i].Key == "maxHpPer"&&attr == "maxHpPer")
           {
               return desc.m_attrRatio[i].Value/10000f;
           }
           else if(desc.m_attrRatio[i].Key == "phyAttackPer"&&attr == "phyAttackPer")
           {
               return desc.m_attrRatio[i].Value / 10000f;
           }
           else if(desc.m_attrRatio[i].Key == "magicAttackPer"&&attr == "magicAttackPer")
           {
               return desc.m_attrRatio[i].Value / 10000f;
           }
           else if(desc.m_attrRatio[i].Key == "phyDefPer"&&attr == "phyDefPer")
           {
               return desc.m_attrRatio[i].Value / 10000f;
           }
           else if(desc.m_attrRatio[i].Key == "magicDefPer"&&attr == "magicDefPer")
           {
               return desc.m_attrRatio[i].Value / 10000f;
           }
       }
       return 1;
    }
}
