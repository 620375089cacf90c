/*
 * Lists forces the player can apply to, reusing rows cloned from a template. ForceCreateView
 * passes the server's list to InitData, which fills and shows rows and hides surplus ones. After
 * an apply succeeds, RefreshData redraws each visible row from the Force it keeps, so the apply
 * button reflects the new applied state. Each row works out the force's member cap from its level,
 * and applying to a full force shows a popup instead.
 */
using System.Collections.Generic;
using UnityEngine;

public class ForceCreateView_ForceList
{
    private GameObject m_objWgt;
    ForceCreateView m_parent;

    private GameObject m_objItemTemplate;
    private UIScrollView m_svForce;
    private UIGrid m_gridForce;
    private UIButton m_btnExit;
    /// <summary>
    /// Row pool. It only grows, and rows past the current list are hidden.
    /// </summary>
    private List<SpecForceItem> m_ForceList = new List<SpecForceItem>();

    public ForceCreateView_ForceList(GameObject obj, ForceCreateView parent)
	{
        m_objWgt = obj;
        m_parent = parent;
        InitUI();
	}


	private void InitUI(){
		m_objItemTemplate = UIHelper.GetChild (m_objWgt, "Scroll View/Grid/template");
		m_svForce = UIHelper.GetChild<UIScrollView> (m_objWgt, "Scroll View");
		m_gridForce = UIHelper.GetChild<UIGrid> (m_objWgt, "Scroll View/Grid");
		
		m_btnExit = UIHelper.GetChild<UIButton> (m_objWgt, "Btn_Exit");
		EventDelegate.Add (m_btnExit.onClick, HideWgt);
	}

    public void InitData(List<Force> forceList)
    {
        m_objWgt.SetActive(true);
        for (int i = 0; i < forceList.Count; ++i)
        {
            // A row is cloned only when the pool is shorter than the list.
            if (m_ForceList.Count <= i)
            {
                GameObject tempObj = UIHelper.CloneTemplate(m_objItemTemplate);
                SpecForceItem tempItem = new SpecForceItem(tempObj);
                m_ForceList.Add(tempItem);
            }
            m_ForceList[i].UpdateData(forceList[i]);
        }

        // For example, a previous list of 8 followed by a new list of 5 hides rows 5 to 7.
        for (int i = forceList.Count; i < m_ForceList.Count; ++i)
        {
            m_ForceList[i].HideItem();
        }
        m_svForce.ResetPosition();
        m_gridForce.Reposition();
    }

    public void RefreshData()
    {
        // Hidden rows hold no force, so they skip the redraw.
        for (int i = 0; i < m_ForceList.Count; ++i )
        {
            m_ForceList[i].RefreshData();
        }
    }

	private void HideWgt(){
        m_objWgt.SetActive(false);
        m_parent.ShowMenu();
	}

    private class SpecForceItem
    {
        private GameObject m_objItem;
        private UILabel m_lblRank;
        private UILabel m_lblName;
        private UILabel m_lblOwner;
        private UILabel m_lblLv;
        private UILabel m_lblFightValue;
        private UILabel m_lblMember;
        private UIButton m_btnApply;
		private GameObject m_objEnableApply;
		private GameObject m_objUnableApply;

        /// <summary>
        /// The Force last drawn in this row; null while the row is hidden.
        /// </summary>
        private Force m_curForce;
        /// <summary>
        /// Member cap for the force's level, reused by the apply check.
        /// </summary>
        private int m_nMaxNum;

        public SpecForceItem(GameObject obj)
        {
            m_objItem = obj;
            m_lblRank = UIHelper.GetChild<UILabel>(m_objItem, "Lbl_Rank");
            m_lblName = UIHelper.GetChild<UILabel>(m_objItem, "Lbl_Name");
            m_lblOwner = UIHelper.GetChild<UILabel>(m_objItem, "Lbl_Owner");
            m_lblLv = UIHelper.GetChild<UILabel>(m_objItem, "Lbl_Lv");
            m_lblFightValue = UIHelper.GetChild<UILabel>(m_objItem, "Lbl_FightValue");
            m_lblMember = UIHelper.GetChild<UILabel>(m_objItem, "Lbl_MemberNum");
            m_btnApply = UIHelper.GetChild<UIButton>(m_objItem, "Btn_Apply");
            EventDelegate.Add(m_btnApply.onClick, OnBtnApplyClick);
			m_objEnableApply = UIHelper.GetChild(m_objItem,"Btn_Apply/lblEnable");
			m_objUnableApply = UIHelper.GetChild(m_objItem,"Btn_Apply/lblUnable");
        }

        public void RefreshData()
        {
            if (m_curForce != null)
            {
                UpdateData(m_curForce);
            }
        }

        public void UpdateData(Force data)
        {
            m_curForce = data;
            m_objItem.SetActive(true);
            m_lblRank.text = data.Rank.ToString();
            m_lblName.text = data.Name.ToString();
            m_lblOwner.text = data.OwnerName;
            m_lblLv.text = data.Lv.ToString();
            m_lblFightValue.text = data.FightValue.ToString();
            // Example: with a level cap of 30 and 12 members, the label shows 12/30.
            m_nMaxNum = DataManager.Instance.UnionBaseDescContainer.GetMaxMemberNum(data.Lv);
            m_lblMember.text = string.Format("{0}/{1}", data.MemberNum, m_nMaxNum);

            // A force the player has already applied to gets a disabled, darkened button and the
            // unable label; other forces get the enabled look.
            if (!GamePlayer.Instance.GetForceManager().IfHaveSendApply(data.Id))
            {
                m_btnApply.enabled = true;
                UIHelper.SetButtonColor(m_btnApply, Color.white);
				m_objEnableApply.SetActive(true);
				m_objUnableApply.SetActive(false);
            }
            else
            {
                m_btnApply.enabled = false;
                UIHelper.SetButtonColor(m_btnApply, Color.black);
                m_objEnableApply.SetActive(false);
                m_objUnableApply.SetActive(true);
            }
        }

        public void HideItem()
        {
            m_objItem.SetActive(false);
            // Clearing the force lets RefreshData skip this row.
            m_curForce = null;
        }

        private void OnBtnApplyClick()
        {
            // The apply request is sent only while a seat is free. At 30/30, the full-force popup
            // shows instead.
            if (m_curForce.MemberNum < m_nMaxNum)
            {
                GamePlayer.Instance.GetForceManager().SendApplyJoinForce(m_curForce.Id);
            }
            else
            {
                GUIManager.Instance.ShowPopView("ForceMemberNumReachMax");
            }
        }
    }
}
