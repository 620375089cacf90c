/*
 * Shows one team from ForceBattleManager.AllTeam in five fixed member slots and lets the player
 * view that team's hero array. UpdateData fills slots from the chosen team and marks the rest as
 * empty. The array button sends a request with the team leader's cid, and OnGetOtherArray opens
 * the array view once that data is back. The exit button hands control to
 * ForceBattleView.OnTeamHide.
 */
using netData;
using System.Collections.Generic;
using UnityEngine;

public class ForceBattleView_Team
{
    private GameObject m_objWgt;
    private ForceBattleView m_parent;

    private UIGrid m_gridPlayer;
    private List<ForcePlayerIcon> m_playerList = new List<ForcePlayerIcon>();
    private UIButton m_btnObserve;
    private UIButton m_btnArray;
    private UIButton m_btnHide;
    private int m_nHeadCid;

    public ForceBattleView_Team(GameObject obj, ForceBattleView parent)
    {
        m_objWgt = obj;
        m_parent = parent;
        WidgetInit();
    }

    private void WidgetInit()
    {
        m_gridPlayer = UIHelper.GetChild<UIGrid>(m_objWgt, "GridPlayer");
        // The slots are fixed children named GridPlayer/0 to GridPlayer/4, not clones.
        for (int i = 0; i < 5; ++i)
        {
            GameObject obj = UIHelper.GetChild(m_objWgt, "GridPlayer/" + i);
            ForcePlayerIcon icon = new ForcePlayerIcon(obj);
            m_playerList.Add(icon);
        }

        m_btnArray = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_Array");
        EventDelegate.Add(m_btnArray.onClick, OnBtnArrayClick);
        m_btnObserve = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_Observe");
        EventDelegate.Add(m_btnObserve.onClick, OnBtnObserveClick);
        m_btnHide = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_Exit");
        EventDelegate.Add(m_btnHide.onClick, OnBtnHideClick);
    }

    public void UpdateData(int teamIndex)
    {
        m_objWgt.SetActive(true);

        int num = 0;
        // If AllTeam is missing or the index is past the team count, num stays 0 and all five
        // slots are drawn empty.
        if (m_parent.m_ForceBattleManager.AllTeam != null && m_parent.m_ForceBattleManager.AllTeam.team.Count > teamIndex)
        {
            UnionRvRCharTeamData curTeam = m_parent.m_ForceBattleManager.AllTeam.team[teamIndex];
            m_nHeadCid = curTeam.headerCid;
            for (int i = 0; i < curTeam.charList.Count; ++i)
            {
                m_playerList[i].UpdateIcon(curTeam.charList[i].cid == curTeam.headerCid,
                    curTeam.charList[i].cid, curTeam.charList[i].name, curTeam.charList[i].playerId, curTeam.charList[i].lv);
                num++;
            }
        }

        // The remaining slots are cleared. The flag passed to UpdateEmpty is true only for slot 0.
        for (int i = num; i < m_playerList.Count; ++i)
        {
            m_playerList[i].UpdateEmpty(i == 0);
        }
        m_gridPlayer.Reposition();
    }

    private void OnBtnObserveClick()
    {

    }

    private void OnBtnArrayClick()
    {
        // Asks for the array of the team whose leader was stored by the last successful
        // UpdateData.
        m_parent.m_ForceBattleManager.SendOtherPlayerTeam(m_nHeadCid);
    }

    public void OnGetOtherArray()
    {
        m_parent.m_ForceBattleManager.ShowHeroArrayView(true, false);
    }

    private void OnBtnHideClick()
    {
        m_parent.OnTeamHide();
    }
}
