/*
 * Shows the player's VIP progress at the top and a pageable panel of per-level benefits and gift
 * awards at the bottom. ShowTopInfo picks the starting page (the current level, at least 1) and
 * the highest level m_nMaxVip, so it must run before RefreshBottomData. RefreshBottomData rebuilds
 * the page for bottomShowVip: benefit text, award icons, claim button state, page arrows and
 * "unclaimed" tips. The arrows move bottomShowVip within 1..m_nMaxVip. Claiming sends a request,
 * and the VipAwardGet event pops the cached awards and refreshes the page.
 */
using UnityEngine;
using System.Collections.Generic;


public class VipView : IView
{
    //上面            
    private UIButton m_BtnClose;
    private UIButton m_BtnRechage;

    private GameObject m_objMaxVip;
    private GameObject m_objNextVip;
    private UISprite m_SpCurrentVip;
    private UILabel m_UpVipGold;
    private UISlider m_UpSlider;

    private UILabel lblMaxTili;
    private UILabel lblMaxLove;
    private UILabel lblHanShiCnt;
    private UILabel lblMysticalCost;
    private UILabel lblDongZhuoCnt;
    private UILabel lblTiliBuyMax;
    private UILabel lblBraveCnt;
    private UILabel lblQunRuCnt;
    private UILabel lblVieBuyMax;
    private UILabel lblTrialCnt;
    private UILabel lblSoulExchange;
    private UILabel lblMoveSpeed;
    private UILabel lblMaxFatigue;
    
    //上面            

    //下面            

    private UILabel m_RuleVip;
    private UIRichGrid2 lblRuleGrid;
    private UIScrollView m_RuleScrollView;
    private UIGrid m_PrizeGrid;
    private GameObject m_PrizeTemplate;
    private List<ItemIcon> m_ItemIconList;
    private UIButton m_BtnGetPrize;
    private GameObject m_LeftPage;
    private GameObject m_RightPage;
    private GameObject m_LeftTip;
    private GameObject m_RightTip;
    private UILabel m_LblGetPrize;
    private List<UILabel> m_LblDescList;
    private GameObject m_LblDescGb;

    //下面          

    private int bottomShowVip = 0;
    /// <summary>
    /// Award strings of the last page that had a non-empty package; these are popped when
    /// VipAwardGet arrives.
    /// </summary>
    private string[] m_AwardTempList;

    /// <summary>
    /// Highest level the player can reach or view: the smaller of the table maximum and the version
    /// limit.
    /// </summary>
    private int m_nMaxVip;

    protected override void Init()
    {
        // Runs once to bind children and click handlers; the icon and label pools created at the
        // end start empty and fill lazily.
        base.Init();

        m_BtnClose = GetChild<UIButton>("btnClose");
        EventDelegate.Add(m_BtnClose.onClick, this.OnClickBtnClose);
        this.m_PrizeGrid = GetChild<UIGrid>("Sprite/bottom/right/prizeGrid");
        this.m_PrizeTemplate = GetChild("Sprite/bottom/right/template");
        this.m_BtnGetPrize = GetChild<UIButton>("Sprite/bottom/right/btnGetPrize");
        EventDelegate.Add(m_BtnGetPrize.onClick, this.OnClickGetBtn);
        this.m_BtnRechage = GetChild<UIButton>("Sprite/top/btnRecharge");
        EventDelegate.Add(m_BtnRechage.onClick, this.OnClickRecharge);
        this.m_objMaxVip = GetChild("Sprite/top/upObj/Max");
        this.m_objNextVip = GetChild("Sprite/top/upObj/Next");
        this.m_SpCurrentVip = GetChild<UISprite>("Sprite/top/upObj/vipIcon");

        this.m_RuleVip = GetChild<UILabel>("Sprite/bottom/left/Label/lblVip");
        this.m_UpVipGold = GetChild<UILabel>("Sprite/top/upObj/Next/Lbl_Title");
        this.m_UpSlider = GetChild<UISlider>("Sprite/top/Slider");
        this.m_LeftPage = GetChild("Sprite/bottom/leftPage");
        this.m_RightPage = GetChild("Sprite/bottom/rightPage");
        this.m_LeftTip = GetChild("Sprite/bottom/leftPage/Tip");
        this.m_RightTip = GetChild("Sprite/bottom/rightPage/Tip");
        this.m_LblDescGb = GetChild("Sprite/bottom/left/leftPanel/labelGrid/lblTemplate");
        this.lblRuleGrid = GetChild<UIRichGrid2>("Sprite/bottom/left/leftPanel/labelGrid");
        m_RuleScrollView = GetChild<UIScrollView>("Sprite/bottom/left/leftPanel");

        UIEventListener.Get(m_LeftPage).onClick = OnClickLeftPage;
        UIEventListener.Get(m_RightPage).onClick = OnClickRightPage;

        m_ItemIconList = new List<ItemIcon>();
        m_LblDescList = new List<UILabel>();
        m_LblGetPrize = UIHelper.GetChild<UILabel>(m_BtnGetPrize.gameObject, "Label");
    }


