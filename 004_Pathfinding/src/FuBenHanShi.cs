/*
 * Drives one dungeon entry tile. The constructor finds the child widgets and wires the tile and
 * rule-button clicks. Init fills the remaining-attempts counter from the VIP limit minus the used
 * count. OpenAndClose either runs a timed unlock animation or applies the final locked or unlocked
 * look at once. The animation chains three real-time timers that end in ShowDetailInfo, which
 * reads m_bIsOpen, so OpenAndClose stores the flag before it starts anything.
 */
using ProtoBuf;
using UnityEngine;

public class FuBenHanShi
{
    private GameObject m_objWgt;

    private UIButton m_btnRule;
    private UILabel m_lblRemain;

    private GameObject m_SpriteLock;
    private UILabel m_LabCondition;
    /// <summary>
    /// Attempts left, computed as the maximum minus the used count. It is not clamped, so using 4
    /// of 3 shows "-1/3".
    /// </summary>
    private int m_nRemainTime = 0;
    private MoneyTreeShake m_kLockShake;

    private GameObject m_objEffectOpen;
    /// <summary>
    /// Last value passed to OpenAndClose. ShowDetailInfo reads it both when called directly and
    /// when it fires later from the unlock timer.
    /// </summary>
    private bool m_bIsOpen;

    private GameObject m_LblName;
    private UISprite m_ObjColor;


    public FuBenHanShi(GameObject obj)
    {
        m_objWgt = obj;
        m_ObjColor = m_objWgt.GetComponent<UISprite>();
        UIEventListener.Get(m_objWgt).onClick = OnBtnFightClick;

        m_btnRule = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_Rule");
        EventDelegate.Add(m_btnRule.onClick, OnBtnRuleClick);
        m_lblRemain = UIHelper.GetChild<UILabel>(m_objWgt, "Lbl_RemainFight");

        m_SpriteLock = UIHelper.GetChild(m_objWgt, "SpriteLock");
        m_kLockShake = m_SpriteLock.GetComponent<MoneyTreeShake>();
        m_LabCondition = UIHelper.GetChild<UILabel>(m_SpriteLock, "LabelCondition");
        m_objEffectOpen = UIHelper.GetChild(m_objWgt, "effect_chenggong");
        NsEffectManager.SetReplayEffect(m_objEffectOpen);

        m_LblName = UIHelper.GetChild(m_objWgt, "Label");
    }


    public void Init()
    {
        // Example: with a maximum of 3 and f1_cnt of 1, the remainder is 2, shown as "2/3" in
        // green. With f1_cnt of 3 it shows "0/3" in red.
        int maxFightTime = DataManager.Instance.VipDescContainer.GetMaxHanShiTime(GamePlayer.Instance.Vip);

        m_nRemainTime = maxFightTime - GamePlayer.Instance.GetFuBenManager().fubenCntData.f1_cnt;
        m_lblRemain.text = string.Format("{0}/{1}", m_nRemainTime, maxFightTime);

        if (m_nRemainTime > 0)
        {
            m_lblRemain.color = Color.green;
        }
        else
        {
            m_lblRemain.color = Color.red;
        }
    }

    void OnBtnRuleClick()
    {
        LogicEventDispatcher.Instance.SendLogicEventForce<RuleView>(LogicEventType.CommonRuleShow,
                 UIHelper.GetReplaceText("FubenHanShiHelp"));
    }

    void OnBtnFightClick(GameObject go)
    {
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "FuBenMoney");
        GamePlayer.Instance.GetFuBenManager().EnterFB(FB_TYPE.FBHanShi);
    }

    public void OpenAndClose(bool isOpen)
    {
        m_bIsOpen = isOpen;
        // The animation plays only when the manager says the unlock should be shown for HanShi and
        // the tile is open. Every other case applies the final state immediately.
        if (GamePlayer.Instance.GetFuBenManager().CheckNeedShowFuBenOpen(FightWorldType.HanShi) && isOpen)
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
        // The collider is switched off so taps are ignored while the lock shakes. ShowDetailInfo
        // switches it back on when the tile is open.
        m_objWgt.GetComponent<Collider>().enabled = false;
        float shakeTime = m_kLockShake.time;
        float effectTime = 2.2f;
        float hideLockTime = 1.5f;
        m_kLockShake.Shake();
        // With a shake time of 1s, the effect starts at 0.5s, the lock hides at 2.3s (1 + 1.5 -
        // 0.2) and the final state appears at 2.7s (1 + 2.2 - 0.5). The suffix 1 keeps these timer
        // names apart from the SheZhan tile, which uses 3.
        TimerManager.Instance.AddRealTimer(
                 string.Format("FubenOpen_{0}", 1),
                 shakeTime * 0.5f,
                 ShowEffect);
        TimerManager.Instance.AddRealTimer(
            string.Format("FubenHideLock_{0}", 1),
            shakeTime + hideLockTime - 0.2f,
            HideLock);

        TimerManager.Instance.AddRealTimer(
            string.Format("FubenOpenDetail_{0}", 1),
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
        // The collider, counter and rule button are shown only when open. The lock sprite is shown
        // only when closed.
        m_objWgt.GetComponent<Collider>().enabled = m_bIsOpen;
        m_SpriteLock.SetActive(!m_bIsOpen);
        m_lblRemain.gameObject.SetActive(m_bIsOpen);
        m_btnRule.gameObject.SetActive(m_bIsOpen);

        if (!m_bIsOpen)
        {
            // A locked tile is tinted black, loses its name gradient and shows the unlock
            // requirement for FB1.
            m_ObjColor.color = Color.black;
            m_LblName.GetComponent<UILabel>().applyGradient = false;
            m_LabCondition.text = DataManager.Instance.FunctionOpenDescContainer.GetOpenCondition(FUNCTION_ID.FB1);
        }
    }

    public void OnHideOp()
    {
        // Turns the unlock effect object off so it does not stay visible after the view is hidden.
        m_objEffectOpen.SetActive(false);
    }
}
