/*
 * Holds the function-unlock table from the "FunctionOpenConfig" XML, keyed by function id, and
 * answers per-function queries from it. Load must run first because it is the only place the
 * dictionary is created, and each later Load call replaces it. Every query does one dictionary
 * lookup and returns false, 0 or an empty string when the id has no row.
 */
using System.Collections.Generic;

public class FunctionOpenDescContainer : DescContianer
{
    /// <summary>
    /// Filled by Load; when the config repeats an id, the first row stays.
    /// </summary>
    private Dictionary<int, FunctionOpenDesc> m_FunctionOpenDic;

    public FunctionOpenDescContainer()
    { }

    /// <summary>
    /// Takes a raw int id, unlike the other queries, which take a FUNCTION_ID and cast it to int.
    /// </summary>
    public bool IsNeedOpenShow(int functionId)
    {
        FunctionOpenDesc desc = null;
        m_FunctionOpenDic.TryGetValue(functionId, out desc);
        if (null != desc)
        {
            return desc.m_openShow;
        }
        return false;
    }

    public int GetOpenLevel(FUNCTION_ID functionId)
    {
        FunctionOpenDesc desc = null;
        m_FunctionOpenDic.TryGetValue((int)functionId, out desc);
        if (null == desc)
        {
            return 0;
        }

        return desc.m_lvLimit;
    }

    public int GetOpenHeroLimit(FUNCTION_ID functionId)
    {
        FunctionOpenDesc desc = null;
        m_FunctionOpenDic.TryGetValue((int)functionId, out desc);
        if (null == desc)
        {
            return 0;
        }

        return desc.m_heroSize;
    }

    public string GetOpenCondition(FUNCTION_ID functionId)
    {
        FunctionOpenDesc desc = null;
        m_FunctionOpenDic.TryGetValue((int)functionId, out desc);
        if (null == desc)
        {
            return string.Empty;
        }

        return desc.m_desc;
    }

    public override void Load()
    {
        m_FunctionOpenDic = new Dictionary<int, FunctionOpenDesc>();

        string xmlStr = ResourcesManager.Instance.LoadConfigXML("FunctionOpenConfig");

        FunctionOpenDesc[] resArray = FunctionOpenDesc.Parse(xmlStr);
        for (int i = 0; i < resArray.Length; i++)
        {
            // A later row with an id already seen is logged and dropped, so it never overwrites
            // the first.
            if (!m_FunctionOpenDic.ContainsKey(resArray[i].m_functionId))
            {
                m_FunctionOpenDic.Add(resArray[i].m_functionId, resArray[i]);
            }
            else
            {
                Debuger.LogWarning("FunctionOpenConfig: id is repeated: " + resArray[i].m_functionId);
            }
        }
    }
}
