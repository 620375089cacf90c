/*
 * Shows a player level-up popup after a 3 s real-time delay, with the old and new level written
 * into three label pairs. The widget then plays its tween and closes itself 3.3 s later unless the
 * player closes it first. The hide button first skips the tween to its end, then closes.
 * m_IsDelayShow and m_IsFinished tell OnEscape which of these phases is active.
 */
using UnityEngine;

public class UIEffect_PlayerLevelUp
{
    private GameObject m_objWgt = null;
    private UIPlayTweenExtend m_UIPlayTween = null;

    private UILabel m_lblOriginLv = null;
    private UILabel m_lblCurLv = null;
    private UILabel m_lblOriginHeroLv = null;
    private UILabel m_lblCurHeroLv = null;
    private UILabel m_lblOriginEquipLv = null;
    private UILabel m_lblCurEquipLv = null;
    private UIButton m_btnHide = null;

    /// <summary>
    /// True from ShowPlayerLevelUp until DelayShow runs, while the widget is still inactive.
    /// </summary>
    private bool m_IsDelayShow = false;

    private bool m_IsFinished = false;
    
    public UIEffect_PlayerLevelUp(GameObject obj)
    {
        m_objWgt = obj;
        m_UIPlayTween = m_objWgt.GetComponent<UIPlayTweenExtend>();
        m_lblOriginLv = UIHelper.GetChild<UILabel>(m_objWgt, "Result/Origin/Lv");
        m_lblOriginHeroLv = UIHelper.GetChild<UILabel>(m_objWgt, "Result/Origin/HeroLv");
        m_lblOriginEquipLv = UIHelper.GetChild<UILabel>(m_objWgt, "Result/Origin/EquipLv");
        m_lblCurLv = UIHelper.GetChild<UILabel>(m_objWgt, "Result/Cur/Lv");
        m_lblCurHeroLv = UIHelper.GetChild<UILabel>(m_objWgt, "Result/Cur/HeroLv");
        m_lblCurEquipLv = UIHelper.GetChild<UILabel>(m_objWgt, "Result/Cur/EquipLv");
        m_btnHide = UIHelper.GetChild<UIButton>(m_objWgt, "Btn_Hide");
    }

    public void ShowPlayerLevelUp(int originLv, int curLv)
    {
        m_IsFinished = false;
        
        m_IsDelayShow = true;
        // All three rows show the same origin and current level.
        m_lblOriginLv.text = originLv.ToString();
        m_lblOriginHeroLv.text = originLv.ToString();
        m_lblOriginEquipLv.text = originLv.ToString();
        m_lblCurLv.text = curLv.ToString();
        m_lblCurHeroLv.text = curLv.ToString();
        m_lblCurEquipLv.text = curLv.ToString();
        // The widget is only activated when this timer fires.
        TimerManager.Instance.AddRealTimer("DelaySHow", 3.0f, DelayShow);
    }
    
    private void DelayShow()
    {
        m_IsDelayShow = false;
        m_objWgt.SetActive(true);
        m_UIPlayTween.Play(true);
        UIEventListener.Get(m_btnHide.gameObject).onClick = ShowFinial;

        // Auto-close: HideWgt runs 3.3 s after the popup appears, whether or not the player
        // clicked.
        TimerManager.Instance.AddRealTimer("EnableHideWgt", 3.3f, HideWgt);
    }
    
    void ShowFinial(GameObject obj)
    {
        m_UIPlayTween.ShowFinal();
        EnableHide();
    }

    private void EnableHide()
    {
        m_IsFinished = true;
        UIEventListener.Get(m_btnHide.gameObject).onClick = OnBtnHideClick;
    }

    void OnBtnHideClick(GameObject obj)
    {
        HideWgt();
    }

    void HideWgt()
    {
        m_objWgt.SetActive(false);
        GUIManager.Instance.HideView<RichPopView>();
        RichPopManager.Instance.EndPopShow();
    }
    
    public EscapeState OnEscape()
    {
        // Checked before activeInHierarchy because the widget is still inactive during the delay;
        // without this order, Escape would return Ignore then.
        if (m_IsDelayShow)
        {
            return EscapeState.Wait;
        }

        if (m_objWgt.activeInHierarchy == false)
        {
            return EscapeState.Ignore;
        }

        // 如果已经显示完成了，点击隐藏
        if (m_IsFinished)
        {
            this.HideWgt();
            return EscapeState.Hide;
        }
        else
        {
            // 如果未显示完成，立即显示完成，然后等待继续消息框操作
            this.ShowFinial(null);
            return EscapeState.Wait;
        }
    }
}
