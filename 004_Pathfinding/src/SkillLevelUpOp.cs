/*
 * Drives the hero skill level-up panel. The constructor runs WidgetInit, which finds every child
 * widget by path and wires the button handlers. ShowSKillLevelUpWidget fills the panel for one
 * hero skill: current and next level, up to nine stars from the skill's LogList, a success or
 * failure effect, the reset button, and the cost area with item, gold, coin and success rate. It
 * stores m_curHero and m_curSkillTempId, which every click handler, ShowSkillLevelUpTweenEffect
 * and ChangeSuccessRateText read, so it must run before any of them. The success-rate button
 * cycles m_curSuccessRateIndex, which sets m_curGoldCost; the level-up button checks resources and
 * EnsureGoldCost sends the request with that index.
 */
using System.Collections.Generic;
using UnityEngine;

public class SkillLevelUpOp : SkillOperateView
{
    /// <summary>
    /// One row of the three-row level comparison. UpdateInfo either fills the row from a SkillDesc
    /// or hides the whole row object when given null.
    /// </summary>
    public class SkillLevelUpWgt
    {
        GameObject m_objWgt;

        UILabel m_lblLevel;
        UILabel m_lblCD;
        UILabel m_lblDesc;

        /// <summary>
        /// obj is the row root that UpdateInfo and HideWgt toggle; the three labels are found by
        /// name directly beneath it.
        /// </summary>
        public SkillLevelUpWgt(GameObject obj)
        {
            m_objWgt = obj;

            m_lblLevel = UIHelper.GetChild<UILabel>(m_objWgt, "Lbl_SkillLevel");
            m_lblCD = UIHelper.GetChild<UILabel>(m_objWgt, "Lbl_SkillCD");
            m_lblDesc = UIHelper.GetChild<UILabel>(m_objWgt, "Lbl_SkillDesc");
        }

        /// <summary>
        /// On a non-null desc, activates the row and writes level, CD and description; on null,
        /// deactivates the row and leaves the labels as they were.
        /// </summary>
        public void UpdateInfo(SkillDesc desc)
        {
            if (desc != null)
            {
                m_objWgt.SetActive(true);
                m_lblLevel.text = desc.m_nLv.ToString();
                // A CD of exactly 0 is displayed as "-" instead of "0", the same rule
                // ShowSKillLevelUpWidget uses for both info blocks.
                if (desc.m_fCD != 0)
                {
                    m_lblCD.text = desc.m_fCD.ToString();
                }
                else
                {
                    m_lblCD.text = "-";
                }
                m_lblDesc.text = desc.m_strDesc;
            }
            else
            {
                m_objWgt.SetActive(false);
            }
        }

        public void HideWgt()
        {
            m_objWgt.SetActive(false);
        }

    }

    /// <summary>
    /// Filled by ShowSkillLevelUpTweenEffect with the descriptions for levels Level-1, Level and
    /// Level+1; for example, a skill at level 4 shows levels 3, 4 and 5.
    /// </summary>
    SkillLevelUpWgt[] m_LevelUpList = new SkillLevelUpWgt[3];//0,1,2 Index表示的是 Level-1之前 之中 之后的 要显示的skill级别情况

    #region 控件
    GameObject m_wgtSkillLevelUp;

    GameObject m_objEffect_LvUpSuccess;
    GameObject m_objEffect_LvUpFail;
    TweenAlpha m_taCurWgt;
    TweenAlpha m_taNextWgt;

    UIPlayTweenExtend m_playTweenLevelUp;

    GameObject m_objLevelDisplay;


    UIButton m_btnHelp;

    //skill显示
    UISprite m_sprSkill;
    UILabel m_lblSkillName;

    //当前skill信息
    GameObject m_wgtCurSkillInfo;
    UILabel m_lblCurSKillLevel;     //等级
    UILabel m_lblCurSKillCD;         //CD时间
    UILabel m_lblCurSKillDesc;      //不同等级 提升（或减少） 的对战力的影响。参考角色看力量的示例「 力量 ：1   12」

    //升级增加的skill信息
    GameObject m_wgtNextSkillInfo;
    GameObject m_lblSkillLevelMaxTip;
    UILabel m_lblNextSKillLevel;     //等级
    UILabel m_lblNextSKillCD;         //CD时间
    UILabel m_lblNextSKillDesc;      //不同等级 提升（或减少） 的对战力的影响。参考角色看力量的示例「 力量 ：1    12   」

    //显示每一级的情况
    GameObject m_objStarParent;
    /// <summary>
    /// One sprite per LogList entry, shown in order; entries past the ninth have no star.
    /// </summary>
    UISprite[] m_sprStarList = new UISprite[9];//最多9颗星

    UIButton m_btnResetSkill;