    public override EscapeState OnEscape()
    {
        OnClickBtnClose();
        // Escape closes the view the same way as the close button.
        return EscapeState.Hide;
    }

    protected override void OnShow()
    {
        base.OnShow();
        // Order matters: ShowTopInfo sets bottomShowVip and m_nMaxVip, and RefreshBottomData and
        // the paging logic read both.
        ShowTopInfo();
        RefreshBottomData();

        AddLogicEventListener(LogicEventType.VipAwardGet);
    }

    public override void OnReceiveLogicEvent(EventPackage package)
    {
        base.OnReceiveLogicEvent(package);

        if (package.EventType == LogicEventType.VipAwardGet)
        {
            // Pops whatever page's awards were cached last, then redraws so the claim button
            // reflects the new claimed list.
            RichPopManager.Instance.PopPrizeByAwardStrArray(m_AwardTempList);
            RefreshBottomData();
        }
    }

    /// <summary>
    /// Fills the top bar. It also resets the bottom page to the player's level, so any paging is
    /// discarded each time the view is shown.
    /// </summary>
    private void ShowTopInfo()
    {
        int currentVip = GamePlayer.Instance.Vip;
        int nextVip = currentVip + 1;

        bottomShowVip = currentVip;
        if (bottomShowVip == 0)
        {
            // There is no level-0 page, so a VIP 0 player starts on page 1.
            bottomShowVip = 1;
        }

        m_SpCurrentVip.spriteName = string.Format("V{0}", currentVip);
        // VIP 0 is drawn tinted black, and any higher level untinted.
        m_SpCurrentVip.color = currentVip == 0 ? Color.black : Color.white;

        m_nMaxVip = DataManager.Instance.VipDescContainer.m_MaxVip;
        // For example, a table maximum of 15 with a limit of 12 gives 12, so levels above 12 count
        // as maxed and cannot be paged to.
        m_nMaxVip = m_nMaxVip > VersionDifferenceConstantManager.Instance.GetVipLvLimit() ? VersionDifferenceConstantManager.Instance.GetVipLvLimit() : m_nMaxVip;

        if (currentVip < m_nMaxVip)
        {

            m_objNextVip.SetActive(true);
            m_objMaxVip.SetActive(false);

            VipDesc vipDesc = DataManager.Instance.VipDescContainer.GetData(nextVip);
            if (vipDesc == null)
            {
                // Without data for the next level, the next-level group stays active but its text
                // and slider keep their previous values.
                return;
            }
            // Shows the gold still needed and the next level. For example, at VIP 2 with 1000
            // needed for VIP 3 and 600 recharged, it passes 400 and 3.
            m_UpVipGold.text = UIHelper.GetReplaceText("VipUpNeed", vipDesc.m_needGold - GamePlayer.Instance.GoldRech, nextVip);
            // The float cast avoids integer division: 600/1000 gives 0.6 rather than 0.
            m_UpSlider.value = (float)GamePlayer.Instance.GoldRech / vipDesc.m_needGold;
        }
        else
        {
            m_objMaxVip.SetActive(true);
            m_objNextVip.SetActive(false);
        }


    }

