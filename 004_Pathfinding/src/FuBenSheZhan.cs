/*
 * Drives the SheZhan dungeon tile, which shows two counters: own fights left and help runs left.
 * The constructor caches child widgets and the dungeon manager. Init recomputes both counters from
 * the VIP limit, the fixed help limit and the server counts in fubenCntData. OpenAndClose chooses
 * between a timed unlock animation and the final locked or unlocked look. Both paths finish in
 * ShowDetailInfo, which reads m_bIsOpen, so OpenAndClose must set that flag before scheduling the
 * timers.
 */
using ProtoBuf;
using UnityEngine;

public class FuBenSheZhan
{
    private GameObject m_objWgt;

    private UIButton m_btnRule;

    private GameObject m_objTipFighting;
    private GameObject m_objTipPreparing;
    private UILabel m_lblRemainFight;
    private UILabel m_lblRemainHelp;

    private GameObject m_SpriteLock;
    private UILabel m_LabCondition;
    private MoneyTreeShake m_kLockShake;

    private GameObject m_objEffectOpen;
    /// <summary>
    /// Last value passed to OpenAndClose. ShowDetailInfo reads it, including when it runs from the
    /// delayed unlock timer.
    /// </summary>
    private bool m_bIsOpen;

    /// <summary>
    /// The manager is cached once in the constructor. Init reads fubenCntData from it on every
    /// call, so the counters reflect the data current at that moment.
    /// </summary>
    private FuBenManager m_FuBenManager;

    //上限
    int m_nMaxFightTime = 0;
    private UISprite m_ObjColor;
    private GameObject m_LblName;

    public FuBenSheZhan(GameObject obj)
    {
        m_objWgt = obj;
        m_ObjColor = m_objWgt.GetComponent<UISprite>();
        UIEventListener.Get(m_objWgt).onClick = OnBtnFuBenClick;

        m_btnRule = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_Rule");
        EventDelegate.Add(m_btnRule.onClick, OnBtnRuleClick);

        m_objTipPreparing = UIHelper.GetChild(m_objWgt, "Lbl_Preparing");
        m_objTipFighting = UIHelper.GetChild(m_objWgt, "Lbl_Fighting");
        m_lblRemainFight = UIHelper.GetChild<UILabel>(m_objWgt, "Lbl_RemainFight");
        m_lblRemainHelp = UIHelper.GetChild<UILabel>(m_objWgt, "Lbl_RemainHelp");

        m_SpriteLock = UIHelper.GetChild(m_objWgt, "SpriteLock");

        m_kLockShake = m_SpriteLock.GetComponent<MoneyTreeShake>();
        m_LabCondition = UIHelper.GetChild<UILabel>(m_SpriteLock, "LabelCondition");

        m_FuBenManager = GamePlayer.Instance.GetFuBenManager();

        m_objEffectOpen = UIHelper.GetChild(m_objWgt, "effect_chenggong");

        NsEffectManager.SetReplayEffect(m_objEffectOpen);

        m_LblName = UIHelper.GetChild(m_objWgt, "Label");
    }


    public void Init()
    {
        int maxHelpTime = CommonDefine.FuBenDefine.m_MaxSheZhanHelpTime;
        m_nMaxFightTime = DataManager.Instance.VipDescContainer.GetMaxSheZhanTime(GamePlayer.Instance.Vip);

        // The fight remainder is left unclamped, while the help remainder is floored at 0.
        // Example: a help limit of 5 with 7 used gives -2, which becomes 0 and shows "0/5" in red.
        int remainFightTime = m_nMaxFightTime - m_FuBenManager.fubenCntData.f3_cnt;
        int remainHelpTime = maxHelpTime - m_FuBenManager.fubenCntData.f3_helpCnt;
        remainHelpTime = remainHelpTime >= 0 ? remainHelpTime : 0;

        // The "fighting" tip follows the helping-battle flag from the server counts. The
        // "preparing" tip is always hidden here.
        m_objTipFighting.SetActive(m_FuBenManager.fubenCntData.f3_helpbattleing);
        m_objTipPreparing.SetActive(false);

        // Example: a limit of 4 with f3_cnt of 1 shows "3/4" in green. Zero or fewer remaining
        // shows red.
        m_lblRemainFight.text = string.Format("{0}/{1}", remainFightTime, m_nMaxFightTime);

        if (remainFightTime > 0)
        {
            m_lblRemainFight.color = Color.green;
        }
        else
        {
            m_lblRemainFight.color = Color.red;
        }

        m_lblRemainHelp.text = string.Format("{0}/{1}",
                             remainHelpTime,
                             CommonDefine.FuBenDefine.m_MaxSheZhanHelpTime);

        if (remainHelpTime > 0)
        {
            m_lblRemainHelp.color = Color.green;
        }
        else
        {
            m_lblRemainHelp.color = Color.red;
        }
    }

