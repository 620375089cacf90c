/*
 * Hosts a two-panel skill popup that shows either an activation widget or a level-up widget for
 * one hero skill, and only one of them at a time. A SkillOperateView_Req event stores the
 * operation code, hero and skill template id. Later activate, update and relogin events reuse
 * those stored fields to redraw a panel and show a floating result text. The helper objects built
 * in WidgetInit own the panel contents, so Init must run before any event or escape press uses
 * them.
 */
using UnityEngine;

public class SkillOperateView: IView
{
    /// <summary>
    /// Private operation codes. The public Operation enum copies the same numbers (1 and 2), so a
    /// sender using Operation values matches these codes by number.
    /// </summary>
    private enum operateType
    {
        SkillLevelUp = 1,
        SkillActivate = 2,
    }
    public enum Operation
    {
        LEVEL_UP = (int)operateType.SkillLevelUp,
        ACTIVATE = (int)operateType.SkillActivate,
    }
    #region widget
    private GameObject m_wgtSkillActivate;
    private SkillActivateOp m_SkillActivateOp;
    private GameObject m_wgtSkillLevelUp;
    private SkillLevelUpOp m_SkillLevelUpOp;
    #endregion
    /// <summary>
    /// Set together by the SkillOperateView_Req event and read by every later handler, so those
    /// handlers depend on a request having stored a hero first.
    /// </summary>
    private operateType m_curOperateType;
    private Hero m_curHero;
    private int m_curSkillTempId;

    protected override void Init()
    {
        // Layer1, no per-frame update and not stacked. WidgetInit then builds the helpers that
        // OnEscape and the event handlers call into.
        m_Layer = UILayer.Layer1;
        NeedUpdate = false;
        m_IsStack = false;
        WidgetInit();
    }
    /// <summary>
    /// Returns Wait after closing an open help panel, so one escape press closes only that panel.
    /// The next press hides the whole view.
    /// </summary>
    public override EscapeState OnEscape()
    {
        if (m_SkillActivateOp.m_pnlHelpInfo.activeInHierarchy)
        {
            m_SkillActivateOp.OnBtnActivateHelpInfoHide(null);
            return EscapeState.Wait;
        }
        if(m_SkillLevelUpOp.m_pnlHelpInfo.activeInHierarchy)
        {
            m_SkillLevelUpOp.OnBtnLevelUpHelpInfoHide(null);
            return EscapeState.Wait;
        }
        base.Hide();
        return EscapeState.Hide;
    }
    #region 事件相关
    protected override void OnShow()
    {
        // These listeners exist only while the view is visible, because OnHide removes the same
        // three event types.
        AddLogicEventListener(LogicEventType.Hero_Skill_Activate);
        AddLogicEventListener(LogicEventType.Hero_Skill_Update);
        AddLogicEventListener(LogicEventType.Game_ReLogin);
    }

    protected override void OnHide()
    {
        RemoveLogicEventListener(LogicEventType.Hero_Skill_Activate);
        RemoveLogicEventListener(LogicEventType.Hero_Skill_Update);
        RemoveLogicEventListener(LogicEventType.Game_ReLogin);
    }
    public override void OnReceiveLogicEvent(EventPackage package)
    {
        if (package.EventType == LogicEventType.SkillOperateView_Req)
        {
            // EventObject layout: [0] operation code, [1] hero uid as long, [2] skill template id
            // as int.
            m_curOperateType = (operateType)package.EventObject[0];
            long heroUid = (long)package.EventObject[1];
            m_curHero = GamePlayer.Instance.GetHeroManager().GetHero(heroUid);
            m_curSkillTempId= (int)package.EventObject[2];
            // Only SkillActivate (2) opens the activation panel. Any other code, such as
            // SkillLevelUp (1), opens the level-up widget in its SkillActivate display mode.
            if (m_curOperateType == operateType.SkillActivate)
            {
                ShowSkillActivate(m_curHero,m_curSkillTempId);
            }
            else
            {
                ShowSKillLevelUpWidget(m_curHero, m_curSkillTempId, skillUpdateType.SkillActivate);
            }
        }
        else if (package.EventType == LogicEventType.Hero_Skill_Activate)
        {
            //刷新激活界面
            ShowSKillLevelUpWidget(m_curHero, m_curSkillTempId, skillUpdateType.SkillActivate);
            // After a successful activation the level-up widget replaces the activation panel,
            // then the activation float text appears.
            ShowSKillOpearteResult(skillUpdateType.SkillActivate);
        }
        else if (package.EventType == LogicEventType.Hero_Skill_Update)
        {
            // A null payload is ignored. Otherwise [0] holds the skillUpdateType that sets both
            // the widget mode and the float text, and only a level-up success adds the tween
            // effect.
            if (package.EventObject != null)
            {
                skillUpdateType type = (skillUpdateType)package.EventObject[0];
                ShowSKillLevelUpWidget(m_curHero, m_curSkillTempId, type);
                ShowSKillOpearteResult(type);
                if (type == skillUpdateType.SkillLevelUpSuccess)
                {
                    //显示技能 加粒子特效
                    m_SkillLevelUpOp.ShowSkillLevelUpTweenEffect();
                }
            }
        }
        else if (package.EventType == LogicEventType.Game_ReLogin)
        {
            // After a relogin, RefreshView redraws from the stored hero and skill id.
            RefreshView();
        }
    }

