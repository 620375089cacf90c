/*
 * Loads the StrategicBasicConfig XML, keeps one row per m_id in a dictionary, and copies the rows
 * into a list that both queries scan. One query collects the rows of an army type; the other finds
 * how much experience a book gives, looked up by its m_strategicsid. Load must run before either
 * query.
 */
using System.Collections.Generic;
using System;

public class StrategicBasicContainer : LazyDescContainer
{
    private Dictionary<int, StrategicBasicDesc> m_StrategicBasicDescDic;
    private List<StrategicBasicDesc> m_StrategicBasicList;
    public StrategicBasicContainer()
    {

    }

    /// <summary>
    /// Filters rows by the army type's numeric value and returns a new list sorted by m_id
    /// ascending, regardless of load order.
    /// </summary>
    public List<StrategicBasicDesc> GetArmyStrategicBooksList(EBingFaArmyType type)
    {
        List<StrategicBasicDesc> StrategicBasicList = new List<StrategicBasicDesc>();

        for (int i = 0; i < m_StrategicBasicList.Count; i++)
        {
            if (m_StrategicBasicList[i].m_armyType == (int)type)
            {
                StrategicBasicList.Add(m_StrategicBasicList[i]);
            }
        }

        StrategicBasicList.Sort((a, b) =>
        {
            return a.m_id.CompareTo(b.m_id);
        });

        return StrategicBasicList;
    }

    /// <summary>
    /// Matches on m_strategicsid rather than m_id. The first matching row's m_addExp is returned,
    /// and 0 means no match.
    /// </summary>
    public int GetExpByBookId(int id)
    {

        for (int i = 0; i < m_StrategicBasicList.Count; i++)
        {
            if (m_StrategicBasicList[i].m_strategicsid == id)
            {
                return m_StrategicBasicList[i].m_addExp;
            }
        }
        return 0;
    }


    public override void Load()
    {
        m_StrategicBasicDescDic = new Dictionary<int, StrategicBasicDesc>();
        string xml = ResourcesManager.Instance.LoadConfigXML("StrategicBasicConfig");
        StrategicBasicDesc[] list = StrategicBasicDesc.Parse(xml);
        for (int i = 0; i < list.Length; i++)
        {
            if (!m_StrategicBasicDescDic.ContainsKey(list[i].m_id))
            {
                m_StrategicBasicDescDic.Add(list[i].m_id, list[i]);
            }
            else
            {
                Debuger.LogWarning("StrategicsConfig :id is repeated: " + list[i].m_id);
            }
        }
        m_StrategicBasicList = new List<StrategicBasicDesc>(m_StrategicBasicDescDic.Values);
    }
}
