/*
 * Lists items to pick for a revenge against the snatch manager's current revenge enemy, and sends
 * the revenge request for the chosen one. UpdateInfo receives RaidersItem entries, resolves each
 * template id to an ItemDesc, fills pooled cells in order and keeps one row-boundary object per
 * four pooled cells. A cell click checks the snatch manager's refuse-fight countdown. If the
 * countdown has run out, the request goes out at once with a sound; otherwise a confirm popup
 * sends it through the same method. This class does not derive from ItemUseView and clones its
 * cells through UIHelper.
 */
using UnityEngine;
using System.Collections.Generic;


public class ItemUseSnatchRevenge {

    /// <summary>
    /// One pooled item cell; m_curItem records the ItemDesc it shows so the click handler knows
    /// which item id to send.
    /// </summary>
    private class SpecSnatchItem
    {
        private GameObject m_objItem;
        private UIButton m_btnItem;
        private UIDragScrollView m_dragScrollView;

        private UISprite m_sprIcon;
        private UISprite m_sprFragment;
        private UISprite m_sprRank;
        private UISprite m_sprEffect;

        private UILabel m_lblName;
        private UILabel m_lblNum;

        private UISprite m_sprRate;

        public ItemDesc m_curItem;

        /// <summary>
        /// Child widgets are looked up by fixed names under the cell, and the click handler is
        /// attached once for the cell's lifetime.
        /// </summary>
        public SpecSnatchItem(GameObject obj)
        {
            m_objItem = obj;
            m_btnItem = m_objItem.GetComponent<UIButton>();
            EventDelegate.Add(m_btnItem.onClick, OnBtnItemClick);
            m_sprIcon = UIHelper.GetChild<UISprite>(m_objItem, "Spr_Icon");
            m_sprFragment = UIHelper.GetChild<UISprite>(m_objItem, "Spr_Fragment");
            m_sprRank = UIHelper.GetChild<UISprite>(m_objItem, "Spr_Rank");
            m_sprEffect = UIHelper.GetChild<UISprite>(m_objItem, "Spr_Effect");
            m_lblName = UIHelper.GetChild<UILabel>(m_objItem, "Lbl_Name");
            m_lblNum = UIHelper.GetChild<UILabel>(m_objItem, "Lbl_Num");
            m_sprRate = UIHelper.GetChild<UISprite>(m_objItem, "Spr_Rate");
        }

        /// <summary>
        /// 刷新item信息
        /// </summary>
        /// <param name="item">物品信息</param>
        public void UpdateInfo(ItemDesc item, int num, int rate)
        {
            // The fragment overlay is turned off first so a reused cell does not keep it from an
            // earlier item.
            ShowItem();
            m_curItem = item;
            m_sprFragment.gameObject.SetActive(false);
            // A m_resCode with no '#' is used whole as the icon; otherwise the second part is the
            // icon and the third is drawn on the fragment sprite, so such codes need at least
            // three parts. Example: "a#b#c" gives icon b and fragment c.
            string[] arrinfo = item.m_resCode.Split('#');
            if(arrinfo.Length == 1)
            {
                UIHelper.SetItemIcon(m_sprIcon, item.m_resCode);
            }
            else
            {
                UIHelper.SetItemIcon(m_sprIcon, arrinfo[1]);
                UIHelper.SetItemIcon(m_sprFragment, arrinfo[2]);
                m_sprFragment.gameObject.SetActive(true);
            }

            m_sprRank.spriteName = UIHelper.GetQualityIcon(item.m_color);
            UIHelper.SetItemEffect(m_sprEffect, item.m_color);
            m_lblName.text = item.m_name;
            m_lblName.color = UIHelper.GetQualityColor(item.m_color);
            // The count label is hidden, so num is not displayed.
            m_lblNum.gameObject.SetActive(false);
            // rate picks the sprite of the rate badge.
            m_sprRate.spriteName = UIHelper.GetRateSpriteName(rate);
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
            m_objItem.SetActive(false);
        }

