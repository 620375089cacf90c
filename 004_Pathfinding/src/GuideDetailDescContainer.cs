/*
 * Groups the step rows of "GuideDetailConfig" by guide id and keeps each group sorted by m_index,
 * so GetSteps can return one branch's steps in order. Load fills the groups first and then sorts
 * them. The sort must happen there because GetSteps only filters, and filtering keeps the existing
 * order.
 */
using System.Collections.Generic;

public class GuideDetailDescContainer : DescContianer
{
    private Dictionary<int,  List<GuideDetailDesc>> m_dataDic;

    public GuideDetailDescContainer()
    { }

    /// <summary>
    /// An unknown id logs an error and returns an empty list; a known id with no rows for the
    /// branch also returns an empty list.
    /// </summary>
    public List<GuideDetailDesc>  GetSteps(int id, int branch)
    {
        List<GuideDetailDesc>  data = new List<GuideDetailDesc>();
        m_dataDic.TryGetValue(id, out data);
        if (data == null)
        {
            Debuger.LogError("GuideDetailConfig have no id  :  " + id);
            return new List<GuideDetailDesc>();
        }
        List<GuideDetailDesc> list = data.FindAll(obj => { return obj.m_branch == branch; });
        return list;
    }

    public override void Load()
    {
        m_dataDic = new Dictionary<int, List<GuideDetailDesc>>();

        string xmlStr = ResourcesManager.Instance.LoadConfigXML("GuideDetailConfig");

        GuideDetailDesc[] resArray = GuideDetailDesc.Parse(xmlStr);
        for(var i =0;i<resArray.Length;i++)
        {
            // Unlike the other tables, repeated ids are expected here, and each row is appended to
            // its id's group.
            if(!m_dataDic.ContainsKey(resArray[i].m_id))
            {
                List<GuideDetailDesc> list = new List<GuideDetailDesc>();
                list.Add(resArray[i]);
                m_dataDic.Add(resArray[i].m_id,list);                
            }
            else
            {
                m_dataDic[resArray[i].m_id].Add(resArray[i]);
            }
        }

        SortDetailSteps();        
    }

    private void SortDetailSteps()
    {
        // Sorts each group in ascending order of m_index.
        foreach(var list in m_dataDic.Values)
        {
            list.Sort((left, right) => {
                if (left.m_index < right.m_index)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            });
        }
    }
}
