/*
 * Shows a hub of battle-mode entries: two trial buttons and a wifi PK button, each wrapped in a
 * BtnGroup, plus three dungeon widgets built in FuBenWidgetInit. On show, the wifi button and the
 * dungeon widgets get their open state at once, a refresh listener is registered and a count
 * request is sent. The FB_MainViewRefresh event then runs InitFuBenData, which re-inits the
 * dungeon widgets and sets the two trial groups open or locked. A newly opened trial plays a timed
 * unlock animation through named real-time timers, which OnHide destroys.
 */
using UnityEngine;

public class FightWorldView : IView
{
    /// <summary>
    /// 界面控件索引
    /// </summary>
    internal enum FightWorldIndex : int
    {
        None         = 0,

        /// <summary>
        /// These values are passed to BtnGroup as ints and appended to the unlock timer names, so
        /// OnHide's loop over 1 to 5 reaches the timers of TrialView (4) and BraveTrialView (5).
        /// </summary>
        TrialView = 4,
        BraveTrialView = 5,
        WifiPKView = 6,
    }

    /// <summary>
    /// 部件组类
    /// </summary>
    internal class BtnGroup
    {
        /// <summary>
        /// One BtnGroup wraps one entry button with its lock sprite, condition label, help button,
        /// remaining-count label and unlock effect; the index decides which view, help text,
        /// counters and open condition it uses.
        /// </summary>
        private GameObject    m_Btn;
        private GameObject    m_SpriteLock;
        private UILabel       m_LabCondition;
        private UIButton      m_BtnHelp;

        private FightWorldIndex m_Index;
        private UILabel       m_lblRemainFightTime;

        private MoneyTreeShake m_kLockShake;

        private GameObject m_objEffectOpen;

        /// <summary>
        /// Last value passed to OpenAndClose; ShowDetailInfo reads it, including when it runs later
        /// as a timer step.
        /// </summary>
        private bool m_bIsOpen;

        UISprite m_ObjColor;
        GameObject m_LblName;
        /// <summary>
        /// Expects the children SpriteLock (carrying a MoneyTreeShake), SpriteLock/LabelCondition,
        /// Btn_Rule, Lbl_RemainFight, effect_chenggong and Label under obj; the effect is prepared
        /// for replay here so ShowEffect can run it later.
        /// </summary>
        public BtnGroup(GameObject obj, int index)
        {
            m_Btn = obj;

            m_ObjColor = m_Btn.GetComponent<UISprite>();

            m_Index = (FightWorldIndex)index;
            UIEventListener.Get(obj.gameObject).onClick = OnClickBtn;

            m_SpriteLock = UIHelper.GetChild(obj, "SpriteLock");
            m_kLockShake = m_SpriteLock.GetComponent<MoneyTreeShake>();
            m_LabCondition = UIHelper.GetChild<UILabel>(m_SpriteLock, "LabelCondition");
            m_BtnHelp = UIHelper.GetChild<UIButton>(obj, "Btn_Rule");
            EventDelegate.Add(m_BtnHelp.onClick, OnClickHelp);

            m_lblRemainFightTime = UIHelper.GetChild<UILabel>(obj, "Lbl_RemainFight");

            m_objEffectOpen = UIHelper.GetChild(obj, "effect_chenggong");
            NsEffectManager.SetReplayEffect(m_objEffectOpen);
            m_LblName = UIHelper.GetChild(obj, "Label");
        }

        /// <summary>
        /// 点击事件响应
        /// </summary>
        private void OnClickBtn(GameObject go)
        {
            // Clicks depend on the button collider, which ShowDetailInfo disables for locked
            // groups, so no lock check is made here.
            if (m_Index == FightWorldIndex.TrialView)
            {
                GUIManager.Instance.ShowView<TrialView>();
            }
            else if (m_Index == FightWorldIndex.BraveTrialView)
            {
                GUIManager.Instance.ShowView<BraveTrialView>();
            }
            else if( m_Index == FightWorldIndex.WifiPKView )
            {
                // The wifi view also needs its version switch on; otherwise a not-open popup is
                // shown instead of the view.
                if( VersionDifferenceConstantManager.Instance.GetIsOpen( VersionDiffenceType.Open_WifiPk ) )
                {
                    GUIManager.Instance.ShowView< WifiPKView >( );
                }
                else
                {
                    GUIManager.Instance.ShowPopView( "FunctionNotOpenYet" );
                    return;
                }
            }
        }