    /// <summary>
    /// Rebuilds the bottom page for bottomShowVip. CheckRule runs first, then the award icons, the
    /// claim button, and finally the arrows and tips.
    /// </summary>
    private void RefreshBottomData()
    {
        CheckRule();

        VipDesc vipDesc = DataManager.Instance.VipDescContainer.GetData(bottomShowVip);

        string[] awardList = vipDesc.m_vipPackage;
        // With an empty package, all icons are hidden and m_AwardTempList keeps the previous
        // page's awards.
        if (awardList.Length == 0)
        {
            //全部隐藏
            for (int i = 0; i < m_ItemIconList.Count; i++)
            {
                m_ItemIconList[i].Hide();
            }
        }
        else
        {
            int num = awardList.Length;
            m_AwardTempList = awardList;
            // Pooled icons are reused before new ones are created. For example, 3 awards with 5
            // pooled icons refresh icons 0–2 and hide 3–4, while 7 awards reuse 5 and add 2.
            for (int i = 0; i < num; i++)
            {
                if (i < m_ItemIconList.Count)
                {
                    m_ItemIconList[i].RefreshIcon(awardList[i]);
                    m_ItemIconList[i].Show();
                }
                else
                {
                    GameObject go = NGUITools.AddChild(m_PrizeGrid.gameObject, m_PrizeTemplate);
                    ItemIcon item = new ItemIcon(go);
                    item.RefreshIcon(awardList[i]);
                    m_ItemIconList.Add(item);
                    item.Show();
                }
            }

            for (int i = num; i < m_ItemIconList.Count; i++)
            {
                m_ItemIconList[i].Hide();
            }

            // Re-lays out the grid after icons were shown or hidden.
            m_PrizeGrid.Reposition();
        }

        // Three states: already claimed means disabled with "HaveGottenReward"; level not yet
        // reached means disabled with "GetReward"; otherwise enabled. The claimed check comes
        // first, so a claimed level always reads as gotten.
        if (GamePlayer.Instance.VipAwardList.Contains(bottomShowVip))
        {
            m_BtnGetPrize.gameObject.SetActive(true);
            // The collider is switched off as well as the state, so a disabled-looking button
            // cannot be clicked.
            m_BtnGetPrize.collider.enabled = false;
            m_BtnGetPrize.SetState(UIButtonColor.State.Disabled, true);
            m_LblGetPrize.text = UIHelper.GetReplaceText("HaveGottenReward");
        }
        else if (GamePlayer.Instance.Vip < bottomShowVip)
        {
            m_BtnGetPrize.gameObject.SetActive(true);
            m_BtnGetPrize.collider.enabled = false;
            m_BtnGetPrize.SetState(UIButtonColor.State.Disabled, true);
            m_LblGetPrize.text = UIHelper.GetReplaceText("GetReward");
        }
        else
        {
            m_BtnGetPrize.gameObject.SetActive(true);
            m_BtnGetPrize.collider.enabled = true;
            m_BtnGetPrize.SetState(UIButtonColor.State.Normal, true);
            m_LblGetPrize.text = UIHelper.GetReplaceText("GetReward");
        }

        RefreshPageBtn();
    }

