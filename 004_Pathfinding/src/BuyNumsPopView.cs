/*
 * A pop-up that lets the player choose how many extra uses or items to buy, shows the price and
 * the player's balance in one or two currencies, and sends the purchase request. Callers fill the
 * static fields and call SetBuyType before the view opens. OnShow then reads those fields, picks a
 * starting count and registers for server result events, which OnHide unregisters. Every Add, Sub
 * or Max click goes through BuyNumsChange into SetBuyNum, which redraws labels and button tints
 * and recomputes the cached costs. Buy compares balances with those costs for most kinds and sends
 * a request; result events either refresh the remaining count or close the view.
 */
using System.Linq;
using UnityEngine;
using static CommonDefine;

public class BuyNumsPopView : IView
{
    /// <summary>
    /// The currency a row is priced in. Non on the second currency means the second cost and
    /// balance rows are hidden.
    /// </summary>
    public enum BuyMoneyType
    {
        Non,
        Coin,
        Gold,
        ForceContribution,
        Reputation,
    }

    /// <summary>
    /// The purchase kind. It selects the cost formula in SetBuyNum, the request sent by Buy and the
    /// server event that OnReceiveLogicEvent reacts to.
    /// </summary>
    public enum BuyNumsType
    {
        Mobai,
        YaoQianshu,
        JJC,
        Tili,
        QiangDuo,
        Force,
        JJCEx,
    }

    /// <summary>
    /// Configuration written by the caller before the view is shown. Because these fields are
    /// static, values stay from one showing to the next unless the caller overwrites them.
    /// </summary>
    public static BuyNumsType eBuyType;
    public static int BuyItemId;
    public static int BuyItemCost;
    /// <summary>
    /// BuyTimesMax minus AlreadyBuyTimes is the remaining count used for every clamp, tint and
    /// colour below; the Max button treats a BuyTimesMax of -1 as a special case.
    /// </summary>
    public static int BuyTimesMax;
    public static int AlreadyBuyTimes;
    public static int UnitCost;
    /// <summary>
    /// Any nonzero value shows the remaining-count title; zero hides it.
    /// </summary>
    public static int UnLimit;
    public static BuyMoneyType MoneyType;
    /// <summary>
    /// Only the one-argument SetBuyType resets this to Non, so a stale second currency stays if
    /// callers set MoneyType directly.
    /// </summary>
    public static BuyMoneyType MoneyType2 = BuyMoneyType.Non;
    private UISprite _spriteAdd;
    private UISprite _spriteSub;
    private UILabel _labelTimes;
    private UILabel _labelSurplusNum;
    private UILabel _labelCost;
    private UILabel _lbbelCostHead;
    private UISprite _costMoneyType;
    private UILabel _labelHave;
    private UISprite _haveMoneyType;
    private UILabel _labelCost2;
    private UILabel _lbbelCostHead2;
    private UISprite _costMoneyType2;
    private UILabel _labelHave2;
    private UISprite _haveMoneyType2;

    private UIRichGrid2 m_RGHave;
    private UIRichGrid2 m_RGCost;
    private UIRichGrid2 m_RGHave2;
    private UIRichGrid2 m_RGCost2;

    private GameObject m_SurplusNum;

    /// <summary>
    /// The count the player has selected; OnShow resets it to 1, or to 0 when nothing is left to
    /// buy.
    /// </summary>
    private int _currentNum = 1;

    /// <summary>
    /// Filled by SetBuyNum and read by Buy, so a price check always uses the count last drawn on
    /// screen; _cost2 is only recomputed for JJCEx.
    /// </summary>
    private int _cost;
    private int _cost2;

