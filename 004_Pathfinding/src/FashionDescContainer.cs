/*
 * Indexes fashion rows from FashionConfig by m_tempId and answers lookups of model name, kind and
 * player-specific template ids. Load must run first, since it creates the dictionary. Unknown ids
 * return an empty string or FashionType.None.
 */
using System.Collections.Generic;

public class FashionDescContainer : DescContianer
{
    private Dictionary<int, FashionDesc> m_FashionDescDic;

    public Dictionary<int, FashionDesc> FashionDescDic
    {
        get { return m_FashionDescDic; }
    }

    public bool IsExist(int id)
    {
        return m_FashionDescDic.ContainsKey(id);
    }

    public FashionDesc GetData(int id)
    {
        FashionDesc desc;
        m_FashionDescDic.TryGetValue(id, out desc);
        return desc;
    }

    public string GetModelName(int id)
    {
        FashionDesc desc = GetData(id);
        if (desc != null)
        {
            return desc.m_modelCode;
        }
        return string.Empty;
    }

    public int GetTempIdByTypeAndPlayerId(int playerId, int type)
    {
        // The values are copied into a list on each call and scanned in value order. The first row
        // that matches is returned, or 0 when no row matches.
        List<FashionDesc> descList = new List<FashionDesc>(m_FashionDescDic.Values);
        for(int i=0;i<descList.Count;i++)
        {
            if(descList[i].m_type == type)
            {
                // A row matches when its type equals the one asked for and its player code is
                // either this player or EPlayerCode.null_code. Both specific and shared rows can
                // match, and whichever comes first in the scan wins.
                if (descList[i].m_playCode == playerId || descList[i].m_playCode == (int)EPlayerCode.null_code)
                {
                    return descList[i].m_tempId;
                }
            }
        }
        return 0;
    }

    public FashionType GetFashonType(int fashionId)
    {
        FashionDesc desc = GetData(fashionId);
        if (desc != null)
        {
            return (FashionType)desc.m_kind;
        }
        return FashionType.None;
    }

    public override void Load()
    {
        m_FashionDescDic = new Dictionary<int, FashionDesc>();
        string text = ResourcesManager.Instance.LoadConfigXML("FashionConfig");
        FashionDesc[] descList = FashionDesc.Parse(text);
        for (int i = 0; i < descList.Length; i++)
        {
            if (!m_FashionDescDic.ContainsKey(descList[i].m_tempId))
            {
                m_FashionDescDic.Add(descList[i].m_tempId, descList[i]);
            }
            else
            {
                Debuger.LogWarning("FashionConfig :id is repeated:" + descList[i].m_tempId);
            }
        }
    }
}