    GameObject m_wgtSkillLevelUpCost;
    UILabel m_lblSucceedRate;       //本次升级的成功概率
    UILabel m_lblLevelUpCost;       //升级需求物品的显示“洗髓石×XX（品质颜色）/10（数量足够用绿色，不足的话红色）”；
    UILabel m_lblWarning;           //升级提示不足的时候的警示信息EquipWash30-游戏数据概述.xls
    UIButton m_btnTopPreview;       //预览修炼满级的效果

    UIButton m_btnLevelUp;         //升级按钮
    UIButton m_btnItemObtain;       //升级的材料不足时候浮现的材料获取按钮

    //是否花精力值来提高成功率
    UIButton m_btnImproveSuccessRate;
    UILabel m_lblGold;
    UILabel m_lblCoin;
    UISprite m_sprCoin;


    #region 技能升级帮助 相关
    public GameObject m_pnlHelpInfo;
    GameObject m_wgtHelpInfo;

    GameObject m_lblBtnTxtFree;
    UILabel m_LblHelp;

    UILabel m_lblBtnTxtCost;        //花元宝到100%
    UILabel m_lblGoldCost;          //需要的元宝数


    #endregion 技能升级帮助 相关

    #endregion 控件


    //功能函数需要的内部数据 非方法参数
    Hero m_curHero;
    int m_curSkillTempId;
    /// <summary>
    /// Gold for the chosen success-rate boost, set only by ChangeSuccessRateText and reset to 0 on
    /// each refresh; OnBtnLevelUpClick compares it with the player's gold.
    /// </summary>
    int m_curGoldCost;
    /// <summary>
    /// Coin cost of the next attempt, from SkillUpDescContainer.GetNeedMoney; OnBtnLevelUpClick
    /// requires the player's Coin to be at least this.
    /// </summary>
    int m_curCoinCost;
    /// <summary>
    /// 0 means no boost, 1 raises the rate to 100%, 2 adds half the missing rate; the value is sent
    /// with the level-up request and then reset to 0.
    /// </summary>
    int m_curSuccessRateIndex = 0;
    /// <summary>
    /// Chosen by the hero's army type in ShowSKillLevelUpWidget; it stays null for any army type
    /// outside the four switch cases.
    /// </summary>
    ItemDesc m_curNeedItem = null;
    public SkillLevelUpOp(GameObject obj)
    {
        m_wgtSkillLevelUp = obj;
        WidgetInit();
    }


