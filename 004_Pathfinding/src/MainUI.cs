/*
 * Drives the main-screen HUD. It binds NGUI widgets by hierarchy path and shows player resources,
 * the main task guide, red-dot tips, timed activity buttons and a gift-bag shortcut. Button clicks
 * go to other views or to network requests. Logic events arrive through OnReceiveLogicEvent: a few
 * are subscribed once in Init, the rest in AddEventListener on each show. While the view is
 * visible, a repeating half-second timer refreshes the activity countdowns. When a function
 * unlocks, a chain of real-time timers flies a clone of its button into place before the unlock is
 * requested, and a nested class drives the panel showing another player's info.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using netData;

/// <summary>
/// Most methods use the widget fields found in Init and InitButton without null checks, so every
/// path string passed to GetChild must match the prefab hierarchy.
/// </summary>
public class MainUI : SingleView
{
    /// <summary>
    /// Talk id passed to the task manager's StartTalk when the mystery shop icon is clicked and its
    /// version flag is on.
    /// </summary>
    private const int newMysteryShopTalkId = 2060013;
    private UISprite SpriteNpcGuide;
    private UISprite SpriteBattleGuide;
    private UILabel m_LabTaskName;
    private UISpriteAnimationEx m_EffectTask;
    private GameObject m_PathFindTip;

    /// <summary>
    /// Backpack items whose description has main type 10 and sub type 1 or 2. IsGetGiftBag rebuilds
    /// this list, and OnClickGiftBag consumes it one entry at a time from the front.
    /// </summary>
    private List<Item> m_GiftBagList = new List<Item>();
    private UIGrid topGrid;
    private UIGrid topSecondGrid;
    private UIButton btnDaily;
    private UIButton btnRelogin;
    private UIButton btnMoneyTree;
    private UIButton btnJingJi;
    private UIButton btnFightWorld;
    private UILabel lblLv;
    private UIButton btnWorldBoss;
    private UILabel labWorldBossTime;
    private UIButton btnOpActivity;
    private UIButton btnChiBi;
    private UILabel labChiBiTime;
    private UIButton btnFirstRecharge;
    private GameObject m_objFirstRechargeTip;
    private UIButton m_BtnFd;
    private UIGrid rightGrid;
    private UIButton btnSetup;
    private UIButton btnFriend;
    private UIButton btnRank;
    private UIButton btnEmail;
    private GameObject objBeautyNoticeBegin;
    private GameObject objBeautyNoticeNormal;
    private GameObject objBeautyNoticeEnd;
    private GameObject objShenQiNoticeBegin;
    private GameObject objShenQiNoticeNormal;
    private GameObject objShenQiNoticeEnd;
    private GameObject objShoufuBegin;
    private GameObject objShoufuNormal;
    private GameObject objShoufuEnd;
    private GameObject m_objGiftBag;
    private GameObject m_ObjGiftItemIcon;
    /// <summary>
    /// Stays true until RefreshData first shows a gift item. While it is true, each OnShow rescans
    /// the backpack for gift items.
    /// </summary>
    private bool m_IsFirst = true;
    /// <summary>
    /// Description of the item currently being tested in IsGetGiftBag's filter loop.
    /// </summary>
    private ItemDesc backItem;
    /// <summary>
    /// Gift item shown in the gift bag slot, always the head of m_GiftBagList. RefreshData sets it
    /// and OnClickGiftBag uses it.
    /// </summary>
    private Item item;
   
    private GameObject objMysteryShop;
    private UILabel labMysteryShopTime;
    private GameObject objZhanJiNoticeBegin;
    private GameObject objZhanJiNoticeNormal;
    private LingWuZhanJi lingWuZhanJi;
    private GameObject objHintFly;
    private GameObject objHintMail;
    private GameObject objHintZuZhan;
    private GameObject objHintSocial;
    private GameObject objHintForce;
    private UIButton btnChat;

    private UIGrid bottomGrid;
    private UIButton btnArrow;
    private UIButton btnHero;
    private UIButton btnBag;
    private UIButton btnZhenXing;
    private UIButton btnZhaoMu;
    private UIButton btnRongLian;
    private UIButton btnRoyalWorld;
    private UIButton btnForce;
    private UIButton btnShop;
    private UIButton btnRecharge;
    private UIButton btnBeauty;

    private UIGrid bottemLeftGrid;
    private UILabel lblMoney;
    private UILabel lblGold;
    private UILabel lblFightNumber;
    private UILabel lblTili;
    private UISprite sprVip;
    private UISprite iconTili;
    private UISprite iconHead;
    private UISprite iconHeadTitle;

    /// <summary>
    /// True while the bottom and right grids are expanded. TweenBottom flips it, and RespositionNow
    /// and RefreshBottom only touch those two grids while it is true.
    /// </summary>
    private bool isBottomOut = true;
    /// <summary>
    /// Cleared by the first click on the beauty button. After that OnShow no longer calls
    /// ShowBeautyTips, though item and hero events still do.
    /// </summary>
    private bool m_BeautyTips = true;
    private UIPlayTween bottomTween;
    private UIPlayTween rightTween;

    private GameObject m_objChatTip_Normal;
    private UIGrid m_gridChatTip;
    private GameObject m_objChatTip_Force;
    private GameObject m_objChatTip_FB;
    private GameObject m_objChatTip_Private;

    /// <summary>
    /// Number of position tweens on each grid. ResetBtnArrow decrements both on every tween finish
    /// and re-enables the arrow once both are zero or below.
    /// </summary>
    private int bottomBtnCount;
    private int rightBtnCount;

    private GameObject m_BeautyDialog;
    private UIButton m_BtnGoBeauty;
    private UIButton m_BtnLaterGoBeauty;
    private long m_NowExp;

    /// <summary>
    /// Runs once. It finds the widgets by path and wires the click handlers, then subscribes four
    /// event types that OnHide never removes, so those events reach the view even while it is
    /// hidden. bottomTween and rightTween are read from the grids' own objects, so the grids must
    /// be looked up first.
    /// </summary>
    protected override void Init()
    {
        this.m_IsAudio = false;
        bottomGrid = GetChild<UIGrid>("bottomObject/showGrid");
        topGrid = GetChild<UIGrid>("topObject/showGrid");
        topSecondGrid = GetChild<UIGrid>("topObject/secondGrid");
        rightGrid = GetChild<UIGrid>("rightObject/showGrid");
        bottemLeftGrid = GetChild<UIGrid>("bottomLeftObject/showGrid");
        m_LabTaskName = GetChild<UILabel>("topObject/BtnTaskGuide/lblMissionDes");
        SpriteBattleGuide = GetChild<UISprite>("topObject/BtnTaskGuide/BattleIcon");
        SpriteNpcGuide = GetChild<UISprite>("topObject/BtnTaskGuide/NpcIcon");
        m_EffectTask = GetChild<UISpriteAnimationEx>("topObject/BtnTaskGuide/taskEffect");
        // The UIPlayTween components sit on the grid objects themselves; TweenBottom plays them to
        // collapse or expand each grid.
        bottomTween = bottomGrid.gameObject.GetComponent<UIPlayTween>();
        rightTween = rightGrid.gameObject.GetComponent<UIPlayTween>();

        lblMoney = GetChild<UILabel>("topObject/HeadObj/lblMoney");
        lblGold = GetChild<UILabel>("topObject/HeadObj/lblGold");
        lblFightNumber = GetChild<UILabel>("topObject/HeadObj/lblFightNumber");
        lblTili = GetChild<UILabel>("topObject/HeadObj/lblTili");
        sprVip = GetChild<UISprite>("topObject/HeadObj/sprVip");
        // Plain assignment to onClick replaces any earlier listener, so the VIP sprite and head
        // icon each have exactly one click handler.
        UIEventListener.Get(sprVip.gameObject).onClick = OnClickVip;
        iconTili = GetChild<UISprite>("topObject/HeadObj/iconTili");
        iconHead = GetChild<UISprite>("topObject/HeadObj/iconHead");
        iconHeadTitle = GetChild<UISprite>("topObject/HeadObj/iconHead/Arrow");
        UIEventListener.Get(iconHead.gameObject).onClick = OnClickHead;
        m_PathFindTip = GetChild("PathFindTip");
        // These widgets belong to the function-unlock overlay used by OpenFunction and its timer
        // chain. Their fields are declared in the region further down.
        m_OpenFuntionMask = GetChild("OpenFunction");
        m_TempGroup = GetChild("OpenFunction/Group");
        m_OpenTween = m_TempGroup.GetComponent<UIPlayTween>();
        m_OpenEffect = GetChild<UISpriteAnimationEx>("OpenFunction/OpenEffect");
        m_OpenFuncMask = GetChild<UIButton>("OpenFunction/Sprite");
        lblLv = GetChild<UILabel>("topObject/HeadObj/lblLv");


        // The beauty dialog starts hidden. OnBeautyNotice shows it, and both of its buttons close
        // it again.
        m_BeautyDialog = GetChild("DialogPop");
        m_BtnGoBeauty = GetChild<UIButton>("DialogPop/btnSure");
        m_BtnLaterGoBeauty = GetChild<UIButton>("DialogPop/btnCancel");
        EventDelegate.Add(m_BtnGoBeauty.onClick, OnBeautyGoAtOnce);
        EventDelegate.Add(m_BtnLaterGoBeauty.onClick, OnHideBeautyDialog);

        m_objChatTip_Normal = GetChild("leftObject/btnChat/Sprite");
        m_gridChatTip = GetChild<UIGrid>("leftObject/btnChat/Grid");
        m_objChatTip_Force = GetChild("leftObject/btnChat/Grid/Force");
        m_objChatTip_Private = GetChild("leftObject/btnChat/Grid/Private");
        m_objChatTip_FB = GetChild("leftObject/btnChat/Grid/FB");
        // Wraps the player info panel so that the PlayerInfoView_Req event can fill and show it
        // later.
        m_PlayerInfoObj = new SelectPlayerInfo(GetChild("PlayerInfoPanel"));

        m_objGiftBag = GetChild("GiftBag");
        UIButton btnBagGift = GetChild<UIButton>("GiftBag/Bg/BtnBagGift");
        EventDelegate.Add(btnBagGift.onClick, OnClickGiftBag);
        m_ObjGiftItemIcon = GetChild("GiftBag/Bg/ItemIcon");

        // Must run before the subscriptions below, because the ItemList_Update and HeroList_Add
        // handlers use btnBeauty, which InitButton assigns.
        InitButton();


        AddLogicEventListener(LogicEventType.PathFinding);
        AddLogicEventListener(LogicEventType.Pop_DiaoChan);
        AddLogicEventListener(LogicEventType.ItemList_Update);
        AddLogicEventListener(LogicEventType.HeroList_Add);
    }

    /// <summary>
    /// Subscribes first, then rebuilds the whole HUD from GamePlayer so that values changed while
    /// hidden appear. Pending pop-ups flagged on the title, ChiBi, FuBen and force managers are
    /// replayed here.
    /// </summary>
    protected override void OnShow()
    {
        base.OnShow();
        AddEventListener();
        CheckOtherData();
        SetUIData();
        UpdateMainTaskShow();
        RefreshBottom();
        ShowCacheTitleGetEffect();
        ShowCacheChiBiResult();
        ShowCacheFuBenBeKick();
        ShowCacheFuBenBeInvited();
        ShowCacheForceBeMinster();
        // Called once directly so the activity buttons and labels are right before the first timer
        // tick, which comes half a second later.
        UpdateActFunctionTime();
        GamePlayer.Instance.GetSceneManager().PlayCityMusic();
        // The timer name must match the one destroyed in OnHide and OnDestroy, or a second
        // repeating timer could tick the same method.
        TimerManager.Instance.AddTimerRepeat("UpdateActFunctionTime", 0.5f,
                                             new TimerManager.TimerManagerHandler(UpdateActFunctionTime));


        // The gift bag is only rescanned on show until it has been displayed once. After that,
        // ItemList_Update events keep it current.
        if (m_IsFirst)
        {
            IsGetGiftBag();
        }
        if (m_BeautyTips)
        {
            ShowBeautyTips();
        }

    }


    /// <summary>
    /// Stops the countdown timer and hides the gift bag. The event types added in Init stay
    /// subscribed.
    /// </summary>
    protected override void OnHide()
    {
        base.OnHide();
        RemoveEventListener();
        TimerManager.Instance.Destroy("UpdateActFunctionTime");
        m_objGiftBag.SetActive(false);
    }

    /// <summary>
    /// Destroys the countdown timer and the three named real-time timers of the unlock chain, so
    /// none can call back into a destroyed view.
    /// </summary>
    protected override void OnDestroy()
    {
        base.OnDestroy();
        TimerManager.Instance.Destroy("UpdateActFunctionTime");
        TimerManager.Instance.Destroy("EndOpenFunction");
        TimerManager.Instance.Destroy("OnFlyOpenBtn");
        TimerManager.Instance.Destroy("FinishOpenFunction");
    }

    /// <summary>
    /// Subscriptions made on every show. Each type is handled by a branch in OnReceiveLogicEvent.
    /// </summary>
    private void AddEventListener()
    {
        AddLogicEventListener(LogicEventType.Main_Task_Update);
        AddLogicEventListener(LogicEventType.GamePlayer_GoldChange);
        AddLogicEventListener(LogicEventType.GamePlayer_CoinChange);
        AddLogicEventListener(LogicEventType.LoginActivityData);
        AddLogicEventListener(LogicEventType.GamePlayer_EneryChange);
        AddLogicEventListener(LogicEventType.GamePlayer_FightValueChange);
        AddLogicEventListener(LogicEventType.Day_Task_Update);
        AddLogicEventListener(LogicEventType.OpenFunctionUpdate);
        AddLogicEventListener(LogicEventType.OpeningFunctionUpdate);
        AddLogicEventListener(LogicEventType.GamePlayer_ExpChange);
        AddLogicEventListener(LogicEventType.MainUI_CloseMoveGuide);
        AddLogicEventListener(LogicEventType.Act_Func_Ready);
        AddLogicEventListener(LogicEventType.Act_Func_Close);

        AddLogicEventListener(LogicEventType.GamePlayer_GoldRech);
        AddLogicEventListener(LogicEventType.GamePlayer_GetFirstRechargeAward);
        AddLogicEventListener(LogicEventType.GamePlayer_ClickFirstRechargeIcon);
        AddLogicEventListener(LogicEventType.PlayerInfoView_Req);

        AddLogicEventListener(LogicEventType.Mails_PushMails);
        AddLogicEventListener(LogicEventType.Friends_NewPerson);
        AddLogicEventListener(LogicEventType.MainUI_RefreshBottom);
        AddLogicEventListener(LogicEventType.ZhuZhan);
        AddLogicEventListener(LogicEventType.ZhuZhanClear);
        AddLogicEventListener(LogicEventType.MainUITipsUpdate);
        AddLogicEventListener(LogicEventType.Force_BeSetMinister);
		AddLogicEventListener(LogicEventType.Hint_Mail);
		AddLogicEventListener(LogicEventType.Hint_Social);
        AddLogicEventListener(LogicEventType.GamePlayer_LvUp);


    }

    /// <summary>
    /// Called from OnHide. Subscriptions made in Init are not removed here, so those events still
    /// reach the view while it is hidden.
    /// </summary>
    private void RemoveEventListener()
    {
        RemoveLogicEventListener(LogicEventType.Main_Task_Update);
        RemoveLogicEventListener(LogicEventType.GamePlayer_GoldChange);
        RemoveLogicEventListener(LogicEventType.GamePlayer_CoinChange);
        RemoveLogicEventListener(LogicEventType.LoginActivityData);
        RemoveLogicEventListener(LogicEventType.GamePlayer_EneryChange);
        RemoveLogicEventListener(LogicEventType.GamePlayer_FightValueChange);
        RemoveLogicEventListener(LogicEventType.Day_Task_Update);
        RemoveLogicEventListener(LogicEventType.Mails_PushMails);
        RemoveLogicEventListener(LogicEventType.Friends_NewPerson);
        RemoveLogicEventListener(LogicEventType.MainUITipsUpdate);
        RemoveLogicEventListener(LogicEventType.OpenFunctionUpdate);
        RemoveLogicEventListener(LogicEventType.OpeningFunctionUpdate);
        RemoveLogicEventListener(LogicEventType.MainUI_RefreshBottom);
        RemoveLogicEventListener(LogicEventType.GamePlayer_ExpChange);
        RemoveLogicEventListener(LogicEventType.MainUI_CloseMoveGuide);
        RemoveLogicEventListener(LogicEventType.ZhuZhan);
        RemoveLogicEventListener(LogicEventType.ZhuZhanClear);
        RemoveLogicEventListener(LogicEventType.Force_BeSetMinister);

        RemoveLogicEventListener(LogicEventType.GamePlayer_GoldRech);
        RemoveLogicEventListener(LogicEventType.GamePlayer_GetFirstRechargeAward);
        RemoveLogicEventListener(LogicEventType.GamePlayer_ClickFirstRechargeIcon);
        RemoveLogicEventListener(LogicEventType.GamePlayer_LvUp);
        RemoveLogicEventListener(LogicEventType.PlayerInfoView_Req);

    }

    /// <summary>
    /// Single dispatcher for every subscribed event, chained on package.EventType. Payloads are
    /// read from package.EventObject by position, so the sender's argument order is part of the
    /// contract.
    /// </summary>
    public override void OnReceiveLogicEvent(EventPackage package)
    {
        if (package.EventType == LogicEventType.Act_Func_Ready)
        {
            // The first argument is the activity type. A button appears only when the player's
            // matching function is also unlocked, and the grids are re-laid out so the new button
            // gets a slot.
            var type = (ActFunctionManager.FUNCTIONTYPE)package.EventObject[0];
            if (type == ActFunctionManager.FUNCTIONTYPE.WORLDBOSS &&
                GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.WorldBoss))
            {
                btnWorldBoss.gameObject.SetActive(true);
                RespositionNow();
            }
            else if (type == ActFunctionManager.FUNCTIONTYPE.CHIBIZHIZHAN &&
                     GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.ChiBiZhiZhan))
            {
                btnChiBi.gameObject.SetActive(true);
                RespositionNow();
            }
            else if (type == ActFunctionManager.FUNCTIONTYPE.NEWMYSTERYSHOP &&
                     GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.NewMysteryShop))
            {
                // The mystery shop icon is not inside a grid, so showing or hiding it needs no
                // re-layout.
                objMysteryShop.SetActive(true);
            }
            else if (type == ActFunctionManager.FUNCTIONTYPE.FESTIVALTYPE &&
                GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.Festival))
            {
                m_BtnFd.gameObject.SetActive(true);
                RespositionNow();
            }
        }
        else if (package.EventType == LogicEventType.Act_Func_Close)
        {
            // Close events hide the button whatever the unlock state, then compact the grids.
            var type = (ActFunctionManager.FUNCTIONTYPE)package.EventObject[0];
            if (type == ActFunctionManager.FUNCTIONTYPE.WORLDBOSS)
            {
                btnWorldBoss.gameObject.SetActive(false);
                RespositionNow();
            }
            else if (type == ActFunctionManager.FUNCTIONTYPE.CHIBIZHIZHAN)
            {
                btnChiBi.gameObject.SetActive(false);
                RespositionNow();
            }
            else if (type == ActFunctionManager.FUNCTIONTYPE.NEWMYSTERYSHOP)
            {
                objMysteryShop.SetActive(false);
            }
            else if (type == ActFunctionManager.FUNCTIONTYPE.FESTIVALTYPE )
            {
                m_BtnFd.gameObject.SetActive(false);
                RespositionNow();
            }
        }
        else if (package.EventType == LogicEventType.Main_Task_Update)
        {
            UpdateMainTaskShow();
        }
        else if (package.EventType == LogicEventType.Day_Task_Update)
        {
            CheckBtnTipState();
        }
        else if (package.EventType == LogicEventType.GamePlayer_GoldChange)
        {
            SetUIData();
        }
        else if (package.EventType == LogicEventType.GamePlayer_CoinChange)
        {
            SetUIData();
        }
        else if (package.EventType == LogicEventType.LoginActivityData)
        {
            if (GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.DaySign))
            {
                CheckRelogin();
            }
        }
        else if (package.EventType == LogicEventType.GamePlayer_EneryChange)
        {
            SetUIData();
        }
        else if (package.EventType == LogicEventType.GamePlayer_FightValueChange)
        {
            SetUIData();
        }
        else if (package.EventType == LogicEventType.PathFinding)
        {
            // The first argument is a bool that says whether the path-finding tip should be
            // visible.
            bool isShoow = (bool)package.EventObject[0];
            ShowPathFindTip(isShoow);
        }
        else if (package.EventType == LogicEventType.MainUITipsUpdate)
        {
            CheckBtnTipState();
        }
        else if (package.EventType == LogicEventType.Mails_PushMails)
        {
            // Clones the flying hint template under the template's own parent, at unit scale and
            // 800 units to the right. The HintFly component on the copy then runs the animation
            // for the given hint type.
            GameObject hint = GameObject.Instantiate(objHintFly) as GameObject;
            hint.transform.parent = objHintFly.transform.parent;
            hint.transform.localScale = Vector3.one;
            hint.transform.localPosition = new Vector3(800, 0, 0);
            hint.SetActive(true);
            hint.GetComponent<HintFly>().SetHint(HintFly.HintType.Mail);
        }
        else if (package.EventType == LogicEventType.Friends_NewPerson)
        {
          
            // The social hint only flies when the Friend function is unlocked.
            if (GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.Friend))
            {
                GameObject hint = GameObject.Instantiate(objHintFly) as GameObject;
                hint.transform.parent = objHintFly.transform.parent;
                hint.transform.localScale = Vector3.one;
                hint.transform.localPosition = new Vector3(800, 0, 0);
                hint.SetActive(true);
                hint.GetComponent<HintFly>().SetHint(HintFly.HintType.Social);
            }
        }
        else if (package.EventType == LogicEventType.ZhuZhan)
        {
            // A new flying hint is spawned only when the ZuZhan hint button is not already up.
            // Otherwise the visible button only has its auto-fade time refreshed from the current
            // invite.
            if (!objHintZuZhan.activeSelf)
            {
                GameObject hint = GameObject.Instantiate(objHintFly) as GameObject;
                hint.transform.parent = objHintFly.transform.parent;
                hint.transform.localScale = Vector3.one;
                hint.transform.localPosition = new Vector3(800, 0, 0);
                hint.SetActive(true);
                hint.GetComponent<HintFly>().SetHint(HintFly.HintType.ZhuZhan);
            }
            else
            {
                ShowCacheFuBenBeInvited();
            }
        }
        else if (package.EventType == LogicEventType.ZhuZhanClear)
        {
            // The hint button is hidden only once no invitations remain in the FuBen manager.
            if (GamePlayer.Instance.GetFuBenManager().m_nInvitedDic.Count == 0)
            {
                objHintZuZhan.SetActive(false);
            }
        }
        else if (package.EventType == LogicEventType.Force_BeSetMinister)
        {
            // UIHelper.CloneTemplate makes the copy here, instead of the manual Instantiate and
            // reparenting used in the mail and social branches.
            GameObject hint = UIHelper.CloneTemplate(objHintFly);
            hint.transform.localPosition = new Vector3(800, 0, 0);
            hint.SetActive(true);
            hint.GetComponent<HintFly>().SetHint(HintFly.HintType.Force);
        }
        else if (package.EventType == LogicEventType.OpenFunctionUpdate)
        {
            CheckOpenFunction();
        }
        else if (package.EventType == LogicEventType.OpeningFunctionUpdate)
        {
            OpenFunction();
        }
        else if (package.EventType == LogicEventType.MainUI_RefreshBottom)
        {
            // Only ever expands. Collapsed grids are flipped out and the arrow's tween is played,
            // while an already expanded bar is left alone.
            if (!isBottomOut)
            {
                TweenBottom();
                btnArrow.GetComponent<UIPlayTween>().Play(true);
            }
        }
        else if (package.EventType == LogicEventType.GamePlayer_ExpChange)
        {
            // Only the level label is refreshed on an experience change. The level-up arrow is
            // handled by SetUIData and the LvUp branch.
            lblLv.text = GamePlayer.Instance.Lv.ToString();

        }
        else if (package.EventType == LogicEventType.Pop_DiaoChan)
        {
            // Takes the same path as a click on the beauty notice icon. The handler ignores its
            // GameObject argument, so null is passed.
            OnBeautyNotice(null);
        }
        else if (package.EventType == LogicEventType.GamePlayer_GoldRech)
        {
            CheckFirstRecharge();
        }
        else if (package.EventType == LogicEventType.GamePlayer_GetFirstRechargeAward)
        {
            CheckFirstRecharge();
        }
        else if (package.EventType == LogicEventType.GamePlayer_ClickFirstRechargeIcon)
        {
            CheckFirstRecharge();
        }
        else if (package.EventType == LogicEventType.Hint_Social)
        {
            // Sent by OnHandleRightEvent when the friend button is clicked. It hides the social
            // hint button.
            objHintSocial.SetActive(false);
        }
        else if (package.EventType == LogicEventType.Hint_Mail)
        {
            objHintMail.SetActive(false);
        }
        else if (package.EventType == LogicEventType.GamePlayer_LvUp)
        {
            // Hides the level-up arrow on the head, then SetUIData decides again by comparing Exp
            // with the new level's maximum.
            iconHeadTitle.gameObject.SetActive(false);
            SetUIData();
        }
        else if (package.EventType == LogicEventType.PlayerInfoView_Req)
        {
            // The info panel only opens in the city scene. The payload is the requested player's
            // CharInfoData.
            if (GamePlayer.Instance.GetSceneManager().SceneType != InSceneType.City)
            {
                return;
            }
            CharInfoData data = package.EventObject[0] as CharInfoData;
            m_PlayerInfoObj.Show(data);
        }
        else if (package.EventType == LogicEventType.ItemList_Update)
        {
            // Rechecks gift bags on every item change. The beauty red dot is refreshed only when
            // the updated items include the beauty practice item.
            IsGetGiftBag();

            if (IsSHowBeautyTips(GamePlayer.Instance.GetItemManager().UpItemList))
            {
                ShowBeautyTips();
            }
        }
        else if (package.EventType == LogicEventType.HeroList_Add)
        {
            ShowBeautyTips();
        }

    }

    /// <summary>
    /// Rebuilds m_GiftBagList from the backpack's other list. Ids the item manager does not know,
    /// or that resolve to null, are skipped. Each remaining item is kept only if its description
    /// has main type 10 and sub type 1 or 2. A non-empty result goes to RefreshData; an empty one
    /// hides the gift bag.
    /// </summary>
    void IsGetGiftBag()
    {
        BackpackManager m_BagpackManager;
        ItemManager m_ItemManager = GamePlayer.Instance.GetItemManager();
        m_BagpackManager = GamePlayer.Instance.GetBackpackManager();
        List<Item> otherItemList = new List<Item>();
        for (int i = 0; i < m_BagpackManager.m_OtherList.Count; i++)
        {

            long itemId = m_BagpackManager.m_OtherList[i];
            if (m_ItemManager.IsExistItem(itemId))
            {
                var itemTemp = m_ItemManager.GetItem(itemId);
                if (itemTemp != null)
                {
                    otherItemList.Add(itemTemp);
                }
            }
        }
        // Cleared only after the candidate list is built, so the field always holds one complete
        // scan.
        m_GiftBagList.Clear();

        foreach (var item in otherItemList)
        {
            // The description is used without a null check, so every backpack item here needs an
            // entry in ItemDescContainer.
            backItem = DataManager.Instance.ItemDescContainer.GetItemData(item.TempId);
            if (backItem.m_mainType == 10 && (backItem.m_subType == 1 || backItem.m_subType == 2))
            {
                m_GiftBagList.Add(item);
            }

        }
        if (m_GiftBagList.Count > 0)
        {
            RefreshData(m_GiftBagList);
        }
        else
        {
            m_objGiftBag.SetActive(false);
        }

    }

    /// <summary>
    /// True when any item in the list has the beauty practice item's template id; false for an
    /// empty list.
    /// </summary>
    bool IsSHowBeautyTips(List<Item> itemList)
    {
		return itemList.Any(a =>a.TempId == BeautyManager.PracticeItemId);
    }

    /// <summary>
    /// Uses the whole stack of the displayed gift item at once. The count sent is the item
    /// manager's total for that template id, and the third argument is 0. The entry is then dropped
    /// so RefreshData can show the next gift or hide the bag.
    /// </summary>
    void OnClickGiftBag()
    {

        if (m_GiftBagList.Count > 0)
        {
            NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendItemUseByTempID(item.TempId, GamePlayer.Instance.GetItemManager().GetItemCount(item.TempId), 0);
            m_GiftBagList.Remove(item);
            RefreshData(m_GiftBagList);
        }

    }

    /// <summary>
    /// Shows the first entry of the list with its total stack count, or hides the bag when the list
    /// is empty. Clearing m_IsFirst here stops OnShow from rescanning after the first successful
    /// display.
    /// </summary>
    void RefreshData(List<Item> list)
    {
        if (list.Count <= 0)
        {
            m_objGiftBag.SetActive(false);
            return;
        }
        m_IsFirst = false;
        m_objGiftBag.SetActive(true);

        item = list[0];
        // A new ItemIcon wrapper is built around the same icon object on every refresh, then
        // filled in grid-count style.
        ItemIcon itemIcon = new ItemIcon(m_ObjGiftItemIcon);
        itemIcon.RefreshIcon((int)CommonItemIcon.ItemIconType.GridNum, item.TempId, GamePlayer.Instance.GetItemManager().GetItemCount(item.TempId));

    }

    void ShowCachePlayerLevelUpEffect()
    {
        if (GamePlayer.Instance.m_bNeedShowLevelUp)
        {
            GamePlayer.Instance.m_bNeedShowLevelUp = false;
        }
    }

    /// <summary>
    /// Replays a title-gain pop stored while the view was away, then clears the flag so it appears
    /// once.
    /// </summary>
    void ShowCacheTitleGetEffect()
    {
        if (GamePlayer.Instance.GetTitleManager().m_bNeedShowTitleGet)
        {
            int showId = GamePlayer.Instance.GetTitleManager().m_nCacheShowId;
            RichPopManager.Instance.PopGetTitle(showId);
            GamePlayer.Instance.GetTitleManager().m_bNeedShowTitleGet = false;
        }
    }

    /// <summary>
    /// Requests the ChiBi result pop whenever the manager flags one; the flag is left as it is
    /// here.
    /// </summary>
    void ShowCacheChiBiResult()
    {
        if (GamePlayer.Instance.GetChiBiManager().NeedShowResult)
        {
            RichPopManager.Instance.PopChiBiResult();
        }
    }

    /// <summary>
    /// Shows the FuBen kick pop once and clears the manager's flag.
    /// </summary>
    void ShowCacheFuBenBeKick()
    {
        if (GamePlayer.Instance.GetFuBenManager().m_bNeedShowBeKick)
        {
            RichPopManager.Instance.StartPopShow(RichPopShowType.FuBenKicked);
            GamePlayer.Instance.GetFuBenManager().m_bNeedShowBeKick = false;
        }
    }

    /// <summary>
    /// While invitations are pending, shows the ZuZhan hint button and sets its auto-fade time from
    /// the manager's remaining invite time.
    /// </summary>
    void ShowCacheFuBenBeInvited()
    {
        if (GamePlayer.Instance.GetFuBenManager().m_nInvitedDic.Count > 0)
        {
            objHintZuZhan.SetActive(true);
            objHintZuZhan.GetComponent<AutoSprAlphaDisable>().fTime = GamePlayer.Instance.GetFuBenManager().m_nInviteRemainTime;
        }
    }

    /// <summary>
    /// Sends a force flying hint when the force manager flags that the player was made minister.
    /// </summary>
    void ShowCacheForceBeMinster()
    {
        if (GamePlayer.Instance.GetForceManager().m_bNeedShowBeSetMinister)
        {
            GameObject hint = UIHelper.CloneTemplate(objHintFly);
            hint.transform.localPosition = new Vector3(800, 0, 0);
            hint.SetActive(true);
            hint.GetComponent<HintFly>().SetHint(HintFly.HintType.Force);
        }
    }

    void BuyTili(object[] args)
    {
        NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqBuyTili();
    }

    /// <summary>
    /// Runs in this order: unlock state and red dots, then any pending unlock animation, then the
    /// first-recharge button.
    /// </summary>
    void CheckOtherData()
    {
        CheckOpenFunction();
        OpenFunction();
        CheckFirstRecharge();
    }

    /// <summary>
    /// Hides the relogin button once seven or more award days are recorded; below that, it follows
    /// the ReLogin unlock. The second top grid is re-laid out either way, because the button lives
    /// there.
    /// </summary>
    void CheckRelogin()
    {
        int loginTimes = GamePlayer.Instance.m_loginAwardData.awardDays.Count;
        if (loginTimes >= 7)
        {
            btnRelogin.gameObject.SetActive(false);
        }
        else
        {
            btnRelogin.gameObject.SetActive(GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.ReLogin));
        }

        topSecondGrid.Reposition();
    }

    /// <summary>
    /// The button shows while the first-recharge award is unclaimed and Shouchong is unlocked. Its
    /// red dot shows until the player has clicked the icon, independent of the button's visibility.
    /// </summary>
    void CheckFirstRecharge()
    {
        if (!GamePlayer.Instance.IfGetFirstRechargeAward && GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.Shouchong))
        {
            btnFirstRecharge.gameObject.SetActive(true);
        }
        else
        {
            btnFirstRecharge.gameObject.SetActive(false);
        }

        m_objFirstRechargeTip.SetActive(!GamePlayer.Instance.IfClickFirstRechargeAwardIcon);

    }
    /// <summary>
    /// Fills the task guide from the main task. The effect plays when the task is finished. A task
    /// with an NPC icon shows that icon; one without shows the battle icon. With no main task, the
    /// NPC sprite is set to none and the label reads the NoTask text.
    /// </summary>
    void UpdateMainTaskShow()
    {
        Task mainTask = GamePlayer.Instance.GetTaskManager().MainTask;
        if (mainTask != null)
        {
            if (mainTask.State == TASK_STATE.Finished)
            {
                m_EffectTask.gameObject.SetActive(true);
                m_EffectTask.Play();
            }
            else
            {
                m_EffectTask.gameObject.SetActive(false);
            }

            // In chapter 1 the task effect is forced on even when the task is unfinished,
            // overriding the branch above.
            if (GamePlayer.Instance.GetPveLevelManager().GetChapter() == 1)
            {
                m_EffectTask.gameObject.SetActive(true);
            }

            string npcIcon = mainTask.GetGuidNpcIcon();
            if (string.IsNullOrEmpty(npcIcon))
            {
                SpriteNpcGuide.gameObject.SetActive(false);
                SpriteBattleGuide.gameObject.SetActive(true);
            }
            else
            {
                SpriteNpcGuide.gameObject.SetActive(true);
                SpriteBattleGuide.gameObject.SetActive(false);
                UIHelper.SetNPCIcon(SpriteNpcGuide, npcIcon);
            }
            m_LabTaskName.text = mainTask.GetGuideName();
        }
        else
        {
            SpriteNpcGuide.gameObject.SetActive(true);
            SpriteBattleGuide.gameObject.SetActive(false);
            UIHelper.SetNPCIcon(SpriteNpcGuide, "none");
            m_LabTaskName.text = UIHelper.GetReplaceText("NoTask");
        }
    }

    /// <summary>
    /// The tip object is the one widget here checked for null, so a missing PathFindTip child only
    /// disables the tip.
    /// </summary>
    private void ShowPathFindTip(bool isShoow)
    {
        if (m_PathFindTip != null)
        {
            m_PathFindTip.SetActive(isShoow);
        }
    }

    /// <summary>
    /// Recomputes the collapse tween targets only while the bars are expanded, because the targets
    /// are measured from the children's current positions.
    /// </summary>
    public void RefreshBottom()
    {
        if (isBottomOut)
        {
            RefreshBottomTweenData();
            RefreshRightTweenData();
        }
    }

    /// <summary>
    /// Refreshes the header from GamePlayer. Coin and gold go through CommonHelper.GetChineseNum,
    /// and the head button's normal sprite is set to the same head as the icon.
    /// </summary>
    void SetUIData()
    {
        iconHeadTitle.gameObject.SetActive(false);
        lblMoney.text = CommonHelper.GetChineseNum(GamePlayer.Instance.Coin.ToString());
        lblGold.text = CommonHelper.GetChineseNum(GamePlayer.Instance.Gold.ToString());
        lblFightNumber.text = GamePlayer.Instance.FightPveValue.ToString();
        // VIP sprite names are V followed by the level, for example V3.
        sprVip.spriteName = "V" + GamePlayer.Instance.Vip;
        var maxEnergy = GamePlayer.Instance.GetEnergyUpperLimit();
        lblTili.text = GamePlayer.Instance.Energy + "/" + maxEnergy;
        // Float division gives the bar fill: 60 energy against a cap of 120 shows 60/120 with
        // fillAmount 0.5.
        iconTili.fillAmount = (float)GamePlayer.Instance.Energy / maxEnergy;
        PlayerDesc playerDesc = GamePlayer.Instance.GetPlayerDesc();
        UIHelper.SetPlayerHeadSprite(iconHead, playerDesc.m_middleHead);
        iconHead.GetComponent<UIButton>().normalSprite = playerDesc.m_middleHead;
        lblLv.text = GamePlayer.Instance.Lv.ToString();
        // The level-up arrow shows once Exp reaches the max for the current level, for example Exp
        // 5000 against a max of 5000.
        if (GamePlayer.Instance.Exp >= DataManager.Instance.ExpDescContainer.GetMaxExp(GamePlayer.Instance.Lv))
        {
            iconHeadTitle.gameObject.SetActive(true);
        }
        else
        {
            iconHeadTitle.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Flips the expanded flag, then refreshes the tween data (which only acts if the flip left the
    /// bars expanded), then plays both grids' tweens forward.
    /// </summary>
    void TweenBottom()
    {
        isBottomOut = !isBottomOut;
        RefreshBottom();
        bottomTween.Play(true);
        rightTween.Play(true);
    }

    /// <summary>
    /// Hooked to every button's position tween finish. Each finish decrements both counters, so
    /// with 4 bottom and 3 right buttons the fourth finish takes them to 0 and -1 and re-enables
    /// the arrow's collider. The arrow's normal sprite then matches the current direction.
    /// </summary>
    public void ResetBtnArrow()
    {
        bottomBtnCount--;
        rightBtnCount--;

        if (bottomBtnCount <= 0 && rightBtnCount <= 0)
        {
            btnArrow.transform.collider.enabled = true;

            if (isBottomOut)
            {
                SetBtnArrowSprite("btn_xuanzhuan_press");
            }
            else
            {
                SetBtnArrowSprite("btn_xuanzhuan_normal");
            }
        }
    }

    private void SetBtnArrowSprite(string spriteName)
    {
        btnArrow.normalSprite = spriteName;
    }

    /// <summary>
    /// Lays out the bottom grid, then writes collapse tweens for every child. Earlier children
    /// slide further right and take longer, and each also fades from 1 to 0.
    /// </summary>
    public void RefreshBottomTweenData()
    {
        bottomGrid.Reposition();
        List<Transform> tmpList = bottomGrid.GetChildList();
        int num = tmpList.Count;
        // Resets the counter that ResetBtnArrow counts down, so the arrow only unlocks after this
        // batch of tweens finishes.
        bottomBtnCount = num;
        SetBtnArrowSprite("btn_xuanzhuan_press");
        btnArrow.SetState(UIButtonColor.State.Normal, true);
        for (int i = 0; i < num; i++)
        {
            Transform trans = tmpList[i];
            TweenPosition tp = trans.gameObject.GetComponent<TweenPosition>();
            TweenAlpha ta = trans.gameObject.GetComponent<TweenAlpha>();
            // Adds ResetBtnArrow as a persistent finish callback on each child's position tween.
            EventDelegate.Add(tp.onFinished, ResetBtnArrow, false);
            // Example: 4 children and cellWidth 100. Child 0 moves 400 right in 0.4 s and fades
            // over 0.6 s; child 3 moves 100 in 0.1 s and fades over 0.15 s.
            tp.to = new Vector3((num - i) * bottomGrid.cellWidth + trans.localPosition.x, 0, 0);
            tp.from = trans.localPosition;
            ta.from = 1;
            ta.to = 0;
            ta.duration = (num - i) * 0.15f;
            tp.duration = (num - i) * 0.1f;
        }
        TweenRotation tr = btnArrow.GetComponent<TweenRotation>();
        // Arrow rotation lasts 0.07 s per child, so 4 children give 0.28 s.
        tr.duration = num * 0.07f;
    }

    /// <summary>
    /// Mirrors the bottom version, but moves children down by multiples of cellHeight and pins x to
    /// 0. With 3 children and cellHeight 80, child 0 drops 240 in 0.3 s. RefreshBottom runs this
    /// second, so this grid's count sets the final arrow rotation duration.
    /// </summary>
    public void RefreshRightTweenData()
    {

        rightGrid.Reposition();
        List<Transform> tmpList = rightGrid.GetChildList();
        int num = tmpList.Count;
        rightBtnCount = num;
        SetBtnArrowSprite("btn_xuanzhuan_press");
        btnArrow.SetState(UIButtonColor.State.Normal, true);
        for (int i = 0; i < num; i++)
        {
            Transform trans = tmpList[i];
            TweenPosition tp = trans.gameObject.GetComponent<TweenPosition>();
            TweenAlpha ta = trans.gameObject.GetComponent<TweenAlpha>();
            EventDelegate.Add(tp.onFinished, ResetBtnArrow, false);
            tp.to = new Vector3(0, trans.localPosition.y - (num - i) * rightGrid.cellHeight);
            tp.from = trans.localPosition;
            ta.from = 1;
            ta.to = 0;
            ta.duration = (num - i) * 0.15f;
            tp.duration = (num - i) * 0.1f;
        }
        TweenRotation tr = btnArrow.GetComponent<TweenRotation>();
        tr.duration = num * 0.07f;
    }

    #region 按钮事件

    /// <summary>
    /// Binds every HUD button by path. Most are routed to three shared handlers (top, right,
    /// bottom) that tell buttons apart through UIButton.current; the notice icons and message hints
    /// get their own click listeners.
    /// </summary>
    void InitButton()
    {
        UIButton btn = GetChild<UIButton>("topObject/HeadObj/BtnTili");
        EventDelegate.Add(btn.onClick, OnOpenBuyTili);
        GameObject go = GetChild("topObject/BtnTaskGuide");
        UIEventListener.Get(go).onClick = OnClickTask;
        btnBeauty = GetChild<UIButton>("topObject/btnBeauty");
        EventDelegate.Add(btnBeauty.onClick, OnBtnBeautyHandler);
        btnDaily = GetChild<UIButton>("topObject/showGrid/2btnDaily");
        EventDelegate.Add(btnDaily.onClick, OnHandleTopEvent);

        btnRelogin = GetChild<UIButton>("topObject/secondGrid/3btnRelogin");
        EventDelegate.Add(btnRelogin.onClick, OnHandleTopEvent);
        btnMoneyTree = GetChild<UIButton>("topObject/showGrid/1btnMoneyTree");
        EventDelegate.Add(btnMoneyTree.onClick, OnHandleTopEvent);


        btnWorldBoss = GetChild<UIButton>("topObject/secondGrid/2btnWorldBoss");
        labWorldBossTime = GetChild<UILabel>("topObject/secondGrid/2btnWorldBoss/Time");
        EventDelegate.Add(btnWorldBoss.onClick, OnHandleTopEvent);
        btnChiBi = GetChild<UIButton>("topObject/secondGrid/5btnChiBi");
        labChiBiTime = GetChild<UILabel>("topObject/secondGrid/5btnChiBi/Time");
        EventDelegate.Add(btnChiBi.onClick, OnHandleTopEvent);
        btnFirstRecharge = GetChild<UIButton>("topObject/secondGrid/6btnFirstRecharge");
        EventDelegate.Add(btnFirstRecharge.onClick, OnHandleTopEvent);
        // The red dot of the first-recharge button is its child named Sprite, the same child
        // RefreshButtonTip toggles on other buttons.
        m_objFirstRechargeTip = UIHelper.GetChild(btnFirstRecharge.gameObject, "Sprite");
        btnJingJi = GetChild<UIButton>("topObject/showGrid/3btnJingJi");
        EventDelegate.Add(btnJingJi.onClick, OnHandleTopEvent);
        btnFightWorld = GetChild<UIButton>("topObject/showGrid/4btnFightWorld");
        EventDelegate.Add(btnFightWorld.onClick, OnHandleTopEvent);

        btnOpActivity = GetChild<UIButton>("topObject/secondGrid/1btnOpActivity");
        EventDelegate.Add(btnOpActivity.onClick, OnHandleTopEvent);
        m_BtnFd = GetChild<UIButton>("topObject/secondGrid/7btnFd");
        EventDelegate.Add(m_BtnFd.onClick, OnHandleTopEvent);

	    m_BtnKuaFu = GetChild<UIButton>("topObject/secondGrid/8btnKuaFu");
		EventDelegate.Add(m_BtnKuaFu.onClick,OnHandleTopEvent);

        btnSetup = GetChild<UIButton>("rightObject/showGrid/0btnSetup");
        EventDelegate.Add(btnSetup.onClick, OnHandleRightEvent);
     
        btnFriend = GetChild<UIButton>("rightObject/showGrid/2btnFriend");
        EventDelegate.Add(btnFriend.onClick, OnHandleRightEvent);
        btnRank = GetChild<UIButton>("rightObject/showGrid/3btnRank");
        EventDelegate.Add(btnRank.onClick, OnHandleRightEvent);
        btnEmail = GetChild<UIButton>("rightObject/showGrid/1btnEmail");
        EventDelegate.Add(btnEmail.onClick, OnHandleRightEvent);
        objBeautyNoticeBegin = GetChild("NewSystem/Beauty/Beauty_lock");
        objBeautyNoticeNormal = GetChild("NewSystem/Beauty/Beauty");
        // These listeners are added with +=, so each handler stays attached for the life of its
        // object.
        UIEventListener.Get(objBeautyNoticeNormal).onClick += OnBeautyNotice;
        objBeautyNoticeEnd = GetChild("NewSystem/Beauty/Beauty_unlock");
        objShenQiNoticeBegin = GetChild("NewSystem/ShenQi/ShenQi_begin");
        objShenQiNoticeNormal = GetChild("NewSystem/ShenQi/ShenQi");
        UIEventListener.Get(objShenQiNoticeNormal).onClick += OnShenQiNotice;
        objShenQiNoticeEnd = GetChild("NewSystem/ShenQi/ShenQi_end");
        objShoufuBegin = GetChild("NewSystem/Shoufu/begin");
        objShoufuNormal = GetChild("NewSystem/Shoufu/normal");
        UIEventListener.Get(objShoufuNormal).onClick += OnShoufuNotice;
        objShoufuEnd = GetChild("NewSystem/Shoufu/end");

        objMysteryShop = GetChild("NewSystem/MysteryShop/MysteryShop");
        labMysteryShopTime = GetChild<UILabel>("NewSystem/MysteryShop/MysteryShop/Time");
        UIEventListener.Get(objMysteryShop).onClick += OnNewMysteryShop;

        objZhanJiNoticeBegin = GetChild("NewSystem/Zhanji/Start");
        objZhanJiNoticeNormal = GetChild("NewSystem/Zhanji/Normal");
        // The ZhanJi notice object carries the LingWuZhanJi progress component that
        // CheckOpenFunction and OpenFunction set.
        lingWuZhanJi = GetChild<LingWuZhanJi>("NewSystem/Zhanji/Normal");
        UIEventListener.Get(objZhanJiNoticeNormal).onClick += OnZhanjiNotice;
        btnArrow = GetChild<UIButton>("btnArrow");
        EventDelegate.Add(btnArrow.onClick, OnHandleBottomEvent);
        btnHero = GetChild<UIButton>("bottomObject/showGrid/5btnWuJiang");
        EventDelegate.Add(btnHero.onClick, OnHandleBottomEvent);
        btnBag = GetChild<UIButton>("bottomObject/showGrid/3btnBag");
        EventDelegate.Add(btnBag.onClick, OnHandleBottomEvent);
        btnZhenXing = GetChild<UIButton>("bottomObject/showGrid/4btnZhenXing");
        EventDelegate.Add(btnZhenXing.onClick, OnHandleBottomEvent);
        btnZhaoMu = GetChild<UIButton>("bottomObject/showGrid/1btnZhaoMu");
        EventDelegate.Add(btnZhaoMu.onClick, OnHandleBottomEvent);
        btnRongLian = GetChild<UIButton>("bottomObject/showGrid/2btnRongLian");
        EventDelegate.Add(btnRongLian.onClick, OnHandleBottomEvent);
        btnRoyalWorld = GetChild<UIButton>("bottomObject/showGrid/6btnRoyalWorld");
        EventDelegate.Add(btnRoyalWorld.onClick, OnHandleBottomEvent);
        btnForce = GetChild<UIButton>("bottomObject/showGrid/7btnForce");
        EventDelegate.Add(btnForce.onClick, OnHandleBottomEvent);
        btnShop = GetChild<UIButton>("bottomLeftObject/showGrid/btnShop");
        EventDelegate.Add(btnShop.onClick, OnHandleBottomEvent);
        btnRecharge = GetChild<UIButton>("bottomLeftObject/showGrid/btnRecharge");
        EventDelegate.Add(btnRecharge.onClick, OnHandleBottomEvent);
        btnChat = GetChild<UIButton>("leftObject/btnChat");
        EventDelegate.Add(btnChat.onClick, OnHandleBottomEvent);

        // objHintFly is a template cloned by hint events. The four hint buttons share OnMesg,
        // which branches on the object's name.
        objHintFly = GetChild("NewMesg/HintFly");
        objHintMail = GetChild("NewMesg/Grid/btnHintMail");
        UIEventListener.Get(objHintMail).onClick += OnMesg;
        objHintSocial = GetChild("NewMesg/Grid/btnHintSocial");
        UIEventListener.Get(objHintSocial).onClick += OnMesg;
        objHintZuZhan = GetChild("NewMesg/Grid/btnHintZuZhan");
        UIEventListener.Get(objHintZuZhan).onClick += OnMesg;
        objHintForce = GetChild("NewMesg/Grid/btnHintForce");
        UIEventListener.Get(objHintForce).onClick += OnMesg;
    }

    /// <summary>
    /// Dispatches on UIButton.current. Shop and force send requests through network logic or the
    /// force manager instead of opening a view directly.
    /// </summary>
    private void OnHandleBottomEvent()
    {
        UIButton obj = UIButton.current;
        if (obj == btnHero)
        {
            GUIManager.Instance.ShowView<HeroSpecInfoView>();

        }
        else if (obj == btnZhenXing)
        {
            GUIManager.Instance.ShowView<HeroTeamView>();

        }
        else if (obj == btnBag)
        {
            GUIManager.Instance.ShowView<BackpackView>();

        }
        else if (obj == btnZhaoMu)
        {
            GUIManager.Instance.ShowView<RaffleView>();

        }
        else if (obj == btnArrow)
        {
            // The arrow disables its own collider before tweening, so it cannot be clicked again
            // until ResetBtnArrow re-enables it.
            btnArrow.transform.collider.enabled = false;
            TweenBottom();

        }
        else if (obj == btnShop)
        {
            NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqShopGet();

        }
        else if (obj == btnRecharge)
        {
            GUIManager.Instance.ShowView<RechargeView>();

        }
        else if (obj == btnChat)
        {
            GUIManager.Instance.ShowView<ChatView>();

        }
        else if (obj == btnRongLian)
        {
            GUIManager.Instance.ShowView<CompoundView>();

        }
        else if (obj == btnRoyalWorld)
        {
            GUIManager.Instance.ShowView<RoyalWorldView>();

        }
        else if (obj == btnForce)
        {
            GamePlayer.Instance.GetForceManager().SendReqvEnterForce();
        }
    }

    /// <summary>
    /// Toggles the child named Sprite under the button, which acts as its red dot. Every button
    /// passed in needs such a child.
    /// </summary>
    private void RefreshButtonTip(GameObject btnObj, bool isShow)
    {
        UIHelper.GetChild(btnObj.gameObject, "Sprite").SetActive(isShow);
    }

    /// <summary>
    /// Branches on UIButton.current for the right-side buttons. Email and friend also broadcast an
    /// event that this view handles by hiding the matching hint button.
    /// </summary>
    private void OnHandleRightEvent()
    {
        UIButton obj = UIButton.current;

        if (obj == btnSetup)
        {
            GUIManager.Instance.ShowView<SettingView>();

        }
        else if (obj == btnEmail)
        {
            GamePlayer.Instance.GetMailManager().ReqMailsListData();
            // Clears the mail flag locally at the same moment the list is requested, so the next
            // CheckBtnTipState drops the email dot.
            GamePlayer.Instance.HaveMail = false;
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Hint_Mail);
        }
        else if (obj == btnFriend)
        {
            // The friend view opens on tab 1 here. The social hint in OnMesg opens it on tab 2.
            FriendView.currentTab = 1;
            GUIManager.Instance.ShowView<FriendView>();
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Hint_Social);
        }
        else if (obj == btnRank)
        {
            // Preselects the PVP ranking before the rank view opens.
            GamePlayer.Instance.GetRankManager().specificalIndex = ERankType.Pvp;
            GUIManager.Instance.ShowView<RankView>();

        }

    }



    /// <summary>
    /// When the task manager's max limit level is above 9, opens the beauty dialog and sends the
    /// ShowBeautyDialog guide event. Otherwise it shows a pop-view message by key.
    /// </summary>
    private void OnBeautyNotice(GameObject obj)
    {
        if (GamePlayer.Instance.GetTaskManager().GetMaxLimitLevel() > 9)
        {
            m_BeautyDialog.SetActive(true);
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "ShowBeautyDialog");
        }
        else
        {
            GUIManager.Instance.ShowPopView("SaveDiaoChan's ass");
        }
    }

    private void OnShenQiNotice(GameObject obj)
    {
        GUIManager.Instance.ShowPopView("CaptureShenQi");
    }
    private void OnZhanjiNotice(GameObject obj)
    {
        GUIManager.Instance.ShowPopView("ActiveZhanJi");
    }

    private void OnShoufuNotice(GameObject obj)
    {
        GUIManager.Instance.ShowPopView("ActiveShoufu");
    }

    private void OnZhaoxianNotice(GameObject obj)
    {
        GUIManager.Instance.ShowPopView("ActiveZhaoxian");
    }

    /// <summary>
    /// Starts the talk only when the Open_NewMystery version flag is on; otherwise the click does
    /// nothing.
    /// </summary>
    private void OnNewMysteryShop(GameObject obj)
    {
        if (VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.Open_NewMystery))
        {
            GamePlayer.Instance.GetTaskManager().StartTalk(newMysteryShopTalkId);
        }
    }


    public void OnClickLeft(GameObject go)
    {
        string name = go.name;
        if (name == "btnChat")
        {
            GUIManager.Instance.ShowView<ChatView>();
        }
    }

    /// <summary>
    /// Sends the ClickTask guide event before asking the task manager to guide the main task. In
    /// chapter 1, the task effect is turned back on.
    /// </summary>
    private void OnClickTask(GameObject go)
    {
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "ClickTask", 1);
        GamePlayer.Instance.GetTaskManager().GuideMainTask();
        if (GamePlayer.Instance.GetPveLevelManager().GetChapter() == 1)
        {
            m_EffectTask.gameObject.SetActive(true);
        }
    }

    private void OnClickHead(GameObject go)
    {
        GUIManager.Instance.ShowView<RoleInfoView>();
    }

    /// <summary>
    /// Dispatches the top-row buttons on UIButton.current. ChiBi enters through its manager instead
    /// of opening a view.
    /// </summary>
    private void OnHandleTopEvent()
    {
        UIButton obj = UIButton.current;
        if (obj == btnRelogin)
        {
            GUIManager.Instance.ShowView<ReloginView>();
        }
        else if (obj == btnDaily)
        {
            GUIManager.Instance.ShowView<DailyView>();
        }
        else if (obj == btnMoneyTree)
        {
            GUIManager.Instance.ShowView<MoneyTreeView>();
        }
        else if (obj == btnJingJi)
        {
            GUIManager.Instance.ShowView<PvpView>();
        }
        else if (obj == btnWorldBoss)
        {
            GUIManager.Instance.ShowView<WorldBossPopView>();
        }
        else if (obj == btnChiBi)
        {
            GamePlayer.Instance.GetChiBiManager().EnterChiBi();
        }
        else if (obj == btnFirstRecharge)
        {
            GUIManager.Instance.ShowView<FirstRechargeView>();
        }
        else if (obj == btnFightWorld)
        {
            GUIManager.Instance.ShowView<FightWorldView>();
        }
        else if (obj == btnOpActivity)
        {
            GUIManager.Instance.ShowView<OpActivityView>();
        }
        else if(obj==m_BtnFd)
        {
            GUIManager.Instance.ShowView<YingChunJiaoChangView>();
        }
		else if (obj == m_BtnKuaFu) 
		{
            // KuaFu checks in order: a closed version flag shows FunctionNotOpenYet. Otherwise the
            // server must have been open more days than m_OpenDayNeed; for example, with
            // m_OpenDayNeed 7, day 7 is refused and day 8 opens the view.
            if (!VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.Open_KuaFu))
            {
				GUIManager.Instance.ShowPopView("FunctionNotOpenYet");
            }
			else if(GamePlayer.Instance.m_loginAwardData.serverOpenDay <= CommonDefine.KuaFuDefine.m_OpenDayNeed)
            {
                GUIManager.Instance.ShowPopView("KuafuNotOpenYet");
            }
            else
            {
                GUIManager.Instance.ShowView<PvpKuaFuView>();
            }
		}
    }

    /// <summary>
    /// Permanently stops OnShow's beauty tip refresh, sends the ClickBeauty guide event, clears the
    /// dot and opens the view.
    /// </summary>
    private void OnBtnBeautyHandler()
    {
        m_BeautyTips = false;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "ClickBeauty");
        RefreshButtonTip(btnBeauty.gameObject, false);
        GUIManager.Instance.ShowView<BeautyView>();
    }

    /// <summary>
    /// True when any beauty in the list is below level 180; false for an empty list.
    /// </summary>
    bool IsShowTips()
    {
        BeautyManager beautyManager = GamePlayer.Instance.GetBeautyManager();
        foreach (var item in beautyManager.BeautyList)
        {
            if (item.Lv < 180)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The beauty dot shows only while some beauty is below 180 and the player has either a
    /// practice item or free practice times left.
    /// </summary>
    void ShowBeautyTips()
    {
        if (IsShowTips())
        {
            int freeNum = GamePlayer.Instance.GetItemManager().GetItemCount(BeautyManager.PracticeItemId);
            int practiceNum = GamePlayer.Instance.GetPracticeLeftFreeTimes();
            RefreshButtonTip(btnBeauty.gameObject, freeNum > 0 || practiceNum > 0);
        }
        else
        {
            RefreshButtonTip(btnBeauty.gameObject, false);
        }
    }

    /// <summary>
    /// Recomputes every red dot from the managers. IsDailyDirty is reset, then ORed with sign-in,
    /// daily task, chapter award, activeness and achievement state, so any single source lights the
    /// daily button.
    /// </summary>
    private void CheckBtnTipState()
    {

        RefreshButtonTip(btnEmail.gameObject, GamePlayer.Instance.HaveMail);
        RefreshButtonTip(btnFriend.gameObject, GamePlayer.Instance.HaveFriend);

        GamePlayer.Instance.IsDailyDirty = false;

        if (GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.DaySign) && IOSFunctionManager.Instance.IsOpenSign)
        {
            // Sign-in only counts when DaySign is unlocked and IOSFunctionManager reports sign-in
            // as open.
            GamePlayer.Instance.IsDailyDirty |= GamePlayer.Instance.m_loginAwardData.canSignIn;
        }

        // Counts the chapters whose award could be claimed: the current chapter minus one, capped
        // at the number of award descriptions. With 10 descriptions and chapter 4 this is 3, and
        // fewer than 3 claimed awards lights the daily tip; at chapter 12 it is capped at 10.
        int curCanCharpterNum = 0;
        int charpterNum = DataManager.Instance.ChapAwardDesContainer.ChapAwardDescDic.Count;
        if (GamePlayer.Instance.GetPveLevelManager().GetChapter() > charpterNum)
        {
            curCanCharpterNum = charpterNum;
        }
        else
        {
            curCanCharpterNum = GamePlayer.Instance.GetPveLevelManager().GetChapter() - 1;
        }

        if (GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.DailyTask))
        {
            GamePlayer.Instance.IsDailyDirty |= GamePlayer.Instance.GetTaskManager().isDailyTaskFinish;
        }

        if (GamePlayer.Instance.GetPveLevelManager().ChapAwardList.Count < curCanCharpterNum)
        {
            GamePlayer.Instance.IsDailyDirty = true;
        }

        if (GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.Activeness))
        {
            GamePlayer.Instance.IsDailyDirty |= GamePlayer.Instance.GetActivenessManager().IsDirty;
        }

        GamePlayer.Instance.IsDailyDirty |= GamePlayer.Instance.GetAchieveManager().IsFinish;

        RefreshButtonTip(btnDaily.gameObject, GamePlayer.Instance.IsDailyDirty);
        // The relogin dot shows when the login day count differs from the number of award days
        // already taken.
        RefreshButtonTip(btnRelogin.gameObject, GamePlayer.Instance.m_loginAwardData.loginDay != GamePlayer.Instance.m_loginAwardData.awardDays.Count);

        RefreshButtonTip(btnZhenXing.gameObject, GamePlayer.Instance.GetHeroManager().IsTeamHeroDirty);
        CheckChatTipState();
        RefreshButtonTip(btnMoneyTree.gameObject, GamePlayer.Instance.GetBuyMoneyFreeTimes() != 0);

        // The raffle dot lights on any stock of item 70001 or 70053. Under the version flags it
        // also lights on a free draw timer at or below 0, or a ten-draw timer at or below 10.
        bool isHeroRaffleDirty = GamePlayer.Instance.GetItemManager().GetItemCount(70001) > 0 ||
            GamePlayer.Instance.GetItemManager().GetItemCount(70053) > 0;
        if (VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.FreeRaffleAdd))
        {
            isHeroRaffleDirty = isHeroRaffleDirty || GamePlayer.Instance.BuyHeroFreeTime <= 0;
        }

        if (VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.FreeRaffleTenTimes))
        {
            isHeroRaffleDirty = isHeroRaffleDirty || GamePlayer.Instance.BuyHeroTenTimesFreeTime <= 10 * 1f;
        }

        RefreshButtonTip(btnZhaoMu.gameObject, isHeroRaffleDirty);
        RefreshButtonTip(btnOpActivity.gameObject, GamePlayer.Instance.GetOpActivityManager().IsDirty);

        // Each sub-feature adds to the royal world dot only when both its unlock and its version
        // flag are on.
        bool isRoyalWorldDirty = false;
        if (GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.JiaoChang) &&
            VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.Open_JiaoChang))
        {
            isRoyalWorldDirty = isRoyalWorldDirty || GamePlayer.Instance.GetTrainManager().CheckCanOperate();
        }
        if (GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.GuanZhi) &&
            VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.Open_GuanZhi))
        {
            isRoyalWorldDirty = isRoyalWorldDirty || GamePlayer.Instance.GetRoyalManager().CheckHasEmptyPos();
        }
        if (GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.Snatch) &&
            VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.Open_Snatch))
        {
            isRoyalWorldDirty = isRoyalWorldDirty || GamePlayer.Instance.GetSnatchManager().m_bIfHaveTip;
        }
        if (GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.Search) &&
            VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.Open_Explore))
        {
            isRoyalWorldDirty = isRoyalWorldDirty || GamePlayer.Instance.GetDiscoveryManager().CheckCanOperate();
        }

        RefreshButtonTip(btnForce.gameObject, GamePlayer.Instance.GetForceManager().GetEnableOp());
        RefreshButtonTip(btnRoyalWorld.gameObject, isRoyalWorldDirty);
    }

    /// <summary>
    /// Shows or hides each fixed button from its unlock state, then sets the notice icons, re-lays
    /// out the grids and refreshes relogin and red dots. Apart from the beauty notice, notice icons
    /// are only ever switched on here.
    /// </summary>
    void CheckOpenFunction()
    {
        btnBag.gameObject.SetActive(GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.Backpack));
        btnZhaoMu.gameObject.SetActive(GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.Raffle));
        btnFriend.gameObject.SetActive(GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.Friend));
        btnBeauty.gameObject.SetActive(GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.Beauty));
        btnJingJi.gameObject.SetActive(GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.Arena));
        btnRank.gameObject.SetActive(GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.Rank));
        btnMoneyTree.gameObject.SetActive(GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.MoneyTree));
        btnRongLian.gameObject.SetActive(GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.Compound));
        btnRelogin.gameObject.SetActive(GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.ReLogin));
        btnFightWorld.gameObject.SetActive(GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.Trail));
        btnRoyalWorld.gameObject.SetActive(GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.JunYing));
        btnForce.gameObject.SetActive(GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.Force));
		// KuaFu needs both the unlock and the version flag to appear. It is tinted white once
		// serverOpenDay exceeds m_OpenDayNeed and black before that, matching the refusal in
		// OnHandleTopEvent.
		if (GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.KuaFu) &&  VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.Open_KuaFu))
		{
			m_BtnKuaFu.gameObject.SetActive(true);
			if(VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.Open_KuaFu)&&GamePlayer.Instance.m_loginAwardData.serverOpenDay > CommonDefine.KuaFuDefine.m_OpenDayNeed)
			{
				UIHelper.SetButtonColor(m_BtnKuaFu, Color.white);
			}
			else
			{
				UIHelper.SetButtonColor(m_BtnKuaFu, Color.black);
			}
		}
		else
		{
			m_BtnKuaFu.gameObject.SetActive (false);
		}



        if (GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.BeautyNotice))
        {
            objBeautyNoticeNormal.SetActive(true);
        }

        // Runs after the BeautyNotice check, so once Beauty itself unlocks the notice icon is
        // hidden regardless.
        if (GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.Beauty))
        {

            objBeautyNoticeNormal.SetActive(false);
        }

        if (GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.ShenQiBegin)
            && !GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.ShenQiEnd))
        {
            objShenQiNoticeNormal.SetActive(true);
        }
        // The two ZhanJi checks exclude each other through ZhanjiMid. Progress is one third
        // between ZhanjiBegin and ZhanjiMid, and two thirds between ZhanjiMid and InnateSkill;
        // start, current and target values are all set so no animation plays.
        if (GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.ZhanjiBegin) &&
            !GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.ZhanjiMid))
        {

            objZhanJiNoticeNormal.SetActive(true);
            lingWuZhanJi.startValue = 0.3333f;
            lingWuZhanJi.SetValue(0.3333f);
            lingWuZhanJi.targetValue = 0.3333f;
        }
        if (GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.Shoufu) && !GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.FirstYXLM))
        {
            objShoufuNormal.SetActive(true);
        }
        if (GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.ZhanjiMid) &&
            !GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.InnateSkill))
        {

            objZhanJiNoticeNormal.SetActive(true);
            lingWuZhanJi.startValue = 0.6666f;
            lingWuZhanJi.SetValue(0.6666f);
            lingWuZhanJi.targetValue = 0.6666f;
        }

        RespositionNow();
        CheckRelogin();
        CheckBtnTipState();
    }

    /// <summary>
    /// The top grids are always re-laid out. Bottom and right only while expanded, since Reposition
    /// would put their children back into grid cells over the collapsed tween positions.
    /// </summary>
    private void RespositionNow()
    {
        topGrid.Reposition();
        bottemLeftGrid.Reposition();
        topSecondGrid.Reposition();
        if (isBottomOut)
        {
            bottomGrid.Reposition();
            rightGrid.Reposition();
        }
    }

    #endregion

    #region 开启功能

    /// <summary>
    /// The real HUD button being unlocked. It is null outside an unlock animation and reset in
    /// FinishOpenFunction.
    /// </summary>
    private GameObject m_OpenTempBtn;
    private GameObject m_OpenFuntionMask;
    private UISpriteAnimationEx m_OpenEffect;
    private UIPlayTween m_OpenTween;
    private GameObject m_TempGroup;
    /// <summary>
    /// Copy of m_OpenTempBtn that flies from the overlay to the real button; destroyed in
    /// EndOpenFunction.
    /// </summary>
    private GameObject m_CloneOpenBtn;
    private UIButton m_OpenFuncMask;
    /// <summary>
    /// Function whose unlock is in progress. FinishOpenFunction reads it again to send the unlock
    /// request.
    /// </summary>
    FUNCTION_ID m_FunctionId;
    private UIButton m_BtnKuaFu;

    /// <summary>
    /// Starts the unlock presentation for the function manager's pending function. Nothing happens
    /// while another unlock is running or when none is pending. If the pending function's pop has
    /// not been shown yet, the pop is started instead and the method returns.
    /// </summary>
    void OpenFunction()
    {
        if (GamePlayer.Instance.GetFunctionManager().IsOpeningFunction)
        {
            return;
        }

        m_FunctionId = GamePlayer.Instance.GetFunctionManager().GetOpeningFunction();
        if (m_FunctionId == FUNCTION_ID.None)
        {
            return;
        }
        if (RichPopManager.Instance.IsPopShow(m_FunctionId) == false)
        {
            RichPopManager.Instance.StartPopShow(RichPopShowType.Function_Open, m_FunctionId);
            return;
        }
        // Notice-type functions only switch an icon or retarget the ZhanJi progress. They start no
        // button animation and send no unlock request here.
        if (m_FunctionId == FUNCTION_ID.BeautyNotice)
        {
            objBeautyNoticeBegin.SetActive(true);
        }
        else if (m_FunctionId == FUNCTION_ID.ShenQiBegin)
        {
            objShenQiNoticeBegin.SetActive(true);
        }
        else if (m_FunctionId == FUNCTION_ID.ShenQiEnd)
        {
            objShenQiNoticeEnd.SetActive(true);
        }
        else if (m_FunctionId == FUNCTION_ID.ZhanjiBegin)
        {
            objZhanJiNoticeBegin.SetActive(true);

        }
        else if (m_FunctionId == FUNCTION_ID.ZhanjiMid)
        {
            lingWuZhanJi.targetValue = 0.6666f;
            lingWuZhanJi.sendsixpre = true;
        }
        else if (m_FunctionId == FUNCTION_ID.InnateSkill)
        {
            lingWuZhanJi.targetValue = 1.0f;

        }
        else if (m_FunctionId == FUNCTION_ID.Shoufu)
        {
            objShoufuBegin.SetActive(true);
        }
        else if (m_FunctionId == FUNCTION_ID.FirstYXLM)
        {
            objShoufuEnd.SetActive(true);
        }
        else
        {
            // A function without a HUD button skips the animation and goes straight to
            // FinishOpenFunction, which still sends the unlock request.
            m_OpenTempBtn = GetBtnTemplate(m_FunctionId);
            if (m_OpenTempBtn == null)
            {
                FinishOpenFunction();
                return;
            }

            if (!m_OpenTempBtn.GetComponent<UIButton>())
            {
                return;
            }

            // Collapsed bars are expanded first so the real button has a visible target position
            // to fly to.
            if (!isBottomOut)
            {
                btnArrow.transform.collider.enabled = false;
                btnArrow.GetComponent<UIPlayTween>().Play(true);
                TweenBottom();
            }

            // Marks an unlock as running, so OpenFunction's first guard returns for later calls
            // while the manager reports it.
            GamePlayer.Instance.GetFunctionManager().StartOpeningFunction();

            m_OpenFuntionMask.SetActive(true);
            m_CloneOpenBtn = CloneTemplate(m_OpenTempBtn);
            UIWidget widget = m_CloneOpenBtn.GetComponent<UIWidget>();
            if (widget != null)
            {
                // Clears all four anchor targets on the clone, so it can be moved freely inside
                // the overlay group instead of following the original's anchors.
                UIRect.AnchorPoint leftAnchor = widget.leftAnchor;
                UIRect.AnchorPoint rightAnchor = widget.rightAnchor;
                UIRect.AnchorPoint topAnchor = widget.topAnchor;
                UIRect.AnchorPoint bottomAnchor = widget.bottomAnchor;
                Transform trans = null;
                bottomAnchor.target = null;
                leftAnchor.target = rightAnchor.target = topAnchor.target = trans;
            }

            m_CloneOpenBtn.transform.parent = m_TempGroup.transform;
            m_CloneOpenBtn.transform.localPosition = Vector3.zero;
            m_CloneOpenBtn.transform.localScale = Vector3.one;
            m_CloneOpenBtn.SetActive(true);
            // Disables the clone's press-scale effect so it does not fight the overlay tween while
            // shown.
            SetButtonScaleEnable(m_CloneOpenBtn, false);
            m_TempGroup.SetActive(true);
            AudioManager.Instance.Play2DSound("Sound_130022");
            m_OpenTween.Play(true);
            m_OpenEffect.gameObject.SetActive(true);
            m_OpenEffect.Play();

            UIButton ubtn = m_CloneOpenBtn.GetComponent<UIButton>();
            // Either the clone or the overlay mask continues the chain. Both are added as one-shot
            // and removed again in OnClickOpenBtn, so a second click does nothing.
            EventDelegate.Add(ubtn.onClick, OnClickOpenBtn, true);
            EventDelegate.Add(m_OpenFuncMask.onClick, OnClickOpenBtn, true);
        }
    }

    private void OnClickOpenBackMask(GameObject go)
    {
        OnClickOpenBtn();
    }

    /// <summary>
    /// First step after the click. It reveals the real button at scale zero and re-lays out the
    /// grids so its final slot is known, then OnFlyOpenBtn runs after 0.3 s real time. The chain
    /// takes 0.3 + 0.3 + 0.5 = 1.1 s in total.
    /// </summary>
    private void OnClickOpenBtn()
    {
        Debuger.Log("OnClickOpenBtn : ");
        UIButton ubtn = m_CloneOpenBtn.GetComponent<UIButton>();
        if (ubtn != null)
        {
            EventDelegate.Remove(ubtn.onClick, OnClickOpenBtn);
        }
        EventDelegate.Remove(m_OpenFuncMask.onClick, OnClickOpenBtn);

        // The real button's scale effect stays off while tweens scale it, and FinishOpenFunction
        // turns it back on.
        SetButtonScaleEnable(m_OpenTempBtn, false);

        m_OpenTempBtn.SetActive(true);
        m_OpenTempBtn.transform.localScale = Vector3.zero;
        RespositionNow();
        TimerManager.Instance.AddRealTimer("OnFlyOpenBtn", 0.3f, OnFlyOpenBtn);
    }

    private void SetButtonScaleEnable(GameObject btn, bool enabled)
    {
        if (btn == null)
        {
            return;
        }
        UIButtonScale butScale = btn.GetComponent<UIButtonScale>();
        if (butScale != null)
        {
            butScale.enabled = enabled;
        }
    }

    /// <summary>
    /// Moves the clone in world space to the real button's position over 0.3 s, with
    /// EndOpenFunction scheduled for the moment it arrives.
    /// </summary>
    private void OnFlyOpenBtn()
    {
        TimerManager.Instance.AddRealTimer("EndOpenFunction", 0.3f, EndOpenFunction);
        TweenPosition.Begin(m_CloneOpenBtn, 0.3f, m_OpenTempBtn.transform.position, true);
    }

    /// <summary>
    /// Removes the clone, hides and zero-scales the overlay group, then grows the real button from
    /// zero to full size over 0.5 s before FinishOpenFunction runs.
    /// </summary>
    private void EndOpenFunction()
    {
        if (m_CloneOpenBtn != null)
        {
            m_CloneOpenBtn.SetActive(false);
            GameObject.Destroy(m_CloneOpenBtn);
        }
        m_TempGroup.SetActive(false);
        m_TempGroup.transform.localScale = Vector3.zero;
        TweenScale.Begin(m_OpenTempBtn, 0.5f, Vector3.one);
        TimerManager.Instance.AddRealTimer("FinishOpenFunction", 0.5f, FinishOpenFunction);
    }

    /// <summary>
    /// Ends the unlock: resets the button's scale and scale effect, rebuilds the collapse tween
    /// data, sends the unlock request and hides the overlay. When the function has no button, only
    /// the request and mask steps apply.
    /// </summary>
    private void FinishOpenFunction()
    {
        if (m_OpenTempBtn != null)
        {
            m_OpenTempBtn.transform.localScale = Vector3.one;
            SetButtonScaleEnable(m_OpenTempBtn, true);
            RefreshBottom();
        }

        m_OpenTempBtn = null;
        GamePlayer.Instance.GetFunctionManager().ReqOpenFunction(m_FunctionId);
        m_OpenFuntionMask.SetActive(false);
        if (m_FunctionId == FUNCTION_ID.Beauty)
        {
            objBeautyNoticeEnd.SetActive(true);
        }
    }

    /// <summary>
    /// Maps a function id to its HUD button. WorldBoss and ChiBiZhiZhan map only while their
    /// activity is open. Any other id logs a warning and returns null.
    /// </summary>
    private GameObject GetBtnTemplate(FUNCTION_ID functionId)
    {
        if (functionId == FUNCTION_ID.Backpack)
        {
            return btnBag.gameObject;
        }
        else if (functionId == FUNCTION_ID.Raffle)
        {
            return btnZhaoMu.gameObject;
        }
        else if (functionId == FUNCTION_ID.Friend)
        {
            return btnFriend.gameObject;
        }
        else if (functionId == FUNCTION_ID.Beauty)
        {
            return btnBeauty.gameObject;
        }
        else if (functionId == FUNCTION_ID.Arena)
        {
            return btnJingJi.gameObject;
        }
        else if (functionId == FUNCTION_ID.Rank)
        {
            return btnRank.gameObject;
        }
        else if (functionId == FUNCTION_ID.MoneyTree)
        {
            return btnMoneyTree.gameObject;
        }
        else if (functionId == FUNCTION_ID.Compound)
        {
            return btnRongLian.gameObject;
        }
        else if (functionId == FUNCTION_ID.Trail)
        {
            return btnFightWorld.gameObject;
        }
        else if (functionId == FUNCTION_ID.ReLogin)
        {
            return btnRelogin.gameObject;
        }
        else if (functionId == FUNCTION_ID.DailyTask)
        {
            return btnDaily.gameObject;
        }
        else if (functionId == FUNCTION_ID.WorldBoss &&
            GamePlayer.Instance.GetActFunctionManager().IsOpen(ActFunctionManager.FUNCTIONTYPE.WORLDBOSS))
        {
            return btnWorldBoss.gameObject;
        }
        else if (functionId == FUNCTION_ID.ChiBiZhiZhan &&
            GamePlayer.Instance.GetActFunctionManager().IsOpen(ActFunctionManager.FUNCTIONTYPE.CHIBIZHIZHAN))
        {
            return btnChiBi.gameObject;
        }
        else if (functionId == FUNCTION_ID.JunYing)
        {
            return btnRoyalWorld.gameObject;
        }
        else if (functionId == FUNCTION_ID.Force)
        {
            return btnForce.gameObject;
        }
        else if (functionId == FUNCTION_ID.KuaFu)
        {
			return m_BtnKuaFu.gameObject;
        }

        Debuger.LogWarning(functionId + "MainUI is not exist button");
        return null;
    }

    /// <summary>
    /// Every half second, shows or hides the WorldBoss, ChiBi, mystery shop and festival buttons
    /// and writes their countdowns. Grids are re-laid out once at the end, only if a flagged grid
    /// button changed visibility.
    /// </summary>
    void UpdateActFunctionTime()
    {
        bool isNeedReposition = false;
        //世界Boss活动
        ActFunctionManager.FunctionDetails detail = GamePlayer.Instance.GetActFunctionManager()
            .GetFunctionDeatils(ActFunctionManager.FUNCTIONTYPE.WORLDBOSS);
        if (GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.WorldBoss) && detail != null && detail.isOpen)
        {
            // Despite its name, this holds seconds elapsed since locTime, measured on the
            // realtimeSinceStartup clock.
            float remainTime = Time.realtimeSinceStartup - detail.locTime;
            if (!btnWorldBoss.gameObject.activeInHierarchy)
            {
                isNeedReposition = true;
            }

            btnWorldBoss.gameObject.SetActive(true);
            // Milliseconds left before the start: coldTime minus elapsed milliseconds. For
            // example, coldTime 90000 with 30 s elapsed gives 60000, shown in red as 01:00 after
            // the FuncStart text.
            float informTime = detail.coldTime - remainTime * 1000;
            if (informTime <= 0)
            {
                // After the start, time left is endTime minus elapsed milliseconds, clamped at 0.
                // For example, endTime 1890000, coldTime 90000 and 100 s elapsed give informTime
                // -10000 and 1790000 ms, shown in green as 29:50; at 0 the button hides.
                float activeEndTime = Mathf.Max(0, detail.endTime - detail.coldTime + informTime);
                labWorldBossTime.text = DataManager.Instance.LanguageContainer.GetText("FuncEnd") + ((int)(activeEndTime / 60000)).ToString("00") + ":" + ((int)(activeEndTime % 60000 / 1000)).ToString("00");
                labWorldBossTime.color = Color.green;
                if (activeEndTime <= 0)
                {
                    if (btnWorldBoss.gameObject.activeInHierarchy)
                    {
                        isNeedReposition = true;
                    }

                    btnWorldBoss.gameObject.SetActive(false);

                }
            }
            else
            {
                labWorldBossTime.text = DataManager.Instance.LanguageContainer.GetText("FuncStart") + ((int)(informTime / 60000)).ToString("00") + ":" + ((int)(informTime % 60000 / 1000)).ToString("00");
                labWorldBossTime.color = Color.red;
            }
        }
        else
        {
            if (btnWorldBoss.gameObject.activeInHierarchy)
            {
                isNeedReposition = true;
            }

            btnWorldBoss.gameObject.SetActive(false);
        }

        //赤壁战场
        ActFunctionManager.FunctionDetails chibiDetail = GamePlayer.Instance.GetActFunctionManager()
            .GetFunctionDeatils(
                ActFunctionManager.FUNCTIONTYPE.CHIBIZHIZHAN);
        if (chibiDetail != null && chibiDetail.isOpen && GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.ChiBiZhiZhan))
        {
            // Uses the same timing rules and mm:ss formatting as the WorldBoss block.
            float remainTime = Time.realtimeSinceStartup - chibiDetail.locTime;
            if (!btnChiBi.gameObject.activeInHierarchy)
            {
                isNeedReposition = true;
            }

            btnChiBi.gameObject.SetActive(true);
            float informTime = chibiDetail.coldTime - remainTime * 1000;
            if (informTime <= 0)
            {
                float activeEndTime = Mathf.Max(0, chibiDetail.endTime - chibiDetail.coldTime + informTime);
                labChiBiTime.text = DataManager.Instance.LanguageContainer.GetText("FuncEnd") + ((int)(activeEndTime / 60000)).ToString("00") + ":" +
                                    ((int)(activeEndTime % 60000 / 1000)).ToString("00");
                labChiBiTime.color = Color.green;
                if (activeEndTime <= 0)
                {
                    if (btnChiBi.gameObject.activeInHierarchy)
                    {
                        isNeedReposition = true;
                    }

                    btnChiBi.gameObject.SetActive(false);
                }
            }
            else
            {
                labChiBiTime.text = DataManager.Instance.LanguageContainer.GetText("FuncStart") + ((int)(informTime / 60000)).ToString("00") + ":" +
                                    ((int)(informTime % 60000 / 1000)).ToString("00");
                labChiBiTime.color = Color.red;
            }
        }
        else
        {
            if (btnChiBi.gameObject.activeInHierarchy)
            {
                isNeedReposition = true;
            }
            btnChiBi.gameObject.SetActive(false);
        }

        //新神秘商人活动
        ActFunctionManager.FunctionDetails newMysteryDetail = GamePlayer.Instance.GetActFunctionManager()
            .GetFunctionDeatils(ActFunctionManager.FUNCTIONTYPE.NEWMYSTERYSHOP);
        if (GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.NewMysteryShop)
            && newMysteryDetail != null && newMysteryDetail.isOpen)
        {
            // The mystery shop shows only an end countdown. Before the start, the icon is visible
            // and its label keeps its previous text.
            float remainTime = Time.realtimeSinceStartup - newMysteryDetail.locTime;
            objMysteryShop.SetActive(true);
            float informTime = newMysteryDetail.coldTime - remainTime * 1000;
            if (informTime <= 0)
            {
                float activeEndTime = Mathf.Max(0, newMysteryDetail.endTime - newMysteryDetail.coldTime + informTime);
                labMysteryShopTime.text = DataManager.Instance.LanguageContainer.GetText("FuncEnd2")
                    + ((int)(activeEndTime / 60000)).ToString("00") + ":" +
                                  ((int)(activeEndTime % 60000 / 1000)).ToString("00");
                labMysteryShopTime.color = Color.green;
                // The clamped end time is compared for exactly 0, which Mathf.Max yields once the
                // activity has run out.
                if (activeEndTime == 0)
                {
                    objMysteryShop.SetActive(false);
                }
            }
        }
        else
        {
            objMysteryShop.SetActive(false);
        }
        // The festival button has no countdown. Re-layout is flagged only when it hides.
        if (GamePlayer.Instance.GetActFunctionManager().IsOpen(ActFunctionManager.FUNCTIONTYPE.FESTIVALTYPE) &&
                         GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.Festival)  )
        {

            m_BtnFd.gameObject.SetActive(true);
        }
        else
        {
            if (m_BtnFd.gameObject.activeInHierarchy)
            {
                isNeedReposition = true;
            }
            m_BtnFd.gameObject.SetActive(false);
        }


        if (isNeedReposition)
        {
            RespositionNow();
        }
    }
    #endregion

    /// <summary>
    /// Sends the ClickBeautyAtOnce guide event, asks FunctionGuide to lead to fight chapter 1, then
    /// closes the dialog.
    /// </summary>
    private void OnBeautyGoAtOnce()
    {
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "ClickBeautyAtOnce");
        FunctionGuide.Instance.GuideFightChapter(1);
        m_BeautyDialog.SetActive(false);
    }
    private void OnHideBeautyDialog()
    {
        m_BeautyDialog.SetActive(false);
    }
    /// <summary>
    /// Branches on the object names given in the hierarchy. Mail and social hints hide themselves
    /// after use. The ZuZhan hint stays up and opens the invite pop only while invitations remain.
    /// The force hint only shows a message.
    /// </summary>
    private void OnMesg(GameObject go)
    {
        if (go.name == "btnHintMail")
        {
            GamePlayer.Instance.GetMailManager().ReqMailsListData();
            GamePlayer.Instance.HaveMail = false;
            go.SetActive(false);
        }
        else if (go.name == "btnHintZuZhan")
        {
            if (GamePlayer.Instance.GetFuBenManager().m_nInvitedDic.Count > 0)
            {
                RichPopManager.Instance.StartPopShow(RichPopShowType.FuBenInvited);
            }
        }
        else if (go.name == "btnHintSocial")
        {
            FriendView.currentTab = 2;
            GUIManager.Instance.ShowView<FriendView>();
            go.SetActive(false);
        }
        else if (go.name == "btnHintForce")
        {
            GUIManager.Instance.ShowPopView("ForceBeSetMinister");
        }
    }

    private void OnClickVip(GameObject go)
    {
        GUIManager.Instance.ShowView<VipView>();
    }

    ////////购买体力
    private void OnOpenBuyTili()
    {
        // Refuses with BuyNumOverLimit once the day's purchases reach the VIP level's cap; for
        // example, with a cap of 3, three buys are refused.
        if (DataManager.Instance.VipDescContainer.GetMaxTiliBuy(GamePlayer.Instance.Vip) <= GamePlayer.Instance.PlayerTimes.buyTiliCnt)
        {
            GUIManager.Instance.ShowPopView("BuyNumOverLimit");
            return;
        }
        // At or above the VIP level's max energy, the click is ignored without a message.
        if (GamePlayer.Instance.Energy >= DataManager.Instance.VipDescContainer.GetMaxTili(GamePlayer.Instance.Vip))
        {
            return;
        }
        GUIManager.Instance.ShowView<TiliBuyView>();
    }

    #region 聊天tip

    /// <summary>
    /// Chooses one of three chat dots. None when nothing is unread. Per-channel markers in a grid
    /// when force, FuBen or private chat is unread. Otherwise the single normal dot for other
    /// unread chat.
    /// </summary>
    private void CheckChatTipState()
    {
        if (!SocialMsgManager.Instance.IsChatDirty)
        {
            m_objChatTip_Normal.SetActive(false);
            m_gridChatTip.gameObject.SetActive(false);
        }
        else if (SocialMsgManager.Instance.IsChatForceDirty ||
                 SocialMsgManager.Instance.IsChatFBDirty ||
                 SocialMsgManager.Instance.IsChatPrivateDirty)
        {
            m_gridChatTip.gameObject.SetActive(true);
            m_objChatTip_Normal.SetActive(false);
            m_objChatTip_Force.SetActive(SocialMsgManager.Instance.IsChatForceDirty);
            m_objChatTip_Private.SetActive(SocialMsgManager.Instance.IsChatPrivateDirty);
            m_objChatTip_FB.SetActive(SocialMsgManager.Instance.IsChatFBDirty);
            m_gridChatTip.Reposition();
        }
        else
        {
            m_gridChatTip.gameObject.SetActive(false);
            m_objChatTip_Normal.SetActive(true);
        }
    }
    #endregion

    #region 查看玩家详细信息
    SelectPlayerInfo m_PlayerInfoObj;
    /// <summary>
    /// Wraps the player info panel. Show stores the CharInfoData that the fight, message, detail
    /// and add-friend buttons read, so those handlers expect Show to have run first.
    /// </summary>
    internal class SelectPlayerInfo
    {
        public SelectPlayerInfo(GameObject go)
        {
            m_GameObject = go;
            m_HeadIcon = UIHelper.GetChild<UISprite>(go, "head/headIcon");
            m_SpVip = UIHelper.GetChild<UISprite>(go, "head/vip");
            m_LblName = UIHelper.GetChild<UILabel>(go, "head/lblName");
            m_LblLv = UIHelper.GetChild<UILabel>(go, "head/lblLv");
            m_BtnShowDetail = UIHelper.GetChild<UIButton>(go, "head/Grid/btnShowDetail");
            m_BtnFight = UIHelper.GetChild<UIButton>(go, "head/Grid/btnFight");
            m_BtnAddFriend = UIHelper.GetChild<UIButton>(go, "head/Grid/btnAddFriend");
            m_BtnMessage = UIHelper.GetChild<UIButton>(go, "head/Grid/btnMessage");
            m_BtnGrid = UIHelper.GetChild<UIGrid>(go, "head/Grid");

            // The panel's background Sprite child closes the panel when clicked.
            UIEventListener.Get(UIHelper.GetChild(go, "Sprite")).onClick = OnClickBack;
            EventDelegate.Add(m_BtnFight.onClick, OnClickFight);
            EventDelegate.Add(m_BtnMessage.onClick, OnClickMessage);
            EventDelegate.Add(m_BtnShowDetail.onClick, OnClickShowDetail);
            EventDelegate.Add(m_BtnAddFriend.onClick, OnClickAddFriend);
        }

        void OnClickAddFriend()
        {
            // An existing friend only gets the AlreadyFriend message. Otherwise the add request
            // goes out with a one-element id list and the RepeatAddFriend pop is shown.
            if (GamePlayer.Instance.GetFriendManager().IsFriend(m_Data.cid))
            {
                GUIManager.Instance.ShowPopView("AlreadyFriend");
            }
            else
            {
                GamePlayer.Instance.GetFriendManager().ReqAddFriends(new List<int> { m_Data.cid });
                GUIManager.Instance.ShowPopView("RepeatAddFriend");
            }
        }

        void OnClickFight()
        {
            // Requests a PK against the shown player by cid.
            NetLogicManager.Instance.GetNetLogic<FightNetLogic>().ReqFriendPk(m_Data.cid);
        }

        void OnClickMessage()
        {
            // Sends Friend_Chat aimed at ChatView, with the shown player's cid and name as
            // arguments.
            LogicEventDispatcher.Instance.SendLogicEventForce<ChatView>(LogicEventType.Friend_Chat, m_Data.cid,
                                                                  m_Data.name);
        }

        void OnClickShowDetail()
        {
            // Requests full character info by cid. A reply arriving as PlayerInfoView_Req would
            // refill this same panel.
            NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().SendReqCharInfo(m_Data.cid);
        }

        /// <summary>
        /// Activates the panel before repositioning its button grid, then fills it. The level label
        /// reads Lv. followed by the level, for example Lv.35, and the VIP sprite is V plus the VIP
        /// level.
        /// </summary>
        public void Show(CharInfoData data)
        {
            m_GameObject.SetActive(true);
            m_BtnGrid.Reposition();
            m_Data = data;
            m_LblName.text = data.name;
            // The head is looked up from the player description container by playerId, not taken
            // from the payload directly.
            UIHelper.SetPlayerHeadSprite(m_HeadIcon, DataManager.Instance.PlayerDescContainer.GetMiddleHead(data.playerId));
            m_LblLv.text = string.Format("Lv.{0}", data.lv);
            m_SpVip.spriteName = "V" + data.vip;
        }

        public void Hide()
        {
            m_GameObject.SetActive(false);
        }

        void OnClickBack(GameObject go)
        {
            Hide();
        }

        private GameObject m_GameObject;
        private UISprite m_HeadIcon;
        private UISprite m_SpVip;
        private UILabel m_LblName;
        private UILabel m_LblLv;
        private UIButton m_BtnShowDetail;
        private UIButton m_BtnFight;
        private UIButton m_BtnAddFriend;
        private UIButton m_BtnMessage;
        private CharInfoData m_Data;
        UIGrid m_BtnGrid;
    }
    #endregion
}
