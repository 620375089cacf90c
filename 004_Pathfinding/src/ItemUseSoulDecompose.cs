/*
 * Lists the soul items the player holds so one can be chosen for decomposition. UpdateInfo reads
 * the uid list stored under ItemType.Soul in the item manager's SorList and resolves each uid to
 * an Item. It fills pooled cells and row boundaries by the same four-per-row rule as the other
 * item-use lists. Clicking a cell raises SoulDecompose_Show with that cell's item. m_bIsUsing
 * stays true from UpdateInfo until the hide button is pressed, and bNeedReset lets a caller
 * refresh the contents without moving the scroll view.
 */
using UnityEngine;
using System.Collections.Generic;


public class ItemUseSoulDecompose : ItemUseView{

    /// <summary>
    /// Pooled soul cell holding its widgets plus the Item and uid it shows.
    /// </summary>
    private class SpecSoulItem
    {
        private GameObject m_objItem;
        private UIButton m_btnItem;
        private UIDragScrollView m_dragScrollView;

        private UISprite m_sprIcon;
        private UISprite m_sprRank;
        private UISprite m_sprEffect;

        private UILabel m_lblName;
        private UILabel m_lblNum;

        public Item m_curItem = null;
        /// <summary>
        /// Set from the item's Uid on each fill; HideItem sets it back to 0.
        /// </summary>
        public long m_curUid = 0;

        /// <summary>
        /// Widgets are found by fixed child names, and the click handler is attached once.
        /// </summary>
        public SpecSoulItem(GameObject obj)
        {
            m_objItem = obj;
            m_btnItem = m_objItem.GetComponent<UIButton>();
            EventDelegate.Add(m_btnItem.onClick, OnBtnItemClick);
            m_sprIcon = UIHelper.GetChild<UISprite>(m_objItem, "Spr_Icon");
            m_sprRank = UIHelper.GetChild<UISprite>(m_objItem, "Spr_Rank");
            m_sprEffect = UIHelper.GetChild<UISprite>(m_objItem, "Spr_Effect");
            m_lblName = UIHelper.GetChild<UILabel>(m_objItem, "Lbl_Name");
            m_lblNum = UIHelper.GetChild<UILabel>(m_objItem, "Lbl_Num");
        }

        /// <summary>
        /// 刷新item信息
        /// </summary>
        /// <param name="item">物品信息</param>
        public void UpdateInfo(Item item)
        {
            // Shows the cell first because a reused cell may still be hidden from an earlier
            // refresh.
            ShowItem();
            m_curItem = item;
            m_curUid = item.Uid;
            UIHelper.SetSoulIcon(m_sprIcon,item.BaseData.m_resCode);
            m_sprRank.spriteName = UIHelper.GetQualityIcon(item.BaseData.m_color);
            UIHelper.SetItemEffect(m_sprEffect,item.BaseData.m_color);
            m_lblName.text = item.BaseData.m_name;
            m_lblName.color = UIHelper.GetQualityColor(item.BaseData.m_color);
            // The label shows the item's stack count.
            m_lblNum.text = item.Num.ToString();
        }

        /// <summary>
        /// 显示item
        /// </summary>
        public void ShowItem()
        {
            m_objItem.SetActive(true);
        }

        /// <summary>
        /// 隐藏item
        /// </summary>
        public void HideItem()
        {
            m_curUid = 0;
            m_objItem.SetActive(false);
        }

        private void OnBtnItemClick()
        {
            // Passes the cell's current Item to the SoulDecompose_Show event.
            LogicEventDispatcher.Instance.SendLogicEventForce<SoulDecomposeView>(LogicEventType.SoulDecompose_Show, m_curItem);
        }

    }

    private GameObject m_objWgt;
    private GameObject m_objItemTemplate;
    private UIScrollView m_scrollView;
    private UIGrid m_gridSoul;
    private UIButton m_btnHide;
    private UIGrid m_gridBoundary;
    private GameObject m_objBoundaryTemp;

    /// <summary>
    /// Fetched once in the constructor and reused on every refresh.
    /// </summary>
    private ItemManager m_ItemManager = null;

    /// <summary>
    /// Cell pool; entries are added on demand and hidden, not destroyed.
    /// </summary>
    private List<ItemUseSoulDecompose.SpecSoulItem> m_nSouleItemList = new List<ItemUseSoulDecompose.SpecSoulItem>();
    private List<GameObject> m_nBoundaryList = new List<GameObject>();

