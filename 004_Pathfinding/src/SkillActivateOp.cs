
/*
 * Drives a skill-activation panel for one hero and one skill template. ShowSkillActivate reads the
 * level-1 skill data and shows its icon, name, level, cooldown and description. It also works out
 * the star and item requirements and stores them in fields, which the button handlers later reuse,
 * so ShowSkillActivate must run before the activate button is pressed. Depending on those
 * requirements, it shows either the activate button or a quick-obtain button and sends a guide
 * event that points at the shown one. The help button opens a help panel, and clicking the panel's
 * content closes it.
 */
using UnityEngine;

public class SkillActivateOp : SkillOperateView
{
    private GameObject m_wgtSkillActivate;
    private GameObject m_btnHelp;

    private UISprite m_sprSkill;
    private UILabel m_lblSkillName;
    private UILabel m_lblSkillLevel;
    private UILabel m_lblSkillCD;
    private UILabel m_lblSkillDesc;

    private UILabel m_lblOpenCondition;
    private UILabel m_lblCost;
    private GameObject m_lblWarning;

    private UIButton m_btnSkillActivate;
    private UIButton m_btnSkillItemObtain;
    private UIButton m_btnTopPreview;

    public GameObject m_pnlHelpInfo;
    private GameObject m_wgtHelpInfo;
    private UILabel m_LblHelp;

    /// <summary>
    /// Requirement state set in ShowSkillActivate and read back by OnBtnSkillActivate.
    /// </summary>
    private int m_ReqvStar;
    private Hero m_curHero;
    private ItemDesc m_curNeedItem;

    private int m_ReqvCount;
    private int m_CurCount;
    private int m_CurChapter; //通关副本ID
    private int m_curSkillTempId;

    public SkillActivateOp(GameObject obj)
    {
        m_wgtSkillActivate = obj;
        WidgetInit();
    }

    private void WidgetInit()
    {
        m_btnHelp = UIHelper.GetChild(m_wgtSkillActivate, "Wgt_SkillInfo/Btn_Help");
        // These handlers are assigned with = rather than +=, so any other click handler already on
        // the same listener is replaced.
        UIEventListener.Get(m_btnHelp).onClick = ShowActivateHelpInfo;

        m_sprSkill = UIHelper.GetChild<UISprite>(m_wgtSkillActivate, "Wgt_SkillInfo/Spr_SkillGroove");
        m_lblSkillName = UIHelper.GetChild<UILabel>(m_wgtSkillActivate, "Wgt_SkillInfo/Spr_SkillGroove/Lbl_SkillName");
        m_lblSkillLevel = UIHelper.GetChild<UILabel>(m_wgtSkillActivate, "Wgt_SkillInfo/Lbl_SkillLevel");
        m_lblSkillCD = UIHelper.GetChild<UILabel>(m_wgtSkillActivate, "Wgt_SkillInfo/Lbl_SkillCD");
        m_lblSkillDesc = UIHelper.GetChild<UILabel>(m_wgtSkillActivate, "Wgt_SkillInfo/Lbl_SkillDesc");

        m_lblOpenCondition = UIHelper.GetChild<UILabel>(m_wgtSkillActivate, "Wgt_ActivateInfo/Lbl_SkillActivateCondition");
        m_lblCost = UIHelper.GetChild<UILabel>(m_wgtSkillActivate, "Wgt_ActivateInfo/Lbl_SkillActivateCost");
        m_lblWarning = UIHelper.GetChild(m_wgtSkillActivate, "Wgt_ActivateInfo/Lbl_Warning");
        m_btnSkillActivate = UIHelper.GetChild<UIButton>(m_wgtSkillActivate, "Wgt_ActivateInfo/Btn_Activate");
        EventDelegate.Add(m_btnSkillActivate.onClick, OnBtnSkillActivate);
        m_btnSkillItemObtain = UIHelper.GetChild<UIButton>(m_wgtSkillActivate, "Wgt_ActivateInfo/Btn_QuickObtain");
        EventDelegate.Add(m_btnSkillItemObtain.onClick, OnBtnSkillItemObtain);

        m_btnTopPreview = UIHelper.GetChild<UIButton>(m_wgtSkillActivate, "Wgt_SkillInfo/Btn_TopPreview");
        EventDelegate.Add(m_btnTopPreview.onClick, OnBtnTopPreviewClick);

        m_pnlHelpInfo = UIHelper.GetChild(m_wgtSkillActivate, "Pnl_ActivateRuleDesc");
        m_wgtHelpInfo = UIHelper.GetChild(m_wgtSkillActivate, "Pnl_ActivateRuleDesc/Wgt_RuleDesc");
        UIEventListener.Get(m_wgtHelpInfo).onClick = OnBtnActivateHelpInfoHide;
        m_LblHelp = UIHelper.GetChild<UILabel>(m_wgtSkillActivate, "Pnl_ActivateRuleDesc/Wgt_RuleDesc/Help/Label");
        m_LblHelp.text = UIHelper.GetReplaceText("SkillActiveHelp");
    }