    /// <summary>
    /// Builds the benefit lines for bottomShowVip. A stat is wrapped in NGUI colour markup and
    /// moved to the top when this level is the first whose value differs from VIP 0, meaning the
    /// level below still equals the VIP 0 value. For example, with VIP 0 and VIP 2 at 100 energy
    /// and VIP 3 at 120, page 3 highlights the energy line. Each highlight is inserted at index 0,
    /// so later highlighted stats end up above earlier ones.
    /// </summary>
    private void CheckRule()
    {
        List<string> strList = new List<string>();

        m_RuleVip.text = bottomShowVip.ToString();

        VipDesc curVip = DataManager.Instance.VipDescContainer.GetData(bottomShowVip);
        VipDesc nomalVip = DataManager.Instance.VipDescContainer.GetData(0);


        int upVip = bottomShowVip - 1;
        VipDesc upVipDesc = null;
        // On page 0, upVipDesc stays null, so nothing is highlighted.
        if (bottomShowVip != 0)
        {
            upVipDesc = DataManager.Instance.VipDescContainer.GetData(upVip);
        }

        string curStr = string.Empty;
        //最大体力上限
        curStr = UIHelper.GetReplaceText("VipMaxEnergy", curVip.m_maxTili);
        if (upVipDesc != null && upVipDesc.m_maxTili == nomalVip.m_maxTili && curVip.m_maxTili != nomalVip.m_maxTili)
        {
            curStr = "[00ffff]" + curStr + "[-]";
            strList.Insert(0, curStr);
        }
        else
        {
            strList.Add(curStr);
        }
        //恋姬好感上限
        curStr = UIHelper.GetReplaceText("VipMaxLoveCnt", curVip.m_maxLove);
        if (upVipDesc != null && upVipDesc.m_maxLove == nomalVip.m_maxLove && curVip.m_maxLove != nomalVip.m_maxLove)
        {
            curStr = "[00ffff]" + curStr + "[-]";
            strList.Insert(0, curStr);
        }
        else
        {
            strList.Add(curStr);
        }
        //汉式宝库上限
        curStr = UIHelper.GetReplaceText("HanShiBaoKuCnt", curVip.m_maxHanshi);
        if (upVipDesc != null && upVipDesc.m_maxHanshi == nomalVip.m_maxHanshi && curVip.m_maxHanshi != nomalVip.m_maxHanshi)
        {
            curStr = "[00ffff]" + curStr + "[-]";
            strList.Insert(0, curStr);
        }
        else
        {
            strList.Add(curStr);
        }
        //神秘商店刷新ost
        curStr = UIHelper.GetReplaceText("MysticalCost", curVip.m_mysteryShopCost * 100);
        if (upVipDesc != null && upVipDesc.m_mysteryShopCost == nomalVip.m_mysteryShopCost && curVip.m_mysteryShopCost != nomalVip.m_mysteryShopCost)
        {
            curStr = "[00ffff]" + curStr + "[-]";
            strList.Insert(0, curStr);
        }
        else
        {
            strList.Add(curStr);
        }
        curStr = UIHelper.GetReplaceText("DongZuoCnt", curVip.m_maxDongzhuo);
        if (upVipDesc != null && upVipDesc.m_maxDongzhuo == nomalVip.m_maxDongzhuo && curVip.m_maxDongzhuo != nomalVip.m_maxDongzhuo)
        {
            curStr = "[00ffff]" + curStr + "[-]";
            strList.Insert(0, curStr);
        }
        else
        {
            strList.Add(curStr);
        }
        //体力购买次数
        curStr = UIHelper.GetReplaceText("VipMaxTiliBuyCnt", curVip.m_maxBuyTili);
        if (upVipDesc != null && upVipDesc.m_maxBuyTili == nomalVip.m_maxBuyTili && curVip.m_maxBuyTili != nomalVip.m_maxBuyTili)
        {
            curStr = "[00ffff]" + curStr + "[-]";
            strList.Insert(0, curStr);
        }
        else
        {
            strList.Add(curStr);
        }

        //勇者试炼购买次数
        curStr = UIHelper.GetReplaceText("VipBraveCnt", curVip.m_maxBraveTrial);
        if (upVipDesc != null && upVipDesc.m_maxBraveTrial == nomalVip.m_maxBraveTrial && curVip.m_maxBraveTrial != nomalVip.m_maxBraveTrial)
        {
            curStr = "[00ffff]" + curStr + "[-]";
            strList.Insert(0, curStr);
        }
        else
        {
            strList.Add(curStr);
        }

        //攻打群雄传日上限
        curStr = UIHelper.GetReplaceText("VipQunRuCnt", curVip.m_maxShezhan);
        if (upVipDesc != null && upVipDesc.m_maxShezhan == nomalVip.m_maxShezhan && curVip.m_maxShezhan != nomalVip.m_maxShezhan)
        {
            curStr = "[00ffff]" + curStr + "[-]";
            strList.Insert(0, curStr);
        }
        else
        {
            strList.Add(curStr);
        }
        //诸侯之战购买次数上限
        curStr = UIHelper.GetReplaceText("VipVieMaxButCnt", curVip.m_vieBuyCnt);
        if (upVipDesc != null && upVipDesc.m_vieBuyCnt == nomalVip.m_vieBuyCnt && curVip.m_vieBuyCnt != nomalVip.m_vieBuyCnt)
        {
            curStr = "[00ffff]" + curStr + "[-]";
            strList.Insert(0, curStr);
        }
        else
        {
            strList.Add(curStr);
        }
        //群雄武将试炼次数上限
        curStr = UIHelper.GetReplaceText("VipTrialCnt", curVip.m_maxTrial);
        if (upVipDesc != null && upVipDesc.m_maxTrial == nomalVip.m_maxTrial && curVip.m_maxTrial != nomalVip.m_maxTrial)
        {
            curStr = "[00ffff]" + curStr + "[-]";
            strList.Insert(0, curStr);
        }
        else
        {
            strList.Add(curStr);
        }
        //武魂转换上限
        curStr = UIHelper.GetReplaceText("VipSoulChangeMaxCnt", curVip.m_soulExchCnt);
        if (upVipDesc != null && upVipDesc.m_soulExchCnt == nomalVip.m_soulExchCnt && curVip.m_soulExchCnt != nomalVip.m_soulExchCnt)
        {
            curStr = "[00ffff]" + curStr + "[-]";
            strList.Insert(0, curStr);
        }
        else
        {
            strList.Add(curStr);
        }
        //玩家移动速度
        curStr = UIHelper.GetReplaceText("VipRoleMmoveSpeedPercent", curVip.m_movingSpeedPlus * 100);
        if (upVipDesc != null && upVipDesc.m_movingSpeedPlus == nomalVip.m_movingSpeedPlus && curVip.m_movingSpeedPlus != nomalVip.m_movingSpeedPlus)
        {
            curStr = "[00ffff]" + curStr + "[-]";
            strList.Insert(0, curStr);
        }
        else
        {
            strList.Add(curStr);
        }
        //体力值上限
        curStr = UIHelper.GetReplaceText("VipMaxFatigue", curVip.m_maxFatigue);
        if (upVipDesc != null && upVipDesc.m_maxFatigue == nomalVip.m_maxFatigue && curVip.m_maxFatigue != nomalVip.m_maxFatigue)
        {
            curStr = "[00ffff]" + curStr + "[-]";
            strList.Insert(0, curStr);
        }
        else
        {
            strList.Add(curStr);
        }

        string daily = string.Empty;
        // Each daily award string holds the ID at field 0, the type at 1 and the count at 2. These
        // are turned into a quality-coloured "name" + "x" + count followed by a comma.
        for (int i = 0; i < curVip.m_dayAward.Length; i++)
        {
            int itemType = XmlHelper.GetIntValue(curVip.m_dayAward[i], 1);
            int itemID = XmlHelper.GetIntValue(curVip.m_dayAward[i], 0);
            int itemCount = XmlHelper.GetIntValue(curVip.m_dayAward[i], 2);
            string str1 = UIHelper.GetQualityColorCode(UIHelper.GetNameByTypeAndID(itemType, itemID) + "x" + itemCount, (EHeroQuality)UIHelper.GetQuality(itemType, itemID));
            str1 += ",";
            daily += str1;
        }

        // Removes the trailing comma. Nothing is removed when m_dayAward is empty.
        if (daily.Length > 0)
        {
            daily = daily.Remove(daily.LastIndexOf(","));
        }
        // Always built, even when there are no daily awards, in which case an empty list is
        // passed.
        curStr = UIHelper.GetReplaceText("VipDailyGet", daily);
        // Inserted last at index 0, so the daily-award line always sits above every highlighted
        // stat.
        strList.Insert(0, curStr);

        // Reuses the label pool and clones the hidden template only for extra lines.
        for (int i = 0; i < strList.Count; i++)
        {
            if (i < m_LblDescList.Count)
            {
                m_LblDescList[i].text = strList[i];
            }
            else
            {
                UILabel clone = CloneTemplate(m_LblDescGb).GetComponent<UILabel>();
                clone.gameObject.SetActive(true);
                clone.text = strList[i];
                m_LblDescList.Add(clone);
            }
        }

        // Surplus labels are blanked rather than hidden. For example, 14 old labels with 12 lines
        // leave the last two empty.
        for (int i = strList.Count; i < m_LblDescList.Count; i++)
        {
            m_LblDescList[i].text = string.Empty;
        }

        lblRuleGrid.Reposition();
        // Resets the scroll so that a new page starts at its top.
        m_RuleScrollView.ResetPosition();
    }

