/*
 * Loads the StrategicsConfig XML straight into a list without any id check, then answers lookups
 * by id and level with linear scans. Load creates the list and must run first. Because repeated
 * rows are kept, each lookup returns the first matching row in config order.
 */
using System.Collections.Generic;

public class StrategicsContainer : DescContianer
{
    private List<StrategicsDesc> m_StrategicsList;

    public StrategicsDesc GetStrategicData(int id, int lv)
    {
        for (int i = 0; i < m_StrategicsList.Count; i++)
        {
            if (id == m_StrategicsList[i].m_id && lv == m_StrategicsList[i].m_lvl)
            {
                return m_StrategicsList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the highest m_lvl among rows with this id, or 0 when the id is absent.
    /// </summary>
    public int GetMaxLv(int id)
    {
        int maxLv = 0;
        for (int i = 0; i < m_StrategicsList.Count; i++)
        {
            if (id == m_StrategicsList[i].m_id)
            {
                if (m_StrategicsList[i].m_lvl > maxLv)
                {
                    maxLv = m_StrategicsList[i].m_lvl;
                }
            }
        }
        return maxLv;
    }

    /// <summary>
    /// Returns the m_exp of the first row with this id and level, or 0 when there is none.
    /// </summary>
    public int GetUpExp(int id,int lv)
    {
        for (int i = 0; i < m_StrategicsList.Count; i++)
        {
            if (id == m_StrategicsList[i].m_id)
            {
                if (m_StrategicsList[i].m_lvl == lv )
                {
                    return m_StrategicsList[i].m_exp;
                }
            }
        }
        return 0;
    }


    public override void Load()
    {
        string xml = ResourcesManager.Instance.LoadConfigXML("StrategicsConfig");
        StrategicsDesc[] list = StrategicsDesc.Parse(xml);
        m_StrategicsList = new List<StrategicsDesc>(list);
    }
}