    /// <summary>
    /// Order matters: m_wgtCurSkillInfo and m_wgtNextSkillInfo must be found before their
    /// TweenAlpha components are read below, and m_lblCoin before its child sprite.
    /// </summary>
    void WidgetInit()
    {
        m_btnHelp = UIHelper.GetChild<UIButton>(m_wgtSkillLevelUp, "Wgt_SkillLevelInfo/Btn_Help");
        EventDelegate.Add(m_btnHelp.onClick, OnBtnShowLevelUpHelpInfoClick);

        //skill显示
        m_sprSkill = UIHelper.GetChild<UISprite>(m_wgtSkillLevelUp, "Wgt_SkillLevelInfo/Spr_SkillGroove");
        m_lblSkillName = UIHelper.GetChild<UILabel>(m_wgtSkillLevelUp, "Wgt_SkillLevelInfo/Spr_SkillGroove/Lbl_SkillName");




        //当前skill信息
        m_wgtCurSkillInfo = UIHelper.GetChild(m_wgtSkillLevelUp, "Wgt_SkillLevelInfo/Wgt_CurLevelInfo");
        m_lblCurSKillLevel = UIHelper.GetChild<UILabel>(m_wgtSkillLevelUp, "Wgt_SkillLevelInfo/Wgt_CurLevelInfo/Lbl_SkillLevel");
        m_lblCurSKillCD = UIHelper.GetChild<UILabel>(m_wgtSkillLevelUp, "Wgt_SkillLevelInfo/Wgt_CurLevelInfo/Lbl_SkillCD");
        m_lblCurSKillDesc = UIHelper.GetChild<UILabel>(m_wgtSkillLevelUp, "Wgt_SkillLevelInfo/Wgt_CurLevelInfo/Lbl_SkillDesc");


        //升级增加的skill信息
        m_wgtNextSkillInfo = UIHelper.GetChild(m_wgtSkillLevelUp, "Wgt_SkillLevelInfo/Wgt_NextLevelInfo");
        m_lblSkillLevelMaxTip = UIHelper.GetChild(m_wgtSkillLevelUp, "Wgt_SkillLevelInfo/Lbl_MaxLevelTip");
        m_lblNextSKillLevel = UIHelper.GetChild<UILabel>(m_wgtSkillLevelUp, "Wgt_SkillLevelInfo/Wgt_NextLevelInfo/Lbl_SkillLevel");
        m_lblNextSKillCD = UIHelper.GetChild<UILabel>(m_wgtSkillLevelUp, "Wgt_SkillLevelInfo/Wgt_NextLevelInfo/Lbl_SkillCD");
        m_lblNextSKillDesc = UIHelper.GetChild<UILabel>(m_wgtSkillLevelUp, "Wgt_SkillLevelInfo/Wgt_NextLevelInfo/Lbl_SkillDesc");

        m_taCurWgt = m_wgtCurSkillInfo.GetComponent<TweenAlpha>();
        m_taNextWgt = m_wgtNextSkillInfo.GetComponent<TweenAlpha>();

        //星星显示
        m_objStarParent = UIHelper.GetChild(m_wgtSkillLevelUp, "Wgt_SkillLevelInfo/Spr_LevelUpProcess/Grid");

        for (int index = 0; index < m_sprStarList.Length; index++)
        {
            // Child names are offset by two: index 0 finds "Star_2" and index 8 finds "Star_10".
            m_sprStarList[index] = UIHelper.GetChild<UISprite>(m_objStarParent, "Star_" + (index + 2));
        }

        m_btnResetSkill = UIHelper.GetChild<UIButton>(m_wgtSkillLevelUp, "Wgt_SkillLevelInfo/Spr_LevelUpProcess/Btn_Reset");
        EventDelegate.Add(m_btnResetSkill.onClick, OnBtnResetClick);




        //升级
        m_wgtSkillLevelUpCost = UIHelper.GetChild(m_wgtSkillLevelUp, "Wgt_HeroLevelUpCost");
        m_lblSucceedRate = UIHelper.GetChild<UILabel>(m_wgtSkillLevelUp, "Wgt_HeroLevelUpCost/Lbl_SuccessRate");
        m_lblLevelUpCost = UIHelper.GetChild<UILabel>(m_wgtSkillLevelUp, "Wgt_HeroLevelUpCost/Lbl_IntensifyCost");
        m_lblWarning = UIHelper.GetChild<UILabel>(m_wgtSkillLevelUp, "Wgt_HeroLevelUpCost/Lbl_Tip");


        //命令按钮
        m_btnLevelUp = UIHelper.GetChild<UIButton>(m_wgtSkillLevelUp, "Wgt_HeroLevelUpCost/Btn_LevelUp");
        // Assigning onClick through UIEventListener replaces any handler already on that object,
        // unlike EventDelegate.Add used for the help and reset buttons.
        UIEventListener.Get(m_btnLevelUp.gameObject).onClick = OnBtnLevelUpClick;

        m_btnItemObtain = UIHelper.GetChild<UIButton>(m_wgtSkillLevelUp, "Wgt_HeroLevelUpCost/Btn_ItemObtain");
        UIEventListener.Get(m_btnItemObtain.gameObject).onClick = OnBtnLevelUpItemObtainClick;

        m_btnImproveSuccessRate = UIHelper.GetChild<UIButton>(m_wgtSkillLevelUp, "Wgt_HeroLevelUpCost/Btn_ImproveSuccessRate");
        UIEventListener.Get(m_btnImproveSuccessRate.gameObject).onClick = OnBtnImproveSuccessRateClick;

        m_lblGold = UIHelper.GetChild<UILabel>(m_wgtSkillLevelUp, "Wgt_HeroLevelUpCost/Lbl_GoldCost");
        m_lblCoin = UIHelper.GetChild<UILabel>(m_wgtSkillLevelUp, "Wgt_HeroLevelUpCost/Lbl_CoinCost");
        m_sprCoin = UIHelper.GetChild<UISprite>(m_lblCoin.gameObject,"Sprite"); 

        //命令按钮
        //升级
        m_pnlHelpInfo = UIHelper.GetChild(m_wgtSkillLevelUp, "Pnl_LevelUpRuleDesc");
        m_wgtHelpInfo = UIHelper.GetChild(m_wgtSkillLevelUp, "Pnl_LevelUpRuleDesc/Wgt_RuleDesc");
        // Clicking the rule text itself closes the help panel; OnBtnShowLevelUpHelpInfoClick opens
        // it.
        UIEventListener.Get(m_wgtHelpInfo).onClick = OnBtnLevelUpHelpInfoHide;
        m_LblHelp = UIHelper.GetChild<UILabel>(m_wgtSkillLevelUp, "Pnl_LevelUpRuleDesc/Wgt_RuleDesc/Help/Label");
        // The help text is set once here and not refreshed when the panel is shown again.
        m_LblHelp.text = UIHelper.GetReplaceText("SkillUpHelp");

        m_btnTopPreview = UIHelper.GetChild<UIButton>(m_wgtSkillLevelUp, "Wgt_SkillLevelInfo/Btn_TopPreview");
        EventDelegate.Add(m_btnTopPreview.onClick, OnBtnTopPreviewClick);

        m_lblBtnTxtFree = UIHelper.GetChild(m_wgtSkillLevelUp, "Wgt_HeroLevelUpCost/Btn_ImproveSuccessRate/Lbl_Free");
        m_lblBtnTxtCost = UIHelper.GetChild<UILabel>(m_wgtSkillLevelUp, "Wgt_HeroLevelUpCost/Btn_ImproveSuccessRate/Lbl_Cost");
        // Uses the same path as m_lblGold, so ShowSKillLevelUpWidget's gold text and
        // ChangeSuccessRateText's gold text are written to that same child path.
        m_lblGoldCost = UIHelper.GetChild<UILabel>(m_wgtSkillLevelUp, "Wgt_HeroLevelUpCost/Lbl_GoldCost");

        m_objEffect_LvUpSuccess = UIHelper.GetChild(m_wgtSkillLevelUp, "effect_jinenglevel_chenggong");
        // Prepared through NsEffectManager so ShowSKillLevelUpWidget can replay it with
        // RunReplayEffect after moving it onto a star.
        NsEffectManager.SetReplayEffect(m_objEffect_LvUpSuccess);

        m_objEffect_LvUpFail = UIHelper.GetChild(m_wgtSkillLevelUp, "effect_jinenglevel_shibai");
        NsEffectManager.SetReplayEffect(m_objEffect_LvUpFail);

        // Rows are found as Display/Wgt_DisInfo_1 to _3 and start hidden until
        // ShowSkillLevelUpTweenEffect fills them.
        for (int index = 0; index < m_LevelUpList.Length; index++)
        {
            GameObject objWgt = UIHelper.GetChild(m_wgtSkillLevelUp, "Wgt_SkillLevelInfo/Display/Wgt_DisInfo_" + (index + 1).ToString());
            m_LevelUpList[index] = new SkillLevelUpWgt(objWgt);
            m_LevelUpList[index].HideWgt();
        }

        m_objLevelDisplay = UIHelper.GetChild(m_wgtSkillLevelUp, "Wgt_SkillLevelInfo/Display");

        m_playTweenLevelUp = UIHelper.GetChild<UIPlayTweenExtend>(m_wgtSkillLevelUp, "Wgt_SkillLevelInfo/Display");
        // When the display tween finishes, HideLevelUpDisplay deactivates the comparison rows
        // again.
        EventDelegate.Add(m_playTweenLevelUp.onFinished, HideLevelUpDisplay);
        // With resetOnPlay, each Play restarts the tween from its beginning, so repeated level-ups
        // replay the whole animation.
        m_playTweenLevelUp.resetOnPlay = true;
        m_playTweenLevelUp.resetIfDisabled = true;

    }


