/*
 * Shows the options of a choice gift as a scrolling list of rows, each handled by a Gift.
 * WidgetInit clones five rows up front. UpdateInfo stores the opened gift, resolves each entry of
 * its m_itemListClient to an ItemDesc, refreshes one row per entry and hides the rest, then refits
 * the scroll bounds, background anchors, grid and scroll position. A row's button checks the gift
 * manager's open condition. It then either opens the choice at once or, when the option has a
 * cost, checks coin or gold and asks for confirmation before calling OpenChoiceGift with the
 * parent gift's id and the row index. The mask closes through the parent GiftView.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using netData;

public class OpenGiftView
{    
    private GameObject m_objWgt;
    private GiftView m_View;
    private UIScrollView m_scrollView;
    private UIScrollViewFitness m_scrollViewFitness;
    private UIGrid m_grid;
    private UIButton m_btnClose;
    private UISprite m_sprBg;
    /// <summary>
    /// The gift being opened, set by UpdateInfo. Rows read its m_id when calling OpenChoiceGift, so
    /// UpdateInfo must run before any row is clicked.
    /// </summary>
    public ItemDesc m_giftDesc;
    private GameObject m_GiftTemplate;

    /// <summary>
    /// Fixed pool of rows. A row's position in this list equals its m_Index and its GameObject
    /// name.
    /// </summary>
    List<Gift> m_giftList = new List<Gift>();

    public OpenGiftView(GameObject obj, GiftView parent)
    {
        m_objWgt = obj;
        m_View = parent;
        WidgetInit();
    }


    /// <summary>
    /// The row count is fixed at five here. UpdateInfo loops over this pool, so a gift with more
    /// than five entries gets rows only for its first five.
    /// </summary>
    void WidgetInit()
    {
        m_scrollView = UIHelper.GetChild<UIScrollView>(m_objWgt, "Scroll View");
        m_GiftTemplate = UIHelper.GetChild(m_scrollView.gameObject, "Grid/template");
        for (int i = 0; i < 5; i++)
        {
            GameObject go = UIHelper.CloneTemplate(m_GiftTemplate);
            go.name = i.ToString();
            Gift gift = new Gift(go, i, this);
            m_giftList.Add(gift);
        }

        m_scrollViewFitness = m_scrollView.GetComponent<UIScrollViewFitness>();
        m_grid = UIHelper.GetChild<UIGrid>(m_objWgt, "Scroll View/Grid");
        m_btnClose = UIHelper.GetChild<UIButton>(m_objWgt, "mask");
        EventDelegate.Add(m_btnClose.onClick, OnBtnCloseClick);
        m_sprBg = UIHelper.GetChild<UISprite>(m_objWgt, "Bg");
    }

    /// <summary>
    /// Closing is delegated entirely to the parent GiftView.
    /// </summary>
    void OnBtnCloseClick()
    {
        m_View.OnBtnClick();
    }


    /// <summary>
    /// Field 0 of each client entry is read as an item id and looked up in ItemDescContainer.
    /// Example: a gift with three entries fills rows 0 to 2 and hides rows 3 and 4.
    /// </summary>
    public void UpdateInfo(ItemDesc gift)
    {
        m_giftDesc = gift;
        string[] giftItems = gift.m_itemListClient;        
        for (int i = 0; i < m_giftList.Count; i++)
        {
            if (giftItems.Length > i)
            {
                int value = XmlHelper.GetIntValue(giftItems[i], 0);
                ItemDesc giftItem = DataManager.Instance.ItemDescContainer.GetItemData(value);
                m_giftList[i].Refresh(giftItem);
            }
            else
            {                
                m_giftList[i].HideItem();
            }
        }
        
        // SetBoundness receives the full entry count rather than the number of visible rows. The
        // anchor update, grid reposition and scroll reset then run in that order after the rows
        // have been shown or hidden.
        m_scrollViewFitness.SetBoundness(giftItems.Length);
        m_sprBg.UpdateAnchors();
        m_grid.Reposition();
        m_scrollView.ResetPosition();

    }


    /// <summary>
    /// One selectable option. It has its own prize icon pool and a button whose sprite, caption and
    /// cost label come from the option's m_cost. Its index is passed when the option is chosen.
    /// </summary>
    internal class Gift
    {
        private GameObject m_objWgt;
        private UIGrid prizeGrid;
        private UIButton btnGet;
        private UILabel lblRestrict;
        private ItemDesc giftDesc;
        private GameObject prizeTem;
        /// <summary>
        /// Position of this option in the parent's pool, passed as the second argument of
        /// OpenChoiceGift.
        /// </summary>
        private int m_Index;
        private OpenGiftView view;

        private UILabel m_LblName;

        List<ItemIcon> m_itemList = new List<ItemIcon>();

        public Gift(GameObject obj, int index, OpenGiftView father)
        {
            view = father;
            m_Index = index;
            m_objWgt = obj;
            prizeGrid = UIHelper.GetChild<UIGrid>(m_objWgt, "prizeGrid");
            btnGet = UIHelper.GetChild<UIButton>(m_objWgt, "btnGet");
            lblRestrict = UIHelper.GetChild<UILabel>(btnGet.gameObject, "lblRestrict");
            prizeTem = UIHelper.GetChild(prizeGrid.gameObject, "iconPre");
            EventDelegate.Add(btnGet.onClick, OnClickGet);
            m_LblName = UIHelper.GetChild<UILabel>(m_objWgt, "btnGet/Label");
        }

        /// <summary>
        /// Fields 1 and 2 of m_cost are read as the currency type and the amount. A coin cost
        /// always uses item 101002's name in quality colour 2. A gold cost is styled by the
        /// option's own id: 101003 or 101004, with quality 3 or 4. Any other gold id keeps the
        /// sprite and caption from the previous refresh. With no cost, the cost label is hidden and
        /// only the sprite is set.
        /// </summary>
        public void Refresh(ItemDesc data)
        {
            this.giftDesc = data;
            m_objWgt.SetActive(true);
            if (giftDesc.m_cost != string.Empty)
            {
                lblRestrict.gameObject.SetActive(true);
                ICON_TYPE costType = (ICON_TYPE)XmlHelper.GetIntValue(giftDesc.m_cost, 1);
                int costNum = XmlHelper.GetIntValue(giftDesc.m_cost, 2);
                if (costType == ICON_TYPE.Coin)
                {
                    lblRestrict.text = UIHelper.GetReplaceText("CostCoin", costNum);
                    btnGet.normalSprite = "icon_chujilibaop";
                    m_LblName.text = DataManager.Instance.ItemDescContainer.GetItemName(101002);
                    m_LblName.color = UIHelper.GetQualityColor(2);
                }
                else if (costType == ICON_TYPE.Gold)
                {
                    lblRestrict.text = UIHelper.GetReplaceText("CostGold", costNum);
                    if (giftDesc.m_id == 101003)
                    {
                        btnGet.normalSprite = "icon_gaojilibao";
                        m_LblName.text = DataManager.Instance.ItemDescContainer.GetItemName(101003);
                        m_LblName.color = UIHelper.GetQualityColor(3);
                    }
                    else if (giftDesc.m_id == 101004)
                    {
                        btnGet.normalSprite = "icon_zhizunlibao";
                        m_LblName.text = DataManager.Instance.ItemDescContainer.GetItemName(101004);
                        m_LblName.color = UIHelper.GetQualityColor(4);
                    }
                }
            }
            else
            {
                lblRestrict.gameObject.SetActive(false);
                btnGet.normalSprite = "icon_chujilibaop";
            }
            RefreshPrizeGrid();            
        }

        /// <summary>
        /// Hides the whole row, prize icons included.
        /// </summary>
        public void HideItem()
        {
            m_objWgt.SetActive(false);
        }
                   
        /// <summary>
        /// Returns silently if CheckOpenGiftCondition rejects the option. Without a cost it opens
        /// directly. With a cost it shows a pop view when the player's coin or gold is below the
        /// amount, and otherwise a confirmation whose accept goes to OnSureOpen. Example: a 50 gold
        /// option with 30 gold shows NoGold. A cost type other than coin or gold does nothing.
        /// </summary>
        void OnClickGet()
        {
            if (!GamePlayer.Instance.GetGiftManager().CheckOpenGiftCondition(giftDesc))
                return;
            if (giftDesc.m_cost == string.Empty)
            {
                Debug.Log("Open Gift : " + EGiftType.Choice);
                GamePlayer.Instance.GetGiftManager().OpenChoiceGift(view.m_giftDesc.m_id, m_Index);
            }
            else
            {
                ICON_TYPE costType = (ICON_TYPE)XmlHelper.GetIntValue(giftDesc.m_cost, 1);
                int costNum = XmlHelper.GetIntValue(giftDesc.m_cost, 2);
                if (costType == ICON_TYPE.Coin)
                {
                    if (GamePlayer.Instance.Coin < costNum)
                    {
                        GUIManager.Instance.ShowPopView("NoEnoughCoin");
                        return;
                    }
                    GUIManager.Instance.ShowConfirmView("CoinOpenGift", OnSureOpen, null, null, costNum);
                }
                else if (costType == ICON_TYPE.Gold)
                {
                    if (GamePlayer.Instance.Gold < costNum)
                    {
                        GUIManager.Instance.ShowPopView("NoGold");
                        return;
                    }
                    GUIManager.Instance.ShowConfirmView("GoldOpenGift", OnSureOpen, null, null, costNum);
                }
            }
            
        }

        /// <summary>
        /// args are ignored. The parent gift id and this row's index are read when the confirmation
        /// is accepted.
        /// </summary>
        void OnSureOpen(object[] args)
        {
            GamePlayer.Instance.GetGiftManager().OpenChoiceGift(view.m_giftDesc.m_id, m_Index);
        }

        /// <summary>
        /// Each entry of this option's list is read as id, type and num from fields 0, 1 and 2.
        /// Icons are cloned from prizeTem only when the pool is too small. Surplus icons are
        /// deactivated through cacheObj and never destroyed, and the grid is repositioned
        /// afterwards.
        /// </summary>
        void RefreshPrizeGrid()
        {            
            string[] items = giftDesc.m_itemListClient;    
            int itemCount = items.Length;
            for (int i = 0; i < itemCount; i++)
            {                
                int id = XmlHelper.GetIntValue(items[i], 0);
                int type = XmlHelper.GetIntValue(items[i], 1);
                int num = XmlHelper.GetIntValue(items[i], 2);
                ItemIcon script = null;

                if (i < m_itemList.Count)
                    script = m_itemList[i];
                else
                {
                    GameObject iconGo1 = UIHelper.CloneTemplate(prizeTem);
                    script = new ItemIcon(iconGo1);
                    m_itemList.Add(script);
                }

                script.RefreshIcon(type, id, num, null);
                script.cacheObj.SetActive(true);
            }
            for (int i = itemCount; i < m_itemList.Count; i++)
            {
                m_itemList[i].cacheObj.SetActive(false);
            }       
            prizeGrid.Reposition();
        }
    }

}