    /// <summary>
    /// Page 1 shows only the right arrow and the last level shows only the left arrow. If m_nMaxVip
    /// is 1, the page-1 check wins and only the right arrow shows.
    /// </summary>
    private void RefreshPageBtn()
    {
        if (bottomShowVip == 1)
        {
            m_LeftPage.gameObject.SetActive(false);
            m_RightPage.gameObject.SetActive(true);
        }
        else if (bottomShowVip == m_nMaxVip)
        {
            m_LeftPage.gameObject.SetActive(true);
            m_RightPage.gameObject.SetActive(false);
        }
        else
        {
            m_LeftPage.gameObject.SetActive(true);
            m_RightPage.gameObject.SetActive(true);
        }

        RefreshPageTip();
    }

    /// <summary>
    /// Lights an arrow's tip when any reached but unclaimed level lies on that side. For example,
    /// at VIP 5 with levels 1 and 2 claimed and page 4 shown, level 3 lights the left tip and level
    /// 5 lights the right tip.
    /// </summary>
    private void RefreshPageTip()
    {
        bool bLeft = false;
        bool bRight = false;
        // Only levels 1..m_nMaxVip are scanned, so levels above the limit never light a tip.
        for (int i = 1; i <= m_nMaxVip; i++)
        {
            if (i < bottomShowVip)
            {
                //在左边找未领取
                if (GamePlayer.Instance.Vip >= i && !GamePlayer.Instance.VipAwardList.Contains(i))
                {
                    bLeft = true;
                }
            }
            else if (i > bottomShowVip)
            {
                //在右边找未领取
                if (GamePlayer.Instance.Vip >= i && !GamePlayer.Instance.VipAwardList.Contains(i))
                {
                    bRight = true;
                }
            }
        }

        m_LeftTip.SetActive(bLeft);
        m_RightTip.SetActive(bRight);
    }

    private void OnClickBtnClose()
    {
        Hide();
    }

    private void OnClickRecharge()
    {
        // When RechargeView is already cached on the view stack, this view is simply hidden
        // instead of opening another recharge view.
        if (GUIManager.Instance.IsCachedStackView<RechargeView>())
        {
            Hide();
        }
        else
        {
            GUIManager.Instance.ShowView<RechargeView>();
        }
        
    }

    private void OnClickGetBtn()
    {
        // Requests the award of the page on display; the result comes back through the VipAwardGet
        // event.
        NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().GetVipAward(bottomShowVip);
    }

    private void OnClickLeftPage(GameObject go)
    {
        // Paging clamps at 1 and at m_nMaxVip but always redraws.
        if (bottomShowVip > 1)
        {
            bottomShowVip--;
        }
        RefreshBottomData();
    }

    private void OnClickRightPage(GameObject go)
    {
        if (bottomShowVip < m_nMaxVip)
        {
            bottomShowVip++;
        }
        RefreshBottomData();
    }
}
