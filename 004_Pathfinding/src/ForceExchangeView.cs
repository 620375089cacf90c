/*
 * Shows a shop whose items are paid for with force contribution. On show it subscribes to three
 * logic events and builds one row per entry in the union shop description table. Rows are cloned
 * from a template and kept for reuse, and surplus rows are hidden. An exchange event rebuilds
 * every row, a remaining-count event refreshes only the rows with that shop id, and a contribution
 * event updates just the balance label. A row's exchange button calls back into this view, which
 * checks office, stock and time limits. It then either sends a single exchange or fills static
 * fields on a quantity or buy popup and shows it.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class ForceExchangeView : IView
{
    UILabel m_lblCurContribution;
    UILabel m_lblCurOffice;

    GameObject m_objItemTemp;
    UIGrid m_gridItem;
    UIScrollView m_svItem;

    UIButton m_btnExit;

    /// <summary>
    /// Fetched once in Init and used by the view's own checks, while rows query GamePlayer for the
    /// manager each time instead.
    /// </summary>
    ForceManager m_ForceManager;
    /// <summary>
    /// Pool of row wrappers. It grows when the table has more entries than rows, but never shrinks,
    /// and surplus rows are only hidden.
    /// </summary>
    List<SpecExchangeItem> m_itemList = new List<SpecExchangeItem>();

    protected override void Init()
    {
        m_ForceManager = GamePlayer.Instance.GetForceManager();
        WidgetInit();
    }
    protected override void OnShow()
    {
        // These three subscriptions must match the removals in OnHide, or a hidden view would keep
        // receiving events.
        AddLogicEventListener(LogicEventType.Force_ExchangeItem);
        AddLogicEventListener(LogicEventType.Force_RemainItem);
        AddLogicEventListener(LogicEventType.Force_Contribution);
        UpdateData();
    }
    protected override void OnHide()
    {
        RemoveLogicEventListener(LogicEventType.Force_ExchangeItem);
        RemoveLogicEventListener(LogicEventType.Force_RemainItem);
        RemoveLogicEventListener(LogicEventType.Force_Contribution);
    }
    public override void OnReceiveLogicEvent(EventPackage package)
    {
        if (package.EventType == LogicEventType.Force_ExchangeItem)
        {
            UpdateData();
        }
        else if (package.EventType == LogicEventType.Force_RemainItem)
        {
            // The first event object is cast straight to int as a shop id. Any other payload type
            // throws here.
            int id = (int)package.EventObject[0];
            UpdateSpecItem(id);
        }
        else if (package.EventType == LogicEventType.Force_Contribution)
        {
            UpdateContribution();
        }
    }
    void WidgetInit()
    {
        m_lblCurContribution = this.GetChild<UILabel>("Lbl_Contribution");
        m_lblCurOffice = this.GetChild<UILabel>("Office/Lbl_Office");

        // The child paths must match the prefab hierarchy. The template row is what CloneTemplate
        // copies for each new row.
        m_objItemTemp = GetChild("UIScrollview/UIGrid/template");
        m_gridItem = this.GetChild<UIGrid>("UIScrollview/UIGrid");
        m_svItem = this.GetChild<UIScrollView>("UIScrollview");

        m_btnExit = this.GetChild<UIButton>("btnCloseEx");
        EventDelegate.Add(m_btnExit.onClick, OnBtnExitClick);
    }

    /// <summary>
    /// Rows are filled in table enumeration order. With 5 pooled rows and 3 entries, rows 0–2 are
    /// updated and rows 3–4 hidden. With 7 entries, 2 new rows are cloned first.
    /// </summary>
    void UpdateData()
    {
        int count = 0;
        foreach (var item in DataManager.Instance.UnionShopDescContainer.UnionDescDic.Values)
        {
            if (count >= m_itemList.Count)
            {
                GameObject obj = CloneTemplate(m_objItemTemp);
                SpecExchangeItem cs = new SpecExchangeItem(obj, this);
                m_itemList.Add(cs);
            }
            m_itemList[count].UpdateData(item);
            count++;
        }
        for (int i = count; i < m_itemList.Count; i++)
        {
            m_itemList[i].HideItem();
        }
        // The scroll view and grid are reset after rows change visibility, so the layout reflects
        // the current set of rows.
        m_svItem.ResetPosition();
        m_gridItem.Reposition();

        m_lblCurOffice.text = DataManager.Instance.UnionOfficeDescContainer.GetOfficeName(m_ForceManager.CurForceOffice);
        UpdateContribution();
    }
    /// <summary>
    /// Escape takes the same path as the close button and reports the view as hidden.
    /// </summary>
    public override EscapeState OnEscape()
    {
        OnBtnExitClick();
        return EscapeState.Hide;
    }
    void UpdateContribution()
    {
        m_lblCurContribution.text = m_ForceManager.CurForceContribution.ToString();
    }
    /// <summary>
    /// The loop does not stop at the first match, so every row with this id refreshes. Hidden rows
    /// carry id 0 and are skipped unless an entry has id 0.
    /// </summary>
    void UpdateSpecItem(int id)
    {
        for (int i = 0; i < m_itemList.Count; i++)
        {
            if (m_itemList[i].m_nId == id)
            {
                m_itemList[i].RefeshData();
            }
        }
    }
    void OnBtnExitClick()
    {
        Hide();
    }
    /// <summary>
    /// A row's button leads here with its shop id. All purchase rules are checked in this order:
    /// office, sold out, time limit, stock limit.
    /// </summary>
    void OnBtnExchangeItem(int id)
    {
        UnionShopDesc desc = DataManager.Instance.UnionShopDescContainer.GetData(id);
        // An office value numerically greater than the item's limit is rejected. For example,
        // office 3 against a limit of 2 fails. Rows use the same comparison to grey out their
        // button.
        if(m_ForceManager.CurForceOffice > desc.m_officelimit)
        {
            GUIManager.Instance.ShowPopView("ForceOfficeNotEnough");
            return;
        }
        // Sold out applies only to stock-limited items. An unlimited item never reaches this
        // popup.
        if (m_ForceManager.GetItemBeLimit(id) && m_ForceManager.GetItemRemainNum(id) <= 0)
        {
            GUIManager.Instance.ShowPopView("ItemHasSoldOut");
            return;
        }

        // A time limit of 1 sends a single exchange directly. A limit above 1 opens the quantity
        // popup. A limit of 0 opens the quantity popup for stock-limited items and the plain buy
        // popup otherwise.
        if (desc.m_timeslimit > 0)
        {
            if (desc.m_timeslimit == 1)
            {
                if (m_ForceManager.GetEnableBuyNum(desc.m_id) > 0)
                {
                    if (m_ForceManager.CurForceContribution >= desc.m_contribution)
                    {
                        m_ForceManager.SendExchangeItem(id, 1);
                    }
                    else
                    {
                        GUIManager.Instance.ShowPopView("ForceContributionNotEnough");
                    }
                }
                else
                {
                    GUIManager.Instance.ShowPopView("ItemLimitTimeRunOut");
                }
            }
            else
            {
                // The popups read static fields, so every field must be set before ShowView is
                // called.
                BuyNumsPopView.eBuyType = BuyNumsPopView.BuyNumsType.Force;
                if (desc.m_numlimit > 0)
                {
                    // The tighter of the two limits sets the popup range. If the purchasable count
                    // is 3 and stock remaining is 10, the time limit governs. If stock remaining
                    // is 1 and the stock limit is 20, max becomes 20 and already becomes 19, a
                    // difference of 1.
                    if (m_ForceManager.GetEnableBuyNum(id) <= m_ForceManager.GetItemRemainNum(id))
                    {
                        BuyNumsPopView.BuyTimesMax = desc.m_timeslimit;
                        BuyNumsPopView.AlreadyBuyTimes = m_ForceManager.GetAlreadyBuyNum(id);
                    }
                    else
                    {
                        BuyNumsPopView.BuyTimesMax = desc.m_numlimit;
                        BuyNumsPopView.AlreadyBuyTimes = desc.m_numlimit - m_ForceManager.GetItemRemainNum(id);
                    }
                }
                else
                {
                    BuyNumsPopView.BuyTimesMax = desc.m_timeslimit;
                    BuyNumsPopView.AlreadyBuyTimes = m_ForceManager.GetAlreadyBuyNum(id);
                }

                BuyNumsPopView.BuyItemId = id;
                BuyNumsPopView.BuyItemCost = desc.m_contribution;
                BuyNumsPopView.SetBuyType(BuyNumsPopView.BuyMoneyType.ForceContribution);
                GUIManager.Instance.ShowView<BuyNumsPopView>();
            }
        }
        else if(m_ForceManager.GetItemBeLimit(id))
        {
            BuyNumsPopView.eBuyType = BuyNumsPopView.BuyNumsType.Force;
            BuyNumsPopView.BuyTimesMax = desc.m_numlimit;
            BuyNumsPopView.AlreadyBuyTimes = desc.m_numlimit - m_ForceManager.GetItemRemainNum(id);
            BuyNumsPopView.BuyItemId = id;
            BuyNumsPopView.BuyItemCost = desc.m_contribution;
            BuyNumsPopView.SetBuyType(BuyNumsPopView.BuyMoneyType.ForceContribution);
            GUIManager.Instance.ShowView<BuyNumsPopView>();
        }
        else
        {
            BuyPopView.eBuyType = BuyPopView.BuyType.ForceExchange;
            BuyPopView.eMoneyType = BuyPopView.MoneyType.ForceContribution;
            BuyPopView.costPer = desc.m_contribution;
            BuyPopView.buyItemId = id;
            GUIManager.Instance.ShowView<BuyPopView>();
        }
    }

    /// <summary>
    /// Wraps one cloned row. It keeps the row's widgets and the shop entry it last displayed.
    /// </summary>
    class SpecExchangeItem
    {
        GameObject m_objItem;

        ForceExchangeView m_parent;

        ItemIcon m_itemIcon;
        UILabel m_lblRestrict;
        UILabel m_lblRestrictTitle;
        UILabel m_lblRemainNum;
        UILabel m_lblCost;
        UIButton m_btnExchange;
        GameObject m_objBtnEnableTip;
        GameObject m_objBtnOfficeLimitTip;
        UILabel m_lblOffice;

        /// <summary>
        /// Set to 0 by HideItem, so UpdateSpecItem does not match hidden rows.
        /// </summary>
        public int m_nId;
        public UnionShopDesc m_nCurDesc;

        public SpecExchangeItem(GameObject obj, ForceExchangeView parent)
        {
            m_objItem = obj;
            m_parent = parent;

            GameObject iconPre = UIHelper.GetChild(m_objItem, "iconPre");
            m_itemIcon = new ItemIcon(iconPre);
            m_lblRestrict = UIHelper.GetChild<UILabel>(m_objItem, "Lbl_Restrict");
            m_lblRestrictTitle = UIHelper.GetChild<UILabel>(m_objItem, "Lbl_Restrict/lblRestrict");
            m_lblRemainNum = UIHelper.GetChild<UILabel>(m_objItem, "Lbl_RemainNum");
            m_lblCost = UIHelper.GetChild<UILabel>(m_objItem, "Lbl_Cost");
            m_lblOffice = UIHelper.GetChild<UILabel>(m_objItem, "Lbl_Office");
            m_btnExchange = UIHelper.GetChild<UIButton>(m_objItem, "Btn_Exchange");
            EventDelegate.Add(m_btnExchange.onClick, OnBtnExchangeClick);
            m_objBtnEnableTip = UIHelper.GetChild(m_btnExchange.gameObject, "lblChange");
            m_objBtnOfficeLimitTip = UIHelper.GetChild(m_btnExchange.gameObject, "lblNotEnough");
        }

        /// <summary>
        /// Redraws from the cached entry so live counters are re-read. Does nothing before the
        /// first UpdateData.
        /// </summary>
        public void RefeshData()
        {
            if(m_nCurDesc != null)
            {
                UpdateData(m_nCurDesc);
            }
        }

        public void UpdateData(UnionShopDesc desc)
        {
            m_nId = desc.m_id;
            m_nCurDesc = desc;

            string item = desc.m_item;
            // The item string holds category, item id and count at indices 0, 1 and 2.
            int item_catetory = XmlHelper.GetIntValue(item, 0);
            int item_id = XmlHelper.GetIntValue(item, 1);
            int item_num = XmlHelper.GetIntValue(item, 2);
            m_itemIcon.RefreshIcon(item_id, item_catetory, item_num);

            if (GamePlayer.Instance.GetForceManager().GetItemBeRestrict(m_nId))
            {
                m_lblRestrict.gameObject.SetActive(true);
                // Shows the purchasable count against the time limit, for example "2/5". It is
                // green while purchases remain and red at zero.
                m_lblRestrict.text = string.Format("{0}/{1}", GamePlayer.Instance.GetForceManager().GetEnableBuyNum(m_nId), desc.m_timeslimit);
                if (GamePlayer.Instance.GetForceManager().GetEnableBuyNum(m_nId) > 0)
                {
                    m_lblRestrict.color = Color.green;
                    m_lblRestrictTitle.color = Color.green;
                }
                else
                {
                    m_lblRestrict.color = Color.red;
                    m_lblRestrictTitle.color = Color.red;
                }
            }
            else
            {
                m_lblRestrict.gameObject.SetActive(false);
            }

            // The remaining-stock label is shown only for stock-limited items.
            if (GamePlayer.Instance.GetForceManager().GetItemBeLimit(m_nId))
            {
                m_lblRemainNum.gameObject.SetActive(true);
                m_lblRemainNum.text = GamePlayer.Instance.GetForceManager().GetItemRemainNum(m_nId).ToString();
            }
            else
            {
                m_lblRemainNum.gameObject.SetActive(false);
            }

            m_lblCost.text = desc.m_contribution.ToString();

            // A row whose shop level requirement isn't met is hidden. It still takes a slot in the
            // pool and keeps its id, so remaining-count events can still refresh it.
            if (GamePlayer.Instance.GetForceManager().CurForceShopLv >= desc.m_unionShopLv)
            {
                m_objItem.SetActive(true);
            }
            else
            {
                m_objItem.SetActive(false);
            }

            // The button stays clickable when the office limit isn't met. Only its colour and tip
            // change, and OnBtnExchangeItem makes the actual rejection.
            if (GamePlayer.Instance.GetForceManager().CurForceOffice <= desc.m_officelimit)
            {
                UIHelper.SetButtonColor(m_btnExchange, Color.white);
                m_objBtnEnableTip.SetActive(true);
                m_objBtnOfficeLimitTip.SetActive(false);
            }
            else
            {
                UIHelper.SetButtonColor(m_btnExchange, Color.black);
                m_objBtnEnableTip.SetActive(false);
                m_objBtnOfficeLimitTip.SetActive(true);
            }
            // Applies the new button colour immediately instead of waiting for the next state
            // change.
            m_btnExchange.UpdateColor(true);

            m_lblOffice.text = DataManager.Instance.UnionOfficeDescContainer.GetOfficeName(desc.m_officelimit);
        }
        /// <summary>
        /// Clearing the id keeps remaining-count events from refreshing this unused row.
        /// </summary>
        public void HideItem()
        {
            m_objItem.SetActive(false);
            m_nId = 0;
        }

        /// <summary>
        /// Passes the row's current shop id, and the parent view does all validation.
        /// </summary>
        void OnBtnExchangeClick()
        {
            m_parent.OnBtnExchangeItem(m_nId);
        }
    }
}
