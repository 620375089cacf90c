/*
 * Loads invite rows from "InviteConfig", keyed by m_id, and hands them out as a list. Load must
 * run before GetDataList.
 */
using System.Collections.Generic;

public class InviteDescContainer : DescContianer
{
    private Dictionary<int, InviteDesc> m_InviteDic;

    public InviteDescContainer()
    {

    }

    /// <summary>
    /// 初始化
    /// </summary>
    public override void Load()
    {
        m_InviteDic = new Dictionary<int, InviteDesc>();
        string xmlStr = ResourcesManager.Instance.LoadConfigXML("InviteConfig");

        InviteDesc[] resArray = InviteDesc.Parse(xmlStr);
        for (int i = 0; i < resArray.Length; i++)
        {
            if (!m_InviteDic.ContainsKey(resArray[i].m_id))
            {
                // The ContainsKey check means this indexer assignment only adds new ids, so a
                // repeated id keeps the first row.
                m_InviteDic[resArray[i].m_id] = resArray[i];
            }
            else
            {
                Debuger.LogWarning("InviteConfig :id is repeated:" + resArray[i].m_id);
            }
        }

    }

    public List<InviteDesc> GetDataList()
    {
        // Builds a new list on every call, so adding to or removing from it leaves the stored rows
        // unchanged; its order follows dictionary enumeration.
        return new List<InviteDesc>(m_InviteDic.Values);
    }

}