    protected override void Init()
    {
        m_Layer = UILayer.Layer3;
        m_IsStack = false;

        GameObject go = GetChild("btnClose");
        UIEventListener.Get(go).onClick += CloseView;

        // Add, Sub and Max share one handler that tells them apart by GameObject name, so these
        // node names must stay "Add", "Sub" and "Max".
        GameObject goAdd = GetChild("CountNums/Add");
        UIEventListener.Get(goAdd).onClick += BuyNumsChange;
        _spriteAdd = GetChild<UISprite>("CountNums/Add");

        GameObject goSub = GetChild("CountNums/Sub");
        UIEventListener.Get(goSub).onClick += BuyNumsChange;
        _spriteSub = GetChild<UISprite>("CountNums/Sub");
        _labelTimes = GetChild<UILabel>("CountNums/LabelCountNums");

        GameObject goSub2 = GetChild("CountNums/Max");
        UIEventListener.Get(goSub2).onClick += BuyNumsChange;
        _labelSurplusNum = GetChild<UILabel>("SurplusNumTitle/SurplusNum");
        m_SurplusNum = GetChild("SurplusNumTitle");
        _labelCost = GetChild<UILabel>("Cost/LabelCost");
        _costMoneyType = GetChild<UISprite>("Cost/MoneyType");
        _labelHave = GetChild<UILabel>("Have/LabelHave");
        _haveMoneyType = GetChild<UISprite>("Have/MoneyType");

        // Layout grids that are repositioned after each label change, so that the currency icons
        // follow the new text width.
        m_RGHave = GetChild<UIRichGrid2>("Have");
        m_RGCost = GetChild<UIRichGrid2>("Cost");

        _lbbelCostHead = GetChild<UILabel>("Cost/Label");
        _lbbelCostHead2 = GetChild<UILabel>("Cost2/Label");
        _labelCost2 = GetChild<UILabel>("Cost2/LabelCost");
        _costMoneyType2 = GetChild<UISprite>("Cost2/MoneyType");
        _labelHave2 = GetChild<UILabel>("Have2/LabelHave");
        _haveMoneyType2 = GetChild<UISprite>("Have2/MoneyType");
        m_RGHave2 = GetChild<UIRichGrid2>("Have2");
        m_RGCost2 = GetChild<UIRichGrid2>("Cost2");

        GameObject goBuy = GetChild("btnBuy");
        UIEventListener.Get(goBuy).onClick += Buy;
    }

    protected override void OnShow()
    {
        // Each listener added here has a matching removal in OnHide; an unpaired add would keep
        // delivering events to a hidden view.
        AddLogicEventListener(LogicEventType.WorshipBuySuc_Req);
        AddLogicEventListener(LogicEventType.MoneyTree_BuyCntReceive);
        AddLogicEventListener(LogicEventType.Pvp_FightTimeChange);
        AddLogicEventListener(LogicEventType.Snatch_FightTimeChange);
        AddLogicEventListener(LogicEventType.Force_ExchangeItem);
        AddLogicEventListener(LogicEventType.Pvp_ChangeItemBack);

        if (UnLimit == 0)
        {
            m_SurplusNum.SetActive(false);
        }
        else
        {
            m_SurplusNum.SetActive(true);
        }

        // For example, BuyTimesMax 5 and AlreadyBuyTimes 5 leave 0 remaining, so the count starts
        // at 0 with a red label; with 2 bought it starts at 1 with a green one.
        if (BuyTimesMax - AlreadyBuyTimes == 0)
        {
            _currentNum = 0;
            _labelSurplusNum.color = Color.red;
        }
        else
        {
            _currentNum = 1;
            _labelSurplusNum.color = Color.green;
        }

        // This only sets the header caption; the balance text itself is filled in by SetBuyNum.
        if (MoneyType == BuyMoneyType.Coin)
        {
            _lbbelCostHead.text = UIHelper.GetReplaceText("Money") + ":";
        }
        else if (MoneyType == BuyMoneyType.Gold)
        {
            _lbbelCostHead.text = UIHelper.GetReplaceText("Gold") + ":";
        }
        else if (MoneyType == BuyMoneyType.ForceContribution)
        {
            _lbbelCostHead.text = UIHelper.GetReplaceText("ForceContribution") + ":";
        }
        else if (MoneyType == BuyMoneyType.Reputation)
        {
            _lbbelCostHead.text = UIHelper.GetReplaceText("Reputation") + ":";
        }

        // The second cost and balance rows are visible only when a second currency has been set.
        m_RGHave2.gameObject.SetActive(MoneyType2 != BuyMoneyType.Non);
        m_RGCost2.gameObject.SetActive(MoneyType2 != BuyMoneyType.Non);
        if (MoneyType2 != BuyMoneyType.Non)
        {
            if (MoneyType2 == BuyMoneyType.Coin)
            {
                _lbbelCostHead2.text = UIHelper.GetReplaceText("Money") + ":";
            }
            else if (MoneyType2 == BuyMoneyType.Gold)
            {
                _lbbelCostHead2.text = UIHelper.GetReplaceText("Gold") + ":";
            }
            else if (MoneyType2 == BuyMoneyType.ForceContribution)
            {
                _lbbelCostHead2.text = UIHelper.GetReplaceText("ForceContribution") + ":";
            }
            else if (MoneyType2 == BuyMoneyType.Reputation)
            {
                _lbbelCostHead2.text = UIHelper.GetReplaceText("Reputation") + ":";
            }
        }

        // This is the first draw, so _cost is valid before the player can press Buy.
        SetBuyNum(_currentNum);
    }

