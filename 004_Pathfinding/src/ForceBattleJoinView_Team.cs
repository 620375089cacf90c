/*
 * Shows the team list of the force-battle join screen. Each team card has five slots, and members
 * can be dragged between slots or clicked to open the member picker. Team cards are cloned lazily
 * up to a count taken from the force level, or from the local team data once the force has joined.
 * Every slot GameObject is registered in m_playerDic, so a drop event can be mapped back to the
 * two slot objects whose member ids are swapped. When the force has already joined, the team data
 * comes from the server, and the parent view calls UpdateTeam when it arrives. Otherwise the list
 * is drawn straight away from the local data.
 */
using UnityEngine;
using System.Collections.Generic;

public class ForceBattleJoinView_Team 
{
    #region classes
    private class SpecTeam
    {
        private GameObject m_objWgt;
        public ForceBattleJoinView_Team m_parent;
        private UILabel m_lblTeam;
        public int m_teamIndex;
        private List<SpecPlayer> m_PlayerList = new List<SpecPlayer>();

        /// <summary>
        /// m_teamIndex must be set before the slots are created, because each SpecPlayer copies it
        /// as its team number.
        /// </summary>
        public SpecTeam(GameObject obj, ForceBattleJoinView_Team parent, int teamIndex)
        {
            m_objWgt = obj;
            m_parent = parent;
            m_lblTeam = UIHelper.GetChild<UILabel>(m_objWgt, "Lbl_Team");
            m_teamIndex = teamIndex;

            for (int i = 0; i < 5; i++)
            {
                GameObject objPlayer = UIHelper.GetChild(m_objWgt, "GridPos/" + (i + 1));
                SpecPlayer player = new SpecPlayer(objPlayer, this, i);
                // The slot container, not its "Player" child, is the key, which matches the parent
                // lookup in OnPlayerDrag.
                m_parent.m_playerDic[objPlayer] = player;
                m_PlayerList.Add(player);
            }
        }

        public void WidgetInit()
        {
            for(int i = 0; i < 5; i++)
            {
                m_PlayerList[i].WidgetInit();
            }
        }

        public void UpdateLocal(int teamIndex, List<int> playerList)
        {
            m_teamIndex = teamIndex;
            m_objWgt.SetActive(true);            
            // The name is the zero-padded team number, for example team 2 becomes "00002", so team
            // names compare in numeric order as strings.
            m_objWgt.name = teamIndex.ToString("00000");
            m_lblTeam.text = UIHelper.GetReplaceText("Team", teamIndex);
            int index = 0;
            // The captain always takes slot 0, and the loop below skips the captain's cid. For
            // example, with members [7, 3, 9] and captain 3, the slots become 3, 7, 9 and then two
            // empty slots. If the captain is not found in the force members, slot 0 goes to the
            // next member.
            int captainId = m_parent.m_ForceBattleManager.LocalTeam.GetCaptain(teamIndex);
            if (captainId != 0)
            {
                netData.UnionMemberNetData member = m_parent.m_ForceManager.GetMember(captainId);
                if (member != null)
                {
                    m_PlayerList[0].UpdatePlayer(true, captainId, member.memberData.playerId, member.memberData.name, member.memberData.lv, member.memberData.fightValue);
                    ++index;
                }
            }            
            for (int i = 0; i < playerList.Count; i++)
            {
                if (captainId != 0 && playerList[i] == captainId)
                {
                    continue;
                }
                netData.UnionMemberNetData member = m_parent.m_ForceManager.GetMember(playerList[i]);
                if (member != null)
                {
                    m_PlayerList[index].UpdatePlayer(false, playerList[i], member.memberData.playerId, member.memberData.name, member.memberData.lv, member.memberData.fightValue);
                }
                else
                {
                    // A member that cannot be found still uses up a slot, shown as empty, so later
                    // members keep their positions.
                    m_PlayerList[index].UpdateEmpty();
                }                
                ++index;
            }
            for (int i = playerList.Count; i < m_PlayerList.Count; i++)
            {
                m_PlayerList[i].UpdateEmpty();
            }
        }

        public void UpdateEmpty(int teamIndex)
        {
            m_teamIndex = teamIndex;
            m_objWgt.SetActive(true);            
            m_objWgt.name = teamIndex.ToString("00000");
            m_lblTeam.text = UIHelper.GetReplaceText("Team", teamIndex);
            for (int i = 0; i < m_PlayerList.Count; i++)
            {
                m_PlayerList[i].UpdateEmpty();
            }
        }

        public void Hide()
        {
            m_objWgt.SetActive(false);
        }
    }

    private class SpecPlayer
    {
        private GameObject m_obj;
        private SpecTeam m_parent;
        private GameObject m_objIcon;        
        private GameObject m_objAdd;
        private ForcePlayerIcon m_icon;
        private UIDragDropItemExtend m_dragDrop;
        public int m_cid;
        public int m_team;
        public int m_pos;

