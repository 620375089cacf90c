/*
 * Server selection panel that rebuilds two pooled lists, all servers and last-login servers, from
 * ServerSelector each time InitServerList runs. Entries are reused by position and cloned from
 * template children only when the pool is too short. Picking an entry hides this panel and
 * forwards the ServerDesc to LoginView.
 */
using System.Collections.Generic;
using UnityEngine;

public class LoginGroupServerList : IGroup
{
    private List<LoginGroupServer> m_LastLoginList = new List<LoginGroupServer>();
    private List<LoginGroupServer> m_ServerList = new List<LoginGroupServer>();
    private GameObject m_ServerGroupObjTemp;
    private GameObject m_LastServerGroupObjTemp;
    private UIGrid m_GridServerList;
    private UIGrid m_GridLastServerList;
    private LoginView m_LoginView;

    protected override void Init(IControlContiner ownerContainer)
    {
        m_LoginView = ownerContainer as LoginView;
        m_ServerGroupObjTemp = GetChild("ServerList/ScrollView/UIGrid/BtnServer");
        m_LastServerGroupObjTemp = GetChild("LastLogin/BtnServer");

        UIButton btnClose = GetChild<UIButton>("BtnClose");
        EventDelegate.Add(btnClose.onClick, Hide);

        m_GridServerList = GetChild<UIGrid>("ServerList/ScrollView/UIGrid");
        m_GridLastServerList = GetChild<UIGrid>("LastLogin");
    }

    public void InitServerList()
    {
        // Every pooled entry is hidden first, so entries beyond this refresh's count stay hidden.
        for (int i = 0; i < m_ServerList.Count; i++)
        {
            m_ServerList[i].Hide();
        }
        ServerDesc[] serverList = ServerSelector.Instance.ServerList;

        if (serverList != null && serverList.Length > 0)
        {
            // index counts shown entries, separate from i, so skipped servers leave no gap.
            // Example: with a pool of 3 and 5 servers, one null and one super server, 3 are shown
            // and nothing is cloned.
            int index = 0;
            for (int i = 0; i < serverList.Length; i++)
            {
                if (serverList[i] == null)
                {
                    continue;
                }
                // The super server is listed only when CommonDefine.SuperEnter is set.
                if(!CommonDefine.SuperEnter && serverList[i].m_id == CommonDefine.SURPER_SERVER_ID)
                {
                    continue;
                }
                if (index >= m_ServerList.Count)
                {
                    // New entries are cloned with this panel as owner, which LoginGroupServer.Init
                    // uses to route clicks back here.
                    LoginGroupServer serverGroup = CloneGroup<LoginGroupServer>(this, m_ServerGroupObjTemp);
                    m_ServerList.Add(serverGroup);
                }
                m_ServerList[index].Show();
                m_ServerList[index].Update(serverList[i]);
                index++;
            }
        }
        m_GridServerList.Reposition();

        for (int i = 0; i < m_LastLoginList.Count; i++)
        {
            m_LastLoginList[i].Hide();
        }
        List<ServerDesc> lastServerList = ServerSelector.Instance.LastServerList;
        if (lastServerList != null && lastServerList.Count > 0)
        {
            int index = 0;
            // Same reuse scheme as above, with a separate pool and template.
            for (int i = 0; i < lastServerList.Count; i++)
            {
                if(!CommonDefine.SuperEnter && lastServerList[i].m_id == CommonDefine.SURPER_SERVER_ID)
                {
                    continue;
                }
                if (index >= m_LastLoginList.Count)
                {
                    LoginGroupServer lastLoginGroup = CloneGroup<LoginGroupServer>(this, m_LastServerGroupObjTemp);
                    m_LastLoginList.Add(lastLoginGroup);
                }
                m_LastLoginList[index].Show();
                m_LastLoginList[index].Update(lastServerList[i]);
                index++;
            }
        }
        m_GridLastServerList.Reposition();
    }

    public void SelectServer(ServerDesc serverDesc)
    {
        Hide();
        m_LoginView.SelectServer(serverDesc);
    }
}