    public override EscapeState OnEscape()
    {
        Hide();

        return EscapeState.Hide;
    }

    /// <summary>
    /// Single-currency setup; clearing MoneyType2 hides the second rows on the next OnShow.
    /// </summary>
    public static void SetBuyType(BuyMoneyType type)
    {
        MoneyType = type;
        MoneyType2 = BuyMoneyType.Non;
    }

    public static void SetBuyType(BuyMoneyType type1, BuyMoneyType type2)
    {
        MoneyType = type1;
        MoneyType2 = type2;
    }

    protected override void OnHide()
    {
        RemoveLogicEventListener(LogicEventType.WorshipBuySuc_Req);
        RemoveLogicEventListener(LogicEventType.MoneyTree_BuyCntReceive);
        RemoveLogicEventListener(LogicEventType.Pvp_FightTimeChange);
        RemoveLogicEventListener(LogicEventType.Snatch_FightTimeChange);
        RemoveLogicEventListener(LogicEventType.Force_ExchangeItem);
        RemoveLogicEventListener(LogicEventType.Pvp_ChangeItemBack);
    }

    protected override void OnDestroy()
    {

    }

    /// <summary>
    /// The first four events report a completed purchase. Each acts only when it matches eBuyType,
    /// re-reads the bought count from the player data, clamps the selection and redraws. The two
    /// exchange events close the view.
    /// </summary>
    public override void OnReceiveLogicEvent(EventPackage package)
    {
        if (package.EventType == LogicEventType.WorshipBuySuc_Req)
        {
            if (eBuyType == BuyNumsType.Mobai)
            {
                AlreadyBuyTimes = GamePlayer.Instance.m_nMoBaiBuyNum;

                // The selection is kept within what is still buyable. For example, with max 10, 8
                // now bought and 3 selected, the count drops to 2; once everything is bought it
                // drops to 0.
                _currentNum = Mathf.Min(_currentNum, (BuyTimesMax - AlreadyBuyTimes));

                SetBuyNum(_currentNum);

                GUIManager.Instance.ShowFloatView("PurchangeSucceed");
            }
        }
        else if (package.EventType == LogicEventType.MoneyTree_BuyCntReceive)
        {
            if (eBuyType == BuyNumsType.YaoQianshu)
            {
                AlreadyBuyTimes = GamePlayer.Instance.BuyMoneyTime;

                _currentNum = Mathf.Min(_currentNum, (BuyTimesMax - AlreadyBuyTimes));

                SetBuyNum(_currentNum);

                GUIManager.Instance.ShowFloatView("PurchangeSucceed");
            }
        }
        else if (package.EventType == LogicEventType.Pvp_FightTimeChange)
        {
            if (eBuyType == BuyNumsType.JJC)
            {
                AlreadyBuyTimes = GamePlayer.Instance.GetPvpManager().selfPvpData.vieBuyCount;

                _currentNum = Mathf.Min(_currentNum, (BuyTimesMax - AlreadyBuyTimes));

                SetBuyNum(_currentNum);

                GUIManager.Instance.ShowFloatView("PurchangeSucceed");
            }
        }
        else if (package.EventType == LogicEventType.Snatch_FightTimeChange)
        {
            if (eBuyType == BuyNumsType.QiangDuo)
            {
                AlreadyBuyTimes = GamePlayer.Instance.GetSnatchManager().BuyTimes;

                _currentNum = Mathf.Min(_currentNum, (BuyTimesMax - AlreadyBuyTimes));

                SetBuyNum(_currentNum);

                GUIManager.Instance.ShowFloatView("PurchangeSucceed");
            }
        }
        else if (package.EventType == LogicEventType.Force_ExchangeItem)
        {
            // A finished contribution exchange or arena shop exchange ends the interaction, so the
            // view closes instead of redrawing.
            Hide();
        }
        else if (package.EventType == LogicEventType.Pvp_ChangeItemBack)
        {
            Hide();
        }
    }
    