        /// <summary>
        /// Remaining time is GetRefuseFightTime minus the whole seconds elapsed since
        /// GetRefuseStartTime on the real-time clock. Example: 600 with a start of 100 and a clock
        /// of 400.7 gives 300 elapsed and 300 left, so the popup is shown; from a clock of 700 on
        /// the remainder is 0 or less and the request is sent directly.
        /// </summary>
        private void OnBtnItemClick()
        {
            if (GamePlayer.Instance.GetSnatchManager().GetRefuseFightTime() - ((long)(Time.realtimeSinceStartup - GamePlayer.Instance.GetSnatchManager().GetRefuseStartTime())) <= 0)
            {
                AudioManager.Instance.Play2DSound("Sound_130027");
                ComfrimSnatch();
            }
            else
            {
                // ComfrimSnatch takes params object[] so it can be assigned to
                // CommonObjectDelegate and run by the popup on confirmation.
                CommonObjectDelegate handler = ComfrimSnatch;
                GUIManager.Instance.ShowPopView("RefuseTimeNow",handler);
            }
        }

        /// <summary>
        /// Sends the revenge for the manager's CurRevengeEnemyCid with this cell's item id; the
        /// direct path and the popup path both end here.
        /// </summary>
        private void ComfrimSnatch(params object[] args)
        {
            GamePlayer.Instance.GetSnatchManager().SendRevengeEnemy(GamePlayer.Instance.GetSnatchManager().CurRevengeEnemyCid, m_curItem.m_id);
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
    /// Cell pool, grown on demand and hidden rather than destroyed.
    /// </summary>
    private List<ItemUseSnatchRevenge.SpecSnatchItem> m_nItemList = new List<ItemUseSnatchRevenge.SpecSnatchItem>();
    /// <summary>
    /// One boundary per full four cells in the pool, cloned when the pool size reaches a multiple
    /// of four.
    /// </summary>
    private List<GameObject> m_nBoundaryList = new List<GameObject>();


    public ItemUseSnatchRevenge(GameObject obj)
    {
        m_objWgt = obj;
        WidgetInit();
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
    /// The pool grows against i, the entry index, so it holds at least as many cells as entries.
    /// Cells are filled against nIndex, which advances only for entries whose template id resolves,
    /// so unresolved entries leave no gap.
    /// </summary>
    public void UpdateInfo(List<netData.RaidersItem> itemList)
    {
        m_objWgt.SetActive(true);
        int nNeedRowNum = 0;
        int nIndex = 0;
        for (int i = 0, count=itemList.Count; i < count; i++)
        {
            if (m_nItemList.Count <= i)
            {
                GameObject itemObj = UIHelper.CloneTemplate(m_objItemTemplate);
                ItemUseSnatchRevenge.SpecSnatchItem spec = new ItemUseSnatchRevenge.SpecSnatchItem(itemObj);
                m_nItemList.Add(spec);
                if (m_nItemList.Count % 4 == 0)
                {
                    GameObject boundaryObj = UIHelper.CloneTemplate(m_objBoundaryTemp);
                    m_nBoundaryList.Add(boundaryObj);
                }
            }


            ItemDesc item = DataManager.Instance.ItemDescContainer.GetItemData(itemList[i].tempId);
            if (null != item)
            {
                m_nItemList[nIndex].UpdateInfo(item,itemList[i].num,itemList[i].rate);
                // A boundary is turned on as each row after the first begins: nIndex 4 enables
                // boundary 0, nIndex 8 boundary 1.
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

        // Cells past the last filled one are hidden for reuse.
        for (int i = nIndex; i < m_nItemList.Count; i++)
        {
            m_nItemList[i].HideItem();
        }

        // Boundaries past the number turned on in this pass are hidden.
        for (int i = nNeedRowNum; i < m_nBoundaryList.Count; i++)
        {
            m_nBoundaryList[i].SetActive(false);
        }

        // Unlike the soul list, this list resets the scroll view and grids on every refresh.
        ResetPosition();
    }

    private void ResetPosition()
    {
        m_scrollView.ResetPosition();
        m_gridSoul.Reposition();
        m_gridBoundary.Reposition();
    }

    /// <summary>
    /// Hides the widget and closes the item-use view.
    /// </summary>
    private void OnBtnHideClick()
    {
        m_objWgt.SetActive(false);
        GUIManager.Instance.HideView<ItemUseView>();
    }
}
