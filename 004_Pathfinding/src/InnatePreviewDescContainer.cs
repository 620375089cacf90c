/*
 * Holds innate preview rows from "InnatePreviewConfig", keyed by m_id, and returns a row or its
 * description text. Load must run first because it creates the dictionary.
 */
using System.Collections.Generic;

public class InnatePreviewDescContainer : LazyDescContainer
{
    private Dictionary<int, InnatePreviewDesc> m_InnatePreviewDic;

    public InnatePreviewDescContainer()
    { }

    public InnatePreviewDesc GetData(int id)
    {
        InnatePreviewDesc desc = null;
        // Unlike most lookups in this code, a missing id logs a warning before returning null.
        if (m_InnatePreviewDic.TryGetValue(id, out desc))
        {
            return desc;
        }
        Debuger.LogWarning("InnatePreviewConfig id not exist: "+id);
        return null;
    }

    /// <summary>
    /// Returns an empty string for an unknown id, after GetData has already logged the miss.
    /// </summary>
    public string GetDesc(int id)
    {
        InnatePreviewDesc desc = GetData(id);
        if (desc != null)
        {
            return desc.m_desc;
        }

        return string.Empty;
    }

    public override void Load()
    {
        m_InnatePreviewDic = new Dictionary<int, InnatePreviewDesc>();

        string xmlStr = ResourcesManager.Instance.LoadConfigXML("InnatePreviewConfig");

        InnatePreviewDesc[] resArray = InnatePreviewDesc.Parse(xmlStr);
        for (int i = 0; i < resArray.Length; i++)
        {
            // A repeated id keeps the first row and is logged.
            if (!m_InnatePreviewDic.ContainsKey(resArray[i].m_id))
            {
                m_InnatePreviewDic.Add(resArray[i].m_id, resArray[i]);
            }
            else
            {
                Debuger.LogWarning("InnatePreviewConfig id is repeated: " + resArray[i].m_id);
            }
        }
    }
}