    /// <summary>
    /// Redraws everything for a count of num and caches the matching prices in _cost and _cost2. It
    /// is called from OnShow, from every button change and from each purchase result.
    /// </summary>
    private void SetBuyNum(int num)
    {
        _labelSurplusNum.text = (BuyTimesMax - AlreadyBuyTimes).ToString();

        if (BuyTimesMax - AlreadyBuyTimes == 0)
        {
            _labelSurplusNum.color = Color.red;
        }
        else
        {
            _labelSurplusNum.color = Color.green;
        }

        _labelTimes.text = num.ToString();

        // Black tints make a button look disabled; this is only a tint, and BuyNumsChange still
        // clamps the count. With 0 selected or exactly 1 remaining, both buttons are black.
        if (num == 0 || BuyTimesMax - AlreadyBuyTimes == 1)
        {
            _spriteAdd.color = Color.black;
            _spriteSub.color = Color.black;
        }
        else
        {
            // Add turns black at the cap, and Sub turns black at 1, which is the lowest value Sub
            // allows.
            if (num == BuyTimesMax - AlreadyBuyTimes)
            {
                _spriteAdd.color = Color.black;
            }
            else
            {
                _spriteAdd.color = Color.white;
            }

            if (num > 1)
            {
                _spriteSub.color = Color.white;
            }
            else
            {
                _spriteSub.color = Color.black;
            }
        }

        // The balance label is only written for the four real currencies; with Non it keeps its
        // previous text. The currency name is also reused for the JJCEx cost labels.
        string moneyType = string.Empty;
        if (MoneyType == BuyMoneyType.Coin)
        {
            moneyType = UIHelper.GetReplaceText("Money");
            _labelHave.text = GamePlayer.Instance.Coin + moneyType;
        }
        else if (MoneyType == BuyMoneyType.Gold)
        {
            moneyType = UIHelper.GetReplaceText("Gold");
            _labelHave.text = GamePlayer.Instance.Gold + moneyType;
        }
        else if (MoneyType == BuyMoneyType.ForceContribution)
        {
            moneyType = UIHelper.GetReplaceText("ForceContribution");
            _labelHave.text = GamePlayer.Instance.GetForceManager().CurForceContribution + moneyType;
        }
        else if (MoneyType == BuyMoneyType.Reputation)
        {
            moneyType = UIHelper.GetReplaceText("Reputation");
            _labelHave.text = GamePlayer.Instance.Reputation + moneyType;
        }

        string moneyType2 = string.Empty;
        if (MoneyType2 != BuyMoneyType.Non)
        {
            if (MoneyType2 == BuyMoneyType.Coin)
            {
                moneyType2 = UIHelper.GetReplaceText("Money");
                _labelHave2.text = GamePlayer.Instance.Coin + moneyType2;
            }
            else if (MoneyType2 == BuyMoneyType.Gold)
            {
                moneyType2 = UIHelper.GetReplaceText("Gold");
                _labelHave2.text = GamePlayer.Instance.Gold + moneyType2;
            }
            else if (MoneyType2 == BuyMoneyType.ForceContribution)
            {
                moneyType2 = UIHelper.GetReplaceText("ForceContribution");
                _labelHave2.text = GamePlayer.Instance.GetForceManager().CurForceContribution + moneyType2;
            }
            else if (MoneyType2 == BuyMoneyType.Reputation)
            {
                moneyType2 = UIHelper.GetReplaceText("Reputation");
                _labelHave2.text = GamePlayer.Instance.Reputation + moneyType2;
            }
        }

        if (eBuyType == BuyNumsType.Mobai)
        {
            // The k-th purchase costs 2k times the base price, and this is the sum over the
            // selected purchases. For example, with 2 already bought and 3 selected: (5·6 − 2·3) =
            // 24 = 2·(3+4+5), then multiplied by m_Mobai.
            _cost = PurchaseParaDefine.m_Mobai * ((AlreadyBuyTimes + num) * (AlreadyBuyTimes + num + 1) - AlreadyBuyTimes * (AlreadyBuyTimes + 1));
        }
        else if (eBuyType == BuyNumsType.YaoQianshu)
        {
            // These kinds cost the same per purchase, so the price is linear in the count.
            _cost = VersionDifferenceConstantManager.Instance.GetMoneyTreeCost() * num;
        }
        else if (eBuyType == BuyNumsType.JJC)
        {
            _cost = VersionDifferenceConstantManager.Instance.GetPvpBuyTimeCost() * num;
        }
        else if (eBuyType == BuyNumsType.Tili)
        {
            // The stamina price is one flat amount that does not depend on num.
            _cost = VersionDifferenceConstantManager.Instance.GetTiliBuyCost();
        }
        else if (eBuyType == BuyNumsType.QiangDuo)
        {
            // The same rising triangular formula as Mobai, using the snatch base price.
            _cost = VersionDifferenceConstantManager.Instance.GetSnatchBuyTimeCost() * ((AlreadyBuyTimes + num) * (AlreadyBuyTimes + num + 1) - AlreadyBuyTimes * (AlreadyBuyTimes + 1));
        }
        else if (eBuyType == BuyNumsType.Force)
        {
            _cost = BuyItemCost * num;
        }
        else if (eBuyType == BuyNumsType.JJCEx)
        {
            // Arena shop items are priced in two currencies: UnitCost per item in the first and
            // BuyItemCost per item in the second.
            _cost = UnitCost * num;
            _cost2 = BuyItemCost * num;
        }

        // Only JJCEx appends currency names to the cost text; other kinds show the bare number
        // next to the currency icon.
        if (eBuyType == BuyNumsType.JJCEx)
        {
            _labelCost.text = (_cost) + moneyType;
            _labelCost2.text = (_cost2) + moneyType2;
        }
        else
        {
            _labelCost.text = _cost.ToString();
        }

        // All four grids are repositioned, including hidden ones, because any label width may have
        // changed.
        m_RGHave.Reposition();
        m_RGCost.Reposition();
        m_RGHave2.Reposition();
        m_RGCost2.Reposition();
    }

