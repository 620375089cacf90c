/*
 * Shows the force-battle ranking list. On the first call, UpdateData asks ForceBattleManager for
 * the ranking. UpdateRank sets m_bReqData and draws ForceBattleManager.Rank into pooled rows
 * cloned from a template, so later UpdateData calls redraw without a new request. An empty ranking
 * hides the scroll view and shows the not-open label instead. The prize button opens
 * ForceBattleAwardView.
 */
using System.Collections.Generic;
using UnityEngine;

public class ForceBattleView_Rank
{
    private GameObject m_objWgt;

    private GameObject m_objItemTemplate;
    private UIScrollView m_svForce;
    private UIGrid m_gridForce;
    private GameObject m_objNotRank;
    /// <summary>
    /// Row pool cloned from the template. It grows to the largest ranking seen, and extra rows are
    /// hidden.
    /// </summary>
    private List<SpecForceItem> m_ForceList = new List<SpecForceItem>();
    private UIButton m_btnPrize;

    /// <summary>
    /// While this is false, UpdateData requests the ranking; UpdateRank sets it to true.
    /// </summary>
    public bool m_bReqData = false;

    private ForceBattleManager m_ForceBattleManager;

    public ForceBattleView_Rank(GameObject obj)
    {
        m_objWgt = obj;
        m_ForceBattleManager = GamePlayer.Instance.GetForceManager().ForceBattleManager;
        m_objItemTemplate = UIHelper.GetChild(m_objWgt, "Scroll View/Grid/template");
        m_svForce = UIHelper.GetChild<UIScrollView>(m_objWgt, "Scroll View");
        m_gridForce = UIHelper.GetChild<UIGrid>(m_objWgt, "Scroll View/Grid");
        m_objNotRank = UIHelper.GetChild(m_objWgt, "Lbl_NotOpen");
        m_btnPrize = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_Prize");
        EventDelegate.Add(m_btnPrize.onClick, OnBtnPrizeClick);
    }

    public void UpdateData()
    {
        m_objWgt.SetActive(true);

        if (!m_bReqData)
        {
            m_ForceBattleManager.SendReqBattleRank();
        }
        else
        {
            UpdateRank();
        }
    }

    public void UpdateRank()
    {
        m_bReqData = true;
        int num = m_ForceBattleManager.Rank.Count;
        for (int i = 0; i < num; ++i)
        {
            // An existing row is reused where possible; a new one is cloned only when the pool is
            // shorter than the ranking.
            if (m_ForceList.Count <= i)
            {
                GameObject tempObj = UIHelper.CloneTemplate(m_objItemTemplate);
                SpecForceItem tempItem = new SpecForceItem(tempObj);
                m_ForceList.Add(tempItem);
            }
            m_ForceList[i].UpdateData(m_ForceBattleManager.Rank[i]);
        }
        // Hides rows beyond the current count. For example, 10 pooled rows and 7 ranks hide rows 7
        // to 9.
        for (int i = num; i < m_ForceList.Count; ++i)
        {
            m_ForceList[i].HideItem();
        }

        if (num != 0)
        {
            m_objNotRank.SetActive(false);
            m_svForce.gameObject.SetActive(true);
            // Lays out the visible rows, then returns the scroll view to its start.
            m_gridForce.Reposition();
            m_svForce.ResetPosition();
        }
        else
        {
            m_svForce.gameObject.SetActive(false);
            m_objNotRank.SetActive(true);
        }
    }

    private void OnBtnPrizeClick()
    {
        GUIManager.Instance.ShowView<ForceBattleAwardView>();
    }

    /// <summary>
    /// One ranking row, showing a Force's rank, name, owner and level.
    /// </summary>
    private class SpecForceItem
    {
        private GameObject m_objItem;
        private UILabel m_lblRank;
        private UILabel m_lblName;
        private UILabel m_lblOwner;
        private UILabel m_lblLv;
        private UILabel m_lblScore;

        public SpecForceItem(GameObject obj)
        {
            m_objItem = obj;
            m_lblRank = UIHelper.GetChild<UILabel>(m_objItem, "Lbl_Rank");
            m_lblName = UIHelper.GetChild<UILabel>(m_objItem, "Lbl_Name");
            m_lblOwner = UIHelper.GetChild<UILabel>(m_objItem, "Lbl_Owner");
            m_lblLv = UIHelper.GetChild<UILabel>(m_objItem, "Lbl_Lv");
            m_lblScore = UIHelper.GetChild<UILabel>(m_objItem, "Lbl_Score");
        }

        public void UpdateData(Force data)
        {
            m_objItem.SetActive(true);
            m_lblRank.text = data.Rank.ToString();
            m_lblName.text = data.Name.ToString();
            m_lblOwner.text = data.OwnerName;
            m_lblLv.text = data.Lv.ToString();
            // The score column is left blank.
            m_lblScore.text = string.Empty;
        }

        public void HideItem()
        {
            m_objItem.SetActive(false);
        }
    }
}
