/*
 * Loads the SkillUpConfig XML into a dictionary keyed by level and answers per-level lookups,
 * including the money a level needs. Load creates the dictionary and must run before GetData or
 * GetNeedMoney.
 */
using System.Collections.Generic;

public class SkillUpDescContainer : LazyDescContainer
{
    private Dictionary<int, SkillUpDesc> m_SkillUpDescDic;

    public SkillUpDescContainer()
    {
    }

    public SkillUpDesc GetData(int lv)
    {
        SkillUpDesc skillUpDesc = null;
        m_SkillUpDescDic.TryGetValue(lv, out skillUpDesc);
        return skillUpDesc;
    }

    /// <summary>
    /// Falls back to 0 when the level has no row, so a result of 0 can mean either a missing level
    /// or a configured cost of 0.
    /// </summary>
    public int GetNeedMoney(int lv)
    {
        SkillUpDesc skillUpDesc = GetData(lv);
        if (skillUpDesc != null)
        {
            return skillUpDesc.m_needMoney;
        }
        return 0;
    }

    /// <summary>
    /// Repeated levels keep the first row and log a warning.
    /// </summary>
    public override void Load()
    {
        m_SkillUpDescDic = new Dictionary<int, SkillUpDesc>();
        string xml = ResourcesManager.Instance.LoadConfigXML("SkillUpConfig");
        SkillUpDesc[] skillupList = SkillUpDesc.Parse(xml);
        for (int i = 0; i < skillupList.Length; i++)
        {
            if (!m_SkillUpDescDic.ContainsKey(skillupList[i].m_lv))
            {
                m_SkillUpDescDic.Add(skillupList[i].m_lv, skillupList[i]);
            }
            else
            {
                Debuger.LogWarning("SkillUpConfig :id is repeated: " + skillupList[i].m_lv);
            }
        }
    }
}