        private void OnClickHelp()
        {
            // Only Trial and BraveTrial pick a help text key; any other index sends the initial
            // value to the rule view.
            string condition = string.Empty;
            if (m_Index == FightWorldIndex.TrialView)
            {
                condition = UIHelper.GetReplaceText("TrialHelp");
            }
            else if (m_Index == FightWorldIndex.BraveTrialView)
            {
                condition = UIHelper.GetReplaceText("BraveTrialHelp");
            }
            LogicEventDispatcher.Instance.SendLogicEventForce<RuleView>(LogicEventType.CommonRuleShow, condition);
        }

        //打开/关闭
        public void OpenAndClose(bool isOpen)
        {
            m_bIsOpen = isOpen;
            // The unlock animation is chosen only when the group is open, is one of the two trials
            // and the dungeon manager reports it as needing the open display; the wifi group and
            // locked groups go straight to ShowDetailInfo.
            bool needShowOpen = false; ;
            if (m_bIsOpen)
            {
                if (m_Index == FightWorldIndex.TrialView)
                {
                    needShowOpen = GamePlayer.Instance.GetFuBenManager().CheckNeedShowFuBenOpen(FightWorldType.Trial);
                }
                else if(m_Index == FightWorldIndex.BraveTrialView)
                {
                    needShowOpen = GamePlayer.Instance.GetFuBenManager().CheckNeedShowFuBenOpen(FightWorldType.BraveTrial);
                }
            }
            if (!needShowOpen)
            {
                ShowDetailInfo();
            }
            else
            {
                ShowOpen();
            }
        }

        /// <summary>
        /// 显示开启界面
        /// </summary>
        private void ShowOpen()
        {
            //打开锁
            m_SpriteLock.SetActive(true);
            // The collider stays off during the animation so the button cannot be clicked until
            // ShowDetailInfo switches it back on as the last timer step.
            m_Btn.collider.enabled = false;
            float timeSpan = m_kLockShake.time;
            float nextTime = 2.2f;
            float lockDelay = 1.5f;

            m_kLockShake.Shake();
            // Timer names carry the index so each group's steps stay separate and OnHide can
            // destroy them. Example with a shake time of 1.0 s: effect at 0.5 s, lock hidden at
            // 1.0 + 1.5 - 0.2 = 2.3 s, details shown at 1.0 + 2.2 - 0.5 = 2.7 s.
            TimerManager.Instance.AddRealTimer(string.Format("FubenOpen_{0}", (int)m_Index), timeSpan * 0.5f, ShowEffect);
            TimerManager.Instance.AddRealTimer(string.Format("FubenHideLock_{0}", (int)m_Index), timeSpan + lockDelay - 0.2f, HideLock);
            TimerManager.Instance.AddRealTimer(string.Format("FubenOpenDetail_{0}", (int)m_Index), timeSpan + nextTime - 0.5f, ShowDetailInfo);
        }
        /// <summary>
        /// Plays the unlock sound and activates the effect before replaying it; OnHideOp
        /// deactivates it again.
        /// </summary>
        private void ShowEffect()
        {
            AudioManager.Instance.Play2DSound("jiesuochenggong");
            m_objEffectOpen.SetActive(true);
            NsEffectManager.RunReplayEffect(m_objEffectOpen,true);
        }
        private void HideLock()
        {
            m_SpriteLock.SetActive(false);
        }
        /// <summary>
        /// Runs either directly from OpenAndClose or as the final unlock timer step. The collider
        /// is switched on first and then off again below for locked groups.
        /// </summary>
        private void ShowDetailInfo()
        {
            m_Btn.collider.enabled = true;
            m_SpriteLock.SetActive(!m_bIsOpen);
            // The help button appears only for open trial groups, never for the wifi group.
            m_BtnHelp.gameObject.SetActive(m_bIsOpen && m_Index != FightWorldIndex.WifiPKView );

            if (!m_bIsOpen)
            {
                // Locked look: name without gradient, black tint, the lock label filled with the
                // open condition of the matching function, and the remaining-count label hidden.
                m_LblName.GetComponent<UILabel>().applyGradient = false;
                m_Btn.collider.enabled = false;
                m_ObjColor.color = Color.black;
                if (m_Index == FightWorldIndex.TrialView)
                {
                    m_LabCondition.text = DataManager.Instance.FunctionOpenDescContainer.GetOpenCondition(FUNCTION_ID.Trail);
                }
                else if(m_Index == FightWorldIndex.BraveTrialView)
                {
                    m_LabCondition.text = DataManager.Instance.FunctionOpenDescContainer.GetOpenCondition(FUNCTION_ID.BraveTrail);
                }
                else if( m_Index == FightWorldIndex.WifiPKView )
                {
                    m_LabCondition.text = DataManager.Instance.FunctionOpenDescContainer.GetOpenCondition(FUNCTION_ID.WifiFight);
                }
                m_lblRemainFightTime.gameObject.SetActive(false);
            }
            else
            {
                // Open look: white tint, gradient name, then the counter or wifi tint refreshed
                // for this index.
                m_ObjColor.color = Color.white;
                m_Btn.collider.enabled = true;

                m_LblName.GetComponent<UILabel>().applyGradient = true;
                if (m_Index == FightWorldIndex.TrialView)
                {
                    UpdateTrialData();
                }
                else if(m_Index == FightWorldIndex.BraveTrialView)
                {
                    UpdateBraveTrialData();
                }
                else if( m_Index == FightWorldIndex.WifiPKView )
                {
                    UpdateWifiPk();
                }
            }
        }

