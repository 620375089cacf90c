/*
 * Loads the SkillConfig XML into a dictionary keyed by the pair of skill id and level, and answers
 * skill lookups from it. KeyValuePair is a struct, so a freshly built pair with the same id and
 * level finds the stored entry. Name and icon lookups always read the level 1 row; data, index and
 * description lookups use the level given. Load creates the dictionary and must come first.
 */
using System.Collections.Generic;

public class SkillDescContainer : DescContianer
{
    Dictionary<KeyValuePair<int, int>, SkillDesc> m_kSkillDescDic;

    public SkillDescContainer()
    {
    }

    public Dictionary<KeyValuePair<int, int>, SkillDesc> SkillDescDic
    {
        get
        {
            return m_kSkillDescDic;
        }
    }

    public bool IsExist(int id, int lv)
    {
        SkillDesc skillDesc = null;
        if (m_kSkillDescDic.TryGetValue(new KeyValuePair<int, int>(id, lv), out skillDesc))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// A miss returns null. The miss is logged only when id is not 0, so lookups of id 0 stay
    /// silent.
    /// </summary>
    public SkillDesc GetData(int id, int lv)
    {
        SkillDesc skillDesc = null;
        if (!m_kSkillDescDic.TryGetValue(new KeyValuePair<int, int>(id, lv), out skillDesc) && id != 0)
        {
            Debuger.Log("SkillId: " + id + ", SkillLv: " + lv + ", is not exist!");
        }
        return skillDesc;
    }

    /// <summary>
    /// Returns the entry's m_nIsBig, or 0 when the id and level pair is not configured.
    /// </summary>
    public int GetSkillIndex(int id, int lv)
    {
        SkillDesc skillDesc = GetData(id, lv);
        if (skillDesc != null)
        {
            return skillDesc.m_nIsBig;
        }
        return 0;
    }

    /// <summary>
    /// Uses the level 1 row. A miss returns an empty string and is logged only for non-zero ids.
    /// For id 0 the first check is skipped, and the null check below catches the miss.
    /// </summary>
    public string GetSkillName(int id)
    {
        SkillDesc skillDesc = null;
        if(!m_kSkillDescDic.TryGetValue(new KeyValuePair<int, int>(id, 1), out skillDesc)&& id != 0)
        {
            Debuger.Log("SkillId: " + id + ", is not exist!");
            return string.Empty ;
        }
        if (skillDesc == null)
        {
            return string.Empty;
        }
        return skillDesc.m_strName;
    }

    /// <summary>
    /// Follows the same lookup pattern as GetSkillName and returns the level 1 row's m_strIcon.
    /// </summary>
    public string GetRescode(int id)
    {
        SkillDesc skillDesc = null;
        if (!m_kSkillDescDic.TryGetValue(new KeyValuePair<int, int>(id, 1), out skillDesc) && id != 0)
        {
            Debuger.Log("SkillId: " + id + ", is not exist!");
            return string.Empty;
        }
        if (skillDesc == null)
        {
            return string.Empty;
        }
        return skillDesc.m_strIcon;
    }

    public string GetDesc(int id, int lv)
    {
        SkillDesc skillDesc = GetData(id, lv);
        if (skillDesc == null)
        {
            return string.Empty;
        }
        return skillDesc.m_strDesc;
    }

    /// <summary>
    /// A repeated id and level pair keeps the first row and logs the rest.
    /// </summary>
    public override void Load()
    {
        m_kSkillDescDic = new Dictionary<KeyValuePair<int, int>, SkillDesc>();
        string xml = ResourcesManager.Instance.LoadConfigXML("SkillConfig");
        SkillDesc[] list = SkillDesc.Parse(xml);
        for (int i = 0; i < list.Length; i++)
        {
            if (!m_kSkillDescDic.ContainsKey(new KeyValuePair<int, int>(list[i].m_nId, list[i].m_nLv)))
            {
                m_kSkillDescDic.Add(new KeyValuePair<int, int>(list[i].m_nId, list[i].m_nLv), list[i]);
            }
            else
            {
                Debuger.LogWarning("SkillConfig :id & lv is repeated: " + list[i].m_nId + " & " + list[i].m_nLv);
            }
        }
    }
}
