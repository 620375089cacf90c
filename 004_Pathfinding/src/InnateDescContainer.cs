/*
 * Holds innate rows from "InnateConfig", keyed by the pair (m_id, m_lv), so one innate can have a
 * row for each level. It also lists the distinct skill descriptions behind all innates by asking
 * the skill container for level 1 of each innate id.
 */
using System.Collections.Generic;

public class InnateDescContainer : LazyDescContainer
{
    private Dictionary<KeyValuePair<int, int>, InnateDesc> m_kInnateDescDic;

    public InnateDescContainer()
    { }

    public Dictionary<KeyValuePair<int, int>, InnateDesc> InnateDescDic
    {
        get { return m_kInnateDescDic; }
    }

    public InnateDesc GetData(int id,int lv)
    {
        InnateDesc desc = null;
        // A miss is logged only for a nonzero id, so a lookup with id 0 returns null without
        // logging.
        if(!m_kInnateDescDic.TryGetValue(new KeyValuePair<int, int>(id, lv),out desc) && id != 0)
        {
            Debuger.Log("InnateId: " + id +", InnateLv: "+lv+", is not exist!");
        }
        return desc;
    }

    /// <summary>
    /// Every level row of an innate leads to the same level-1 skill lookup, and the Contains check
    /// keeps one entry per distinct result, in dictionary enumeration order.
    /// </summary>
    public List<SkillDesc> GetAllInnate()
    {
        List<SkillDesc> result = new List<SkillDesc>();
        foreach(var innateDesc in m_kInnateDescDic.Values)
        {
            SkillDesc skillDesc = DataManager.Instance.SkillDescContainer.GetData(innateDesc.m_id, 1);
            if(!result.Contains(skillDesc))
            {
                result.Add(skillDesc);
            }
        }


        return result;
    }

    public override void Load()
    {
        m_kInnateDescDic = new Dictionary<KeyValuePair<int, int>, InnateDesc>();

        string xmlStr = ResourcesManager.Instance.LoadConfigXML("InnateConfig");

        InnateDesc[] resArray = InnateDesc.Parse(xmlStr);
        for (int i = 0; i < resArray.Length; i++)
        {
            // Uses the same pair key as GetData; a repeated id and level keeps the first row.
            if (!m_kInnateDescDic.ContainsKey(new KeyValuePair<int, int>(resArray[i].m_id, resArray[i].m_lv)))
            {
                m_kInnateDescDic.Add(new KeyValuePair<int, int>(resArray[i].m_id, resArray[i].m_lv), resArray[i]);
            }
            else
            {
                Debuger.LogWarning("InnateConfig :id & lv is repeated: " + resArray[i].m_id + " & " + resArray[i].m_lv);
            }
        }
    }
}
