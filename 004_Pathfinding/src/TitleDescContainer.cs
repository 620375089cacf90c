/*
 * Loads title rows from the TitleConfig text into a dictionary keyed by id. Rows with a nonzero
 * m_list are also put in a second map, from m_list to the ids of that group in file order. Lookups
 * return null, an empty string or 0 when an id is absent. GetNextTitleInSameGroup walks one
 * group's id list to find the row that follows. Every lookup needs Load to have run first, because
 * both dictionaries are created there.
 */
using System.Collections.Generic;
using UnityEngine;

public class TitleDescContainer : DescContianer
{
    public Dictionary<int, TitleDesc> TitleDescList
    {
        get { return m_TitleDescDic; }
    }

    Dictionary<int, TitleDesc> m_TitleDescDic;

    Dictionary<int, List<int>> m_TitleGroupDic;

    public TitleDesc GetData(int id)
    {
        TitleDesc freeGiftDesc = null;
        m_TitleDescDic.TryGetValue(id, out freeGiftDesc);
        return freeGiftDesc;
    }

    public string GetCartoon( int id )
    {
        TitleDesc titleDesc = GetData(id);

        if (titleDesc != null)
        {
            return titleDesc.m_cartoon;
        }

        return string.Empty;
    }

    public int GetTitleLevel(int id)
    {
        TitleDesc titleDesc = GetData(id);

        if (titleDesc != null)
        {
            return titleDesc.m_level;
        }

        return 0;
    }

    /// <summary>
    /// Finds the group member whose m_next is one above this title's m_next. For example, a title
    /// with m_next 3 yields the member with m_next 4, or null if no member has it. Expects id to
    /// exist and its m_list to be a group that Load registered.
    /// </summary>
    public TitleDesc GetNextTitleInSameGroup(int id)
    {
        TitleDesc titleDesc = null;
        m_TitleDescDic.TryGetValue(id, out titleDesc);

        int next = titleDesc.m_next;

        List<int> l = m_TitleGroupDic[titleDesc.m_list];

        for (int i = 0; i < l.Count; ++i )
        {
            TitleDesc t = GetData(l[i]);

            if (t == null)
            {
                continue;
            }

            if (t.m_next == next + 1)
            {
                return t;
            }
            
        }

        return null;

    }

    public override void Load()
    {
		this.m_TitleDescDic = new Dictionary<int, TitleDesc>();
        this.m_TitleGroupDic = new Dictionary<int,List<int>>();

        string data = ResourcesManager.Instance.LoadConfigXML("TitleConfig");
        TitleDesc[] descList = TitleDesc.Parse(data);

        for (int index = 0; index < descList.Length; ++index)
        {
            // A repeated id keeps the first row, and the repeat is also left out of its group
            // list.
            if (!this.TitleDescList.ContainsKey(descList[index].m_id))
            {
                this.TitleDescList.Add(descList[index].m_id, descList[index]);
                if (descList[index].m_list != 0)
                {
                    if (!m_TitleGroupDic.ContainsKey(descList[index].m_list))
                    {
                        m_TitleGroupDic[descList[index].m_list] = new List<int>();
                    }
                    m_TitleGroupDic[descList[index].m_list].Add(descList[index].m_id);
                }

            }
            else
            {
                Debuger.LogWarning("TitleConfig :id is repeated: " + descList[index].m_id);
            }
        }
    }
};
