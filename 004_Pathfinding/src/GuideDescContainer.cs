/*
 * Keeps the guide rows from "GuideConfig" in a list in config order, where one id may appear
 * several times with different branches. Both lookups filter the whole list and return a new list,
 * which is empty when nothing matches.
 */
using System.Collections.Generic;

public class GuideDescContainer : DescContianer
{
    private List<GuideDesc> m_GuideDescList;

    public GuideDescContainer()
    { }

    public List<GuideDesc> GetData(int id)
    {
        List<GuideDesc> desc = m_GuideDescList.FindAll(data => { return data.m_id == id; });
        return desc;
    }

    public List<GuideDesc> GetData(List<int> idList)
    {
        // Rows come back in config order, not in the order of idList.
        List<GuideDesc> descList = m_GuideDescList.FindAll(data => { return idList.Contains(data.m_id) ; });
        return descList;
    }


    public override void Load()
    {
        m_GuideDescList = new List<GuideDesc>();

        string xmlStr = ResourcesManager.Instance.LoadConfigXML("GuideConfig");

        GuideDesc[] resArray = GuideDesc.Parse(xmlStr);
        for (int i = 0; i < resArray.Length; i++)
        {
            // Uniqueness is on the pair (m_id, m_branch), checked with a linear Find, so loading n
            // rows takes on the order of n squared comparisons.
            GuideDesc result = m_GuideDescList.Find(data => { return data.m_id == resArray[i].m_id && data.m_branch == resArray[i].m_branch; });
            if (result == null)
            {
                m_GuideDescList.Add(resArray[i]);
            }
            else
            {
                Debuger.LogWarning("GuideConfig: id is repeated: " + resArray[i].m_id + "     branch : " + resArray[i].m_branch);
            }
        }
    }
}