    void OnBtnFuBenClick(GameObject go)
    {
        GamePlayer.Instance.GetFuBenManager().EnterFB(FB_TYPE.FBSheZhan);
    }

    void OnBtnRuleClick()
    {
        LogicEventDispatcher.Instance.SendLogicEventForce<RuleView>(LogicEventType.CommonRuleShow,
                 UIHelper.GetReplaceText("FubenSheZhanHelp"));
    }

    public void OpenAndClose(bool isOpen)
    {
        m_bIsOpen = isOpen;
        // The animation runs only when the manager says the SheZhanQunRu unlock should be shown
        // and the tile is open. Otherwise the final look is applied at once.
        if (GamePlayer.Instance.GetFuBenManager().CheckNeedShowFuBenOpen(FightWorldType.SheZhanQunRu) && isOpen)
        {
            ShowOpen();
        }
        else
        {
            ShowDetailInfo();
        }
    }

    void ShowOpen()
    {
        m_SpriteLock.SetActive(true);
        // Taps are blocked during the animation. ShowDetailInfo re-enables the collider if the
        // tile is open.
        m_objWgt.GetComponent<Collider>().enabled = false;
        float shakeTime = m_kLockShake.time;
        float effectTime = 2.2f;
        float hideLockTime = 1.5f;
        m_kLockShake.Shake();
        // With a shake time of 1s, the effect fires at 0.5s, the lock hides at 2.3s and the final
        // state appears at 2.7s. The suffix 3 separates these timer names from the HanShi tile's
        // suffix 1.
        TimerManager.Instance.AddRealTimer(
                 string.Format("FubenOpen_{0}", 3),
                 shakeTime * 0.5f,
                 ShowEffect);
        TimerManager.Instance.AddRealTimer(
            string.Format("FubenHideLock_{0}", 3),
            shakeTime + hideLockTime - 0.2f,
            HideLock);

        TimerManager.Instance.AddRealTimer(
            string.Format("FubenOpenDetail_{0}", 3),
            shakeTime + effectTime - 0.5f,
            ShowDetailInfo);
    }


    void ShowEffect()
    {
        AudioManager.Instance.Play2DSound("jiesuochenggong");
        m_objEffectOpen.SetActive(true);
        NsEffectManager.RunReplayEffect(m_objEffectOpen, true);
    }

    void HideLock()
    {
        m_SpriteLock.SetActive(false);
    }

    void ShowDetailInfo()
    {
        // Both counters, the rule button and the collider follow the open flag. The lock shows
        // only while closed.
        m_objWgt.GetComponent<Collider>().enabled = m_bIsOpen;
        m_SpriteLock.SetActive(!m_bIsOpen);
        m_lblRemainFight.gameObject.SetActive(m_bIsOpen);
        m_lblRemainHelp.gameObject.SetActive(m_bIsOpen);
        m_btnRule.gameObject.SetActive(m_bIsOpen);

        if (!m_bIsOpen)
        {
            // A closed tile turns black, drops its name gradient and shows the FB3 unlock
            // condition.
            m_ObjColor.color = Color.black;
            m_LblName.GetComponent<UILabel>().applyGradient = false;
            m_LabCondition.text = DataManager.Instance.FunctionOpenDescContainer.GetOpenCondition(FUNCTION_ID.FB3);
        }
    }

    public void OnHideOp()
    {
        // Hides the unlock effect object so it is not left on screen.
        m_objEffectOpen.SetActive(false);
    }
}