    /// <summary>
    /// op picks which effect plays on the newest star. Hero, skill id and a zero gold cost are
    /// stored before the checks, so an early return still leaves them set for the handlers.
    /// </summary>
    public void ShowSKillLevelUpWidget(Hero hero, int skillTempD, skillUpdateType op)
    {
        m_curHero = hero;
        m_curSkillTempId = skillTempD;
        m_curGoldCost = 0;

        m_objLevelDisplay.SetActive(false);

        // On either early return the rest of the panel keeps whatever the previous call displayed.
        if (hero.SkillData.ContainsKey(skillTempD) == false)
        {
            Debuger.LogWarning("The hero don't have this skill");
            return;
        }
        Skill skillData = hero.SkillData[skillTempD];
        if (skillData == null)
        {
            return;
        }




        //填充当前技能信息
        UIHelper.SetSkillIcon(m_sprSkill, skillData.BaseData.m_strIcon);//技能icon
        m_lblSkillName.text = skillData.BaseData.m_strName;//技能名
        m_lblCurSKillLevel.text = skillData.Level.ToString();//等级
        if (skillData.BaseData.m_fCD != 0)
        {
            m_lblCurSKillCD.text = skillData.BaseData.m_fCD.ToString();//CD
        }
        else
        {
            m_lblCurSKillCD.text = "-";
        }
        m_lblCurSKillDesc.text = skillData.BaseData.m_strDesc.ToString();//描述


        // Restores full opacity because ShowSkillLevelUpTweenEffect fades both info blocks with
        // their TweenAlpha components.
        m_wgtCurSkillInfo.GetComponent<UIWidget>().alpha = 1;
        m_wgtNextSkillInfo.GetComponent<UIWidget>().alpha = 1;


        //判断是不是最高等级
        m_wgtNextSkillInfo.SetActive(false);
        m_lblSkillLevelMaxTip.SetActive(true);

        // SkillDescDic is keyed by a (template id, level) pair, so this checks for a description
        // of the next level.
        if (DataManager.Instance.SkillDescContainer.SkillDescDic.ContainsKey(new KeyValuePair<int, int>(skillData.TempId, skillData.Level + 1)))
        {
            SkillDesc skillDesc = DataManager.Instance.SkillDescContainer.GetData(skillData.TempId, skillData.Level + 1);

            // The level cap 10 is also used by OnBtnTopPreviewClick and by the reset-button check
            // below.
            if (skillData.Level < 10 && skillDesc != null)
            {
                m_wgtNextSkillInfo.SetActive(true);
                m_lblSkillLevelMaxTip.SetActive(false);
                m_lblNextSKillLevel.text = (skillData.Level + 1).ToString();//等级
                if (skillDesc.m_fCD != 0)
                {
                    m_lblNextSKillCD.text = skillDesc.m_fCD.ToString();//CD
                }
                else
                {
                    m_lblNextSKillCD.text = "-";
                }
                m_lblNextSKillDesc.text = skillDesc.m_strDesc.ToString();//描述

                m_btnTopPreview.gameObject.SetActive(true);
            }
            else
            {
                m_btnTopPreview.gameObject.SetActive(false);
            }
        }
        else
        {
            m_btnTopPreview.gameObject.SetActive(false);
        }

        // Stars mirror LogList: a true entry shows icon_star1 and a false one icon_star2. For
        // example, [true, false, true] shows three stars in that pattern and hides the other six.
        int j = 0;

        //处理星星计数显示
        if (skillData.LogList != null)
        {
            j = skillData.LogList.Count;
            for (int i = 0; i < 9; i++)//最多9颗星
            {
                if (i < j)
                {

                    m_sprStarList[i].gameObject.SetActive(true);
                    if (skillData.LogList[i])
                    {
                        m_sprStarList[i].spriteName = "icon_star1";
                    }
                    else
                    {
                        m_sprStarList[i].spriteName = "icon_star2";

                    }
                }
                else
                {
                    m_sprStarList[i].gameObject.SetActive(false);
                }
            }
        }
        else
        {//不相符的情况
            for (int i = 0; i < 9; i++)//最多9颗星
            {
                m_sprStarList[i].gameObject.SetActive(false);

            }
        }

        // Both effects are turned off first so at most one plays, and neither plays when op is
        // some other value.
        m_objEffect_LvUpSuccess.SetActive(false);
        m_objEffect_LvUpFail.SetActive(false);
        //显示升级或者失败特效
        if (op == skillUpdateType.SkillLevelUpSuccess)
        {

            // The effect sits on the star of the last log entry; the range check skips it when
            // LogList is empty or longer than nine.
            int index = skillData.LogList.Count - 1;
            if (index >= 0 && index < 9)
            {
                m_objEffect_LvUpSuccess.SetActive(true);
                // Reparenting and zeroing localPosition centres the effect on that star.
                m_objEffect_LvUpSuccess.transform.parent = m_sprStarList[index].transform;
                m_objEffect_LvUpSuccess.transform.localPosition = Vector3.zero;
                NsEffectManager.RunReplayEffect(m_objEffect_LvUpSuccess, true);
            }

        }
        else if (op == skillUpdateType.SkillLevelUpFail)
        {
            int index = skillData.LogList.Count - 1;
            if (index >= 0 && index < 9)
            {
                m_objEffect_LvUpFail.SetActive(true);
                m_objEffect_LvUpFail.transform.parent = m_sprStarList[index].transform;
                m_objEffect_LvUpFail.transform.localPosition = Vector3.zero;
                NsEffectManager.RunReplayEffect(m_objEffect_LvUpFail, true);
            }

        }



        //处理洗技能
        m_btnResetSkill.gameObject.SetActive(false);
        if (skillData.Level < 10)
        {
            if (skillData.LogList != null && skillData.LogList.Count > 0)
            {
                m_btnResetSkill.gameObject.SetActive(true);
            }
        }


        // The cost area shows while fewer than nine attempts are logged and hides at nine; when
        // LogList is null it keeps its previous state.
        if (skillData.LogList != null)
        {
            if (skillData.LogList.Count < 9)//最多9颗星
            {


                m_wgtSkillLevelUpCost.SetActive(true);

                m_curNeedItem = null;

                // Each of the four hero types maps to its own material item id.
                switch (m_curHero.BaseData.m_armyType)//填充要升级的技能的数值
                {
                    case (int)HeroType.HERO_TIANWANG:
                        m_curNeedItem = DataManager.Instance.ItemDescContainer.GetItemData(30001);
                        break;
                    case (int)HeroType.HERO_SHENXIAO:
                        m_curNeedItem = DataManager.Instance.ItemDescContainer.GetItemData(30002);
                        break;
                    case (int)HeroType.HERO_ZHANLONG:
                        m_curNeedItem = DataManager.Instance.ItemDescContainer.GetItemData(30003);
                        break;
                    case (int)HeroType.HERO_YINGHAO:
                        m_curNeedItem = DataManager.Instance.ItemDescContainer.GetItemData(30004);
                        break;
                }

                // LogList is non-null here, so level is the number of the next attempt; three
                // logged entries read the SkillUpDescContainer row for 4.
                int level = skillData.LogList != null ? skillData.LogList.Count + 1 : 1;
                int itemCount = GamePlayer.Instance.GetItemManager().GetItemCount(m_curNeedItem.m_id);
                int itemRequired = DataManager.Instance.SkillUpDescContainer.GetData(level).m_num;

                long curGold = GamePlayer.Instance.Gold;
                // Displayed gold target is 5 per missing percent; a 70% rate gives (100-70)*5 =
                // 150. The gold actually charged comes from GetSkillAddRateCost in
                // ChangeSuccessRateText.
                long costGold = (100 - (int)DataManager.Instance.SkillUpDescContainer.GetData(level).m_rate) * 5;//进阶每降低1%，保证成功需要花的元宝
                m_lblSucceedRate.text = string.Format("{0}%", DataManager.Instance.SkillUpDescContainer.GetData(level).m_rate);
                m_lblLevelUpCost.text = string.Format("{0} {1}/{2}", m_curNeedItem.m_name, itemCount, itemRequired);
                m_curSuccessRateIndex = 0;


                // At a base rate of 100 there is nothing to boost, so the boost button is hidden.
                if (DataManager.Instance.SkillUpDescContainer.GetData(level).m_rate == 100)
                {
                    m_btnImproveSuccessRate.gameObject.SetActive(false);
                }
                else
                {
                    m_btnImproveSuccessRate.gameObject.SetActive(true);
                }
                // Resets the boost to index 0: gold cost becomes 0, the button shows its free text
                // and the base rate is written again.
                ChangeSuccessRateText(m_curSuccessRateIndex);//改成0

                //修改物品信息
                if (itemCount < itemRequired)
                {
                    m_lblLevelUpCost.color = Color.red;
                    m_lblWarning.gameObject.SetActive(true);
                    m_btnLevelUp.gameObject.SetActive(false);
                    m_btnItemObtain.gameObject.SetActive(true);

                    LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "HeroSkillBtn", m_btnItemObtain.gameObject);
                }
                else
                {
                    m_lblLevelUpCost.color = ColorDef.Green;
                    m_lblWarning.gameObject.SetActive(false);
                    m_btnLevelUp.gameObject.SetActive(true);
                    // If the function is not open, the button stays visible but is tinted black;
                    // clicking it then shows FunctionNotOpenYet.
                    if (GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.HeroSkillUp) == false)
                    {
                        UIHelper.SetButtonColor(m_btnLevelUp, Color.black);
                    }
                    else
                    {
                        UIHelper.SetButtonColor(m_btnLevelUp, Color.white);
                    }
                    m_btnItemObtain.gameObject.SetActive(false);
                    LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "HeroSkillBtn", m_btnLevelUp.gameObject);

                }

