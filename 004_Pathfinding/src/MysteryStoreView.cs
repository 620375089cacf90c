/*
 * Shows the mystery shop: a grid of rows to buy, a featured rare item, the refresh cost or free
 * refresh count, a countdown, and the player's coin and gold. OnShow either builds from the static
 * kMysteryData or requests it from the server. The MysteryStoreInit event then builds the view,
 * and refresh and purchase events rebuild or update it. Refresh and buy buttons send requests
 * through CommonNetLogic after local balance checks, with an optional gold confirmation. OnHide
 * destroys the rows, stops the countdown timer and clears kMysteryData. The nested Item class owns
 * one cloned row.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using netData;

public class MysteryStoreView : IView
{
    /// <summary>
    /// The same id selects the shop table row and goes into every store request, so lookups and
    /// requests always target one shop.
    /// </summary>
    const int shopID = 9;//神秘商店id为9，暂时写死在代码里

    /// <summary>
    /// Loaded once in Init. It supplies m_freeRefNum and m_refNeed for the refresh panel and the
    /// refresh checks.
    /// </summary>
    MysteryShopDesc _shopDesc;

    /// <summary>
    /// Shared shop state read here as refCnt, itemList, saleList and rareItem. It is static, so it
    /// outlives the view. OnHide sets it to null so the next OnShow asks the server again.
    /// </summary>
    public static MysteryData kMysteryData;

    GameObject _itemObj;
    UIGrid _gird;
    UILabel _nextTimeLabel;
    GameObject _freeRefresh;
    UILabel _freeTimes;
    GameObject _refresh;
    UILabel _refreshCost;
    UISprite _refreshMoneyType;
    UILabel _adsName;
    UILabel _adsPrice;
    UISprite _adsMoneyType;
    UISprite _adsIcon;
    UISprite _adsQuality;
    UISprite _adsQualityEffect;
    UILabel _haveIcon;
    UILabel _haveGold;
    /// <summary>
    /// True while free refreshes remain. InitBuyInfo recomputes it on every rebuild, and OnRefresh
    /// uses it to choose the free or paid path.
    /// </summary>
    bool _free;
    UIGrid _respGrid;
    /// <summary>
    /// A template label that is cloned once per successful purchase into _respGrid.
    /// </summary>
    GameObject _respLabelObj;

    #region 增加关闭窗口按钮
    GameObject _btnClose;

    #endregion

    /// <summary>
    /// Finds widgets by fixed child paths and hooks the close, refresh, recharge and featured-icon
    /// clicks. The row at Content/Grid/Item stays as the source that each Item clones.
    /// </summary>
    protected override void Init()
    {
        _itemObj = GetChild("Content/Grid/Item");
        _gird = GetChild<UIGrid>("Content/Grid");

        _btnClose = GetChild("Bk/btnCloseEx");
        UIEventListener.Get(_btnClose).onClick += CloseView;

        _nextTimeLabel = GetChild<UILabel>("Content/NextTimeTitle/NextTime");

        _freeRefresh = GetChild("Content/FreeRefresh");
        _freeTimes = GetChild<UILabel>("Content/FreeRefresh/Times");

        _refresh = GetChild("Content/Refresh");
        _refreshCost = GetChild<UILabel>("Content/Refresh/LableRefreshCost");
        _refreshMoneyType = GetChild<UISprite>("Content/Refresh/MoneyType");

        GameObject tempObj = GetChild("Content/BtnRefresh");
        UIEventListener.Get(tempObj).onClick += OnRefresh;

        tempObj = GetChild("Content/BtnRecharge");
        UIEventListener.Get(tempObj).onClick += OnRecharge;

        _adsName = GetChild<UILabel>("Content/Ads/Name");
        _adsPrice = GetChild<UILabel>("Content/Ads/PriceTitle/Label");
        _adsMoneyType = GetChild<UISprite>("Content/Ads/PriceTitle/MoneyType");
        _adsIcon = GetChild<UISprite>("Content/Ads/Icon");
        UIEventListener.Get(_adsIcon.gameObject).onClick += ShowAdsTips;

        _adsQuality = GetChild<UISprite>("Content/Ads/Icon/back");
        _adsQualityEffect = GetChild<UISprite>("Content/Ads/Icon/sprEffect");

        _haveIcon = GetChild<UILabel>("Content/HaveIcon");
        _haveGold = GetChild<UILabel>("Content/HaveGold");

        _shopDesc = DataManager.Instance.MysteryShopContainer.GetMysteryShopData(shopID);

        _respGrid = GetChild<UIGrid>("Content/RespGrid");
        _respLabelObj = GetChild("Content/RespGrid/Label");
    }

    /// <summary>
    /// The listeners are added before the data request so the MysteryStoreInit reply can reach this
    /// view. The coin and gold labels are filled immediately on both paths.
    /// </summary>
    protected override void OnShow()
    {
        AddLogicEventListener(LogicEventType.MysteryStoreRefresh);
        AddLogicEventListener(LogicEventType.MysteryStoreBuySuc);
        AddLogicEventListener(LogicEventType.MysteryStoreInit);

        if (kMysteryData != null)
        {
            InitView();
        }
        else
        {
            NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqSpecialStoreGet(shopID);
        }
        _haveIcon.text = GamePlayer.Instance.Coin.ToString();
        _haveGold.text = GamePlayer.Instance.Gold.ToString();
    }

    //要求必须重写OnEscape方法，同一个界面只允许有一个escape处理，请检查后输入正确的返回值，不然默认是静默处理
    public override EscapeState OnEscape()
    {
        // Closes through the same handler as the close button, then reports Hide to the escape
        // handling.
        CloseView(_btnClose);
        return EscapeState.Hide;
    }

    /// <summary>
    /// Builds rows and labels, then updates the countdown once so the label is filled at once.
    /// After that it repeats every 0.5 s of real time under a fixed timer name, which OnHide and
    /// OnDestroy remove.
    /// </summary>
    void InitView()
    {
        InitBuyInfo();

        MysteryStoreViewTimeRecount();
        TimerManager.Instance.AddRealTimerRepeat("MysteryStoreViewTimeRecount", 0.5f, MysteryStoreViewTimeRecount);
    }

    /// <summary>
    /// Undoes OnShow and InitView: destroys rows, stops the timer, clears the shared data and
    /// removes the three listeners.
    /// </summary>
    protected override void OnHide()
    {
        for (int i = 0; i < _shopItems.Count; i++)
        {
            _shopItems[i].Destroy();
        }
        _shopItems.Clear();

        TimerManager.Instance.Destroy("MysteryStoreViewTimeRecount");
        kMysteryData = null;

        RemoveLogicEventListener(LogicEventType.MysteryStoreRefresh);
        RemoveLogicEventListener(LogicEventType.MysteryStoreBuySuc);
        RemoveLogicEventListener(LogicEventType.MysteryStoreInit);
    }

    protected override void OnDestroy()
    {
        TimerManager.Instance.Destroy("MysteryStoreViewTimeRecount");
    }

    /// <summary>
    /// A refresh rebuilds everything from kMysteryData. A purchase only marks the matching row and
    /// adds a notice. An init event builds the view for the first time after the server reply.
    /// </summary>
    public override void OnReceiveLogicEvent(EventPackage package)
    {
        if (package.EventType == LogicEventType.MysteryStoreRefresh)
        {
            InitBuyInfo();
            _haveIcon.text = GamePlayer.Instance.Coin.ToString();
            _haveGold.text = GamePlayer.Instance.Gold.ToString();
        }
        else if (package.EventType == LogicEventType.MysteryStoreBuySuc)
        {
            // The first event object is the store entry id, compared with each row's _desc.m_id.
            // If no row matches, no notice appears, but the currency labels and the sound still
            // update.
            int index = (int)package.EventObject[0];
            for (int i = 0; i < _shopItems.Count; i++)
            {
                if (_shopItems[i]._desc.m_id == index)
                {
                    _shopItems[i].HasBuy();

                    // Each notice is a clone of the template under the same parent, given
                    // AutoDestory with fTime 4.0. The grid is repositioned so notices stack.
                    GameObject label = GameObject.Instantiate(_respLabelObj) as GameObject;
                    label.transform.parent = _respLabelObj.transform.parent;
                    label.transform.localScale = Vector3.one;
                    label.AddComponent<AutoDestory>().fTime = 4.0f;
                    label.SetActive(true);
                    _respGrid.Reposition();

                    // In m_item, field 0 is the object id and field 1 its ICON_TYPE. Only item,
                    // equipment and fashion types set the notice text; any other type keeps the
                    // template's text.
                    int objId = XmlHelper.GetIntValue(_shopItems[i]._desc.m_item, 0);
                    int type = XmlHelper.GetIntValue(_shopItems[i]._desc.m_item, 1);
                    if (type == (int)ICON_TYPE.ITEM)
                    {
                        ItemDesc itemDesc = DataManager.Instance.ItemDescContainer.GetItemData(objId);
                        label.GetComponent<UILabel>().text = UIHelper.GetReplaceText("GongXiHuoDe", UIHelper.GetColorCodeText(itemDesc.m_name, itemDesc.m_color));
                    }
                    else if (type == (int)ICON_TYPE.EQUIP)
                    {
                        EquipmentsDesc equipmentsDesc = DataManager.Instance.EquipmentsDescContainer.GetEquipmentsData(objId);
                        label.GetComponent<UILabel>().text = UIHelper.GetReplaceText("GongXiHuoDe", UIHelper.GetColorCodeText(equipmentsDesc.m_name, equipmentsDesc.m_color));
                    }
                    else if (type == (int)ICON_TYPE.FASHION)
                    {
                        FashionDesc fashionDesc = DataManager.Instance.FashionDescContainer.GetData(objId);
                        label.GetComponent<UILabel>().text = UIHelper.GetReplaceText("GongXiHuoDe", UIHelper.GetColorCodeText(fashionDesc.m_name, fashionDesc.m_color));
                    }
                }
            }
            _haveIcon.text = GamePlayer.Instance.Coin.ToString();
            _haveGold.text = GamePlayer.Instance.Gold.ToString();

            AudioManager.Instance.Play2DSound("Sound_130005");
        }
        else if (package.EventType == LogicEventType.MysteryStoreInit)
        {
            InitView();
        }
    }

    /// <summary>
    /// The live rows. InitBuyInfo rebuilds them and OnHide destroys them, while OnBuy and the
    /// purchase event search them by button or by id.
    /// </summary>
    List<Item> _shopItems = new List<Item>();
    /// <summary>
    /// Rebuilds every widget that depends on kMysteryData: recreates the rows, picks the free or
    /// paid refresh panel, fills the paid cost and fills the featured item.
    /// </summary>
    void InitBuyInfo()
    {
        for (int i = 0; i < _shopItems.Count; i++)
        {
            _shopItems[i].Destroy();
        }
        _shopItems.Clear();

        // _free is recomputed on every rebuild. Once a refresh has used up the free count, the
        // paid panel is shown.
        if (_shopDesc.m_freeRefNum == 0)
        {
            // A shop configured with zero free refreshes never offers a free one.
            _free = false;
        }
        else if (_shopDesc.m_freeRefNum <= kMysteryData.refCnt)
        {
            _free = false;
        }
        else
        {
            // For example, m_freeRefNum 3 with refCnt 1 ends here and the free panel shows 2. With
            // refCnt 3 the paid panel is used instead.
            _free = true;
        }

        if (_free)
        {
            _freeRefresh.SetActive(true);
            _refresh.SetActive(false);
            _freeTimes.text = (_shopDesc.m_freeRefNum - kMysteryData.refCnt).ToString();
        }
        else
        {
            _freeRefresh.SetActive(false);
            _refresh.SetActive(true);
            // A m_refNeed of "0" means there is no paid cost, and the cost label keeps its
            // previous text.
            if (_shopDesc.m_refNeed != "0")
            {
                int objId = XmlHelper.GetIntValue(_shopDesc.m_refNeed, 0);
                int type = XmlHelper.GetIntValue(_shopDesc.m_refNeed, 1);

                // The cost grows with refreshes used. The quadratic in refCnt is rounded,
                // multiplied by 5 and the VIP cost factor, then truncated. refCnt 0 gives
                // Round(0.95)=1, so 5 times the factor. refCnt 5 gives Round(1.564)=2, so 10
                // times. refCnt 10 gives Round(3.883)=4, so 20 times. OnRefresh repeats this
                // formula, so the shown and checked amounts agree.
                int num = (int)(Mathf.Round(0.03410f * kMysteryData.refCnt * 
                    kMysteryData.refCnt - 
                    0.0477f * kMysteryData.refCnt + 0.95f) * 
                    5f * DataManager.Instance.VipDescContainer.GetMysteryShopCost(GamePlayer.Instance.Vip));

                #region 删除物品货币消耗
                if (type == (int)ICON_TYPE.COIN)
                {
                    //暂定铜钱
                    _refreshMoneyType.spriteName = "icon_tongqian";
                    _refreshCost.text = num.ToString();
                }
                else if (type == (int)ICON_TYPE.GOLDEN)
                {
                    //元宝
                    _refreshMoneyType.spriteName = "icon_yuanbao";
                    _refreshCost.text = num.ToString();
                }
                else if (type == (int)ICON_TYPE.ITEM)
                {
                    ItemDesc consumeItem = DataManager.Instance.ItemDescContainer.GetItemData(objId);
                    int consumeItemCount = GamePlayer.Instance.GetItemManager().GetItemCount(objId);
                    // An item cost shows the item name and owned/needed in red when short and
                    // green otherwise, using colour tags. The currency icon is hidden.
                    if (consumeItemCount < num)
                    {
                        _refreshCost.text = consumeItem.m_name + " " + "[FF0000](" + consumeItemCount.ToString() + "/" + num.ToString() + ")[-]";
                    }
                    else
                    {
                        _refreshCost.text = consumeItem.m_name + " " + "[00FF00](" + consumeItemCount.ToString() + "/" + num.ToString() + ")[-]";
                    }

                    _refreshMoneyType.gameObject.SetActive(false);
                }


                #endregion



            }

        }

        // Entries with no store table row are skipped. Ids found in saleList are shown bought,
        // with the mask and no buy button.
        for (int i = 0; i < kMysteryData.itemList.Count; i++)
        {
            int index = kMysteryData.itemList[i];
            MysteryStoreDesc mysteryStoreDesc = DataManager.Instance.MysteryStoreContainer.GetMysteryStoreData(index);
            if (mysteryStoreDesc != null)
            {
                Item item = new Item(_itemObj, OnBuy);
                bool hasBuy = kMysteryData.saleList.Contains(index);
                item.Init(mysteryStoreDesc, hasBuy);
                _shopItems.Add(item);
            }
        }

        // Repositioning runs after all rows exist, since each clone starts at local position zero.
        _gird.Reposition();

        // rareItem is the featured entry. If it has no table row, the featured area keeps its
        // previous contents.
        int index2 = kMysteryData.rareItem;
        MysteryStoreDesc adsOne = DataManager.Instance.MysteryStoreContainer.GetMysteryStoreData(index2);
        if (adsOne != null)
        {
            int objId = XmlHelper.GetIntValue(adsOne.m_item, 0);
            int type = XmlHelper.GetIntValue(adsOne.m_item, 1);
            int num = XmlHelper.GetIntValue(adsOne.m_item, 2);
            // Quality stays 1 for types other than item, equipment and fashion, and those types
            // also keep the previous icon.
            int quality = 1;
            if (type == (int)ICON_TYPE.ITEM)
            {
                ItemDesc itemDesc = DataManager.Instance.ItemDescContainer.GetItemData(objId);
				
				// Soul-type items use the soul icon set instead of the item icon set.
				if (itemDesc.m_mainType == UIHelper.SOUL_MAINTYPE)
				{
					UIHelper.SetSoulIcon(_adsIcon, itemDesc.m_resCode);
				}
				else
				{
					UIHelper.SetItemIcon(_adsIcon, itemDesc.m_resCode);
				}


                quality = itemDesc.m_color;
                _adsQuality.spriteName = UIHelper.GetQualityIcon(type, objId);
                UIHelper.SetItemEffect(_adsQualityEffect, quality);
            }
            else if (type == (int)ICON_TYPE.EQUIP)
            {
                EquipmentsDesc equipmentsDesc = DataManager.Instance.EquipmentsDescContainer.GetEquipmentsData(objId);
                quality = equipmentsDesc.m_color;
                UIHelper.SetEquipIcon(_adsIcon, equipmentsDesc.m_resCode);
                _adsQuality.spriteName = UIHelper.GetQualityIcon(type, objId);
                UIHelper.SetItemEffect(_adsQualityEffect, quality);
            }
            else if (type == (int)ICON_TYPE.FASHION)
            {
                FashionDesc fashionDesc = DataManager.Instance.FashionDescContainer.GetData(objId);
                quality = fashionDesc.m_color;
                UIHelper.SetFashionIcon(_adsIcon, fashionDesc.m_resCode);
                _adsQuality.spriteName = UIHelper.GetQualityIcon(type, objId);
                UIHelper.SetItemEffect(_adsQualityEffect, quality);
            }

            _adsName.color = UIHelper.GetQualityColor(quality);
            // The quantity is appended only above one, for example "Name * 3".
            if (num == 1)
            {
                _adsName.text = adsOne.m_name;
            }
            else
            {
                _adsName.text = adsOne.m_name + " * " + num.ToString();
            }

            _adsPrice.text = CommonHelper.GetChineseNum(adsOne.m_realPrice.ToString());

            // Currency type 1 uses the icon_tongqian sprite, and every other value uses
            // icon_yuanbao.
            if (adsOne.m_currencyType == 1)
            {
                _adsMoneyType.spriteName = "icon_tongqian";
            }
            else
            {
                _adsMoneyType.spriteName = "icon_yuanbao";
            }
        }
    }

    /// <summary>
    /// Finds the row by comparing the clicked object with each row's buy button. Currency type 1 is
    /// requested directly. Other currencies first show a ConsumeGold popup with the entry id and
    /// real price when TipShowCostGold is on, and EnsureGoldBuy runs on confirm.
    /// </summary>
    void OnBuy(GameObject obj)
    {
        for (int i = 0; i < _shopItems.Count; i++)
        {
            if (_shopItems[i]._btnBuy == obj)
            {
                #region 神秘商店钻石购买要有二次确认
                if (_shopItems[i]._desc.m_currencyType != 1)
                {
                    if (VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.TipShowCostGold) == true)
                    {
                        GUIManager.Instance.ShowPopView(POP_TYPE.ConsumeGold, "BuySomething", EnsureGoldBuy, new object[] { _shopItems[i]._desc.m_id }, _shopItems[i]._desc.m_realPrice);
                    }
                    else
                    {
                        EnsureGoldBuy(_shopItems[i]._desc.m_id);
                    }

                }
                else
                {
                    EnsureGoldBuy(_shopItems[i]._desc.m_id);
                }

                #endregion
            }
        }
    }

    /// <summary>
    /// 确定钻石购买函数
    /// </summary>
    /// <param name="args"></param>
    void EnsureGoldBuy(params object[] args)
    {
        // args[0] must be the boxed int entry id, as both OnBuy paths pass it.
        int m_id = (int)args[0];
        NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqSpecialMysteryStoreBuy(shopID, m_id);
    }

    /// <summary>
    /// Runs every 0.5 s. It hides the view when the new mystery shop function is closed, missing or
    /// not open. Otherwise it shows time left until endTime once the cool-down has passed.
    /// </summary>
    void MysteryStoreViewTimeRecount()
    {
        ActFunctionManager.FunctionDetails func = GamePlayer.Instance.GetActFunctionManager().GetFunctionDeatils(ActFunctionManager.FUNCTIONTYPE.NEWMYSTERYSHOP);
        if (GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.NewMysteryShop)
            && func != null && func.isOpen)
        {
            // locTime is in seconds of real time, while coldTime and endTime are in milliseconds,
            // which is why elapsed time is multiplied by 1000.
            float timeNow = Time.realtimeSinceStartup - func.locTime;
            float time = func.coldTime - timeNow * 1000;

            if (time <= 0)
            {
                // Example: endTime 3600000, coldTime 0 and 600 s elapsed give time -600000 and
                // refreshtime 3000000. That is 0 h, 50 min and 0 s, shown as "00:50:00".
                float refreshtime = Mathf.Max(0, func.endTime - func.coldTime + time);
                int hour = (int)Mathf.Max(0, refreshtime / 3600000);
                int minute = (int)Mathf.Max(0, (refreshtime % 3600000) / 60000);
                int second = (int)Mathf.Max(0, (refreshtime % 60000) / 1000);
                _nextTimeLabel.text = String.Format("{0:00}", hour) + ":" + String.Format("{0:00}", minute) + ":" + String.Format("{0:00}", second);
                // Reaching zero hides the view. While time is still positive, the label keeps its
                // previous text.
                if (refreshtime == 0)
                {
                    //活动结束
                    Hide();
                }
            }
        }
        else
        {
            Hide();
        }
    }

    /// <summary>
    /// Follows the panel that InitBuyInfo chose through _free. A paid refresh recomputes the cost,
    /// checks the player's balance and sends ReqSpecialStoreReset only if it is enough. The view is
    /// rebuilt later by the MysteryStoreRefresh event.
    /// </summary>
    void OnRefresh(GameObject obj)
    {
        if (_free)
        {
            if (_shopDesc.m_freeRefNum - kMysteryData.refCnt >= 0)
            {
                NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqSpecialStoreReset(shopID);
            }
        }
        else if (_shopDesc.m_refNeed != "0")
        {
            int objId = XmlHelper.GetIntValue(_shopDesc.m_refNeed, 0);
            int type = XmlHelper.GetIntValue(_shopDesc.m_refNeed, 1);

            int num = (int)(Mathf.Round(0.03410f * 
                kMysteryData.refCnt * kMysteryData.refCnt - 0.0477f * 
                kMysteryData.refCnt + 0.95f) * 5f * 
                DataManager.Instance.VipDescContainer.GetMysteryShopCost(GamePlayer.Instance.Vip));

            #region 删除物品货币消耗
            if (type == (int)ICON_TYPE.COIN)
            {
                //暂定铜钱
                _refreshMoneyType.spriteName = "icon_tongqian";
                _refreshCost.text = num.ToString();

                // A coin shortfall shows a message and sends nothing.
                if (num > GamePlayer.Instance.Coin)
                {
                    GUIManager.Instance.ShowPopView("MoneyNotEnough");
                }
                else
                {
                    NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqSpecialStoreReset(shopID);
                }
            }
            else if (type == (int)ICON_TYPE.GOLDEN)
            {
                //元宝
                _refreshMoneyType.spriteName = "icon_yuanbao";
                _refreshCost.text = num.ToString();

                if (num > GamePlayer.Instance.Gold)
                {
                    // A gold shortfall offers a dialog whose confirm opens RechargeView.
                    GUIManager.Instance.ShowDialogView("NoGoldRecharge", ConfirmGoToRecharge, null, null, null, "GoAtOnce", "Back");
                }
                else
                {
                    #region 增加二次确认开关
                    // With the switch on, gold is spent only after the ConsumeGold popup is
                    // confirmed. Otherwise the reset is requested at once.
                    if (VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.TipShowCostGold) == true)
                    {
                        GUIManager.Instance.ShowPopView(POP_TYPE.ConsumeGold, "BuySomething", EnsureGoldCost, null, num);
                    }
                    else
                    {
                        EnsureGoldCost(null);
                    }

                    #endregion


                }
            }
            else if (type == (int)ICON_TYPE.ITEM)
            {
                ItemDesc consumeItem = DataManager.Instance.ItemDescContainer.GetItemData(objId);
                int consumeItemCount = GamePlayer.Instance.GetItemManager().GetItemCount(objId);
                // An item shortfall names the missing item and sends nothing.
                if (num > consumeItemCount)
                {
                    GUIManager.Instance.ShowPopView("ItemCountNoEnough", consumeItem.m_name);
                }
                else
                {
                    NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqSpecialStoreReset(shopID);
                }
            }

            #endregion
        }
        else
        {
            // No free refresh left and m_refNeed "0" means no refresh is possible.
            GUIManager.Instance.ShowPopView("HeroFreeTimeRunOut");
        }
    }

    /// <summary>
    /// 确定元宝消耗
    /// </summary>
    /// <param name="args"></param>
    void EnsureGoldCost(params object[] args)
    {
        // Ignores its arguments, so both the popup callback and the direct call with null work.
        NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqSpecialStoreReset(shopID);
    }

    private void ConfirmGoToRecharge(params object[] args)
    {
        GUIManager.Instance.ShowView<RechargeView>();
    }

    void OnRecharge(GameObject obj)
    {
        GUIManager.Instance.ShowView<RechargeView>();
    }

    void CloseView(GameObject obj)
    {
        Hide();
    }

    void ShowAdsTips(GameObject obj)
    {
        int index2 = kMysteryData.rareItem;
        MysteryStoreDesc adsOne = DataManager.Instance.MysteryStoreContainer.GetMysteryStoreData(index2);
        int objId = XmlHelper.GetIntValue(adsOne.m_item, 0);
        int type = XmlHelper.GetIntValue(adsOne.m_item, 1);


        UIHelper.ShowTipByAward(objId, (ICON_TYPE)type);
    }


    /// <summary>
    /// One cloned grid row. The constructor clones and wires it, Init fills it from a
    /// MysteryStoreDesc, HasBuy marks it sold and Destroy removes the clone. _btnBuy, _mask and
    /// _desc are public so the view can match clicks and purchases.
    /// </summary>
    class Item
    {
        GameObject _obj;
        UILabel _name;
        UILabel _num;
        UISprite _icon;
        UISprite _quality;
        UISprite _qualityEffect;
        UILabel _labelNewPrice;
        UISprite _sprNewMoneyType;
        GameObject _discount;
        UILabel _labelDiscount;

        public GameObject _mask;
        public GameObject _btnBuy;
        public MysteryStoreDesc _desc;

        public Item(GameObject obj, UIEventListener.VoidDelegate onClick)
        {
            // The clone is placed under the template's parent, reset in scale and position, and
            // activated. The template itself is not changed.
            _obj = GameObject.Instantiate(obj) as GameObject;
            _obj.transform.parent = obj.transform.parent;
            _obj.transform.localScale = Vector3.one;
            _obj.transform.localPosition = Vector3.zero;
            _obj.SetActive(true);

            _name = UIHelper.GetChild<UILabel>(_obj, "Name");
            _num = UIHelper.GetChild<UILabel>(_obj, "Num");
            _icon = UIHelper.GetChild<UISprite>(_obj, "Icon");
            UIEventListener.Get(_icon.gameObject).onClick += OnDetails;
            _quality = UIHelper.GetChild<UISprite>(_obj, "Icon/back");
            _qualityEffect = UIHelper.GetChild<UISprite>(_obj, "Icon/sprEffect");
            _labelNewPrice = UIHelper.GetChild<UILabel>(_obj, "Price/LabelPriceNum");
            _sprNewMoneyType = UIHelper.GetChild<UISprite>(_obj, "Price/MoneyType");
            _discount = UIHelper.GetChild(_obj, "Discount");
            _labelDiscount = UIHelper.GetChild<UILabel>(_obj, "Discount/LabelDiscount");
            _btnBuy = UIHelper.GetChild(_obj, "BtnBuy");
            _mask = UIHelper.GetChild(_obj, "Mask");

            // The buy click goes to the view's handler, which finds this row by this button
            // object.
            UIEventListener.Get(_btnBuy).onClick += onClick;
        }

        /// <summary>
        /// Sets name, colour, icon, quality frame, count, price, discount and bought state from
        /// m_item fields 0, 1 and 2.
        /// </summary>
        public void Init(MysteryStoreDesc item, bool hasBuy)
        {
            _desc = item;

            int objId = XmlHelper.GetIntValue(item.m_item, 0);
            int type = XmlHelper.GetIntValue(item.m_item, 1);
            int num = XmlHelper.GetIntValue(item.m_item, 2);

            _name.text = UIHelper.GetNameByTypeAndID(type, objId);
            _name.color = UIHelper.GetQualityColor(UIHelper.GetQuality(type, objId));

            int quality = 0;
            if (type == (int)ICON_TYPE.EQUIP)
            {
                EquipmentsDesc equipmentsDesc = DataManager.Instance.EquipmentsDescContainer.GetEquipmentsData(objId);
                // When equipment, item or hero data is missing, Init logs and returns early. The
                // count, price, discount and bought state are then not applied to that row.
                if (equipmentsDesc == null)
                {
                    Debuger.LogError("can not found equipt : " + objId);
                    return;
                }

                quality = equipmentsDesc.m_color;
                UIHelper.SetEquipIcon(_icon, equipmentsDesc.m_resCode);
                _quality.spriteName = UIHelper.GetQualityIcon(type, objId);
                UIHelper.SetItemEffect(_qualityEffect, quality);
            }
            else if (type == (int)ICON_TYPE.ITEM)
            {
                ItemDesc itemDesc = DataManager.Instance.ItemDescContainer.GetItemData(objId);
                if (itemDesc == null)
                {
                    Debuger.LogError(string.Format("type : {0}    tempId : {1}  is not exist!!", type, objId));
                    return;
                }
				
				#region 增加灵魂可以点击看详细
                // Soul items, and hero-soul items with the change-title subtype, use the soul icon
                // set.
                if (itemDesc.m_mainType == UIHelper.SOUL_MAINTYPE)
                {
                    UIHelper.SetSoulIcon(_icon, itemDesc.m_resCode);
                }
                else if (itemDesc.m_mainType == (int)netHelper.ItemMainTypeEnum.IMT_HEROSOULITEM && itemDesc.m_subType == (int)netHelper.ItemSubTypeEnum.IST_CHANGETITLE)
                {
                    UIHelper.SetSoulIcon(_icon, itemDesc.m_resCode);
                }
                else
                {
                    UIHelper.SetItemIcon(_icon, itemDesc.m_resCode);
                }
				#endregion
				

                quality = itemDesc.m_color;
                _quality.spriteName = UIHelper.GetQualityIcon(type, objId);
                UIHelper.SetItemEffect(_qualityEffect, quality);
            }

            #region 删除物品货币消耗
            else if (type == (int)ICON_TYPE.COIN)
            {
                UIHelper.SetItemIcon(_icon, "coin");
            }
            else if (type == (int)ICON_TYPE.GOLDEN)
            {
                UIHelper.SetItemIcon(_icon, "gold");
            }
            else if (type == (int)ICON_TYPE.EXP)
            {
                UIHelper.SetItemIcon(_icon, "exp");
            }
            else if (type == (int)ICON_TYPE.TITLE)
            {
                UIHelper.SetItemIcon(_icon, "title");
            }
            else if (type == (int)ICON_TYPE.HEAD)
            {
                UIHelper.SetItemIcon(_icon, "hero_exp");
            }
            else if (type == (int)ICON_TYPE.SOULS || type == (int)ICON_TYPE.SOULS_BLUE
                || type == (int)ICON_TYPE.SOULS_PURPLE || type == (int)ICON_TYPE.SOULS_ORANGE)
            {
                UIHelper.SetItemIcon(_icon, UIHelper.GetHeroSoulSpriteName(type));
            }
            else if (type == (int)ICON_TYPE.POWER)
            {
                UIHelper.SetItemIcon(_icon, "tili");
            }
            else if (type == (int)ICON_TYPE.MAX_POWER)
            {
                UIHelper.SetItemIcon(_icon, "maxTili");
            }
            #endregion

            else if (type == (int)ICON_TYPE.HERO)
            {
                HeroDesc hero = DataManager.Instance.HeroDesContainer.GetData(objId);
                if (hero == null)
                {
                    Debuger.LogError("hero : " + objId + " is not found~!");
                    return;
                }

                quality = hero.m_quality;
                UIHelper.SetHeadIcon(_icon, objId, false);
                _quality.spriteName = UIHelper.GetQualityIcon(type, objId);
                UIHelper.SetItemEffect(_qualityEffect, quality);
            }
            else if (type == (int)ICON_TYPE.FORCE_CONTRIBUTION)
            {
                UIHelper.SetItemIcon(_icon, "ForceContribution");
            }
            else if (type == (int)ICON_TYPE.FORCE_BUILD)
            {
                UIHelper.SetItemIcon(_icon, "ForceBuild");
            }
            else if (type == (int)ICON_TYPE.FORCE_CAPITAL)
            {
                UIHelper.SetItemIcon(_icon, "ForceCapital");
            }
            else if (type == (int)ICON_TYPE.STRENGTH_OF_FAITH)
            {
                UIHelper.SetItemIcon(_icon, "StrengthOfFaith");
            }
            else
            {
                UIHelper.SetItemIcon(_icon, "none");
            }

            // The count label appears only for quantities above one.
            if (num > 1)
            {
                _num.gameObject.SetActive(true);
                _num.text = num.ToString();
            }
            else
            {
                _num.gameObject.SetActive(false);
            }

            _labelNewPrice.text = CommonHelper.GetChineseNum(item.m_realPrice.ToString());
            _sprNewMoneyType.spriteName = item.m_currencyType == 1 ? "icon_tongqian" : "icon_yuanbao";

            if (item.m_realPrice == item.m_price)
            {
                _discount.SetActive(false);
            }
            else
            {
                // Integer math keeps one extra digit. For real 7 and price 9, 7000/9 is 777, and
                // 77.7 rounds to 78. With disNum 10 the label reads 7.8 plus the discount text;
                // otherwise it reads 22%. An m_price of 0 with a non-zero m_realPrice throws on
                // this division.
                int perInt = item.m_realPrice * 1000 / item.m_price;
                float perNum = Mathf.Round(perInt / 10f);

                float disNum = VersionDifferenceConstantManager.Instance.GetDiscountNum();
                if (disNum == 10f)
                {
                    _labelDiscount.text = (perNum / 10f).ToString() + DataManager.Instance.LanguageContainer.GetText("discount");
                }
                else
                {
                    float disPrecentNum = 100f - perNum;
                    _labelDiscount.text = disPrecentNum + "%";
                }

                _discount.SetActive(true);
            }

            // Rows already in saleList start in the sold state.
            if (hasBuy == true)
            {
                HasBuy();
            }

            if (objId == 70012 && item.m_currencyType == 1)
            {
                Debug.Log("send obj : " + _btnBuy.gameObject.name);
            }
        }

        public void HasBuy()
        {
            _btnBuy.SetActive(false);
            _mask.SetActive(true);
        }

        public void Destroy()
        {
            // DestroyImmediate removes the clone at once, so the Reposition that follows in the
            // same frame no longer counts the old rows.
            GameObject.DestroyImmediate(_obj);
        }

        #region 月卡增加点击查看tip
        /// <summary>
        /// Reads the id and type from the row's current _desc, so the tip matches the last Init.
        /// </summary>
        void OnDetails(GameObject obj)
        {
            int objId = XmlHelper.GetIntValue(_desc.m_item, 0);
            int type = XmlHelper.GetIntValue(_desc.m_item, 1);

            UIHelper.ShowTipByAward(objId, (ICON_TYPE)type);

        }

        #endregion
    }
}
