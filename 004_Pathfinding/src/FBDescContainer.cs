/*
 * Indexes FB rows from FBConfig by id and answers name, type, formation and stamina-cost lookups.
 * Unknown ids get an empty string, 0 or an empty array. Load must run before any getter.
 * GetFBChapterNeed is the only method here that does not read the config.
 */
using System.Collections.Generic;

public class FBDescContainer : DescContianer
{
    private Dictionary<int, FBDesc> m_FBDic;

    public FBDesc GetData(int id)
    {
        FBDesc desc = null;
        m_FBDic.TryGetValue(id, out desc);
        return desc;
    }

    public string GetFBName(int id)
    {
        FBDesc desc = GetData(id);
        if (desc != null)
        {
            return desc.m_name;
        }
        return string.Empty;
    }

    public FBDesc GetDataByTypeAndChapter(int fbType, int chapter)
    {
        List<FBDesc> desc = new List<FBDesc>(m_FBDic.Values);
        // Copies all values into a new list on every call. Find returns the first row, in value
        // order, with both type and chapter matching, or null.
        return desc.Find(data => { return data.m_type == fbType && data.m_chap == chapter; });
    }

    /// <summary>
    /// The chapter need is fixed per type: 1 gives 30, 2 gives 25, and any other value gives 35.
    /// </summary>
    public int GetFBChapterNeed(int fbType)
    {
        if (fbType == 1)
        {
            return 30;
        }
        else if (fbType == 2)
        {
            return 25;
        }
        else
        {
            return 35;
        }
    }

    public int GetFBType(int id)
    {
        FBDesc desc = GetData(id);
        if (desc != null)
        {
            return desc.m_type;
        }
        // An unknown id is logged and reported as type 0.
        Debuger.LogWarning("FB is not exist: " + id);
        return 0;
    }

    public string[] GetFormation(int id)
    {
        FBDesc desc = GetData(id);
        if (desc != null)
        {
            return desc.m_formation;
        }
        return new string[0];
    }

    public int GetFBTiliCost(int id)
    {
        FBDesc desc = GetData(id);
        if (desc != null)
        {
            return desc.m_needTili;
        }
        return 0;
    }

    public override void Load()
    {
        m_FBDic = new Dictionary<int, FBDesc>();
        string text = ResourcesManager.Instance.LoadConfigXML("FBConfig");
        FBDesc[] descList = FBDesc.Parse(text);
        for (int i = 0; i < descList.Length; i++)
        {
            if (!m_FBDic.ContainsKey(descList[i].m_id))
            {
                m_FBDic.Add(descList[i].m_id, descList[i]);
            }
            else
            {
                Debuger.LogWarning("FBConfig: id is repeated: " + descList[i].m_id);
            }
        }
    }
}