    /// <summary>
    /// The panel is chosen by whether the stored hero's SkillData already holds the skill: held
    /// goes to level-up, missing goes to activation. In both branches the hero is fetched again by
    /// uid before redrawing.
    /// </summary>
    private void RefreshView()
    {
        if (m_curHero.SkillData.ContainsKey(m_curSkillTempId))
        {
            m_curHero = GamePlayer.Instance.GetHeroManager().GetHero(m_curHero.Uid);
            ShowSKillLevelUpWidget(m_curHero, m_curSkillTempId, skillUpdateType.SkillActivate);

        }
        else
        {
            m_curHero = GamePlayer.Instance.GetHeroManager().GetHero(m_curHero.Uid);
            ShowSkillActivate(m_curHero, m_curSkillTempId);

        }
    }
    #endregion
    #region 界面相关
    private void WidgetInit()
    {
        m_wgtSkillActivate = GetChild("Wgt_SkillActivate");
        m_SkillActivateOp = new SkillActivateOp(m_wgtSkillActivate);
        m_wgtSkillLevelUp = GetChild("Wgt_SkillLevelUp");
        m_SkillLevelUpOp = new SkillLevelUpOp(m_wgtSkillLevelUp);

        // Clicking the background closes the popup.
        GameObject m_goBg = GetChild("Bg");
        UIEventListener.Get(m_goBg).onClick = OnBtnHideClick;
    }
    private void OnBtnHideClick(GameObject go)
    {
        Hide();
    }
    #endregion
    #region 业务逻辑
    private void ShowSkillActivate(Hero curHero,int skillTempID)
    {
        m_wgtSkillActivate.SetActive(true);
        m_wgtSkillLevelUp.SetActive(false);
        m_SkillActivateOp.ShowSkillActivate(curHero,skillTempID);
    }
    private void ShowSKillLevelUpWidget(Hero hero, int skillTempD, skillUpdateType op)
    {
        m_wgtSkillActivate.SetActive(false);
        m_wgtSkillLevelUp.SetActive(true);
        m_SkillLevelUpOp.ShowSKillLevelUpWidget(hero,skillTempD,op);
    }
    public enum skillUpdateType {
        SkillActivate,
        SkillLevelUpSuccess,
        SkillLevelUpFail,
        SkillResetSuccess,
    }
    /// <summary>
    /// Each update type maps to the float-view key with the same name. A value outside the four
    /// cases shows nothing.
    /// </summary>
    private void ShowSKillOpearteResult(skillUpdateType type)
    {
        switch(type)
        {
            case skillUpdateType.SkillActivate:
                GUIManager.Instance.ShowFloatView("SkillActivateSuccess");
                break;
            case skillUpdateType.SkillLevelUpSuccess:
                GUIManager.Instance.ShowFloatView("SkillLevelUpSuccess");
                break;
            case skillUpdateType.SkillLevelUpFail:
                GUIManager.Instance.ShowFloatView("SkillLevelUpFail");
                break;
            case skillUpdateType.SkillResetSuccess:
                GUIManager.Instance.ShowFloatView("SkillResetSuccess");
                break;
        }
    }
    #endregion
}