    private void CloseView(GameObject obj)
    {
        Hide();
    }

    /// <summary>
    /// Does nothing when nothing remains to buy; otherwise it updates the count from the button
    /// name and redraws.
    /// </summary>
    private void BuyNumsChange(GameObject obj)
    {
        if (BuyTimesMax - AlreadyBuyTimes > 0)
        {
            if (obj.name == "Add")
            {
                _currentNum++;
                // For example, with 3 remaining and 3 selected, Add gives 4, which is clamped back
                // to 3.
                _currentNum = Mathf.Max(0, Mathf.Min(_currentNum, (BuyTimesMax - AlreadyBuyTimes)));
            }
            else if (obj.name == "Sub")
            {
                _currentNum--;
                // Sub never goes below 1, so a count of 0 can only come from OnShow or a purchase
                // result.
                _currentNum = Mathf.Max(1, _currentNum);
            }
            else if (obj.name == "Max")
            {
                if (BuyTimesMax == -1)
                {
                    // When BuyTimesMax is -1, Max picks as many units as the player's Reputation
                    // covers. For example, 250 Reputation at a UnitCost of 100 gives 2.
                    _currentNum = Mathf.FloorToInt(GamePlayer.Instance.Reputation / UnitCost);
                }
                else
                {
                    _currentNum = Mathf.Max(0, BuyTimesMax - AlreadyBuyTimes);
                }
            }

            SetBuyNum(_currentNum);
        }
    }

    /// <summary>
    /// Sends the gold purchase request for the kinds whose gold spend can be confirmed. It is
    /// called either directly or as the confirm callback of the ConsumeGold pop-up, and it reads
    /// _currentNum at that moment.
    /// </summary>
    private void EnsureGoldSpend(params object[] args)
    {
        if (eBuyType == BuyNumsType.YaoQianshu)
        {
            NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().SendBuyMoneyCnt(_currentNum);
        }
        else if (eBuyType == BuyNumsType.JJC)
        {
            NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqCommonInt("buyVieCount", _currentNum);
        }
        else if (eBuyType == BuyNumsType.QiangDuo)
        {
            GamePlayer.Instance.GetSnatchManager().BuyFightTime(_currentNum);
        }
    }

