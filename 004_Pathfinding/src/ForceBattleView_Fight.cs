/*
 * Drives the force-battle fight tab. It picks one of three panels: a join prompt, a not-joined
 * notice, or the player's team panel. It also fills the team panel's countdown. UpdateData picks
 * the panel from ForceBattleManager.IfJoin. Once the player has joined, the first call asks the
 * server for the team, and later calls reuse ForceBattleManager.CurTeam after UpdateTeam has set
 * m_bReqData. UpdateTime works out millisecond countdowns from the ForceBattle function details
 * and passes them to the nested Team only while its panel is active. Team keeps a growing pool of
 * cloned member icons and reuses them across refreshes.
 */
using netData;
using System.Collections.Generic;
using UnityEngine;

public class ForceBattleView_Fight
{
    private GameObject m_objWgt;

    private GameObject m_objJoin;
    UIButton m_btnJoin;

    private GameObject m_objNotJoin;
    private GameObject m_objTeam;
    private Team m_Team;

    private ForceBattleManager m_ForceBattleManager;
    private ForceManager m_ForceManager;

    /// <summary>
    /// Milliseconds until the battle starts; this becomes zero or negative once the battle has
    /// begun.
    /// </summary>
    private float m_nBeginTime;
    /// <summary>
    /// Milliseconds until the battle ends, clamped at zero.
    /// </summary>
    private float m_nLeftTime;
    /// <summary>
    /// Set by UpdateTeam. While it is false, UpdateData asks the server for the team instead of
    /// drawing it.
    /// </summary>
    public bool  m_bReqData = false;

    public ForceBattleView_Fight(GameObject obj)
    {
        m_objWgt = obj;
        m_ForceManager = GamePlayer.Instance.GetForceManager();
        m_ForceBattleManager = m_ForceManager.ForceBattleManager;
        WidgetInit();
    }

    private void WidgetInit()
    {
        m_objJoin = UIHelper.GetChild(m_objWgt, "Join");
        m_btnJoin = UIHelper.GetChild<UIButton>(m_objWgt, "Join/Btn_Join");
        EventDelegate.Add(m_btnJoin.onClick, OnBtnJoinClick);

        m_objNotJoin = UIHelper.GetChild(m_objWgt, "NotJoin");
        m_objTeam = UIHelper.GetChild(m_objWgt, "Team");
        m_Team = new Team(m_objTeam, this);
    }

    public void UpdateData()
    {
        m_objWgt.SetActive(true);

        // When the player has not joined, only the Join panel shows. Its button appears only when
        // UnionOfficeDescContainer allows the current force office to open the war.
        if (!m_ForceBattleManager.IfJoin)
        {
            m_objJoin.SetActive(true);
            m_objNotJoin.SetActive(false);
            m_objTeam.SetActive(false);

            if (DataManager.Instance.UnionOfficeDescContainer.GetOpenUnionWar(m_ForceManager.CurForceOffice))
            {
                m_btnJoin.gameObject.SetActive(true);
            }
            else
            {
                m_btnJoin.gameObject.SetActive(false);
            }
        }
        else
        {
            // All three panels are hidden here. UpdateTeam later shows either the Team panel,
            // through Team.UpdateData, or the NotJoin notice.
            m_objJoin.SetActive(false);
            m_objNotJoin.SetActive(false); 
            m_objTeam.SetActive(false);
            if (!m_bReqData)
            {
                m_ForceBattleManager.SendGetPlayerTeam();
            }
            else
            { 
                UpdateTeam();
            }
        }
    }

    public void UpdateTeam()
    {
        // Marks the data as received, so later UpdateData calls redraw from CurTeam without
        // sending another request.
        m_bReqData = true;

        if (m_ForceBattleManager.CurTeam != null)
        {
            m_Team.UpdateData();
        }
        else
        {
            m_objNotJoin.SetActive(true);
        }
    }

    public void UpdateTime()
    {
        ActFunctionManager.FunctionDetails detail = GamePlayer.Instance.GetActFunctionManager().GetFunctionDeatils(ActFunctionManager.FUNCTIONTYPE.ForceBattle);
        if (detail != null && detail.isOpen)
        {
            // realtimeSinceStartup is in seconds, so passTime is scaled by 1000 to match the
            // millisecond coldTime and endTime. Example: coldTime 60000, 10 s elapsed and endTime
            // 360000 give begin 50000 and left 360000 - 60000 + 50000 = 350000.
            float passTime = Time.realtimeSinceStartup - detail.locTime;
            m_nBeginTime = detail.coldTime - passTime * 1000;
            m_nLeftTime = Mathf.Max(0, detail.endTime - detail.coldTime + m_nBeginTime);
            // The label lives on the Team panel, so no text is written while that panel is hidden.
            if (m_objTeam.activeSelf)
            {
                m_Team.UpdateTime(m_nBeginTime, m_nLeftTime, detail);
            }
        }
    }

