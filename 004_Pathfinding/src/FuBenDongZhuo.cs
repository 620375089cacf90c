/*
 * Drives the entry widget for the FBDongZhou instance: remaining fight and help counts, a rule
 * button, and a locked or open appearance. The constructor finds child widgets by fixed names and
 * wires the clicks. OpenAndClose records the open flag. When the instance manager asks for it,
 * OpenAndClose first plays a timed unlock animation (shake, effect, hide lock). ShowDetailInfo
 * then applies the final state from that flag. Init refreshes the counters from the manager's
 * fubenCntData.
 */
using UnityEngine;

public class FuBenDongZhuo
{
    private GameObject m_objWgt;        //自己的GameObject
    private UIButton m_btnRule;     //规则按钮
    private GameObject m_objTipFighting;    //战斗中
    private GameObject m_objTipPreparing;//备战中
    private UILabel m_lblRemainFight;//剩余战斗次数
    private UILabel m_lblRemainHelp;// 剩余支援次数
    private GameObject m_SpriteLock;                  // 锁上的界面
    private UILabel m_LabCondition;                   // 开启条件文本
    private MoneyTreeShake m_kLockShake;  // 抖动脚本
    private GameObject m_objEffectOpen;             // 开启副本的特效
    /// <summary>
    /// ShowDetailInfo reads this flag, including when a timer calls it later, so it must be set
    /// before ShowOpen schedules anything.
    /// </summary>
    private bool m_bIsOpen = false;                  // 副本入口是否开启
    private GameObject m_LblName;     //副本名称
    private FuBenManager m_FuBenManager;
    private UISprite m_ObjColor; //副本颜色

    /// <summary>
    /// Every child path looked up here must exist under obj, because later methods use these fields
    /// without checks. Clicking anywhere on the widget tries to enter the instance.
    /// </summary>
    public FuBenDongZhuo(GameObject obj)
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

    /// <summary>
    /// Builds both counters as "remaining/max" and colours each one green while some remain and red
    /// at zero or below.
    /// </summary>
    public void Init()
    {
        int maxFightTime = DataManager.Instance.VipDescContainer.GetMaxDongZhuoTime(GamePlayer.Instance.Vip);
        // The fight maximum comes from the player's VIP level, minus the fights already used.
        int fightRemain = maxFightTime - m_FuBenManager.fubenCntData.f2_cnt;
        int helpRemain = CommonDefine.FuBenDefine.m_MaxDongZhuoHelpTime - m_FuBenManager.fubenCntData.f2_helpCnt;
        // Only the help count is clamped. For example, max 3 with 5 used gives -2, which becomes 0
        // and shows "0/3" in red.
        helpRemain = helpRemain >= 0 ? helpRemain : 0;
        // The fighting tip follows the server's f2_helpbattleing flag, and the preparing tip is
        // always hidden here.
        m_objTipFighting.SetActive(m_FuBenManager.fubenCntData.f2_helpbattleing);
        m_objTipPreparing.SetActive(false);

        m_lblRemainFight.text = string.Format("{0}/{1}", fightRemain, maxFightTime);
        if (fightRemain > 0)
        {
            m_lblRemainFight.color = Color.green;
        }
        else
        {
            m_lblRemainFight.color = Color.red;
        }

        m_lblRemainHelp.text = string.Format("{0}/{1}", helpRemain, CommonDefine.FuBenDefine.m_MaxDongZhuoHelpTime);
        if (helpRemain > 0)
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
        GamePlayer.Instance.GetFuBenManager().EnterFB(FB_TYPE.FBDongZhou);
    }

    /// <summary>
    /// 规则界面
    /// </summary>
    void OnBtnRuleClick()
    {
        LogicEventDispatcher.Instance.
            SendLogicEventForce<RuleView>(LogicEventType.CommonRuleShow, UIHelper.GetReplaceText("FubenDongZhuoHelp"));
    }

    /// <summary>
    /// The animated path runs only when isOpen is true and the manager says the opening should be
    /// shown. Otherwise the final state is applied at once.
    /// </summary>
    public void OpenAndClose(bool isOpen)
    {
        m_bIsOpen = isOpen;

        if (GamePlayer.Instance.GetFuBenManager().CheckNeedShowFuBenOpen(FightWorldType.TaoFaDongZhuo) && isOpen)
        {
            ShowOpen();
        }
        else
        {
            ShowDetailInfo();
        }
    }

    /// <summary>
    /// Timings are relative to the shake length. For example, with shakeTime 1 the effect starts at
    /// 0.5 s, the lock hides at 2.3 s and the details apply at 2.7 s of real time.
    /// </summary>
    void ShowOpen()
    {
        m_SpriteLock.SetActive(true);
        // The collider is off during the animation so the entry can't be clicked. ShowDetailInfo
        // turns it back on according to m_bIsOpen.
        m_objWgt.collider.enabled = false;

        float shakeTime = m_kLockShake.time;
        float fInOverTime = 2.2f;
        float fShowItemDelay = 1.5f;

        m_kLockShake.Shake();
        TimerManager.Instance.AddRealTimer(string.Format("FubenOpen_{0}", 2), shakeTime * 0.5f, ShowEffect);
        TimerManager.Instance.AddRealTimer(string.Format("FubenHideLock_{0}", 2), shakeTime + fShowItemDelay - 0.2f, HideLock);
        TimerManager.Instance.AddRealTimer(string.Format("FubenOpenDetail_{0}", 2), shakeTime + fInOverTime - 0.5f, ShowDetailInfo);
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
        m_objWgt.collider.enabled = m_bIsOpen;

        m_SpriteLock.SetActive(!m_bIsOpen);
        m_lblRemainFight.gameObject.SetActive(m_bIsOpen);
        m_lblRemainHelp.gameObject.SetActive(m_bIsOpen);
        m_btnRule.gameObject.SetActive(m_bIsOpen);

        // Only the locked state changes the sprite colour, the name gradient and the condition
        // text. The open state leaves them unchanged.
        if (!m_bIsOpen)
        {
            m_ObjColor.color = Color.black;
            m_LblName.GetComponent<UILabel>().applyGradient = false;

            m_LabCondition.text = DataManager.Instance.FunctionOpenDescContainer.GetOpenCondition(FUNCTION_ID.FB2);
        }
    }

    public void OnHideOp()
    {
       m_objEffectOpen.SetActive(false);
    }
}
