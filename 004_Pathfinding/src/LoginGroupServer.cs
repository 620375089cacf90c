/*
 * One pooled server entry in the server list. Update copies a ServerDesc into the name, state icon
 * and badge, and a click on the entry root passes the stored ServerDesc to the owning
 * LoginGroupServerList. Init expects that list as its container.
 */
using UnityEngine;

public class LoginGroupServer : IGroup
{
    private UISprite m_SpriteState;
    private UILabel m_LabServerName;
    private ServerDesc m_ServerDesc;
    private GameObject m_GroupObj;
    private GameObject m_GroupRecomend;
    private GameObject m_GroupNew;

    private LoginGroupServerList m_ServerSelectPanel;

    protected override void Init(IControlContiner ownerContainer)
    {
        m_ServerSelectPanel = ownerContainer as LoginGroupServerList;

        m_SpriteState = GetChild<UISprite>("IconState");
        m_LabServerName = GetChild<UILabel>("LabelName");
        m_GroupRecomend = GetChild("Recommend");
        m_GroupNew = GetChild("New");
        UIButton btn = m_UIGameObj.GetComponent<UIButton>();
        EventDelegate.Add(btn.onClick, OnSelectServer);
    }

    public void Update(ServerDesc serverDesc)
    {
        m_ServerDesc = serverDesc;
        m_LabServerName.text = serverDesc.m_name;
        // The icon name is built from the state number, e.g. state 2 gives icon_fuwuqi_2. A name
        // missing from the atlas falls back to the _4 icon.
        m_SpriteState.spriteName = "icon_fuwuqi_" + serverDesc.m_state;
        if (!m_SpriteState.isValid)
        {
            m_SpriteState.spriteName = "icon_fuwuqi_4";
        }
        // The two badges never show together; any other value hides both.
        if (serverDesc.m_recommend == 1) //1代表推荐，2代表新服
        {
            m_GroupRecomend.SetActive(true);
            m_GroupNew.SetActive(false);
        }
        else if (serverDesc.m_recommend == 2)
        {
            m_GroupNew.SetActive(true);
            m_GroupRecomend.SetActive(false);
        }
        else
        {
            m_GroupNew.SetActive(false);
            m_GroupRecomend.SetActive(false);
        }
    }

    private void OnSelectServer()
    {
        m_ServerSelectPanel.SelectServer(m_ServerDesc);
    }
}