        /// <summary>
        /// m_team and m_pos are fixed here and reported back on clicks and drops.
        /// </summary>
        public SpecPlayer(GameObject obj, SpecTeam parent, int pos)
        {
            m_parent = parent;
            m_obj = obj;
            m_pos = pos;
            m_team = parent.m_teamIndex;
            
            WidgetInit();
        }

        /// <summary>
        /// This is called again on reuse and after drops. It looks up the child objects again and
        /// reassigns the click and drop handlers; because the handlers are assigned rather than
        /// added, repeating it does not stack them.
        /// </summary>
        public void WidgetInit()
        {
            GameObject objPlayer = UIHelper.GetChild(m_obj, "Player");
            m_dragDrop = objPlayer.GetComponent<UIDragDropItemExtend>();
            UIEventListener.Get(objPlayer).onClick = OnBtnPlayerClick;
            m_objIcon = UIHelper.GetChild(m_obj, "Player/Player");
            // A drop on this slot goes to the team list with the dropped-on and dragged objects.
            UIEventListener.Get(objPlayer).onDrop = this.m_parent.m_parent.OnPlayerDrag;
            m_icon = new ForcePlayerIcon(m_objIcon);
            m_objAdd = UIHelper.GetChild(m_obj, "Player/Add");
        }

        public void UpdatePlayer(bool leader, int cid, int playerId, string name, int lv, int fightValue)
        {
            m_cid = cid;
            // Only filled slots can be dragged; empty ones disable the drag component and show the
            // add marker.
            m_dragDrop.enabled = true;
            m_icon.UpdateIcon(leader, cid, name, playerId, lv);
            m_objAdd.SetActive(false);
        }

        public void UpdateEmpty()
        {
            m_cid = 0;
            m_dragDrop.enabled = false;
            m_objAdd.SetActive(true);
            m_icon.Hide();
        }

        public void RefreshData(int cid)
        {
            WidgetInit();
            m_cid = cid;
            // Used after a swap. This changes only the stored cid and whether dragging is allowed,
            // so an empty slot (cid 0) becomes undraggable.
            m_dragDrop.enabled = m_cid != 0;
        }
        private void OnBtnPlayerClick(GameObject obj)
        {
            m_parent.m_parent.OnBtnPlayerClick(m_team, m_pos);
        }
    }
    #endregion
    #region function
    #region member
    private GameObject m_objWgt;
    private ForceBattleJoinView m_parent;