        /// <summary>
        /// 更新试炼显示数据
        /// </summary>
        private void UpdateTrialData()
        {
            int LeftFightTime = 0;

            // Remaining = VIP maximum minus trials used. Example: maximum 10 and 3 used gives a
            // green 7/10; 10 used gives a red 0/10, and more than the maximum gives a negative red
            // value.
            int VipMaxCount = DataManager.Instance.VipDescContainer.GetMaxTrialTime(GamePlayer.Instance.Vip);
            LeftFightTime = VipMaxCount - GamePlayer.Instance.GetFuBenManager().fubenCntData.trial_cnt;

            if (LeftFightTime > 0)
            {
                m_lblRemainFightTime.color = Color.green;
            }
            else
            {
                m_lblRemainFightTime.color = Color.red;
            }
            m_lblRemainFightTime.text = string.Format("{0}/{1}", LeftFightTime, VipMaxCount);
            m_lblRemainFightTime.gameObject.SetActive(true);
        }

        /// <summary>
        /// 更新英雄副本显示数据
        /// </summary>
        private void UpdateBraveTrialData()
        {
            int LeftFightTime = 0;

            // Same rule as UpdateTrialData, using the brave trial maximum and hero_trial_cnt.
            int VipMaxCount = DataManager.Instance.VipDescContainer.GetMaxBraveTrialTime(GamePlayer.Instance.Vip);
            LeftFightTime = VipMaxCount - GamePlayer.Instance.GetFuBenManager().fubenCntData.hero_trial_cnt;

            if (LeftFightTime > 0)
            {
                m_lblRemainFightTime.color = Color.green;
            }
            else
            {
                m_lblRemainFightTime.color = Color.red;
            }
            m_lblRemainFightTime.text = string.Format("{0}/{1}", LeftFightTime, VipMaxCount);
            m_lblRemainFightTime.gameObject.SetActive(true);
        }


        /// <summary>
        /// 更新WIF对战显示
        /// </summary>
        private void UpdateWifiPk()
        {
            // The wifi group shows no counter; only the tint follows the version switch, so an
            // open wifi group can still be tinted black here.
            if( VersionDifferenceConstantManager.Instance.GetIsOpen( VersionDiffenceType.Open_WifiPk ) )
            {
                m_Btn.GetComponent<UISprite>().color = Color.white;
            }
            else
            {
                m_Btn.GetComponent<UISprite>().color = Color.black;
            }
        }

        /// <summary>
        /// Hides the unlock effect so it does not stay active after the view closes.
        /// </summary>
        public void OnHideOp()
        {
            m_objEffectOpen.SetActive(false);
        }
    }

    /// <summary>
    /// 组件
    /// </summary>
    private BtnGroup m_TrialGroup;
    private BtnGroup m_HeroTrialGroup;

    private BtnGroup m_WifiGroup;

    private FuBenHanShi m_FuBenHanShi;
    private FuBenDongZhuo m_FuBenDongZhuo;
    private FuBenSheZhan m_FuBenSheZhan;
    #region 初始化

