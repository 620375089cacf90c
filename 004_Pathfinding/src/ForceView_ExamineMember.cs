/*
 * Shows the pending applicants held in the force manager's ExamineMemberList as rows cloned from a
 * template, and sends approve or reject requests for them. InitData opens the panel and fills the
 * rows, then scrolls back to the top. UpdateData refills the same rows but leaves the scroll
 * position alone and does not activate the widget. Rows are cloned only when the list outgrows the
 * pool and are hidden, not destroyed, when it shrinks, so active row i always shows applicant i.
 * Each row stores its applicant's cid for its own pass and reject buttons, reject-all sends every
 * cid at once, and exit hides the panel and returns to the parent's member hall.
 */
using System.Collections.Generic;
using UnityEngine;

public class ForceView_ExamineMember
{
    // Manager
    private ForceManager m_ForceManager;

    // UI Component
    private GameObject m_objWgt;
    private UIButton m_btnHide;
    private UIScrollView m_svPlayer;
    private UIGrid m_gridPlayer;
    private GameObject m_objPlayerTemp;
    private UIButton m_btnRejectAll;

    // Data
    private List<SpecPlayerItem> m_PlayerList = new List<SpecPlayerItem>();
    private ForceView m_parent;
    //===============================================================
    public ForceView_ExamineMember(GameObject obj, ForceView parent)
    {
        m_objWgt = obj;
        m_parent = parent;
        m_ForceManager = GamePlayer.Instance.GetForceManager();
        InitUI();
    }

    private void InitUI()
    {
        m_svPlayer = UIHelper.GetChild<UIScrollView>(m_objWgt, "Scroll View");
        m_gridPlayer = UIHelper.GetChild<UIGrid>(m_objWgt, "Scroll View/Grid");
        m_objPlayerTemp = UIHelper.GetChild(m_objWgt, "Scroll View/Grid/template");
        m_btnRejectAll = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_RejectAll");
        EventDelegate.Add(m_btnRejectAll.onClick, OnBtnRejectAllClick);
        m_btnHide = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_Exit");
        EventDelegate.Add(m_btnHide.onClick, OnBtnHideClick);
    }

    public void InitData()
    {
        m_objWgt.SetActive(true);
        int Num = m_ForceManager.ExamineMemberList.Count;
        for (int i = 0; i < Num; i++)
        {
            // Example: with 3 pooled rows and 5 applicants, rows 3 and 4 are cloned here and all
            // five are filled; with 2 applicants, rows 2 and 3 are hidden by the loop below.
            if (i >= m_PlayerList.Count)
            {
                GameObject objMember = UIHelper.CloneTemplate(m_objPlayerTemp);
                SpecPlayerItem member = new SpecPlayerItem(objMember);
                m_PlayerList.Add(member);
            }
            m_PlayerList[i].UpdateInfo(m_ForceManager.ExamineMemberList[i]);
        }
        for (int i = Num; i < m_PlayerList.Count; i++)
        {
            m_PlayerList[i].HideItem();
        }
        // Scroll back to the start first, then let the grid lay out again now that rows may have
        // been shown or hidden.
        m_svPlayer.ResetPosition();
        m_gridPlayer.Reposition();
    }

    /// <summary>
    /// Same fill as InitData, but with no SetActive and no ResetPosition, so the list is refreshed
    /// in place without jumping.
    /// </summary>
    public void UpdateData()
    {
        int Num = m_ForceManager.ExamineMemberList.Count;
        for (int i = 0; i < Num; i++)
        {
            if (i >= m_PlayerList.Count)
            {
                GameObject objMember = UIHelper.CloneTemplate(m_objPlayerTemp);
                SpecPlayerItem member = new SpecPlayerItem(objMember);
                m_PlayerList.Add(member);
            }
            m_PlayerList[i].UpdateInfo(m_ForceManager.ExamineMemberList[i]);
        }
        for (int i = Num; i < m_PlayerList.Count; i++)
        {
            m_PlayerList[i].HideItem();
        }
        m_gridPlayer.Reposition();
    }

    private void OnBtnHideClick()
    {
        m_objWgt.SetActive(false);
        AudioManager.Instance.Play2DSound("Sound_130026");
        m_parent.ShowMemberHall();
    }

    /// <summary>
    /// Builds one request holding the cid of every current applicant rather than sending one
    /// request per row.
    /// </summary>
    private void OnBtnRejectAllClick()
    {
        //全部拒绝
        List<int> lstCid = new List<int>();
        for(int i=0;i<m_ForceManager.ExamineMemberList.Count;i++)
        {
            lstCid.Add(m_ForceManager.ExamineMemberList[i].cid);
        }
        // With no applicants nothing is sent.
        if (lstCid.Count > 0)
        {
            // false is the reject flag, the same value the per-row reject button sends; the pass
            // button sends true.
            GamePlayer.Instance.GetForceManager().SendExamineMember(lstCid, false);
        }
    }

    //------------------------------------------------------------
    private class SpecPlayerItem
    {
        private GameObject m_objItem;

        private UILabel m_lblTime;
        private UILabel m_lblName;
        private UILabel m_lblLevel;
        private UILabel m_lblFightValue;
        private UIButton m_btnPass;
        private UIButton m_btnReject;

        /// <summary>
        /// Set in UpdateInfo, so a reused row always acts on the applicant it shows now.
        /// </summary>
        private int m_nCid;

        public SpecPlayerItem(GameObject obj)
        {
            m_objItem = obj;
            m_lblTime = UIHelper.GetChild<UILabel>(m_objItem, "Lbl_Time");
            m_lblName = UIHelper.GetChild<UILabel>(m_objItem, "Lbl_Name");
            m_lblLevel = UIHelper.GetChild<UILabel>(m_objItem, "Lbl_Lv");
            m_lblFightValue = UIHelper.GetChild<UILabel>(m_objItem, "Lbl_FightValue");
            m_btnPass = UIHelper.GetChild<UIButton>(m_objItem, "Btn_Pass");
            m_btnReject = UIHelper.GetChild<UIButton>(m_objItem, "Btn_Reject");
            EventDelegate.Add(m_btnPass.onClick, OnBtnPassClick);
            EventDelegate.Add(m_btnReject.onClick, OnBtnRejectClick);
        }

        /// <summary>
        /// Reactivates the row, since HideItem may have turned it off on an earlier refresh.
        /// </summary>
        public void UpdateInfo(netData.UnionMemberData data)
        {
            m_objItem.SetActive(true);
            m_nCid = data.cid;
            m_lblTime.text = CommonHelper.GetApplyTimeDesc(data.time);
            m_lblName.text = data.name;
            m_lblLevel.text = string.Format("Lv.{0}", data.lv);
            m_lblFightValue.text = data.fightValue.ToString();
        }

        void OnBtnPassClick()
        {
            // Wraps the single cid in a list because SendExamineMember takes a list, also used for
            // reject-all.
            List<int> lstCid = new List<int>();
            lstCid.Add(m_nCid);
            GamePlayer.Instance.GetForceManager().SendExamineMember(lstCid, true);
        }

        void OnBtnRejectClick()
        {
            List<int> lstCid = new List<int>();
            lstCid.Add(m_nCid);
            GamePlayer.Instance.GetForceManager().SendExamineMember(lstCid, false);
        }

        public void HideItem()
        {
            m_objItem.SetActive(false);
        }
    }
    //------------------------------------------------------------

}