    private UIScrollView m_svPlayer;
    private UIGrid m_gridPlayer;
    private GameObject m_objTeamTemplate;
    private GameObject m_objNotOpen;
    private UILabel m_lblNotOpenTeam;
    private UILabel m_lblNotOpenDesc;
    private UIButton m_btnJoin;
    private UIButton m_btnAdjust;
    private UIButton m_btnRule;
    private UIButton m_btnHide;
    private ForceManager m_ForceManager;
    private ForceBattleManager m_ForceBattleManager;
    private List<SpecTeam> m_teamList = new List<SpecTeam>();
    /// <summary>
    /// Maps each slot container to its slot, filled as team cards are created.
    /// </summary>
    private Dictionary<GameObject, SpecPlayer> m_playerDic = new Dictionary<GameObject, SpecPlayer>();
    /// <summary>
    /// The team count comes from the force level before joining, or from the number of local teams
    /// once UpdateTeam sees the force has joined.
    /// </summary>
    private int m_MaxTeamCount;
    #endregion
    public ForceBattleJoinView_Team(GameObject obj, ForceBattleJoinView parent)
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
        m_objTeamTemplate = UIHelper.GetChild(m_objWgt, "Scroll View/Grid/Team");
        m_objNotOpen = UIHelper.GetChild(m_objWgt, "Scroll View/Grid/NotOpen");
        m_lblNotOpenTeam = UIHelper.GetChild<UILabel>(m_objWgt, "Scroll View/Grid/NotOpen/Lbl_Team");
        m_lblNotOpenDesc = UIHelper.GetChild<UILabel>(m_objWgt, "Scroll View/Grid/NotOpen/Lbl_NotOpen");
        m_btnJoin = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_Join");
        EventDelegate.Add(m_btnJoin.onClick, OnBtnJoinClick);
        m_btnAdjust = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_Adjust");
        EventDelegate.Add(m_btnAdjust.onClick, OnBtnAdjustClick);
        m_btnRule = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_Help");
        EventDelegate.Add(m_btnRule.onClick, OnBtnRuleClick);
        m_btnHide = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_Exit");
        EventDelegate.Add(m_btnHide.onClick, OnBtnHideClick);
    }

    public void UpdateData()
    {
        // Cards are created only for indexes beyond those already built, and cards that already
        // exist are re-initialised instead.
        m_MaxTeamCount = DataManager.Instance.UnionBaseDescContainer.GetBattleMaxMember(m_ForceManager.CurForce.Lv);
        for(int i = 0; i < m_MaxTeamCount; i++)
        {
            if(m_teamList.Count <= i)
            {
                GameObject obj = UIHelper.CloneTemplate(m_objTeamTemplate);
                SpecTeam team = new SpecTeam(obj, this, i + 1);
                m_teamList.Add(team);
            }
            else
            {
                m_teamList[i].WidgetInit();
            }
        }
        // The locked placeholder appears only before joining and while the force is below the
        // maximum level. It names the next team number and the level that unlocks it, for example
        // 3 teams at level 4 shows team 4 and level 5.
        if(m_ForceManager.CurForce.Lv < DataManager.Instance.UnionBaseDescContainer.m_MaxLv && !m_ForceBattleManager.IfJoin)
        {
            m_objNotOpen.SetActive(true);
            m_lblNotOpenTeam.text = UIHelper.GetReplaceText("Team", m_MaxTeamCount + 1);
            m_lblNotOpenDesc.text = UIHelper.GetReplaceText("ForceBattleTeamUnlock", m_ForceManager.CurForce.Lv + 1);
        }
        else
        {
            m_objNotOpen.SetActive(false);
        }

        // After joining, the list waits for the server reply, and the parent calls UpdateTeam on
        // the ForceBattle_AllTeam event. Before joining, it draws the local data right away.
        if (m_ForceBattleManager.IfJoin)
        {
            m_ForceBattleManager.SendGetAllTeams();
            m_btnAdjust.gameObject.SetActive(true);
            m_btnJoin.gameObject.SetActive(false);
        }
        else 
        {            
            UpdateTeam();            
            m_btnAdjust.gameObject.SetActive(false);
            m_btnJoin.gameObject.SetActive(true);
        }
    }

    public void UpdateTeam()
    {
        m_objWgt.SetActive(true);
        if (m_ForceBattleManager.IfJoin)
        {
            m_MaxTeamCount = m_ForceBattleManager.LocalTeam.teamList.Count;
        }

        for (int i = 0; i < m_MaxTeamCount; i++)
        {
            // The local team keys are 1-based, so card i shows team i+1. Teams without an entry
            // are shown with all slots empty.
            if(m_ForceBattleManager.LocalTeam.teamList.ContainsKey(i+1))
            {
                m_teamList[i].UpdateLocal(i + 1, m_ForceBattleManager.LocalTeam.teamList[i + 1]);
            }
            else
            {
                m_teamList[i].UpdateEmpty(i + 1);
            }            
        }
        // Cards left over from a larger earlier count are hidden.
        for(int i = m_MaxTeamCount; i < m_teamList.Count; i++)
        {
            m_teamList[i].Hide();
        }

        m_gridPlayer.Reposition();
        m_svPlayer.ResetPosition();
    }

    public void OnPlayerDrag(GameObject obj, GameObject drag)
    {
        // Both drop arguments are the "Player" children, so their parents give the registered slot
        // containers. The drop is ignored unless both are found.
        GameObject objDrop = obj.transform.parent.gameObject;
        GameObject objDrag = drag.transform.parent.gameObject;
        if(!m_playerDic.ContainsKey(objDrop) || !m_playerDic.ContainsKey(objDrag))
        {
            return;
        }
        SpecPlayer dropPlayer = m_playerDic[objDrop];
        int cid = dropPlayer.m_cid;
        int pos = dropPlayer.m_pos;
        int team = dropPlayer.m_team;

        SpecPlayer dragPlayer = m_playerDic[objDrag];
        int cid1 = dragPlayer.m_cid;
        int pos1 = dragPlayer.m_pos;
        int team1 = dragPlayer.m_team;

        // Only the cids are swapped between the two slots. The local team data is then told about
        // the exchange, using each slot's team and position.
        dropPlayer.RefreshData(cid1);
        dragPlayer.RefreshData(cid);

        m_ForceBattleManager.LocalTeam.ExchangeMember(team, cid, pos, team1, cid1, pos1);

    }

    /// <summary>
    /// Hides this list and opens the member picker for the clicked team. The picker reports back
    /// through the parent's OnSelectHide.
    /// </summary>
    public void OnBtnPlayerClick(int team, int pos)
    {
        m_objWgt.SetActive(false);
        m_parent.OnShowSelect(team, pos);
    }

    /// <summary>
    /// Both join and adjust open the strategy picker. What it sends depends on whether the force
    /// has already joined.
    /// </summary>
    private void OnBtnJoinClick()
    {
        m_objWgt.SetActive(false);
        m_parent.OnShowStrategy();
    }

    private void OnBtnAdjustClick()
    {
        m_objWgt.SetActive(false);
        m_parent.OnShowStrategy();
    }

    private void OnBtnRuleClick()
    {
    }

    private void OnBtnHideClick()
    {
        m_parent.HideView();
    }
    #endregion

    #region
    #endregion
}
