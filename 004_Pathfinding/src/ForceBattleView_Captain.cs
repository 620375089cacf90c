/*
 * Captain page of the force battle window: one slot per possible team, showing that team's leader,
 * an open empty slot or a locked slot. Team data is requested from the battle manager once. The
 * ForceBattle_AllTeam reply reaches UpdateTeam through ForceBattleView, which marks the data as
 * received so later opens reuse it. Clicking a filled slot opens that team in the parent window.
 */
using UnityEngine;
using System.Collections.Generic;
using netData;

public class ForceBattleView_Captain
{
    #region wgt and parent

    private GameObject m_objWgt;
    private ForceBattleView m_parent;
    private UIScrollView m_svCaptain;
    private UIGrid m_gridCaptain;
    private GameObject m_objTemplate;

    #endregion

    #region manager and data

    public ForceManager m_ForceManager;
    /// <summary>
    /// True once team data has arrived; ForceBattleView clears it when it shows on page 0.
    /// </summary>
    public bool m_bReqData;

    private List<SpecPlayer> m_playerList = new List<SpecPlayer>();

    #endregion

    public ForceBattleView_Captain(GameObject obj, ForceBattleView parent) {
        m_objWgt = obj;
        m_parent = parent;
        m_ForceManager = GamePlayer.Instance.GetForceManager();
        WidgetInit();
    }

    void WidgetInit() {
        m_svCaptain = UIHelper.GetChild<UIScrollView>(m_objWgt, "Scroll View");
        m_gridCaptain = UIHelper.GetChild<UIGrid>(m_objWgt, "Scroll View/GridPlayer");
        m_objTemplate = UIHelper.GetChild(m_objWgt, "Scroll View/GridPlayer/ForcePlayerIcon");
    }

    public void UpdateData() {
        m_objWgt.SetActive(true);
        // The first open only sends the request; the slots are drawn when the reply event calls
        // UpdateTeam.
        if (!m_bReqData) {
            m_parent.m_ForceBattleManager.SendGetAllTeams();
        } else {
            UpdateTeam();
        }
    }

    /// <summary>
    /// The slot count is the member limit at the maximum force level, and slots below the current
    /// level's limit are open. Example: a limit of 3 now and 5 at max, with 2 teams, gives leaders
    /// in slots 0 and 1, an add marker in slot 2 and locked markers in slots 3 and 4.
    /// </summary>
    public void UpdateTeam() {
        m_bReqData = true;
        int iOpen = DataManager.Instance.UnionBaseDescContainer.GetBattleMaxMember(m_ForceManager.CurForce.Lv);
        int iTotal = DataManager.Instance.UnionBaseDescContainer.GetBattleMaxMember(DataManager.Instance.UnionBaseDescContainer.m_MaxLv);
        UnionRvRCharTeamsData data = m_parent.m_ForceBattleManager.AllTeam;
        for (int i = 0; i < iTotal; i++) {
            if (m_playerList.Count <= i) {
                GameObject clone = UIHelper.CloneTemplate(m_objTemplate);
                SpecPlayer player = new SpecPlayer(clone, this);
                m_playerList.Add(player);
            }

            if (data.team.Count > i) {
                // The slot shows the leader the manager picks from the team's header cid and
                // member list.
                UnionRvRTeamCharData playerData = m_parent.m_ForceBattleManager.GetLeaderInTeam(data.team[i].headerCid, data.team[i].charList);
                m_playerList[i].UpdateData(i,playerData.cid,playerData.playerId,playerData.name,playerData.fightValue,playerData.lv);
            } else if(i < iOpen){
                m_playerList[i].UpdateEmpty(true);
            } else {
                m_playerList[i].UpdateEmpty(false);
            }
        }
        // Pooled slots beyond the current total are hidden rather than destroyed.
        for (int i = iTotal; i < m_playerList.Count; i++) {
            m_playerList[i].Hide();
        }
        m_gridCaptain.Reposition();
        m_svCaptain.ResetPosition();
    }

    void OnBtnPlayerClick(int team) {
        m_parent.OnShowTeam(team);
    }

    private class SpecPlayer {
        #region wgt and parent
        private GameObject m_objPlayer;
        private ForceBattleView_Captain m_parent;
        private ForcePlayerIcon m_icon;
        private GameObject m_objAdd;
        private GameObject m_objNotOpen;
        #endregion

        #region data
        /// <summary>
        /// Team index of a filled slot, or -1 for empty or hidden slots.
        /// </summary>
        private int m_nTeam;
        #endregion

        public SpecPlayer(GameObject obj, ForceBattleView_Captain parent) {
            m_objPlayer = obj;
            m_parent = parent;
            m_icon = new ForcePlayerIcon(m_objPlayer);
            m_objAdd = UIHelper.GetChild(m_objPlayer, "Add");
            m_objNotOpen = UIHelper.GetChild(m_objPlayer, "NotOpen");
            UIButton btn = m_objPlayer.GetComponent<UIButton>();
            EventDelegate.Add(btn.onClick, OnBtnClick);
        }

        public void UpdateData(int team,int cid,int playerId,string name,int fightValue,int lv) {
            m_objPlayer.SetActive(true);
            m_nTeam = team;
            m_icon.UpdateIcon(true,cid,name,playerId, lv);
            m_objAdd.SetActive(false);
            m_objNotOpen.SetActive(false);
        }

        public void UpdateEmpty(bool bOpen) {
            m_nTeam = -1;
            m_icon.UpdateEmpty(true);
            m_objAdd.SetActive(bOpen);
            m_objNotOpen.SetActive(!bOpen);
        }

        public void Hide() {
            m_nTeam = -1;
            m_objPlayer.SetActive(false);
        }

        void OnBtnClick() {
            // Empty and hidden slots hold -1, so their clicks open nothing.
            if (m_nTeam >= 0) {
                m_parent.OnBtnPlayerClick(m_nTeam);
            }
        }


    }
}