    private void OnBtnJoinClick()
    {
        FunctionGuide.Instance.GuideForceBattle();
    }


    private class Team
    {
        private GameObject m_objWgt;
        private ForceBattleView_Fight m_parent;
        private GameObject m_objPlayerTemp;
        /// <summary>
        /// Pool of icons cloned from m_objPlayerTemp. It only grows, and surplus entries are
        /// hidden.
        /// </summary>
        private List<ForcePlayerIcon> m_PlayerList = new List<ForcePlayerIcon>();
        private UIButton m_btnFight;
        private UIButton m_btnArray;
        /// <summary>
        /// Character id of the team leader, compared with the local player's Cid when the hero
        /// array is opened.
        /// </summary>
        private int m_nLeaderId;
        private UILabel m_lblTime;

        public Team(GameObject obj, ForceBattleView_Fight parent)
        {
            m_objWgt = obj;
            m_parent = parent;
            m_objPlayerTemp = UIHelper.GetChild(m_objWgt, "GridPlayer/ForcePlayerIcon");
            m_lblTime = UIHelper.GetChild<UILabel>(m_objWgt, "Lbl_Time");
            m_btnFight = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_Fight");
            EventDelegate.Add(m_btnFight.onClick, OnBtnFightClick);
            m_btnArray = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_Array");
            EventDelegate.Add(m_btnArray.onClick, OnBtnArrayClick);
        }

        public void UpdateData()
        {
            m_objWgt.SetActive(true);
            UnionRvRCharTeamData curTeam = m_parent.m_ForceBattleManager.CurTeam;
            m_nLeaderId = curTeam.headerCid;
            int num = curTeam.charList.Count;
            for (int i = 0; i < num; ++i)
            {
                // A new icon is cloned only when the pool is shorter than the member list;
                // existing icons are reused.
                if (m_PlayerList.Count <= i)
                {
                    GameObject temp = UIHelper.CloneTemplate(m_objPlayerTemp);
                    ForcePlayerIcon tempIcon = new ForcePlayerIcon(temp);
                    m_PlayerList.Add(tempIcon);
                }

                // The leader flag is set for the member whose cid matches headerCid.
                bool ifLeader = curTeam.charList[i].cid == curTeam.headerCid;
                m_PlayerList[i].UpdateIcon(ifLeader, curTeam.charList[i].cid, curTeam.charList[i].name, curTeam.charList[i].playerId, curTeam.charList[i].lv);
            }

            // Hides leftover icons. For example, a pool of 3 icons and a 2-member team hides the
            // third icon.
            for (int j = num; j < m_PlayerList.Count; ++j)
            {
                m_PlayerList[j].Hide();
            }

            // Cleared here; UpdateTime fills it on its next call while the panel is active.
            m_lblTime.text = string.Empty;
        }

        private void OnBtnFightClick()
        {

        }

        private void OnBtnArrayClick()
        {
            // The second argument to ShowHeroArrayView is true only when the local player is the
            // team leader.
            bool ifSelf = GamePlayer.Instance.Cid == m_nLeaderId;
            m_parent.m_ForceBattleManager.ShowHeroArrayView(false, ifSelf);
        }

        public void UpdateTime(float beginTime, float leftTime, ActFunctionManager.FunctionDetails detail)
        {
            // A beginTime of zero or less means the battle has started. The label then counts down
            // leftTime in green after the FuncEnd text; otherwise it counts down to the start in
            // red. Minutes and seconds come from the milliseconds: 350000 gives 5 whole minutes
            // and a 50000 ms remainder, shown as 05:50.
            if (beginTime <= 0)
            {
                m_lblTime.text = DataManager.Instance.LanguageContainer.GetText("FuncEnd")
                    + ((int)(leftTime / (1000 * 60))).ToString("00") + ":"
                    + ((int)(leftTime % (1000 * 60) / 1000)).ToString("00");
                m_lblTime.color = Color.green;
            }
            else
            {
                m_lblTime.text = DataManager.Instance.LanguageContainer.GetText("FuncStart")
                    + ((int)(beginTime / (1000 * 60))).ToString("00") + ":"
                    + ((int)(beginTime % (1000 * 60) / 1000)).ToString("00");
                m_lblTime.color = Color.red;
            }
        }
    }
}
