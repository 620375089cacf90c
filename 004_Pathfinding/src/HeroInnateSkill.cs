/*
 * Drives a hero's innate-skill panel, which has three equipped-skill slots and three panes that
 * replace each other: a main list of up to three candidate skills picked by army type, a detail
 * pane for one skill, and an activate pane with an unlock hint. ShowView stores the hero, resets
 * the detail animations, fills the slots and the list through InitSkillData, then slides and fades
 * the root in. HideView plays the same tweens backwards and deactivates the root when they finish.
 * Button handlers check star or awakening, level, item count and gold, then send requests through
 * PlayerNetLogic, and UpdateInnateSkill redraws the panel from an event package. m_curHero,
 * m_curSkill and m_curSkillDesc are shared by every handler, and the nested SpecPreviewSkillItem
 * rows call back into the detail and study methods of the outer class.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class HeroInnateSkill : IView 
{
    GameObject m_wgtHeroInnateSkill;
    /// <summary>
    /// The slot sprites are the Grid children "1", "2" and "3", so array index i maps to child name
    /// i+1; OnBtnOwenedSkillClick recovers the number by parsing the object name.
    /// </summary>
    UISprite[] m_curOwnedInnateSkill = new UISprite[3];
    UIButton m_btnHelp;
    GameObject m_wgtHeroInnateMain;

    GameObject m_wgtHeroInnateDetail;
    GameObject m_objEffectLevelUp;
    /// <summary>
    /// Tween player on the level-up "Display" object. It is rewound whenever the main list is shown
    /// or the root is hidden, so a half-played level-up display does not stay on screen.
    /// </summary>
    UIPlayTweenExtend m_playTweenDetail;
    UILabel m_lblCurAttr;
    UILabel m_lblNextAttr;
    TweenAlpha m_taCurAttr;
    TweenAlpha m_taNextAttr;
    /// <summary>
    /// After a level up these three labels hold the descriptions for the previous, current and next
    /// level of the skill, in that order.
    /// </summary>
    UILabel[] m_lblDisplayAttr = new UILabel[3];
    GameObject m_objLevelUpDisplay;

    GameObject m_wgtHeroInnateActivate;

    /// <summary>
    /// Set by ShowView. Every redraw and handler reads it, so ShowView must run before any event
    /// reaches UpdateInnateSkill.
    /// </summary>
    Hero m_curHero;
    /// <summary>
    /// Skill shown in the detail pane when it is already learned. The detail methods and setters
    /// set either this field or m_curSkillDesc and clear the other one, so handlers can tell
    /// whether the shown skill is learned.
    /// </summary>
    Skill m_curSkill;
    SkillDesc m_curSkillDesc;

    // Tween
    TweenPosition m_TweenPosition;
    TweenAlpha m_TweenAlpha;
    /// <summary>
    /// Candidate innate skill ids for the current hero's army type, filled by InitSkillList. The
    /// order of this list is the order of the rows in the main list.
    /// </summary>
    List<int> m_nCurSkillList = new List<int>();
    /// <summary>
    /// Guards ShowView and HideView so neither restarts the tweens while already in that state;
    /// RefreshView clears it so the next ShowView runs again.
    /// </summary>
    public bool _isShow;

    /// <summary>
    /// Resting position of the root; the show tween moves from here to m_Pos_Change.
    /// </summary>
    Vector3 m_Pos_Origin;
    Vector3 m_Pos_Change;
    /// <summary>
    /// Rows are created on demand by UpdatePreviewSkill and then reused for every later hero.
    /// </summary>
    List<SpecPreviewSkillItem> previewList = new List<SpecPreviewSkillItem>();
    /// <summary>
    /// Maps each slot object to its equipped Skill, or to null for an empty slot. UpdateOwnerSkill
    /// writes an entry for all three slots, so the click handler's lookup always finds its key.
    /// </summary>
    Dictionary<GameObject, Skill> m_dicObjSkill = new Dictionary<GameObject, Skill>();
    /// <summary>
    /// obj is the panel root. Widgets are looked up before AddTweenComponent, because WidgetInit
    /// records the root position that the tweens later use.
    /// </summary>
    public HeroInnateSkill( GameObject obj )
    {
        m_wgtHeroInnateSkill = obj;
        WidgetInit();
        AddTweenComponent(m_wgtHeroInnateSkill.transform);
    }
    /// <summary>
    /// EventObject[0] carries the operation code as an int. A LevelUp re-reads and redraws the open
    /// learned skill and plays its effect; every other operation rebuilds the slots and the list.
    /// If EventObject is null, nothing happens.
    /// </summary>
    public void UpdateInnateSkill(EventPackage package)
    {
        if (package.EventObject != null)
        {
            InnateSkillOp op = (InnateSkillOp)((int)(package.EventObject[0]));
            if (op == InnateSkillOp.LevelUp)
            {
                // Reads the skill again from the hero's dictionary by the same TempId, so the
                // detail pane shows the level the hero now holds. This needs m_curSkill to be
                // non-null, which means the detail pane must be open on a learned skill.
                m_curSkill = m_curHero.InnateSkillData[m_curSkill.TempId];
                UpdateOwnerSkill();
                UpdateDetailActiveSkill(m_curSkill);
                ShowLevelUpEffect(m_curSkill);
            }
            else
            {
                InitSkillData(m_curHero);
            }

            // This runs after InitSkillData on purpose. The rebuild gives each row its new id, and
            // UpdateSkillData switches the row effect off, so playing the effect earlier would
            // hide it straight away.
            if (op == InnateSkillOp.Activate && package.EventObject.Length == 2)
            {
                int changeSkill = (int)package.EventObject[1];
                ShowActivateEffect(changeSkill);
            }
        }

    }
    /// <summary>
    /// Switches off the learn effect on every created row and the level-up effect in the detail
    /// pane.
    /// </summary>
    public void OnHideOp()
    {
        for(int i = 0; i < previewList.Count; i++)
        {
            previewList[i].OnHideOp();
        }
        m_objEffectLevelUp.SetActive(false);
    }
    void WidgetInit()
    {
        m_Pos_Origin = m_wgtHeroInnateSkill.transform.localPosition;
        // The show position is the origin moved 377 units along x with z set to 0; for example, an
        // origin of (100, 50, 0) gives a target of (477, 50, 0).
        m_Pos_Change = new Vector3(m_Pos_Origin.x + 377, m_Pos_Origin.y, 0);
        m_curOwnedInnateSkill[0]    = UIHelper.GetChild<UISprite>(m_wgtHeroInnateSkill, "Wgt_InnateSkillInfo/Grid/1");
        m_curOwnedInnateSkill[1]    = UIHelper.GetChild<UISprite>(m_wgtHeroInnateSkill, "Wgt_InnateSkillInfo/Grid/2");
        m_curOwnedInnateSkill[2]    = UIHelper.GetChild<UISprite>(m_wgtHeroInnateSkill, "Wgt_InnateSkillInfo/Grid/3");

        m_wgtHeroInnateMain = UIHelper.GetChild(m_wgtHeroInnateSkill, "Wgt_InnateSkillMain");
        m_wgtHeroInnateDetail = UIHelper.GetChild(m_wgtHeroInnateSkill, "Wgt_InnateSkillDetail");
        m_wgtHeroInnateActivate = UIHelper.GetChild(m_wgtHeroInnateSkill, "Wgt_InnateSkillActivate");

        m_objEffectLevelUp = UIHelper.GetChild(m_wgtHeroInnateDetail, "InnateSkill/effect_zhanjLevelup");
        // Prepares the effect so that RunReplayEffect in ShowLevelUpEffect can replay it from the
        // start.
        NsEffectManager.SetReplayEffect(m_objEffectLevelUp);
        m_objLevelUpDisplay = UIHelper.GetChild(m_wgtHeroInnateDetail, "Display");
        m_playTweenDetail = m_objLevelUpDisplay.GetComponent<UIPlayTweenExtend>();
        for (int i = 0; i < m_lblDisplayAttr.Length; i++)
        {
            // Reads the labels Lbl_DisAttr_1 to Lbl_DisAttr_3 into indices 0 to 2.
            m_lblDisplayAttr[i] = UIHelper.GetChild<UILabel>(m_objLevelUpDisplay, "Lbl_DisAttr_" + (i + 1));
        }

        m_btnHelp = UIHelper.GetChild<UIButton>(m_wgtHeroInnateSkill, "Wgt_InnateSkillInfo/Btn_Help");
        EventDelegate.Add(m_btnHelp.onClick, new EventDelegate.Callback(OnBtnHelpClick));
        m_lblCurAttr = UIHelper.GetChild<UILabel>(m_wgtHeroInnateDetail, "Lbl_CurAttr");
        m_taCurAttr = m_lblCurAttr.GetComponent<TweenAlpha>();
        m_lblNextAttr = UIHelper.GetChild<UILabel>(m_wgtHeroInnateDetail, "Lbl_NextAttr");
        m_taNextAttr = m_lblNextAttr.GetComponent<TweenAlpha>();
    }
    /// <summary>
    /// Opens the preview with the shown skill's id: the learned skill's TempId first, then the
    /// unlearned description's id, and 0 if neither is set. It then reports the click to the guide
    /// system.
    /// </summary>
    void OnBtnHelpClick()
    {
        int id = 0;
        if (m_curSkill != null)
            id = m_curSkill.TempId;
        else if (m_curSkillDesc != null)
            id = m_curSkillDesc.m_nId;
        LogicEventDispatcher.Instance.SendLogicEventForce<InnatePreviewView>(LogicEventType.InnatePreview_Select, id);

        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "ClickInnateHelp");

    }
    /// <summary>
    /// Reuses a TweenAlpha or TweenPosition already on the root, or adds one with EaseOut (an
    /// existing tween keeps its own method). Both are disabled so that nothing plays until
    /// TweenShow or TweenHide starts them.
    /// </summary>
    void AddTweenComponent(Transform transform)
    {
        m_TweenAlpha = transform.gameObject.GetComponent<TweenAlpha>();

        if (m_TweenAlpha == null)
        {
            m_TweenAlpha = transform.gameObject.AddComponent<TweenAlpha>();
            m_TweenAlpha.method = UITweener.Method.EaseOut;			
		}
		m_TweenAlpha.enabled = false;
		
        m_TweenPosition = transform.gameObject.GetComponent<TweenPosition>();
        if (m_TweenPosition == null)
        {
            m_TweenPosition = transform.gameObject.AddComponent<TweenPosition>();
			m_TweenPosition.method = UITweener.Method.EaseOut;
		}
		m_TweenPosition.enabled = false;
	}
    /// <summary>
    /// Builds the candidate list: MT_Qiang gets three ids, MT_Qi and MT_Ceshi get two and MT_Gong
    /// gets one. Any other army type leaves the list empty, so UpdatePreviewSkill hides all three
    /// rows.
    /// </summary>
    void InitSkillList(Hero curHero)
    {
        m_nCurSkillList.Clear();
        switch ((EMili)curHero.BaseData.m_armyType)
        {
            case EMili.MT_Qiang:
                m_nCurSkillList.Add(InnateType.DUNSHOU);
                m_nCurSkillList.Add(InnateType.QUNSHANGE);
                m_nCurSkillList.Add(InnateType.BEIXI);
                break;
            case EMili.MT_Qi:
                m_nCurSkillList.Add(InnateType.BEIXI);
                m_nCurSkillList.Add(InnateType.TUJI);
                break;
            case EMili.MT_Gong:
                m_nCurSkillList.Add(InnateType.YUANSHE);
                break;
            case EMili.MT_Ceshi:
                m_nCurSkillList.Add(InnateType.YUANSHE);
                m_nCurSkillList.Add(InnateType.QUNSHANGE);
                break;
        }
    }
    /// <summary>
    /// The order matters because UpdatePreviewSkill reads m_nCurSkillList, which InitSkillList must
    /// fill first.
    /// </summary>
    void InitSkillData(Hero curHero)
    {
        m_objEffectLevelUp.SetActive(false);
        UpdateOwnerSkill();
        InitSkillList(curHero);
        UpdatePreviewSkill();
    }
    /// <summary>
    /// The first loop fills one slot per equipped id in CurInnateSkillData, resolving each id
    /// through InnateSkillData; the slot array has three entries, so more than three equipped ids
    /// would overrun it. The second loop blanks the remaining slots and hides their level labels.
    /// </summary>
    void UpdateOwnerSkill()
    {
        int skillCount = 0;
        if (m_curHero.CurInnateSkillData != null)
            skillCount = m_curHero.CurInnateSkillData.Count;

        for (int i = 0; i < skillCount; i++)
        {
            int skillId = m_curHero.CurInnateSkillData[i];
            Skill skill = m_curHero.InnateSkillData[skillId];
            UIHelper.SetSkillIcon(m_curOwnedInnateSkill[i], skill.BaseData.m_strIcon);
            UIButton button = m_curOwnedInnateSkill[i].GetComponent<UIButton>();
            button.normalSprite = skill.BaseData.m_strIcon;
            // Assigning onClick replaces any earlier handler, so repeated refreshes do not stack
            // callbacks.
            UIEventListener.Get(button.gameObject).onClick = OnBtnOwenedSkillClick;
            m_dicObjSkill[m_curOwnedInnateSkill[i].gameObject] = skill;
            GameObject maskObj = UIHelper.GetChild(m_curOwnedInnateSkill[i].gameObject, "Mask");
            maskObj.SetActive(false);
            UILabel skillLevelLabel = UIHelper.GetChild<UILabel>(m_curOwnedInnateSkill[i].gameObject, "Lbl_SkillLevel");
            skillLevelLabel.gameObject.SetActive(true);
            skillLevelLabel.text = skill.Level.ToString();
            UILabel labelBG = UIHelper.GetChild<UILabel>(skillLevelLabel.gameObject, "Lbl_Skill");
            // Re-anchors the child label after the level text has changed.
            labelBG.UpdateAnchors();
        }
        for (int i = skillCount; i < 3; i++)
        {
            m_curOwnedInnateSkill[i].spriteName = "none";
            UIButton button = m_curOwnedInnateSkill[i].GetComponent<UIButton>();
            button.normalSprite = "none";
            UIEventListener.Get(button.gameObject).onClick = OnBtnOwenedSkillClick;
            m_dicObjSkill[m_curOwnedInnateSkill[i].gameObject] = null;
            GameObject maskObj = UIHelper.GetChild(m_curOwnedInnateSkill[i].gameObject, "Mask");

            // An empty first slot stays unmasked only while the hero is below three stars. For
            // example, a two-star hero with nothing equipped sees slot 1 unmasked and slots 2 and
            // 3 masked, while a four-star hero with nothing equipped sees all three masked.
            if (i == 0 && m_curHero.Star < 3)
            {
                maskObj.SetActive(false);
            }
            else
            {
                maskObj.SetActive(true);
            }
            UILabel skillLevelLabel = UIHelper.GetChild<UILabel>(m_curOwnedInnateSkill[i].gameObject, "Lbl_SkillLevel");
            skillLevelLabel.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Only slot "1" does anything. At three stars or more it opens the detail pane for the
    /// equipped skill, or the main list if the slot is empty. Below three stars it opens the
    /// activate pane. Slots 2 and 3 show a not-open popup, and a slot name that is not an integer
    /// makes int.Parse throw.
    /// </summary>
    void OnBtnOwenedSkillClick(GameObject obj)
    {
        int index = int.Parse(obj.name);
        if (index == 1)
        {
            if (m_curHero.Star >= 3)
            {
                if (m_dicObjSkill[obj] != null)
                {
                    Skill skill = m_dicObjSkill[obj];
                    UpdateDetailActiveSkill(skill);
                }
                else
                {
                    UpdatePreviewSkill();
                }
            }
            else
            {
                UpdateActivateSkill(index);
            }
        }
        else
        {
            GUIManager.Instance.ShowPopView("TemporarilyNoOpen");
        }
    }
    /// <summary>
    /// Switches to the main list, creates missing rows from the children "1" to "3" and hides any
    /// row past the candidate count. Each remaining row shows the hero's learned Skill if there is
    /// one, otherwise the level-1 description.
    /// </summary>
    void UpdatePreviewSkill()
    {
        m_wgtHeroInnateMain.SetActive(true);
        m_wgtHeroInnateDetail.SetActive(false);
        m_wgtHeroInnateActivate.SetActive(false);

        for (int i = 0; i < 3; i++)
        {
            GameObject go = UIHelper.GetChild(m_wgtHeroInnateMain, (i + 1).ToString());
            if (i >= previewList.Count)
            {
                SpecPreviewSkillItem previewSkill = new SpecPreviewSkillItem(go, this);
                previewList.Add(previewSkill);
            }
            if (i >= m_nCurSkillList.Count)
            {
                previewList[i].HideSkill();
                continue;
            }

            int skillId = m_nCurSkillList[i];
            // 玩家拥有的
            if (m_curHero.InnateSkillData.ContainsKey(skillId))
            {
                Skill skill = m_curHero.InnateSkillData[skillId];
                previewList[i].ShowSkill(skill, m_curHero);
            }
            else
            {
                // Unlearned candidates are shown with their level-1 description.
                SkillDesc skillDesc = DataManager.Instance.SkillDescContainer.GetData(skillId, 1);
                previewList[i].ShowSkill(skillDesc, m_curHero);
            }
        }

        if (m_wgtHeroInnateMain.activeSelf)
        {
            // Rewinds the level-up display and restores full label alpha, undoing any effect a
            // level-up animation left on the detail pane.
            m_playTweenDetail.ResetOp();
            m_lblCurAttr.alpha = 1;
            m_lblNextAttr.alpha = 1;
            m_taCurAttr.enabled = false;
            m_taNextAttr.enabled = false;
        }
    }
    /// <summary>
    /// Matches rows by skill id, not by position. Hidden rows carry id 0.
    /// </summary>
    void ShowActivateEffect(int activeIndex)
    {
        for (int i = 0; i < previewList.Count; i++)
        {
            if (previewList[i].m_nSkillId == activeIndex)
            {
                previewList[i].ShowActivateEffect();
            }
        }
    }
    /// <summary>
    /// Called by slot clicks, rows and level-up events. It makes skill the current learned skill,
    /// shows only the detail pane with both effects off, and fills in the name, level and
    /// description. It then fills the level-up cost and the reset cost, and shows Back only at
    /// three stars or more.
    /// </summary>
    protected void UpdateDetailActiveSkill(Skill skill)
    {
        m_curSkill = skill;
        m_curSkillDesc = null;

        m_wgtHeroInnateMain.SetActive(false);
        m_wgtHeroInnateDetail.SetActive(true);
        m_wgtHeroInnateActivate.SetActive(false);
        m_objEffectLevelUp.SetActive(false);
        m_objLevelUpDisplay.SetActive(false);
        //最上面技能
        UISprite sprIcon = UIHelper.GetChild<UISprite>(m_wgtHeroInnateDetail, "InnateSkill");
        UIHelper.SetSkillIcon(sprIcon, skill.BaseData.m_strIcon);

        UILabel lblName = UIHelper.GetChild<UILabel>(m_wgtHeroInnateDetail, "Lbl_Name");
        lblName.text = skill.BaseData.m_strName;
        lblName.color = UIHelper.GetInnateSkillColor(skill.Level);

        UILabel lblLevel = UIHelper.GetChild<UILabel>(m_wgtHeroInnateDetail, "Lbl_Level");
        lblLevel.text = string.Format("Lv.{0}", skill.Level);

        m_lblCurAttr.text = skill.BaseData.m_strDesc;

        GameObject go_Next = UIHelper.GetChild(m_wgtHeroInnateDetail, "Lbl_Tip2");

        UIButton btnLevelUp = UIHelper.GetChild<UIButton>(m_wgtHeroInnateDetail, "Btn_LevelUp");
        btnLevelUp.gameObject.SetActive(true);
        UIEventListener.Get(btnLevelUp.gameObject).onClick = OnBtnLevelUpSkillClick;

        UIButton btnReset = UIHelper.GetChild<UIButton>(m_wgtHeroInnateDetail, "Btn_Reset");
        UIHelper.SetButtonColor(btnReset, Color.white);
        UIEventListener.Get(btnReset.gameObject).onClick = OnBtnResetSkillClick;

        UIButton btnStudy = UIHelper.GetChild<UIButton>(m_wgtHeroInnateDetail, "Btn_Study");
        btnStudy.gameObject.SetActive(false);
        UIEventListener.Get(btnStudy.gameObject).onClick = OnBtnStudySkillClick;

        UILabel lblCost = UIHelper.GetChild<UILabel>(m_wgtHeroInnateDetail, "Lbl_LevelUpCost");
        // Level 10 is the cap. Below it, the next level's description is keyed by (TempId, Level +
        // 1), and that row's m_nId paired with the current level selects the cost row. For
        // example, at level 4 it reads SkillDesc (TempId, 5) and then InnateDesc (that id, 4).
        if (skill.Level < 10)
        {
            SkillDesc desc = DataManager.Instance.SkillDescContainer.GetData(skill.TempId, skill.Level + 1);
            int attrId = desc.m_nId;
            InnateDesc innateData = DataManager.Instance.InnateDescContainer.GetData(attrId, skill.Level);
            go_Next.SetActive(true);
            m_lblNextAttr.gameObject.SetActive(true);
            m_lblNextAttr.text = desc.m_strDesc;
            lblCost.gameObject.SetActive(true);
            // m_item holds the item id at index 0 and the required count at index 1.
            int itemId = XmlHelper.GetIntValue(innateData.m_item, 0);
            int itemNumber = XmlHelper.GetIntValue(innateData.m_item, 1);
            ItemDesc itemDesc = DataManager.Instance.ItemDescContainer.GetItemData(itemId);
            int myItemCount = GamePlayer.Instance.GetItemManager().GetItemCount(itemId);
            lblCost.text = string.Format("{0} {1}/{2}", itemDesc.m_name, myItemCount, itemNumber);
            // Example: if 5 items are needed and 3 are owned, the text "name 3/5" turns red and
            // the level-up button is drawn black. The button colour is only visual, because
            // OnBtnLevelUpSkillClick repeats the item check.
            if (itemNumber > myItemCount)
            {
                lblCost.color = Color.red;
                UIHelper.SetButtonColor(btnLevelUp, Color.black);
            }
            else
            {
                lblCost.color = Color.green;
                UIHelper.SetButtonColor(btnLevelUp, Color.white);
            }
        }
        else
        {
            go_Next.SetActive(false);
            m_lblNextAttr.gameObject.SetActive(false);
            UIHelper.SetButtonColor(btnLevelUp, Color.black);
            lblCost.gameObject.SetActive(false);
        }

        // The reset price depends only on the skill level and is shown for every learned skill,
        // including those at the cap.
        int needGold = GamePlayer.Instance.GetHeroManager().GetInnateResetCost(skill.Level);

        UILabel lb_Cost = UIHelper.GetChild<UILabel>(m_wgtHeroInnateDetail, "Lbl_ResetCost");
        lb_Cost.gameObject.SetActive(true);
        lb_Cost.text = UIHelper.GetReplaceText("RewardGold", needGold);

        UIButton btnHeroSkill = UIHelper.GetChild<UIButton>(m_wgtHeroInnateDetail, "Btn_Back");
        // Below three stars the slot clicks lead to the activate pane instead of here, so no Back
        // button is offered.
        btnHeroSkill.gameObject.SetActive(m_curHero.Star >= 3 ? true : false);
        UIEventListener.Get(btnHeroSkill.gameObject).onClick = OnBtnDetailBackClick;
    }

    /// <summary>
    /// Must run after UpdateDetailActiveSkill, which switches off the effect and the Display
    /// object; this method turns them back on and restarts every animation from its beginning.
    /// </summary>
    void ShowLevelUpEffect(Skill skill)
    {
        m_objEffectLevelUp.SetActive(true);
        m_objLevelUpDisplay.SetActive(true);

        NsEffectManager.RunReplayEffect(m_objEffectLevelUp, true);
        m_playTweenDetail.resetOnPlay = true;
        m_playTweenDetail.resetIfDisabled = true;
        m_playTweenDetail.Play(true);
        m_taCurAttr.ResetToBeginning();
        m_taNextAttr.ResetToBeginning();
        m_taCurAttr.PlayForward();
        m_taNextAttr.PlayForward();
        //当前改变了的属性。显示当前属性到下下属性
        for (int i = 0; i < m_lblDisplayAttr.Length; i++)
        {
            // The key is (TempId, Level + i - 1), so the three labels cover levels Level-1, Level
            // and Level+1. Any level without a description row gives an empty label; for example,
            // if no level 11 row exists, a skill at level 10 leaves the third label empty.
            if (DataManager.Instance.SkillDescContainer.SkillDescDic.ContainsKey(new KeyValuePair<int, int>(skill.TempId, skill.Level + (i - 1))))
            {
                SkillDesc desc = DataManager.Instance.SkillDescContainer.GetData(skill.TempId, skill.Level + (i - 1));
                m_lblDisplayAttr[i].text = desc.m_strDesc;
            }
            else
            {
                m_lblDisplayAttr[i].text = string.Empty;
            }
        }
    }

    /// <summary>
    /// Detail view for a skill the hero has not learned. The name gets a not-studied suffix and
    /// level-0 colour, Study replaces Level Up, and Reset is drawn black with its cost hidden. The
    /// learning cost comes from the level-1 description's id paired with level 0.
    /// </summary>
    protected void UpdateDetailNoActiveSkill(SkillDesc skill)
    {
        m_curSkill = null;
        m_curSkillDesc = skill;

        m_wgtHeroInnateMain.SetActive(false);
        m_wgtHeroInnateDetail.SetActive(true);
        m_wgtHeroInnateActivate.SetActive(false);

        UISprite sprIcon = UIHelper.GetChild<UISprite>(m_wgtHeroInnateDetail, "InnateSkill");
        UIHelper.SetSkillIcon(sprIcon, skill.m_strIcon);

        UILabel lblName = UIHelper.GetChild<UILabel>(m_wgtHeroInnateDetail, "Lbl_Name");
        lblName.text = (skill.m_strName + " " + DataManager.Instance.LanguageContainer.GetText("NotStudy"));
        lblName.color = UIHelper.GetInnateSkillColor(0);

        UILabel lblLevel = UIHelper.GetChild<UILabel>(m_wgtHeroInnateDetail, "Lbl_Level");
        lblLevel.text = string.Empty;
        m_lblCurAttr.text = DataManager.Instance.LanguageContainer.GetText("NotStudy");

        GameObject go_Next = UIHelper.GetChild(m_wgtHeroInnateDetail, "Lbl_Tip2");

        UIButton btnLevelUp = UIHelper.GetChild<UIButton>(m_wgtHeroInnateDetail, "Btn_LevelUp");
        btnLevelUp.gameObject.SetActive(false);
        UIEventListener.Get(btnLevelUp.gameObject).onClick = OnBtnLevelUpSkillClick;

        UIButton btnReset = UIHelper.GetChild<UIButton>(m_wgtHeroInnateDetail, "Btn_Reset");
        UIHelper.SetButtonColor(btnReset, Color.black);
        UIEventListener.Get(btnReset.gameObject).onClick = OnBtnResetSkillClick;

        UIButton btnStudy = UIHelper.GetChild<UIButton>(m_wgtHeroInnateDetail, "Btn_Study");
        btnStudy.gameObject.SetActive(true);
        UIEventListener.Get(btnStudy.gameObject).onClick = OnBtnStudySkillClick;

        UILabel lblCost = UIHelper.GetChild<UILabel>(m_wgtHeroInnateDetail, "Lbl_LevelUpCost");
        SkillDesc desc = DataManager.Instance.SkillDescContainer.GetData(skill.m_nId, 1);
        int attrId = desc.m_nId;
        // The level-0 row is the learning cost. SpecPreviewSkillItem reads the same row for
        // unlearned skills, so the list and the detail pane show the same cost.
        InnateDesc innateData = DataManager.Instance.InnateDescContainer.GetData(attrId, 0);
        go_Next.SetActive(true);
        m_lblNextAttr.gameObject.SetActive(true);
        m_lblNextAttr.text = desc.m_strDesc;
        lblCost.gameObject.SetActive(true);
        int itemId = XmlHelper.GetIntValue(innateData.m_item, 0);
        int itemNumber = XmlHelper.GetIntValue(innateData.m_item, 1);
        ItemDesc itemDesc = DataManager.Instance.ItemDescContainer.GetItemData(itemId);
        int myItemCount = GamePlayer.Instance.GetItemManager().GetItemCount(itemId);
        lblCost.text = string.Format("{0} {1}/{2}", itemDesc.m_name, myItemCount, itemNumber);
        if (itemNumber > myItemCount)
        {
            lblCost.color = Color.red;
            UIHelper.SetButtonColor(btnStudy, Color.black);
        }
        else
        {
            lblCost.color = Color.green;
            UIHelper.SetButtonColor(btnStudy, Color.white);
        }

        UILabel lb_Cost = UIHelper.GetChild<UILabel>(m_wgtHeroInnateDetail, "Lbl_ResetCost");
        lb_Cost.gameObject.SetActive(false);

        UIButton btnHeroSkill = UIHelper.GetChild<UIButton>(m_wgtHeroInnateDetail, "Btn_Back");
        btnHeroSkill.gameObject.SetActive(m_curHero.Star >= 3 ? true : false);
        UIEventListener.Get(btnHeroSkill.gameObject).onClick = OnBtnDetailBackClick;
    }

    /// <summary>
    /// Checks the level cap, the hero-level requirement and the item count in that order, showing a
    /// popup and stopping at the first failure. Only when all three pass does it send the level-up
    /// request.
    /// </summary>
    void OnBtnLevelUpSkillClick(GameObject obj)
    {
        if (m_curSkill.Level >= 10)
        {
            GUIManager.Instance.ShowPopView("ReachMaxLevel");
            return;
        }
        // The required hero level comes from the (TempId, current level) row, while the item cost
        // below uses the same lookup as the detail pane, so the shown cost and the check agree.
        int starLevel = DataManager.Instance.InnateDescContainer.GetData(m_curSkill.TempId, m_curSkill.Level).m_heroLv;
        // 等级不足
        if (m_curHero.Level < starLevel)
        {
            GUIManager.Instance.ShowPopView("NoReachStarUpLevel", starLevel);
            return;
        }
        SkillDesc nextSkill = DataManager.Instance.SkillDescContainer.GetData(m_curSkill.TempId, m_curSkill.Level + 1);
        int nextInnateId = nextSkill.m_nId;
        InnateDesc nextInnateData = DataManager.Instance.InnateDescContainer.GetData(nextInnateId, m_curSkill.Level);
        int itemId = XmlHelper.GetIntValue(nextInnateData.m_item, 0);
        int itemNumber = XmlHelper.GetIntValue(nextInnateData.m_item, 1);
        int myItemCount = GamePlayer.Instance.GetItemManager().GetItemCount(itemId);
        if (itemNumber > myItemCount)
        {
            GUIManager.Instance.ShowPopView("LevelUpLimitByItem");
            return;
        }
        NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendInnateSkillLevelUp(m_curHero.Uid, m_curSkill.TempId);
    }

    /// <summary>
    /// Star below three is accepted only when Awoke is non-zero. This reads m_curSkillDesc, so a
    /// caller must set it first; the detail pane does this through UpdateDetailNoActiveSkill and
    /// the rows do it through SetCurSkillDesc. obj is not read, and rows pass null.
    /// </summary>
    void OnBtnStudySkillClick(GameObject obj)
    {
        if (m_curHero.Star < 3 && m_curHero.Awoke == 0)
        {
            GUIManager.Instance.ShowPopView("UnlockByStar", 3);
            return;
        }
        SkillDesc desc = DataManager.Instance.SkillDescContainer.GetData(m_curSkillDesc.m_nId, 1);
        int attrId = desc.m_nId;
        InnateDesc innateData = DataManager.Instance.InnateDescContainer.GetData(attrId, 0);
        int itemId = XmlHelper.GetIntValue(innateData.m_item, 0);
        int itemNumber = XmlHelper.GetIntValue(innateData.m_item, 1);
        int myItemCount = GamePlayer.Instance.GetItemManager().GetItemCount(itemId);
        if (itemNumber > myItemCount)
        {
            GUIManager.Instance.ShowPopView("LevelUpLimitByItem");

            return;
        }
        NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendInnateSkillActivate(m_curHero.Uid, m_curSkillDesc.m_nId);
    }

    /// <summary>
    /// After the star or awakening check it needs a learned skill. If the player has enough gold,
    /// it opens a confirm popup with the price; otherwise it opens a dialog leading to the recharge
    /// view.
    /// </summary>
    void OnBtnResetSkillClick(GameObject obj)
    {
        if (m_curHero.Star < 3 && m_curHero.Awoke == 0)
        {
            GUIManager.Instance.ShowPopView("UnlockByStar", 3);
            return;
        }
        if (m_curSkill == null)
        {
            GUIManager.Instance.ShowPopView("CannotReset");
            return;
        }
        int curGold = GamePlayer.Instance.GetHeroManager().GetInnateResetCost(m_curSkill.Level);//是重置需要的金币
        if (GamePlayer.Instance.Gold >= curGold)
        {
            AudioManager.Instance.Play2DSound("Sound_130027");
            object[] para = { curGold };
            // para carries the price for the popup text, and ConfirmResetInnateSkill runs only
            // when the player confirms.
            GUIManager.Instance.ShowPopView("SpendGoldToReserInnateSkill", ConfirmResetInnateSkill, para, curGold);
        }
        else
        {
            object[] content = new object[] { };
            GUIManager.Instance.ShowDialogView("NoGoldRecharge", ConfirmGoToRecharge, null, null, null, "GoAtOnce", "Back", content);
            return;
        }
    }
    void ConfirmGoToRecharge(params System.Object[] args)
    {
        GUIManager.Instance.ShowView<RechargeView>();

    }
    /// <summary>
    /// Reads m_curHero and m_curSkill at the time of confirmation, not when the popup opened.
    /// </summary>
    void ConfirmResetInnateSkill(params System.Object[] args)
    {
        NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendInnateSkillReset(m_curHero.Uid, m_curSkill.TempId);
    }
    void OnBtnDetailBackClick(GameObject obj)
    {
        AudioManager.Instance.Play2DSound("Sound_130027");
        UpdatePreviewSkill();
    }

    /// <summary>
    /// The required star count is 3 + (index - 1); slot 1 needs 3 stars and slot 2 would need 4. In
    /// this class it is only reached with index 1.
    /// </summary>
    void UpdateActivateSkill(int index)
    {
        m_wgtHeroInnateMain.SetActive(false);
        m_wgtHeroInnateDetail.SetActive(false);
        m_wgtHeroInnateActivate.SetActive(true);

        int heroStar = 3;
        heroStar += (index - 1);

        UILabel lblAttr = UIHelper.GetChild<UILabel>(m_wgtHeroInnateActivate, "Lbl_CurAttr");

        lblAttr.text = UIHelper.GetReplaceText("UnlockInnateSkillByStar", index, heroStar);

        UIButton btnBack = UIHelper.GetChild<UIButton>(m_wgtHeroInnateActivate, "Btn_Back");
        btnBack.gameObject.SetActive(m_curHero.Star >= 3 ? true : false);
        UIEventListener.Get(btnBack.gameObject).onClick = OnBtnDetailBackClick;
    }

    /// <summary>
    /// Ignored while already shown. Detail animations and label alpha are reset before the data is
    /// rebuilt, and the root is activated before TweenShow so the tweens run on an active object.
    /// </summary>
    public void ShowView(Hero specHero)
    {
        if (!_isShow)
        {
            m_curHero = specHero;
            m_playTweenDetail.ResetOp();
            m_lblCurAttr.alpha = 1;
            m_lblNextAttr.alpha = 1;
            m_taCurAttr.enabled = false;
            m_taNextAttr.enabled = false;
            InitSkillData(specHero);
            ShowWgt();
            TweenShow();
            _isShow = true;
        }
    }

    /// <summary>
    /// Clears _isShow at once, before the reverse tween finishes, so a ShowView during the hide
    /// tween is not blocked by the flag.
    /// </summary>
    public void HideView()
    {
        if (_isShow)
        {
            TweenHide();
            _isShow = false;
        }
    }

    /// <summary>
    /// Rewinds both tweens to their start and reactivates the root, then clears _isShow. It does
    /// not redraw anything; the next ShowView does that.
    /// </summary>
    public void RefreshView()
    {
        if (_isShow)
        {
            _isShow = false;
            m_TweenAlpha.ResetToBeginning();
            m_TweenPosition.ResetToBeginning();
            m_wgtHeroInnateSkill.SetActive(true);
        }
    }

    /// <summary>
    /// Moves from m_Pos_Origin to m_Pos_Change and fades alpha from 0 to 1, each over 0.5 seconds.
    /// SetOnFinished replaces any earlier finish callback, so the HideWgt callback set by a
    /// previous hide does not fire at the end of a show.
    /// </summary>
    void TweenShow()
    {
        m_TweenPosition.from = m_Pos_Origin;
        m_TweenPosition.to = m_Pos_Change;
        m_TweenPosition.duration = 0.5f;
        m_TweenAlpha.from = 0.0f;
        m_TweenAlpha.to = 1.0f;
        m_TweenAlpha.duration = 0.5f;
        m_TweenAlpha.SetOnFinished(ShowWgt);
        m_TweenPosition.PlayForward();
        m_TweenAlpha.PlayForward();
    }

    /// <summary>
    /// Plays both tweens backwards toward the origin and zero alpha. HideWgt runs when the alpha
    /// tween completes.
    /// </summary>
    void TweenHide()
    {
        m_TweenAlpha.SetOnFinished(HideWgt);
        m_TweenPosition.PlayReverse();
        m_TweenAlpha.PlayReverse();
    }

    void ShowWgt()
    {
        m_wgtHeroInnateSkill.SetActive(true);
    }

    /// <summary>
    /// Deactivates the root and rewinds the level-up display tween so it starts clean next time.
    /// </summary>
    void HideWgt()
    {
        m_wgtHeroInnateSkill.SetActive(false);
        m_playTweenDetail.ResetOp();
    }
    /// <summary>
    /// Sets the shown learned skill and clears the description, keeping the two fields exclusive.
    /// </summary>
    void SetCurSkill(Skill skill)
    {
        m_curSkill = skill;
        m_curSkillDesc = null;
    }
    /// <summary>
    /// Used by rows before calling OnBtnStudySkillClick, which reads m_curSkillDesc.
    /// </summary>
    void SetCurSkillDesc(SkillDesc skill)
    {
        m_curSkill = null;
        m_curSkillDesc = skill;
    }

    public class InnateSkillDetail
    {
        GameObject m_objWgt;

        public InnateSkillDetail(GameObject obj)
        {

        }

    }

    /// <summary>
    /// One row of the main list. It holds either a learned Skill with its BaseData, or only a
    /// SkillDesc, and shows Study, Get, Put On or Unload depending on whether the hero owns and
    /// equips the skill.
    /// </summary>
    public class SpecPreviewSkillItem
    {
        GameObject m_objItem;
        HeroInnateSkill m_HeroInnateSkill;

        UISprite m_sprIcon;
        UIButton m_btnIcon;
        GameObject m_objMask;
        UILabel m_lblName;
        UILabel m_lblLevel;
        UILabel m_lblCost;
        GameObject m_lblNotStudy;
        UIButton m_btnPutOn;
        UIButton m_btnStudy;
        UIButton m_btnGet;
        UIButton m_btnUnLoad;
        GameObject m_objEffect;

        Hero m_curHero;
        /// <summary>
        /// Read by the outer ShowActivateEffect to find the row for a skill; HideSkill sets it to
        /// 0.
        /// </summary>
        public int m_nSkillId;
        SkillDesc m_curSkillDesc;
        Skill m_curSkill;
        /// <summary>
        /// True when the row shows a learned skill; it selects the mask, level label and cost row.
        /// </summary>
        bool m_nIfActive;

        public SpecPreviewSkillItem(GameObject obj, HeroInnateSkill innate)
        {
            m_objItem = obj;
            m_HeroInnateSkill = innate;
            WidgetInit();

        }
        /// <summary>
        /// Handlers are added with EventDelegate.Add once per row, and each row is constructed only
        /// once, so clicks do not stack.
        /// </summary>
        void WidgetInit()
        {
            m_sprIcon = UIHelper.GetChild<UISprite>(m_objItem, "InnateSkill");
            m_btnIcon = m_sprIcon.GetComponent<UIButton>();
            EventDelegate.Add(m_btnIcon.onClick, ShowInfo);
            m_objMask = UIHelper.GetChild(m_objItem, "InnateSkill/Mask");
            m_lblName = UIHelper.GetChild<UILabel>(m_objItem, "Lbl_Name");
            m_lblLevel = UIHelper.GetChild<UILabel>(m_objItem, "Lbl_Level");
            m_lblCost = UIHelper.GetChild<UILabel>(m_objItem, "Lbl_Cost");
            m_lblNotStudy = UIHelper.GetChild(m_objItem, "Lbl_NotStudy");
            m_btnPutOn = UIHelper.GetChild<UIButton>(m_objItem, "Btn_PutOn");
            EventDelegate.Add(m_btnPutOn.onClick, PutOnSkill);
            m_btnStudy = UIHelper.GetChild<UIButton>(m_objItem, "Btn_Study");
            EventDelegate.Add(m_btnStudy.onClick, StudySkill);
            m_btnUnLoad = UIHelper.GetChild<UIButton>(m_objItem, "Btn_Unload");
            EventDelegate.Add(m_btnUnLoad.onClick, UnloadSkill);
            m_btnGet = UIHelper.GetChild<UIButton>(m_objItem, "Btn_Get");
            EventDelegate.Add(m_btnGet.onClick, GetMaterial);
            m_objEffect = UIHelper.GetChild(m_objItem, "InnateSkill/effect_zhanjilearn");
            m_objEffect.SetActive(false);
            NsEffectManager.SetReplayEffect(m_objEffect);
        }

        public void OnHideOp()
        {
            m_objEffect.SetActive(false);
        }
        public void ShowActivateEffect()
        {
            m_objEffect.SetActive(true);
            NsEffectManager.RunReplayEffect(m_objEffect, true);
        }
        /// <summary>
        /// Unlearned version: no Skill is kept, and the id comes from the description.
        /// </summary>
        public void ShowSkill(SkillDesc skill, Hero hero)
        {
            m_curSkill = null;
            m_curSkillDesc = skill;
            m_nSkillId = m_curSkillDesc.m_nId;
            m_curHero = hero;
            m_nIfActive = false;
            UpdateSkillData();
        }
        /// <summary>
        /// Learned version: the description is taken from the skill's BaseData.
        /// </summary>
        public void ShowSkill(Skill skill, Hero hero)
        {
            m_curSkill = skill;
            m_curSkillDesc = m_curSkill.BaseData;
            m_nSkillId = m_curSkillDesc.m_nId;
            m_curHero = hero;
            m_nIfActive = true;
            UpdateSkillData();
        }
        public void HideSkill()
        {
            m_objItem.SetActive(false);
            m_nSkillId = 0;
        }
        /// <summary>
        /// Learned rows read the cost row at the current level, keyed by BaseData.m_nId; unlearned
        /// rows read level 0. If that row is missing, the cost label shows the max-level text in
        /// green. The button set then depends on ownership and equip state.
        /// </summary>
        void UpdateSkillData()
        {
            bool hideGetButton = false;
            m_objItem.SetActive(true);
            m_objEffect.SetActive(false);
            UIHelper.SetSkillIcon(m_sprIcon, m_curSkillDesc.m_strIcon);
            m_btnIcon.normalSprite = m_sprIcon.spriteName;
            m_lblName.text = m_curSkillDesc.m_strName;
            InnateDesc desc = null;
            if (m_nIfActive)
            {
                m_objMask.SetActive(false);
                m_lblLevel.gameObject.SetActive(true);
                m_lblLevel.text = string.Format("Lv.{0}", m_curSkill.Level);
                m_lblName.color = UIHelper.GetInnateSkillColor(m_curSkill.Level);
                m_lblNotStudy.SetActive(false);
                int skillId = m_curSkill.BaseData.m_nId;
                if (DataManager.Instance.InnateDescContainer.InnateDescDic.ContainsKey(new KeyValuePair<int, int>(skillId, m_curSkill.Level)))
                {
                    desc = DataManager.Instance.InnateDescContainer.GetData(skillId, m_curSkill.Level);
                }
            }
            else
            {
                m_objMask.SetActive(true);
                m_lblLevel.gameObject.SetActive(false);
                m_lblName.color = UIHelper.GetInnateSkillColor(0);
                m_lblNotStudy.SetActive(true);
                int skillId = m_curSkillDesc.m_nId;
                if (DataManager.Instance.InnateDescContainer.InnateDescDic.ContainsKey(new KeyValuePair<int, int>(skillId, 0)))
                {
                    desc = DataManager.Instance.InnateDescContainer.GetData(skillId, 0);
                }
            }
            if (desc != null)
            {
                int itemId = XmlHelper.GetIntValue(desc.m_item, 0);
                int itemNumber = XmlHelper.GetIntValue(desc.m_item, 1);
                ItemDesc itemDesc = DataManager.Instance.ItemDescContainer.GetItemData(itemId);
                int myItemCount = GamePlayer.Instance.GetItemManager().GetItemCount(itemId);
                m_lblCost.text = string.Format("{0}({1}/{2})", itemDesc.m_name, myItemCount, itemNumber);
                // hideGetButton is true when the player holds fewer items than needed. For
                // example, holding 2 of 5 sets it true, which shows Get and hides Study for an
                // unlearned skill.
                hideGetButton = myItemCount < itemNumber;
                if (myItemCount < itemNumber)
                {
                    m_lblCost.color = Color.red;
                }
                else
                {
                    m_lblCost.color = ColorDef.Green;
                }
            }
            else
            {
                m_lblCost.text = DataManager.Instance.LanguageContainer.GetText("ReachMaxLevel");
                m_lblCost.color = Color.green;
            }
            // Not owned: Study or Get, and a guide event fires when Study is shown. Owned but not
            // equipped: Put On. Equipped: Unload.
            if (!m_curHero.InnateSkillData.ContainsKey(m_nSkillId))
            {
                m_btnStudy.gameObject.SetActive(!hideGetButton);
                m_btnGet.gameObject.SetActive(hideGetButton);
                m_btnPutOn.gameObject.SetActive(false);
                m_btnUnLoad.gameObject.SetActive(false);
                if (!hideGetButton)
                {
                    LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "ShowCanStudySkill", m_btnStudy.gameObject);
                }
            }
            else
            {
                //如果有技能，但没有正装，可以正装
                if (!m_curHero.CurInnateSkillData.Contains(m_nSkillId))
                {
                    m_btnGet.gameObject.SetActive(false);
                    m_btnStudy.gameObject.SetActive(false);
                    m_btnPutOn.gameObject.SetActive(true);
                    m_btnUnLoad.gameObject.SetActive(false);
                    Debug.Log("OnGetFightSkill");
                }
                else
                {
                    m_btnGet.gameObject.SetActive(false);
                    m_btnStudy.gameObject.SetActive(false);
                    m_btnPutOn.gameObject.SetActive(false);
                    m_btnUnLoad.gameObject.SetActive(true);
                }
            }
        }
        /// <summary>
        /// An icon click opens the learned detail view when there is a Skill, otherwise the
        /// unlearned one.
        /// </summary>
        void ShowInfo()
        {
            AudioManager.Instance.Play2DSound("Sound_130027");
            if (m_curSkill != null)
            {
                m_HeroInnateSkill.UpdateDetailActiveSkill(m_curSkill);
            }
            else
            {
                m_HeroInnateSkill.UpdateDetailNoActiveSkill(m_curSkillDesc);
            }
        }

        /// <summary>
        /// The guide event is sent before the star check. The loop leaves beChangeId as the last
        /// equipped id, or 0 if nothing is equipped. A non-zero id is sent as the skill to swap
        /// out; with nothing equipped the skill is equipped without a swap. m_curSkill is set only
        /// on learned rows, which are the only rows that show Put On.
        /// </summary>
        void PutOnSkill()
        { 
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "ClickPutOn");
            if (m_curHero.Star < 3 && m_curHero.Awoke == 0)
            {
                GUIManager.Instance.ShowPopView("UnlockByStar", 3);
                return;
            }
            int beChangeId = 0;
            for (int i = 0; i < m_curHero.CurInnateSkillData.Count; i++)
            {
                beChangeId = m_curHero.CurInnateSkillData[i];
            }
            if (beChangeId != 0)
            {
                NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendInnateSkillPack(m_curHero.Uid, m_curSkill.TempId, beChangeId);
            }
            else
            {
                // Reached only when an equipped entry has the id 0, which is logged and nothing is
                // sent.
                if (m_curHero.CurInnateSkillData.Count > 0)
                {
                    Debuger.LogWarning("Already pack a innateSkill");

                    return;
                }
                NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendInnateSkillPack(m_curHero.Uid, m_curSkill.TempId, 0);
            }

        }
        /// <summary>
        /// For an unlearned row it makes this description the panel's current one and runs the
        /// panel's study checks and request. The guide event is sent for learned rows as well, as
        /// long as the star check passed.
        /// </summary>
        void StudySkill()
        {
            if (m_curHero.Star < 3 && m_curHero.Awoke == 0)
            {
                GUIManager.Instance.ShowPopView("UnlockByStar", 3);
                return;
            }
            // 没有掌握的技能
            if (m_curSkill == null)
            {
                m_HeroInnateSkill.SetCurSkillDesc(m_curSkillDesc);
                m_HeroInnateSkill.OnBtnStudySkillClick(null);
            }

            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "ClickFightSkillUp");
        }
        /// <summary>
        /// Sends the unequip request only for a learned skill.
        /// </summary>
        void UnloadSkill()
        {
            if (m_curHero.Star < 3 && m_curHero.Awoke == 0)
            {
                GUIManager.Instance.ShowPopView("UnlockByStar", 3);
                return;
            }
            if (m_curSkill != null)
                NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendInnateSkillOff(m_curHero.Uid, m_curSkill.TempId);
        }
        void GetMaterial()
        {
            FunctionGuide.Instance.GuideFightFB3();
        }
    }
}
