/*
 * Shows a list of forces supplied by the caller, reusing rows cloned from a template. Rows are
 * cloned only when forceList is longer than the pool, and surplus rows are hidden. Each row shows
 * rank, name, owner, level, fight value and member count against the maximum for that level. A row
 * gets a gold background when its force id equals the force manager's CurForceUid. Exit plays a
 * sound, hides the panel and calls the parent's ShowMenu.
 */
using System.Collections.Generic;
using UnityEngine;

public class ForceView_ForceHall {

    // UI Component
    private GameObject m_objWgt;
    private GameObject m_objItemTemplate;
    private UIScrollView m_svForce;
    private UIGrid m_gridForce;
    private UIButton m_btnExit;

    
    // Data
    private List<SpecForceItem> m_ForceList = new List<SpecForceItem>();
    private ForceView m_parent;

    public ForceView_ForceHall( GameObject obj , ForceView  parent )
    {
        m_objWgt = obj;
        m_parent = parent;
        InitUI();
    }

    void InitUI()
    {
        m_objItemTemplate = UIHelper.GetChild( m_objWgt, "Scroll View/Grid/template" );
        m_svForce = UIHelper.GetChild<UIScrollView>( m_objWgt, "Scroll View" );
        m_gridForce = UIHelper.GetChild<UIGrid>( m_objWgt, "Scroll View/Grid" );
        m_btnExit = UIHelper.GetChild<UIButton>( m_objWgt, "Btn_Exit" );
        EventDelegate.Add( m_btnExit.onClick, OnBtnHideClick );
    }

    public void InitData( List<Force> forceList )
    {
        m_objWgt.SetActive( true );

        // Example: 4 pooled rows and 6 forces clone rows 4 and 5; 2 forces hide rows 2 and 3 in
        // the next loop.
        for (int i = 0; i < forceList.Count; i++)
        {
            if (m_ForceList.Count <= i)
            {
                GameObject TempForceItem = UIHelper.CloneTemplate(m_objItemTemplate);
                SpecForceItem SpecItem = new SpecForceItem(TempForceItem);
                m_ForceList.Add(SpecItem);
            }
            m_ForceList[i].UpdateData(forceList[i]);
        }

        for (int i = forceList.Count; i < m_ForceList.Count; i++)
        {
            m_ForceList[i].HideItem();
        }

        // Reset scroll to the top, then reposition the grid so hidden rows leave no gaps.
        m_svForce.ResetPosition();
        m_gridForce.Reposition();
    }

    void OnBtnHideClick()
    {
        AudioManager.Instance.Play2DSound( "Sound_130026" );
        m_objWgt.SetActive( false );
        m_parent.ShowMenu();
    }

    //------------------SpecForce Item--------------
    private class SpecForceItem
    {
        GameObject m_objItem;

        UILabel m_lblRank;
        UILabel m_lblName;
        UILabel m_lblOwner;
        UILabel m_lblLv;
        UILabel m_lblFightValue;
        UILabel m_lblMember;
        GameObject m_goldBackSprite;

        /// <summary>
        /// Last force bound to this row; HideItem clears it, so RefreshData does nothing for a
        /// hidden row.
        /// </summary>
        Force m_curForce;

        public SpecForceItem( GameObject obj )
        {
            m_objItem = obj;
            m_lblRank = UIHelper.GetChild<UILabel>( m_objItem, "Lbl_Rank" );
            m_lblName = UIHelper.GetChild<UILabel>( m_objItem, "Lbl_Name" );
            m_lblOwner = UIHelper.GetChild<UILabel>( m_objItem, "Lbl_Owner" );
            m_lblLv = UIHelper.GetChild<UILabel>( m_objItem, "Lbl_Lv" );
            m_lblFightValue = UIHelper.GetChild<UILabel>( m_objItem, "Lbl_FightValue" );
            m_lblMember = UIHelper.GetChild<UILabel>( m_objItem, "Lbl_MemberNum" );
            m_goldBackSprite =  UIHelper.GetChild(m_objItem, "GoldBackSprite");
        }

        /// <summary>
        /// Redraws from the stored force, for example to update the highlight after CurForceUid
        /// changes.
        /// </summary>
        public void RefreshData()
        {
            if (m_curForce != null)
                UpdateData(m_curForce);
        }

        public void UpdateData( Force data )
        {
            m_curForce = data;
            m_objItem.SetActive( true );
            m_lblRank.text = data.Rank.ToString();
            m_lblName.text = data.Name.ToString();
            m_lblOwner.text = data.OwnerName;
            m_lblLv.text = data.Lv.ToString();
            m_lblFightValue.text = data.FightValue.ToString();
            // The member limit comes from the data table by level; a level whose limit is 30 with
            // 12 members shows "12/30".
            int maxMemberNum = DataManager.Instance.UnionBaseDescContainer.GetMaxMemberNum(data.Lv);
            m_lblMember.text = string.Format( "{0}/{1}", data.MemberNum, maxMemberNum);

            // Only the row matching the player's current force id gets the gold background; every
            // other row has it turned off explicitly because rows are reused.
            if(GamePlayer.Instance.GetForceManager().CurForceUid == data.Id)
                m_goldBackSprite.SetActive(true);
            else
                m_goldBackSprite.SetActive(false);
        }

        public void HideItem()
        {
            m_objItem.SetActive( false );
            m_curForce = null;
        }
    }
}