    /// <summary>
    /// Public flag, set by UpdateInfo and cleared by OnBtnHideClick.
    /// </summary>
    public bool m_bIsUsing = false;

    public ItemUseSoulDecompose(GameObject obj)
    {
        m_objWgt = obj;
        WidgetInit();
        m_ItemManager = GamePlayer.Instance.GetItemManager();
    }

    private void WidgetInit()
    {
        m_objItemTemplate = UIHelper.GetChild(m_objWgt, "SoulSelect/Scroll View/GridSoul/SpecItem");
        m_gridSoul = UIHelper.GetChild<UIGrid>(m_objWgt, "SoulSelect/Scroll View/GridSoul");
        m_scrollView = UIHelper.GetChild<UIScrollView>(m_objWgt, "SoulSelect/Scroll View");
        m_btnHide = UIHelper.GetChild<UIButton>(m_objWgt, "SoulSelect/Btn_Hide");
        EventDelegate.Add(m_btnHide.onClick, OnBtnHideClick);
        m_gridBoundary = UIHelper.GetChild<UIGrid>(m_objWgt, "SoulSelect/Scroll View/GridBoundary");
        m_objBoundaryTemp = UIHelper.GetChild(m_objWgt, "SoulSelect/Scroll View/GridBoundary/Boundary");
    }

    /// <summary>
    /// bNeedReset decides whether the scroll view and grids are reset after filling; with false,
    /// the current layout is kept.
    /// </summary>
    public void UpdateInfo(bool bNeedReset)
    {
        m_bIsUsing = true;
        m_objWgt.SetActive(true);
        int nCount = 0;
        int nNeedRowNum = 0;
        int nIndex = 0;
        // With no Soul entry in SorList, nothing is filled and the loops below hide every cell and
        // boundary.
        if (m_ItemManager.SorList.ContainsKey(ItemType.Soul))
        {
            nCount = m_ItemManager.SorList[ItemType.Soul].Count;
            List<long> itemList = m_ItemManager.SorList[ItemType.Soul];
            for (int i = 0; i < nCount; i++)
            {
                // Growth is keyed on i while filling is keyed on nIndex, so uids that GetItem
                // cannot resolve are skipped without leaving an empty cell.
                if (m_nSouleItemList.Count <= i)
                {
                    GameObject itemObj = CloneTemplate(m_objItemTemplate);
                    ItemUseSoulDecompose.SpecSoulItem spec = new ItemUseSoulDecompose.SpecSoulItem(itemObj);
                    m_nSouleItemList.Add(spec);
                    if (m_nSouleItemList.Count % 4 == 0)
                    {
                        GameObject boundaryObj = CloneTemplate(m_objBoundaryTemp);
                        m_nBoundaryList.Add(boundaryObj);
                    }
                }


                Item mItem = m_ItemManager.GetItem(itemList[i]);
                if (null != mItem)
                {
                    m_nSouleItemList[nIndex].UpdateInfo(mItem);
                    // Row boundaries follow the same rule: nIndex 4 shows boundary 0, nIndex 8
                    // boundary 1, each counted in nNeedRowNum.
                    if (nIndex % 4 == 0 && nIndex != 0)
                    {
                        int nRow = (nIndex / 4) - 1;
                        if (m_nBoundaryList.Count >= nRow)
                        {
                            m_nBoundaryList[nRow].SetActive(true);
                        }
                        nNeedRowNum++;
                    }
                    nIndex++;

                }

            }

        }
        // Hides leftover cells and clears their uids.
        for (int i = nIndex; i < m_nSouleItemList.Count; i++)
        {
            m_nSouleItemList[i].HideItem();
        }

        // Hides boundaries for rows not filled in this pass.
        for (int i = nNeedRowNum; i < m_nBoundaryList.Count; i++)
        {
            m_nBoundaryList[i].SetActive(false);
        }

        if (bNeedReset)
        {
            ResetPosition();
        }
    }

    private void ResetPosition()
    {
        m_scrollView.ResetPosition();
        m_gridSoul.Reposition();
        m_gridBoundary.Reposition();
    }

    /// <summary>
    /// Closes the list, clears m_bIsUsing and hides the item-use view.
    /// </summary>
    private void OnBtnHideClick()
    {
        m_objWgt.SetActive(false);
        m_bIsUsing = false;
        GUIManager.Instance.HideView<ItemUseView>();
    }
}