                //修改元宝信息
                m_lblGold.text = string.Format("{0}：{1}/{2}", DataManager.Instance.LanguageContainer.GetText("Gold"), curGold, costGold);
                if (curGold < costGold)
                {
                    m_lblGold.color = Color.red;
                }
                else
                {
                    m_lblGold.color = ColorDef.Green;
                }

                //修改精力值信息
                m_curCoinCost = DataManager.Instance.SkillUpDescContainer.GetNeedMoney(level);
                // Current coins are formatted with GetChineseNum while the cost is shown as a
                // plain number.
                m_lblCoin.text = string.Format("{0}/{1}", CommonHelper.GetChineseNum(GamePlayer.Instance.Coin.ToString()), m_curCoinCost);

                if (GamePlayer.Instance.Coin >= m_curCoinCost)
                {
                    m_lblCoin.color = Color.green;
                }
                else
                {
                    m_lblCoin.color = Color.red;
                }

				// Recomputes the coin icon's anchors after the coin label's text has changed.
				m_sprCoin.UpdateAnchors(); 


            }
            else
            {
                m_wgtSkillLevelUpCost.SetActive(false);
            }
        }



    }


    /// <summary>
    /// Uses the hero and skill stored by ShowSKillLevelUpWidget. It fills the three rows for
    /// Level-1, Level and Level+1, shows the display and plays its tween, whose onFinished calls
    /// HideLevelUpDisplay.
    /// </summary>
    public void ShowSkillLevelUpTweenEffect()
    {
        if (m_curHero.SkillData.ContainsKey(m_curSkillTempId) == false)
        {
            Debuger.LogWarning("The hero don't have this skill");
            return;
        }

        Skill skillData = m_curHero.SkillData[m_curSkillTempId];

        for (int index = 0; index < 3; index++)
        {
            // index 0 asks for Level-1 and index 2 for Level+1; a level with no description hides
            // its row, such as the row below the lowest level.
            SkillDesc desc = DataManager.Instance.SkillDescContainer.GetData(m_curSkillTempId, skillData.Level + index - 1);
            if (desc != null)
            {
                m_LevelUpList[index].UpdateInfo(desc);
            }
            else
            {
                m_LevelUpList[index].HideWgt();
            }
        }

        m_objLevelDisplay.SetActive(true);


        m_playTweenLevelUp.Play(true);

        //渐变的
        m_taCurWgt.PlayForward();
        m_taNextWgt.PlayForward();
    }

    /// <summary>
    /// Registered on m_playTweenLevelUp.onFinished in WidgetInit.
    /// </summary>
    private void HideLevelUpDisplay()
    {
        m_objLevelDisplay.SetActive(false);
    }











    /// <summary>
    /// Opens the skill tip for level 10 of the current skill, doing nothing when no level-10
    /// description exists.
    /// </summary>
    void OnBtnTopPreviewClick()
    {


        if (DataManager.Instance.SkillDescContainer.IsExist(m_curSkillTempId, 10))
        {
            UIHelper.ShowSkillTip(m_curSkillTempId, 10);
        }

    }


    #region 技能升级帮助

    void OnBtnShowLevelUpHelpInfoClick()
    {
        AudioManager.Instance.Play2DSound("Sound_130027");
        m_pnlHelpInfo.gameObject.SetActive(true);
    }

    public void OnBtnLevelUpHelpInfoHide(GameObject obj)
    {
        m_pnlHelpInfo.gameObject.SetActive(false);
    }

    #endregion 技能升级帮助



    /// <summary>
    /// Reset price grows by 1.5 per logged attempt: floor(1.5^n * 10000), so 2 entries cost 22500
    /// and 9 cost 384433. Without enough Coin only a notice appears; otherwise a confirmation calls
    /// ConfirmResetSkill.
    /// </summary>
    void OnBtnResetClick()
    {
        Skill skillData = m_curHero.SkillData[m_curSkillTempId];
        int needMoney = Mathf.FloorToInt(Mathf.Pow(1.5f, skillData.LogList.Count) * 10000);
        AudioManager.Instance.Play2DSound("Sound_130027");
        if (GamePlayer.Instance.Coin < needMoney)
        {
            GUIManager.Instance.ShowPopView("ResetSkillCoinNoEnough", needMoney);
        }
        else
        {
            GUIManager.Instance.ShowPopView("SpendMoneyToResetSkill", new CommonObjectDelegate(this.ConfirmResetSkill), new object[] { needMoney }, needMoney);
        }

    }

    /// <summary>
    /// Only sends the reset request for the stored hero uid and skill id; no local state changes
    /// here.
    /// </summary>
    private void ConfirmResetSkill(params object[] args)
    {

        NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendSkillReset(m_curHero.Uid, m_curSkillTempId);
    }

    /// <summary>
    /// Checks run in order: function open, at least one material held, gold against m_curGoldCost,
    /// then Coin against m_curCoinCost. The first failing check shows its message and no request is
    /// sent.
    /// </summary>
    void OnBtnLevelUpClick(GameObject obj)
    {
        //添加一个引导事件
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "OnClickHeroSkillLevelUp");




        if (GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.HeroSkillUp))
        {
            int hasItemCount = GamePlayer.Instance.GetItemManager().GetItemCount(m_curNeedItem.m_id);
            int needItemCount = 1;

            long curGold = GamePlayer.Instance.Gold;

            if (hasItemCount < needItemCount)//材料不足时弹出提示(不包括资金和精力)
            {
                GUIManager.Instance.ShowPopView("LevelUpLimitByItem");
            }
            else if (curGold < m_curGoldCost)
            {
                // A gold shortfall offers a dialog whose confirm button opens RechargeView through
                // ConfirmGoToRecharge.
                GUIManager.Instance.ShowDialogView("NoGoldRecharge", new CommonObjectDelegate(this.ConfirmGoToRecharge), (object[])null, (CommonObjectDelegate)null, (object[])null, "GoAtOnce", "Back");
            }
            else if (GamePlayer.Instance.Coin >= m_curCoinCost)
            {
                // A paid boost asks for confirmation first when the TipShowCostGold setting is
                // open, and its confirm calls EnsureGoldCost; a free attempt or a closed setting
                // sends at once.
                if (m_curGoldCost > 0 && VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.TipShowCostGold))
                {
                    GUIManager.Instance.ShowPopView(POP_TYPE.ConsumeGold, "BuySomething", EnsureGoldCost, null, m_curGoldCost);
                }
                else
                {
                    EnsureGoldCost();
                }
            }
            else
            {
                GUIManager.Instance.ShowPopView("NoEnoughCoin");
            }
        }
        else
        {
            GUIManager.Instance.ShowPopView("FunctionNotOpenYet");
        }
    }

    /// <summary>
    /// Sends the level-up with the current boost index, then resets the index to 0.
    /// </summary>
    private void EnsureGoldCost(params object[] args)
    {
        NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendSkillLevelUp(m_curHero.Uid, m_curSkillTempId, m_curSuccessRateIndex);
        m_curSuccessRateIndex = 0;
    }

    void ConfirmGoToRecharge(params object[] args)
    {
        GUIManager.Instance.ShowView<RechargeView>();
    }

    /// <summary>
    /// Sends the same guide event as the level-up button, then starts FunctionGuide's GuideFightFB2
    /// guide.
    /// </summary>
    void OnBtnLevelUpItemObtainClick(GameObject obj)
    {
        //添加一个引导事件
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "OnClickHeroSkillLevelUp");


		FunctionGuide.Instance.GuideFightFB2();

    }
    void OnBtnImproveSuccessRateClick(GameObject obj)
    {
        AudioManager.Instance.Play2DSound("Sound_130027");
        // Cycles the boost 0 → 1 → 2 → 0 on each click.
        m_curSuccessRateIndex = (m_curSuccessRateIndex + 1) % 3;

        ChangeSuccessRateText(m_curSuccessRateIndex);
    }

    /// <summary>
    /// Sets m_curGoldCost and the rate, button and gold texts for a boost index; any index other
    /// than 0, 1 or 2 returns and changes nothing.
    /// </summary>
    private void ChangeSuccessRateText(int index)
    {
        Skill skillData = m_curHero.SkillData[m_curSkillTempId];

        if (index == 0)
        {
            m_curGoldCost = 0;
            m_lblBtnTxtCost.gameObject.SetActive(false);
            m_lblBtnTxtFree.SetActive(true);



            // Reads the row for the next attempt, or row 0 when LogList is null.
            int level = skillData.LogList != null ? skillData.LogList.Count + 1 : 0;
            m_lblSucceedRate.text = string.Format("{0}%", DataManager.Instance.SkillUpDescContainer.GetData(level).m_rate);
            m_lblGoldCost.gameObject.SetActive(false);

        }
        else if (index == 1)
        {
            m_lblBtnTxtFree.SetActive(false);

            int level = skillData.LogList != null ? skillData.LogList.Count + 1 : 0;
            // The full boost covers the whole gap to 100%: a 70% base gives delRate 30.
            int delRate = 100 - (int)DataManager.Instance.SkillUpDescContainer.GetData(level).m_rate;


            // The gold charged for the boost is whatever the hero manager prices for delRate
            // percent.
            m_curGoldCost = GamePlayer.Instance.GetHeroManager().GetSkillAddRateCost(delRate);

            m_lblBtnTxtCost.gameObject.SetActive(true);
            m_lblBtnTxtCost.text = string.Format("+{0}%{1}({2}       )", delRate, DataManager.Instance.LanguageContainer.GetText("SuccessRate"), m_curGoldCost);
            // The label's first child sprite is re-anchored because the cost text, and so the
            // label's width, has just changed.
            m_lblBtnTxtCost.transform.GetChild(0).GetComponent<UISprite>().UpdateAnchors();
            m_lblGoldCost.gameObject.SetActive(true);
            m_lblGoldCost.text = string.Format("{0}：{1}/{2}", DataManager.Instance.LanguageContainer.GetText("Gold"), GamePlayer.Instance.Gold, m_curGoldCost);
            // [00ff00] and [-] are NGUI colour tags, so the bonus appears in green after the base
            // rate, such as "70%+30%".
            m_lblSucceedRate.text = string.Format("{0}%[00ff00]+{1}%[-]", DataManager.Instance.SkillUpDescContainer.GetData(level).m_rate, delRate);

            if (GamePlayer.Instance.Gold < m_curGoldCost)
            {
                m_lblGoldCost.color = Color.red;
            }
            else
            {
                m_lblGoldCost.color = ColorDef.Green;
            }

        }
        else if (index == 2)
        {
            m_lblBtnTxtFree.SetActive(false);

            int level = skillData.LogList != null ? skillData.LogList.Count + 1 : 0;
            // Half the gap, rounded down by integer division: a 75% base gives 25 / 2 = 12.
            int delRate = (100 - (int)DataManager.Instance.SkillUpDescContainer.GetData(level).m_rate) / 2;


            m_curGoldCost = GamePlayer.Instance.GetHeroManager().GetSkillAddRateCost(delRate);

            m_lblBtnTxtCost.gameObject.SetActive(true);
            m_lblBtnTxtCost.text = string.Format("+{0}%{1}({2}       )", delRate, DataManager.Instance.LanguageContainer.GetText("SuccessRate"), m_curGoldCost);
            m_lblBtnTxtCost.transform.GetChild(0).GetComponent<UISprite>().UpdateAnchors();
            m_lblGoldCost.gameObject.SetActive(true);
            m_lblGoldCost.text = string.Format("{0}：{1}/{2}", DataManager.Instance.LanguageContainer.GetText("Gold"), GamePlayer.Instance.Gold, m_curGoldCost);

            if (GamePlayer.Instance.Gold < m_curGoldCost)
            {
                m_lblGoldCost.color = Color.red;
            }
            else
            {
                m_lblGoldCost.color = ColorDef.Green;
            }

            m_lblSucceedRate.text = string.Format("{0}%[00ff00]+{1}%[-]", DataManager.Instance.SkillUpDescContainer.GetData(level).m_rate, delRate);

        }
        else
        {
            return;
        }











    }


}
