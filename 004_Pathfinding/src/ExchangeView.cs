/*
 * Runs the hero-soul shop window. InitView creates one SpecExchangeItem per SoulShopDesc entry
 * from a cloned template, sorting each into the soul grid or the material grid by its item's type.
 * UpdateData runs on show and whenever items, hero souls or a successful exchange are reported. It
 * refreshes every entry, the four soul balance labels and both grids. Each entry works out whether
 * the player can afford it and how many limited exchanges remain. Its button either sends the
 * exchange request directly or opens BuyPopView with the cost placed in that view's static fields.
 * Two toggles switch the visible grid, and a help panel is opened by its button and closed first
 * by Escape.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ExchangeView : IView
{
    /// <summary>
    /// One row of the shop. The constructor binds the cloned widgets and the click handler.
    /// UpdateData must run before a click means anything, because it sets the id, the limits and
    /// the cost fields the click reads.
    /// </summary>
    public class SpecExchangeItem
    {
        GameObject m_objItem;
        ItemIcon m_nItemIcon;
        UILabel m_lblRemainCount;
        UILabel m_lblRemainTimes;
        UISprite[] m_sprCost = new UISprite[2];
        UILabel[] m_lblCost = new UILabel[2];
        UIButton m_btnExchange;

        SoulShopDesc m_nCurDesc;
        int m_nId;

        /// <summary>
        /// Set while any listed cost exceeds the player's balance; it starts true and is recomputed
        /// on every UpdateData.
        /// </summary>
        bool m_bItemLimit = true;
        bool m_bTimeLimit;
        int m_nRemainTimes;

        /// <summary>
        /// Hold the soul type and amount of the last cost processed in UpdateData, which is what
        /// the BuyPopView path passes on.
        /// </summary>
        int soulType;
        int _nCost;

        public SpecExchangeItem(GameObject obj, SoulShopDesc desc)
        {
            m_objItem = obj;
            m_objItem.SetActive(true);
            m_nCurDesc = desc;
            GameObject tempicon = UIHelper.GetChild(m_objItem, "iconPre");
            m_nItemIcon = new ItemIcon(tempicon);
            m_lblRemainCount = UIHelper.GetChild<UILabel>(m_objItem, "Lbl_RemainCount");
            m_lblRemainTimes = UIHelper.GetChild<UILabel>(m_objItem, "Lbl_RemainTimes");
            m_btnExchange = UIHelper.GetChild<UIButton>(m_objItem, "Btn_Exchange");
            EventDelegate.Add(m_btnExchange.onClick, OnBtnExchangeClick);

            m_sprCost[0] = UIHelper.GetChild<UISprite>(m_objItem, "Spr_Cost_1");
            m_lblCost[0] = UIHelper.GetChild<UILabel>(m_objItem, "Spr_Cost_1/Lbl_Cost");
            m_sprCost[1] = UIHelper.GetChild<UISprite>(m_objItem, "Spr_Cost_2");
            m_lblCost[1] = UIHelper.GetChild<UILabel>(m_objItem, "Spr_Cost_2/Lbl_Cost");
        }

        public void UpdateData()
        {
            m_bItemLimit = false;

            m_nId = m_nCurDesc.m_id;
            m_nItemIcon.RefreshIcon(m_nCurDesc.m_item);
            // The item string is read by index: field 0 is the template id and field 1 is the icon
            // type.
            ICON_TYPE ctype = (ICON_TYPE)XmlHelper.GetIntValue(m_nCurDesc.m_item, 1);

            if (ctype == ICON_TYPE.Item)
            {
                m_lblRemainCount.gameObject.SetActive(true);
                int nItemTemplateId = XmlHelper.GetIntValue(m_nCurDesc.m_item, 0);
                int nItemRemainCount = GamePlayer.Instance.GetItemManager().GetItemCount(nItemTemplateId);
                m_lblRemainCount.text = UIHelper.GetReplaceText("AlreadyHave", nItemRemainCount);

                #region 排序
                // Object names act as sort keys. An owned hero's soul item becomes 'a' plus its
                // five-digit position in SortHeroDic, so position 7 gives a00007. An unowned
                // hero's item becomes 'b' plus its template id, and other entries use the shop id.
                // Under a name order, owned heroes therefore come before unowned ones.
                int heroTempId = DataManager.Instance.ItemDescContainer.GetSoulHeroTempID(nItemTemplateId);
                if (heroTempId != 0)
                {
                    if (GamePlayer.Instance.GetHeroManager().HeroList_TempId.ContainsKey(heroTempId))
                    {
                        Hero hero = GamePlayer.Instance.GetHeroManager().HeroList_TempId[heroTempId];
                        int index = GamePlayer.Instance.GetHeroManager().SortHeroDic.IndexOf(hero.Uid);
                        string strIndex = index.ToString("00000");
                        m_objItem.name = string.Format("a{0}", strIndex);
                    }
                    else
                    {
                        m_objItem.name = string.Format("b{0}", heroTempId);
                    }
                }
                else
                {
                    m_objItem.name = m_nId.ToString();
                }
                #endregion
            }
            else
            {
                m_lblRemainCount.gameObject.SetActive(false);
                m_objItem.name = m_nId.ToString();
            }

            // Shows up to two costs from m_need, reading the soul type at field 1 and the amount
            // at field 2. Any cost above the player's balance turns red and sets m_bItemLimit, and
            // unused slots are hidden.
            for (int i = 0; i < 2; i++)
            {
                if (i < m_nCurDesc.m_need.Length)
                {
                    soulType = XmlHelper.GetIntValue(m_nCurDesc.m_need[i], 1);
                    _nCost = XmlHelper.GetIntValue(m_nCurDesc.m_need[i], 2);
                    m_sprCost[i].gameObject.SetActive(true);
                    m_sprCost[i].spriteName = UIHelper.GetHeroSoulSpriteName(soulType);
                    m_lblCost[i].text = _nCost.ToString();

                    int nHeroSoulCount = GamePlayer.Instance.GetHeroSoul((ICON_TYPE)soulType);
                    if (nHeroSoulCount >= _nCost)
                        m_lblCost[i].color = Color.green;
                    else
                    {
                        m_bItemLimit = true;
                        m_lblCost[i].color = Color.red;
                    }
                }
                else
                {
                    m_sprCost[i].gameObject.SetActive(false);
                }
            }

            // Purchase flag 1 makes the entry count against the VIP exchange allowance: an
            // allowance of 5 with 3 exchanges used leaves 2. The button is white only when times
            // remain and all costs are met.
            if (m_nCurDesc.m_purchase == 1)
            {
                m_bTimeLimit = true;
                m_nRemainTimes = DataManager.Instance.VipDescContainer.GetExchangeTime(GamePlayer.Instance.Vip) - GamePlayer.Instance.SoulStoneExchangeTimes;

                m_lblRemainTimes.gameObject.SetActive(true);
                m_lblRemainTimes.text = UIHelper.GetReplaceText("EnableExchange", m_nRemainTimes);
                if (m_nRemainTimes > 0 && !m_bItemLimit)
                {
                    m_lblRemainTimes.color = Color.green;
                    UIHelper.SetButtonColor(m_btnExchange, Color.white);
                }
                else
                {
                    m_lblRemainTimes.color = Color.red;
                    UIHelper.SetButtonColor(m_btnExchange, Color.black);
                }
            }
            else
            {
                // Entries without the limit keep a white button even when unaffordable; the click
                // handler still blocks them.
                m_lblRemainTimes.gameObject.SetActive(false);
                m_bTimeLimit = false;
                UIHelper.SetButtonColor(m_btnExchange, Color.white);
            }
        }

        private void OnBtnExchangeClick()
        {
            // Checks run in order: first out of exchanges, then not enough souls.
            if (m_bTimeLimit && m_nRemainTimes <= 0)
            {
                GUIManager.Instance.ShowPopView("SoulExchangeTimeRunOut");
                return;
            }
            if (m_bItemLimit)
            {
                GUIManager.Instance.ShowPopView("HeroSoulNotEnough");
                return;
            }

            // Limited entries send a request for one exchange directly. Others go through
            // BuyPopView, whose static fields must be set before ShowView opens it.
            if (m_bTimeLimit)
            {
                NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendSoulExchange(m_nId, 1);
                return;
            }

            BuyPopView.eBuyType = BuyPopView.BuyType.JiangHunDuiHuan;
            // The money type is the soul type minus 8, so soul type 10 becomes MoneyType value 2.
            BuyPopView.eMoneyType = (BuyPopView.MoneyType)(soulType - 8);
            BuyPopView.costPer = _nCost;
            BuyPopView.buyItemId = m_nId;
            GUIManager.Instance.ShowView<BuyPopView>();
        }
    }


    UIButton m_btnExit;

    UIToggle m_togSoul;
    UIToggle m_togMat;

    UIScrollView m_scrollView;
    UIGrid m_gridSoul;
    UIGrid m_gridMat;
    GameObject m_objTemplate;

    /// <summary>
    /// Balances for orange, purple, blue and green hero souls, in that order, under Grid/1 to
    /// Grid/4.
    /// </summary>
    UILabel[] m_lblHeroSoul = new UILabel[4];

    UIButton m_btnDecompose;

    UIButton m_BtnHelp;
    GameObject m_HelpPanel;
    UILabel m_LblHelp;

    /// <summary>
    /// Built once in InitView and kept for the view's lifetime; UpdateData refreshes every entry in
    /// place.
    /// </summary>
    List<SpecExchangeItem> m_nExchangeList = new List<SpecExchangeItem>();

    protected override void Init()
    {
        // Entries are created here, once, rather than on each show.
        m_IsStack = true;
        m_IsAudio = true;
        m_Layer = UILayer.Default;

        WidgetInit();
        InitView();
    }

    protected override void OnShow()
    {
        // Refreshes before subscribing; the three events subscribed here are removed again in
        // OnHide.
        UpdateData();
        AddLogicEventListener(LogicEventType.ItemList_Update);
        AddLogicEventListener(LogicEventType.SoulExchange_Succeed);
        AddLogicEventListener(LogicEventType.GamePlayer_HeroSoulChange);
    }

    protected override void OnHide()
    {
        // Resets to the soul tab so the next show starts there.
        m_togSoul.value = true;
        RemoveLogicEventListener(LogicEventType.ItemList_Update);
        RemoveLogicEventListener(LogicEventType.SoulExchange_Succeed);
        RemoveLogicEventListener(LogicEventType.GamePlayer_HeroSoulChange);
    }

    public override EscapeState OnEscape()
    {
        // An open help panel consumes Escape: it is closed and Wait keeps the view open, so a
        // second Escape closes the view.
        if (m_HelpPanel.activeInHierarchy)
        {
            OnCloseHelpPanel(m_HelpPanel);
            return EscapeState.Wait;
        }
        OnBtnExitClick();
        return EscapeState.Hide;
    }

    public override void OnReceiveLogicEvent(EventPackage package)
    {
        if (package.EventType == LogicEventType.GamePlayer_HeroSoulChange)
        {
            UpdateData();
        }
        else if (package.EventType == LogicEventType.ItemList_Update)
        {
            UpdateData();
        }
        else if (package.EventType == LogicEventType.SoulExchange_Succeed)
        {
            // The payload is the shop id and the exchange count. The reward string gives template
            // id, type and per-exchange amount, so 5 per exchange times 3 exchanges pops 15. No
            // popup appears when the id has no item string.
            UpdateData();

            int wId = (int)package.EventObject[0];
            int nCount = (int)package.EventObject[1];
            string itemstr = DataManager.Instance.SoulShopDescContainer.GetSoulItem(wId);
            int itemTId = XmlHelper.GetIntValue(itemstr, 0);
            int itemType = XmlHelper.GetIntValue(itemstr, 1);
            int itemCount = XmlHelper.GetIntValue(itemstr, 2) * nCount;

            if (itemstr != string.Empty)
                RichPopManager.Instance.PopPrizeByAwardData(itemTId, itemType, itemCount);
        }
    }

    private void WidgetInit()
    {
        m_btnExit = GetChild<UIButton>("Btn_Close");
        EventDelegate.Add(m_btnExit.onClick, OnBtnExitClick);

        m_togSoul = GetChild<UIToggle>("TogGrid/Tog_Soul");
        // Both toggles share OnTog, which tells them apart by object name.
        EventDelegate.Add(m_togSoul.onChange, OnTog);

        m_togMat = GetChild<UIToggle>("TogGrid/Tog_Material");
        EventDelegate.Add(m_togMat.onChange, OnTog);

        for (int i = 0; i < m_lblHeroSoul.Length; i++)
        {
            m_lblHeroSoul[i] = GetChild<UILabel>("Grid/" + (i + 1) + "/Lbl_Cost");
        }

        m_scrollView = GetChild<UIScrollView>("UIScrollview");

        m_gridSoul = GetChild<UIGrid>("UIScrollview/Grid_Soul");
        m_gridMat = GetChild<UIGrid>("UIScrollview/Gird_Mat");
        m_objTemplate = GetChild("UIScrollview/template");

        // This button opens soul decomposition, not a shop exchange.
        m_btnDecompose = GetChild<UIButton>("Btn_Exchange");
        EventDelegate.Add(m_btnDecompose.onClick, OnBtnExchangeClick);

        m_BtnHelp = GetChild<UIButton>("Btn_RuleShow");
        EventDelegate.Add(m_BtnHelp.onClick, OnOpenHelpPanel);
        m_HelpPanel = GetChild("Pnl_RuleDesc");
        UIEventListener.Get(GetChild("Pnl_RuleDesc/Back")).onClick = OnCloseHelpPanel;
        m_LblHelp = GetChild<UILabel>("Pnl_RuleDesc/Sprite/Label");
        // Help text is set once, during init.
        m_LblHelp.text = UIHelper.GetReplaceText("ExchangeHelp");
    }

    private void InitView()
    {
        // Items whose type is 2 and whose template main type is 2 go under the soul grid; all
        // others go under the material grid.
        foreach (var item in DataManager.Instance.SoulShopDescContainer.SoulShopDescDic)
        {
            // 武将碎片/材料
            GameObject temp = CloneTemplate(m_objTemplate);
            int nType = XmlHelper.GetIntValue(item.Value.m_item, 1);
            bool bEquip = false;
            if (nType == 2)
            {
                int id = XmlHelper.GetIntValue(item.Value.m_item, 0);
                if (DataManager.Instance.ItemDescContainer.GetItemMainType(id) == 2)
                {
                    bEquip = true;
                }
            }
            if (bEquip)
            {
                temp.transform.parent = m_gridSoul.transform;
            }
            else
            {
                temp.transform.parent = m_gridMat.transform;
            }
            // The constructor activates the clone; its name is set later by UpdateData.
            SpecExchangeItem m_item = new SpecExchangeItem(temp, item.Value);
            m_nExchangeList.Add(m_item);
        }
    }

    private void UpdateData()
    {
        for (int i = 0; i < m_nExchangeList.Count; i++)
        {
            m_nExchangeList[i].UpdateData();
        }

        // Grids reposition only after all entries are renamed, so any name-based order reflects
        // the new names.
        UpdateHeroSoulNum();

        m_gridSoul.Reposition();
        m_gridMat.Reposition();
    }

    private void UpdateHeroSoulNum()
    {
        m_lblHeroSoul[0].text = GamePlayer.Instance.GetHeroSoul(ICON_TYPE.OrangeHeroSoul).ToString();
        m_lblHeroSoul[1].text = GamePlayer.Instance.GetHeroSoul(ICON_TYPE.PurpleHeroSoul).ToString();
        m_lblHeroSoul[2].text = GamePlayer.Instance.GetHeroSoul(ICON_TYPE.BlueHeroSoul).ToString();
        m_lblHeroSoul[3].text = GamePlayer.Instance.GetHeroSoul(ICON_TYPE.GreenHeroSoul).ToString();
    }

    private void OnTog()
    {
        // onChange also fires for the toggle being turned off; only the one turned on acts.
        if (!UIToggle.current.value)
            return;

        if (UIToggle.current.name == "Tog_Soul")
        {
            m_gridMat.gameObject.SetActive(false);
            m_gridSoul.gameObject.SetActive(true);
        }
        else
        {
            m_gridMat.gameObject.SetActive(true);
            m_gridSoul.gameObject.SetActive(false);
        }

        // Resets the scroll so the newly shown grid starts at its beginning.
        m_scrollView.ResetPosition();
    }

    private void OnBtnExchangeClick()
    {
        // Decomposition is requested only when the backpack holds at least one soul item.
        if (GamePlayer.Instance.GetBackpackManager().m_SoulList.Count > 0)
        {
            LogicEventDispatcher.Instance.SendLogicEventForce<ItemUseView>(LogicEventType.ItemUseView_Req, ItemUseType.SoulDecompose);
        }
        else
        {
            GUIManager.Instance.ShowPopView("NotEnableDecomposeItem");
        }
    }

    private void OnBtnExitClick()
    {
        // Closes through GUIManager; the Escape path also calls this.
        GUIManager.Instance.HideView<ExchangeView>();
    }

    private void OnOpenHelpPanel()
    {
        m_HelpPanel.gameObject.SetActive(true);
    }

    private void OnCloseHelpPanel(GameObject go)
    {
        m_HelpPanel.gameObject.SetActive(false);
    }
}