    public void ShowSkillActivate(Hero curHero, int skillTempID)
    {
        m_curHero = curHero;
        m_curSkillTempId = skillTempID;
        // Only level 1 of the skill is read. If that entry is missing, the method returns and
        // nothing on the panel is updated.
        SkillDesc skillData = DataManager.Instance.SkillDescContainer.GetData(skillTempID, 1);
        if (skillData == null)
        {
            Quaberex.Tools.Debuger.LogWarning("The Skill is null!!!");
            return;
        }

        m_wgtSkillActivate.SetActive(true);

        //技能信息
        UIHelper.SetSkillIcon(m_sprSkill, skillData.m_strIcon);
        m_lblSkillName.text = skillData.m_strName;
        m_lblSkillLevel.text = string.Format("Lv{0}", skillData.m_nLv);
        // A zero cooldown is shown as a dash instead of 0.
        if ((float) skillData.m_fCD != 0)
        {
            m_lblSkillCD.text = skillData.m_fCD.ToString();
        }
        else
        {
            m_lblSkillCD.text = "-";
        }
        m_lblSkillDesc.text = skillData.m_strDesc;


        //是否满足Star需求
        if (skillData.m_nIsBig == 2)
        {
            // m_nIsBig 2 needs 2 stars and 3 needs 4. An awoken hero (Awoke not 0) meets the
            // condition at any star count, both here and in OnBtnSkillActivate.
            m_ReqvStar = 2;
        }
        else if (skillData.m_nIsBig == 3)
        {
            m_ReqvStar = 4;
        }
        m_lblOpenCondition.text = UIHelper.GetReplaceText("UnlockByHeroStar", m_ReqvStar);
        if ((m_curHero.Star < m_ReqvStar) && m_curHero.Awoke == 0)
        {
            m_lblOpenCondition.color = Color.red;
        }
        else
        {
            m_lblOpenCondition.color = ColorDef.Green;
        }

        //是否满足道具需求
        switch (curHero.BaseData.m_armyType)
        {
            // The required item is chosen by the hero's army type: types 1 to 4 map to item ids
            // 20001 to 20004.
            case 1:
                m_curNeedItem = DataManager.Instance.ItemDescContainer.GetItemData(20001);
                break;
            case 2:
                m_curNeedItem = DataManager.Instance.ItemDescContainer.GetItemData(20002);
                break;
            case 3:
                m_curNeedItem = DataManager.Instance.ItemDescContainer.GetItemData(20003);
                break;
            case 4:
                m_curNeedItem = DataManager.Instance.ItemDescContainer.GetItemData(20004);
                break;
        }
        m_CurCount = GamePlayer.Instance.GetItemManager().GetItemCount(m_curNeedItem.m_id);
        // m_nIsBig 2 needs 1 item and any other value needs 3. For example, holding 2 against a
        // need of 3 shows the cost in red.
        m_ReqvCount = skillData.m_nIsBig == 2 ? 1 : 3;
        m_lblCost.text = string.Format("{0} {1}/{2}", m_curNeedItem.m_name, m_CurCount, m_ReqvCount);
        if (m_CurCount >= m_ReqvCount)
        {
            m_lblCost.color = ColorDef.Green;
        }
        else
        {
            m_lblCost.color = Color.red;
        }

        //通过副本关数
        m_CurChapter = GamePlayer.Instance.GetPveLevelManager().GetChapter();
        // The button state is chosen first by comparing GetChapter's result with m_ReqvCount, and
        // then by the item count. Every branch passes the button it leaves visible in a
        // HeroSkillBtn guide event.
        if (m_CurChapter < m_ReqvCount)
        {
            m_btnSkillActivate.gameObject.SetActive(true);
            // In this branch the activate button stays visible but is tinted black.
            UIHelper.SetButtonColor(m_btnSkillActivate, Color.black);
            m_btnSkillItemObtain.gameObject.SetActive(false);
            m_lblWarning.SetActive(false);

            //引导
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent,
                                                         "HeroSkillBtn", m_btnSkillActivate.gameObject);
        }
        else if (m_CurCount < m_ReqvCount)
        {
            // When items are short, the activate button is swapped for quick-obtain and the
            // warning label is shown.
            m_btnSkillActivate.gameObject.SetActive(false);
            m_btnSkillItemObtain.gameObject.SetActive(true);
            m_lblWarning.SetActive(true);
            //引导
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent,
                                                         "HeroSkillBtn", m_btnSkillItemObtain.gameObject);
        }
        else
        {
            m_btnSkillActivate.gameObject.SetActive(true);
            UIHelper.SetButtonColor(m_btnSkillActivate, Color.white);
            m_btnSkillItemObtain.gameObject.SetActive(false);
            m_lblWarning.SetActive(false);

            //引导
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent,
                                                         "HeroSkillBtn", m_btnSkillActivate.gameObject);
        }
    }

    /// <summary>
    /// The checks run in order: function open, then stars (unless the hero is awoken), then items.
    /// Each failing check shows its own pop-up and stops. The activation request is sent for the
    /// hero's Uid and the skill template only when all checks pass.
    /// </summary>
    private void OnBtnSkillActivate()
    {
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "ActiveSkill");
        if (GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.HeroSkill))
        {
            if ((m_curHero.Star < m_ReqvStar) && m_curHero.Awoke == 0)
            {
                GUIManager.Instance.ShowPopView("UnlockByStar", m_ReqvStar);
                return;
            }
            if (m_CurCount < m_ReqvCount)
            {
                GUIManager.Instance.ShowPopView("ActivateLimitByItem");
                return;
            }
            NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().
                SendSkillActivate(m_curHero.Uid, m_curSkillTempId);
        }
        else
        {
            GUIManager.Instance.ShowPopView("FunctionNotOpenYet");
        }
    }

    private void OnBtnSkillItemObtain()
    {
        Debug.Log("OnBtnSkillItemObtain");

        // Sends the same ActiveSkill guide event as the activate button, then starts the
        // GuideFightFB2 guide.
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "ActiveSkill");

        FunctionGuide.Instance.GuideFightFB2();
    }

    private void OnBtnTopPreviewClick()
    {
        // The top preview shows the skill's level-10 entry and does nothing if that entry does not
        // exist.
        if (DataManager.Instance.SkillDescContainer.IsExist(m_curSkillTempId, 10))
        {
            UIHelper.ShowSkillTip(m_curSkillTempId, 10);
        }
    }

    private void ShowActivateHelpInfo(GameObject obj)
    {
        // The help text is set once in WidgetInit; these handlers only show and hide the panel.
        m_pnlHelpInfo.gameObject.SetActive(true);
    }

    public void OnBtnActivateHelpInfoHide(GameObject obj)
    {
        m_pnlHelpInfo.gameObject.SetActive(false);
    }
}
