/*
 * Provides the member picker for one battle team. It lists the force's members and lets the player
 * toggle up to five of them into the team being edited. The first time it opens, it asks the
 * server for the member list; the answer comes back through the parent view's event handler into
 * UpdateMember, and later opens reuse the cached list. Selections build up in m_nMemberIdList
 * through CheckEnableSelctPlayer and are written to the local team data only when the confirm
 * button is pressed.
 */
using UnityEngine;
using System.Collections.Generic;

public class ForceBattleJoinView_Select 
{
    #region classes
    /// <summary>
    /// One list row. It keeps its own selected flag, but the parent decides whether a click may
    /// change it.
    /// </summary>
    private class SpecPlayer
    {
        private GameObject m_objWgt;
        private ForceBattleJoinView_Select m_parent;

        private UISprite m_sprIcon;
        private UILabel m_lblName;
        private UILabel m_lblFightValue;
        private UISprite m_sprOffice;
        private GameObject m_objSelectMask;
        private bool m_bSelect;
        private int m_nCid;

        public SpecPlayer(GameObject obj, ForceBattleJoinView_Select parent)
        {
            m_objWgt = obj;
            m_parent = parent;

            UIButton btnPlayer = m_objWgt.GetComponent<UIButton>();
            EventDelegate.Add(btnPlayer.onClick, OnBtnPlayerClick);
            m_sprIcon = UIHelper.GetChild<UISprite>(m_objWgt, "Icon/headIcon");
            m_lblName = UIHelper.GetChild<UILabel>(m_objWgt, "Icon/lblName");
            m_lblFightValue = UIHelper.GetChild<UILabel>(m_objWgt, "Icon/fightValue/lblFightNum");
            m_sprOffice = UIHelper.GetChild<UISprite>(m_objWgt, "Spr_Office");
            m_objSelectMask = UIHelper.GetChild(m_objWgt, "Icon/SelectMask");
        }

        public void UpdateData(int cid, int playerCid, string name, int office, int fightValue, bool bSelect)
        {
            m_objWgt.SetActive(true);
            m_nCid = cid;

            UIHelper.SetPlayerHeadSprite(m_sprIcon, DataManager.Instance.PlayerDescContainer.GetMiniHead(playerCid));

            m_lblName.text = name;
            m_lblFightValue.text = fightValue.ToString();

            UIHelper.GetForceOfficeSprite(m_sprOffice, office);

            m_bSelect = bSelect;
            m_objSelectMask.SetActive(bSelect);
        }

        /// <summary>
        /// Clearing the cid means a hidden row no longer refers to any member.
        /// </summary>
        public void HideItem()
        {
            m_nCid = 0;
            m_objWgt.SetActive(false);
        }

        private void OnBtnPlayerClick()
        {
            // The parent is asked with the state the row would switch to. Only when it accepts
            // does the row flip its flag and mask, so the row and the parent's id list stay in
            // step.
            bool bEnable = m_parent.CheckEnableSelctPlayer(!m_bSelect, m_nCid);
            if(bEnable)
            {
                m_bSelect = !m_bSelect;
                m_objSelectMask.SetActive(m_bSelect);
            }
        }
    }
    #endregion
    #region function
    #region member
    private GameObject m_objWgt;
    private ForceBattleJoinView m_parent;

    private UIScrollView m_svPlayer;
    private UIGrid m_gridPlayer;
    private GameObject m_objPlayerTemp;
    private List<SpecPlayer> m_PlayerList = new List<SpecPlayer>();
    private UIButton m_btnHide;
    private UIButton m_btnSure;
    private ForceManager m_ForceManager;
    private ForceBattleManager m_ForceBattleManager;
    /// <summary>
    /// This is the 1-based team number being edited, taken from the team list's key.
    /// </summary>
    private int m_nTeamIndex;
    /// <summary>
    /// Holds the cids currently selected for the edited team. It is committed on confirm and
    /// rebuilt from the local team data on every UpdateMember.
    /// </summary>
    private List<int> m_nMemberIdList = new List<int>();
    private int m_nCaptainId = 0;
    /// <summary>
    /// Set once the member list has been received, so later opens skip the server request.
    /// </summary>
    private bool m_bSendUnionData = false;
    #endregion

    public ForceBattleJoinView_Select(GameObject obj, ForceBattleJoinView parent)
    {
        m_objWgt = obj;
        m_parent = parent;
        m_ForceManager = GamePlayer.Instance.GetForceManager();
        m_ForceBattleManager = m_ForceManager.ForceBattleManager;
        WidgetInit();
    }