    /// <summary>
    /// Validates and sends the purchase for the current count. The view stays open until a result
    /// event arrives, except where that event closes it.
    /// </summary>
    private void Buy(GameObject obj)
    {
        if (_currentNum > 0)
        {
            if (eBuyType == BuyNumsType.Mobai)
            {
                // Worship purchases are sent without a local gold check; the result returns
                // through WorshipBuySuc_Req.
                NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqBuyWorshipCnt(_currentNum);
            }
            else if (eBuyType == BuyNumsType.YaoQianshu)
            {
                // The gold check uses the cached _cost from the last SetBuyNum call.
                if (GamePlayer.Instance.Gold >= _cost)
                {
                    if (VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.TipShowCostGold))
                    {
                        // When the cost tip is enabled, the player confirms the gold amount first,
                        // and the request is sent only from the pop-up's callback.
                        GUIManager.Instance.ShowPopView(POP_TYPE.ConsumeGold, "BuySomething", new CommonObjectDelegate(EnsureGoldSpend), null, new object[] { _cost });
                    }
                    else
                    {
                        EnsureGoldSpend();
                    }
                }
                else
                {
                    // Not enough gold: the dialog offers a move to the recharge view through
                    // ConfirmGoToRecharge.
                    GUIManager.Instance.ShowDialogView("NoGoldRecharge", ConfirmGoToRecharge, null, null, null, "GoAtOnce", "Back");
                }
            }
            else if (eBuyType == BuyNumsType.JJC)
            {
                if (GamePlayer.Instance.Gold >= _cost)
                {
                    if (VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.TipShowCostGold))
                    {
                        GUIManager.Instance.ShowPopView(POP_TYPE.ConsumeGold, "BuySomething", new CommonObjectDelegate(EnsureGoldSpend), null, new object[] { _cost });
                    }
                    else
                    {
                        EnsureGoldSpend();
                    }
                }
                else
                {
                    GUIManager.Instance.ShowDialogView("NoGoldRecharge", ConfirmGoToRecharge, null, null, null, "GoAtOnce", "Back");
                }
            }
            else if (eBuyType == BuyNumsType.Tili)
            {
            }
            else if (eBuyType == BuyNumsType.QiangDuo)
            {
                if (GamePlayer.Instance.Gold >= _cost)
                {
                    if (VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.TipShowCostGold))
                    {
                        GUIManager.Instance.ShowPopView(POP_TYPE.ConsumeGold, "BuySomething", new CommonObjectDelegate(EnsureGoldSpend), null, new object[] { _cost });
                    }
                    else
                    {
                        EnsureGoldSpend();
                    }
                }
                else
                {
                    GUIManager.Instance.ShowDialogView("NoGoldRecharge", ConfirmGoToRecharge, null, null, null, "GoAtOnce", "Back");
                }
            }
            else if (eBuyType == BuyNumsType.Force)
            {
                // If the exchange succeeds, the Force_ExchangeItem event closes this view.
                if (GamePlayer.Instance.GetForceManager().CurForceContribution >= _cost)
                {
                    GamePlayer.Instance.GetForceManager().SendExchangeItem(BuyItemId, _currentNum);
                }
                else
                {
                    GUIManager.Instance.ShowPopView("ForceContributionNotEnough");
                }
            }
            else if (eBuyType == BuyNumsType.JJCEx)
            {
                VieShopDesc vd = DataManager.Instance.VieShopDescContainer.GetData(BuyItemId);
                // A group number above the item's m_rankGroup means the player's arena rank is too
                // low for this item.
                if (GamePlayer.Instance.GetPvpManager().selfPvpData.group > vd.m_rankGroup)
                {
                    GUIManager.Instance.ShowPopView("NotEnoughRank");
                    return;
                }

                // The checks run in order and stop at the first failure: rank, then Reputation
                // against _cost, then Coin against _cost2, then Coin against the item's own coin
                // price.
                if (GamePlayer.Instance.Reputation < _cost)
                {
                    GUIManager.Instance.ShowPopView("NotEnoughReputation");
                    return;
                }

                if (GamePlayer.Instance.Coin < _cost2)
                {
                    GUIManager.Instance.ShowPopView("NoEnoughCoin");
                    return;
                }

                if (GamePlayer.Instance.Coin < vd.m_coin * _currentNum)
                {
                    GUIManager.Instance.ShowPopView("NoEnoughCoin");
                    return;
                }

                // If the exchange succeeds, the Pvp_ChangeItemBack event closes this view.
                GamePlayer.Instance.GetPvpManager().ReqChangeItem(BuyItemId, _currentNum);
            }
        }
        else
        {
            // A count of 0 means everything has been bought, so the view reports that the
            // purchases are sold out.
            GUIManager.Instance.ShowPopView("BuyOut");
        }
    }

    /// <summary>
    /// Closes this pop-up before opening the recharge view, so the two views are not shown
    /// together.
    /// </summary>
    private void ConfirmGoToRecharge(params object[] args)
    {
        Hide();
        GUIManager.Instance.ShowView<RechargeView>();
    }
}