    public FightWorldView() { }

    /// <summary>
    /// Builds the three entry groups from fixed child paths with their enum indexes, hooks the
    /// close button, then creates the dungeon widgets.
    /// </summary>
    protected override void Init()
    {
        base.Init();
        NeedUpdate = false;
        m_IsStack = true;

        GameObject objTrial = GetChild("top/1Trial");
        m_TrialGroup = new BtnGroup(objTrial, (int)FightWorldIndex.TrialView);

        GameObject objHeroTrial = GetChild("top/2HeroTrial");
        m_HeroTrialGroup = new BtnGroup(objHeroTrial, (int)FightWorldIndex.BraveTrialView);


        GameObject objWIF = GetChild( "bottom/3Wifi" );
        m_WifiGroup = new BtnGroup( objWIF , ( int ) FightWorldIndex.WifiPKView );
        UIButton btnClose = GetChild<UIButton>("btnClose");
        EventDelegate.Add(btnClose.onClick, OnCloseView);

        FuBenWidgetInit();
    }

    #endregion
    protected override void OnShow()
    {
        // Wifi and dungeon widget locks are set right away, while the trial groups wait for the
        // refresh event; the listener is added before the count request is sent, so a refresh
        // raised after the request is received.
        CheckOpenFunction();
        AddLogicEventListener(LogicEventType.FB_MainViewRefresh);
        GamePlayer.Instance.GetFuBenManager().RequsetFuBtnCnt();
    }

    protected override void OnHide()
    {
        // Destroys each unlock timer name for indexes 1 to 5, so pending unlock steps of the trial
        // groups do not fire on a hidden view.
        for (int i = 1; i <= 5; ++i )
        {
            TimerManager.Instance.Destroy(string.Format("FubenOpen_{0}", i));
            TimerManager.Instance.Destroy(string.Format("FubenOpenDetail_{0}", i));
            TimerManager.Instance.Destroy(string.Format("FubenHideLock_{0}", i));
        }
        m_FuBenDongZhuo.OnHideOp();
        m_FuBenHanShi.OnHideOp();
        m_FuBenSheZhan.OnHideOp();
        m_TrialGroup.OnHideOp();
        m_HeroTrialGroup.OnHideOp();
        GamePlayer.Instance.GetFuBenManager().ClearFubenOpen();
        RemoveLogicEventListener(LogicEventType.FB_MainViewRefresh);
    }

    public override void OnReceiveLogicEvent(EventPackage package)
    {
        if (package.EventType == LogicEventType.FB_MainViewRefresh)
        {
            // Each refresh re-inits the dungeon widgets and re-evaluates the two trial locks,
            // which may start an unlock animation.
            InitFuBenData();
        }
    }

    public override EscapeState OnEscape()
    {
        // Escape closes the view the same way as the close button and reports Hide.
        OnCloseView();
        return EscapeState.Hide;
    }

    private void FuBenWidgetInit()
    {
        GameObject objHanShi = GetChild("bottom/2HanShi");
        m_FuBenHanShi = new FuBenHanShi(objHanShi);

        GameObject objDongZhuo = GetChild("top/3DongZhuo");
        m_FuBenDongZhuo = new FuBenDongZhuo(objDongZhuo);

        GameObject objSheZhan = GetChild("bottom/1SheZhan");
        m_FuBenSheZhan = new FuBenSheZhan(objSheZhan);
    }

    //关闭界面
    private void OnCloseView()
    {
        Hide();
    }


    //初始化副本数据
    private void InitFuBenData()
    {
        // Dungeon widgets are re-inited before the trial groups are opened or locked from the
        // function manager.
        m_FuBenHanShi.Init();
        m_FuBenDongZhuo.Init();
        m_FuBenSheZhan.Init();

        //显示试炼副本是否开放
        m_TrialGroup.OpenAndClose(GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.Trail));
        m_HeroTrialGroup.OpenAndClose(GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.BraveTrail));

    }
    private void CheckOpenFunction()
    {
        //更新WIFIpk
        m_WifiGroup.OpenAndClose(GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.WifiFight));

        //显示副本是否开放
        m_FuBenHanShi.OpenAndClose(GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.FB1));
        m_FuBenDongZhuo.OpenAndClose(GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.FB2));
        m_FuBenSheZhan.OpenAndClose(GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.FB3));
    }
}