    private void WidgetInit()
    {
        m_svPlayer = UIHelper.GetChild<UIScrollView>(m_objWgt, "Scroll View");
        m_gridPlayer = UIHelper.GetChild<UIGrid>(m_objWgt, "Scroll View/Grid");
        m_objPlayerTemp = UIHelper.GetChild(m_objWgt, "Scroll View/Grid/template");
        m_btnSure = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_Sure");
        EventDelegate.Add(m_btnSure.onClick, OnBtnSureClick);
        m_btnHide = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_Exit");
        EventDelegate.Add(m_btnHide.onClick, OnBtnHideClick);
    }

    public void UpdateData(int teamIndex)
    {
        m_objWgt.SetActive(true);
        m_nTeamIndex = teamIndex;
        // Clearing the list here means nothing is left over from a previous, unconfirmed session
        // while the server reply is pending.
        m_nMemberIdList.Clear();
        if (!m_bSendUnionData)
        {
            m_ForceManager.SendReqUnionMember();
        }
        else
        {
            UpdateMember();
        }
    }

    public void UpdateMember()
    {
        // Setting this flag marks the member data as loaded, so UpdateData calls this method
        // directly from now on.
        m_bSendUnionData = true;
        int memberListCount = m_ForceManager.SortMemberList.Count;
        m_nCaptainId = 0;
        m_nMemberIdList.Clear();
        // Starts from the team's saved members and captain, or from an empty team and captain 0 if
        // the team has no entry yet.
        if (m_ForceBattleManager.LocalTeam.teamList.ContainsKey(m_nTeamIndex))
        {
            m_nMemberIdList.AddRange(m_ForceBattleManager.LocalTeam.teamList[m_nTeamIndex]);
            m_nCaptainId = m_ForceBattleManager.LocalTeam.GetCaptain(m_nTeamIndex);
        }        
        for (int i = 0; i < memberListCount; i++)
        {
            // Rows are created lazily and reused, so row i always shows member i of the sorted
            // list.
            if (m_PlayerList.Count <= i)
            {
                GameObject obj = UIHelper.CloneTemplate(m_objPlayerTemp);
                SpecPlayer player = new SpecPlayer(obj, this);
                m_PlayerList.Add(player);
            }
            netData.UnionMemberNetData member = m_ForceManager.SortMemberList[i];

            // Members already in this team are shown pre-selected, and members in another team are
            // hidden. A result of 0 is shown as an unselected row.
            int tm = m_ForceBattleManager.GetHeroTeam(member.memberData.cid);
            if (tm != 0)
            {
                if (tm == m_nTeamIndex)
                {
                    m_PlayerList[i].UpdateData(member.memberData.cid, member.memberData.playerId, member.memberData.name, member.position, member.memberData.fightValue, true);
                }
                else
                {
                    m_PlayerList[i].HideItem();
                }
            }
            else
            {
                m_PlayerList[i].UpdateData(member.memberData.cid, member.memberData.playerId, member.memberData.name, member.position, member.memberData.fightValue, false);
            }
        }
        // Rows left over from a longer earlier list are hidden.
        for (int i = memberListCount; i < m_PlayerList.Count; i++)
        {
            m_PlayerList[i].HideItem();
        }
        m_gridPlayer.Reposition();
        m_svPlayer.ResetPosition();
    }

    private void OnBtnSureClick()
    {
        // Repairs the captain before saving. An empty team gets captain 0, and if the captain was
        // deselected, the first selected cid takes over. For example, with selection [12, 5] and
        // old captain 9, the captain becomes 12.
        if (m_nMemberIdList.Count == 0)
        {
            m_nCaptainId = 0;
        }

        if (!m_nMemberIdList.Contains(m_nCaptainId) && m_nMemberIdList.Count > 0)
        {
            m_nCaptainId = m_nMemberIdList[0];
        }

        // This commit happens only here; closing with the exit button leaves the local team data
        // as it was.
        m_ForceBattleManager.LocalTeam.UpdateSpecTeam(m_nTeamIndex, m_nCaptainId, m_nMemberIdList);        
        m_objWgt.SetActive(false);
        m_parent.OnSelectHide();
    }

    public bool CheckEnableSelctPlayer(bool bSelect, int id)
    {
        // The limit is five members. Deselecting is always allowed, and removing an id that is not
        // in the list changes nothing.
        if (bSelect && m_nMemberIdList.Count == 5)
        {
            GUIManager.Instance.ShowPopView("ForceBattleMaxMember");
            return false;
        }
        if (bSelect)
        {
            m_nMemberIdList.Add(id);
        }
        else
        {
            m_nMemberIdList.Remove(id);
        }
        return true;
    }

    /// <summary>
    /// Unconfirmed toggles are discarded, because the list is rebuilt the next time the picker
    /// opens.
    /// </summary>
    private void OnBtnHideClick()
    {
        m_objWgt.SetActive(false);
        m_parent.OnSelectHide();
    }
    #endregion
}
