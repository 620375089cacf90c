/*
 * Loads the TalkConfig XML into lists of talk entries grouped by m_id. Repeated ids are grouped
 * rather than rejected, so every row is kept. Load must run before GetData.
 */
using System.Collections.Generic;
using System;


public class TalkDescContainer : DescContianer
{
    private Dictionary<int, List<TalkDesc>> m_TalkDescDic;

    public TalkDescContainer()
    {
    }

    /// <summary>
    /// Sorts the stored list by m_index in place and returns it, so callers receive the container's
    /// own list. A missing id returns null with a warning.
    /// </summary>
    public List<TalkDesc> GetData(int id)
    {
        List<TalkDesc> talkDescList = null;
        m_TalkDescDic.TryGetValue(id, out talkDescList);
        if (talkDescList != null)
        {
            talkDescList.Sort(SortByIndex);
        }
        else
        {
            Debuger.LogWarning("TalkData is null: "+id);
        }
        return talkDescList;
    }
    private int SortByIndex(TalkDesc a, TalkDesc b)
    {
        return a.m_index.CompareTo(b.m_index);
    }

    public override void Load()
    {
        m_TalkDescDic = new Dictionary<int, List<TalkDesc>>();
        string xml = ResourcesManager.Instance.LoadConfigXML("TalkConfig");
        TalkDesc[] talkDescList = TalkDesc.Parse(xml);
        for (int i = 0; i < talkDescList.Length; i++)
        {
            if (!m_TalkDescDic.ContainsKey(talkDescList[i].m_id))
            {
                m_TalkDescDic.Add(talkDescList[i].m_id, new List<TalkDesc>());
            }
            m_TalkDescDic[talkDescList[i].m_id].Add(talkDescList[i]);
        }
    }
}
