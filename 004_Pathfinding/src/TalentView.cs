/*
 * Shows one hero's talent tree on 17 fixed icon slots and 9 animated lines, with the remaining
 * points and the reset controls. WidgetInit builds every slot once, and logic events registered in
 * OnShow drive all refreshes. The first of these is Talent_Show, which supplies the hero. Clicking
 * a slot hides the main menu and hero card and passes the talent to TalentView_Detail;
 * OnDetailHide restores them. An activation reported while the detail is open is only recorded;
 * its line animation plays after the detail closes, and UpdateData runs when that tween finishes.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 技艺
/// </summary>
public class TalentView : IView
{

    #region 主界面控件

    GameObject m_objMainMenu;

    /// <summary>
    /// 剩余天赋点数
    /// </summary>
    UILabel m_lblTalent;

    /// <summary>
    /// 英雄大卡贴图
    /// </summary>
    UITexture m_texHero;
    Material m_matHero;

    UIButton m_btnReset;

    /// <summary>
    /// 重置消耗
    /// </summary>
    UILabel m_lblResetCost;

    /// <summary>
    /// 重置免费次数
    /// </summary>
    UILabel m_lblResetTime;

    /// <summary>
    /// 天赋列表
    /// </summary>
    Dictionary<int, SpecTalentItem> m_TalentDic = new Dictionary<int, SpecTalentItem>();
    List<SpecTalentItem> m_itemList = new List<SpecTalentItem>();
    List<SpecDisplayLine> m_lineList = new List<SpecDisplayLine>();

    UIButton m_btnHide;

    GameObject m_objCollider;

    #endregion

    #region 二级界面控件

    GameObject m_objDetail;
    TalentView_Detail m_Detail;

    #endregion


    /// <summary>
    /// 当前军队
    /// </summary>
    EMili m_curEmili;

    /// <summary>
    /// 当前英雄
    /// </summary>
    Hero m_curHero;

    /// <summary>
    /// 是否正在播放激活动画，搜藏起来，等界面关了之后再刷数据
    /// </summary>
    bool m_bNeedShowActiveEffect = false;

    /// <summary>
    /// 当前激活的天赋ID
    /// </summary>
    int m_curActivateTalentId;


    public TalentView()
    {

    }

    protected override void Init()
    {
        m_Layer = UILayer.Default;
        m_IsStack = true;
        WidgetInit();
    }

    protected override void OnShow()
    {
        base.OnShow();
        AddLogicEventListener(LogicEventType.Talent_Show);
        AddLogicEventListener(LogicEventType.Talent_AttrActive);
        AddLogicEventListener(LogicEventType.Talent_AttrUpgrade);
        AddLogicEventListener(LogicEventType.Talent_TalentActive);
        AddLogicEventListener(LogicEventType.Talent_Reset);
    }

    /// <summary>
    /// Returns the screen to its main-menu state, with the detail and the activation collider off,
    /// so the next show starts from there. Then removes the five listeners that OnShow added.
    /// </summary>
    protected override void OnHide()
    {
        base.OnHide();
        m_objMainMenu.SetActive(true);
        m_texHero.gameObject.SetActive(true);
        m_objDetail.SetActive(false);
        m_objCollider.SetActive(false);
        RemoveLogicEventListener(LogicEventType.Talent_Show);
        RemoveLogicEventListener(LogicEventType.Talent_AttrActive);
        RemoveLogicEventListener(LogicEventType.Talent_AttrUpgrade);
        RemoveLogicEventListener(LogicEventType.Talent_TalentActive);
        RemoveLogicEventListener(LogicEventType.Talent_Reset);
    }

    public override void OnReceiveLogicEvent(EventPackage package)
    {
        // Talent_Show must arrive before the other events, because it sets m_curHero, which
        // UpdateData and the reset handlers read. EventObject[0] is cast to Hero here and to int
        // for Talent_TalentActive.
        if (package.EventType == LogicEventType.Talent_Show)
        {
            m_curHero = (Hero)package.EventObject[0];
            m_curEmili = (EMili)m_curHero.BaseData.m_armyType;
            UpdateData();
        }
        else if (package.EventType == LogicEventType.Talent_AttrActive)
        {
            m_Detail.RefreshData();
            UpdateData();
        }
        else if (package.EventType == LogicEventType.Talent_AttrUpgrade)
        {
            m_Detail.RefreshData();
            UpdateData();
        }
        else if (package.EventType == LogicEventType.Talent_TalentActive)
        {
            // Unlike the other events, this one does not call UpdateData. The main screen keeps
            // its old data until OnDetailHide plays the activation effect, whose tween end runs
            // UpdateData.
            m_Detail.RefreshData();
            m_bNeedShowActiveEffect = true;
            m_curActivateTalentId = (int)package.EventObject[0];
        }
        else if (package.EventType == LogicEventType.Talent_Reset)
        {
            UpdateData();
        }
    }

    #region 主界面

    void WidgetInit()
    {
        // Slots are children named 1 to 17 under Main/Talent, and list index i holds child i+1.
        // UpdateData fills index i with the i-th id of the layer order, so that order may hold at
        // most 17 ids.
        for (int i = 0; i < 17; i++)
        {
            GameObject obj = GetChild("Main/Talent/" + (i + 1));
            SpecTalentItem item = new SpecTalentItem(obj, this);
            m_itemList.Add(item);
        }
        // Only 9 lines exist, so only the first nine talents of the layer order have a line to
        // show or animate.
        for (int i = 0; i < 9; i++)
        {
            GameObject obj = GetChild("Main/Display/" + (i + 1));
            SpecDisplayLine line = new SpecDisplayLine(obj);
            m_lineList.Add(line);
        }

        m_objCollider = GetChild("Main/Pnl_Collider");

        m_texHero = GetChild<UITexture>("BackGround/Tex_Hero");
        // The hero texture gets a material of its own, and UpdateData sets its _MaskTex on every
        // refresh.
        m_matHero = new Material(Shader.Find("Quaberex/UI/Alpha Cull"));
        m_texHero.material = m_matHero;


        m_lblTalent = GetChild<UILabel>("Main/Lbl_RemainTalent");

        m_lblResetCost = GetChild<UILabel>("Main/Lbl_ResetCost");
        m_lblResetTime = GetChild<UILabel>("Main/Lbl_ResetTime");

        m_objMainMenu = GetChild("Main");

        m_objDetail = GetChild("Second");
        m_Detail = new TalentView_Detail(m_objDetail, this);

        m_btnReset = GetChild<UIButton>("Main/Btn_Reset");
        EventDelegate.Add(m_btnReset.onClick, OnBtnResetClick);

        m_btnHide = GetChild<UIButton>("Main/Btn_Hide");
        EventDelegate.Add(m_btnHide.onClick, OnBtnHideClick);
    }

    void UpdateData()
    {
        // Clears the pending activation and turns off the collider that ShowTalentActivateEffect
        // turned on. When UpdateData runs as the tween's finish callback, this is the step that
        // ends the animation state.
        m_bNeedShowActiveEffect = false;
        m_objCollider.SetActive(false);
        // The card texture and its mask come from the same card code; the mask name is that code
        // with _alpha appended.
        m_texHero.mainTexture = ResourcesManager.Instance.LoadHeroCard(m_curHero.BaseData.m_cardCode);
        m_texHero.material.SetTexture("_MaskTex", ResourcesManager.Instance.LoadHeroCard(m_curHero.BaseData.m_cardCode + "_alpha"));

        // Returns talent ids in display order for the hero's army type. Each id indexes the hero's
        // TalentData and becomes a key in m_TalentDic, which is rebuilt from empty on every
        // refresh.
        List<int> layerOrder = DataManager.Instance.TalentDescContainer.GetLayerOrder(m_curEmili);

        m_TalentDic.Clear();

        //天赋列表
        for (int i = 0; i < layerOrder.Count; i++)
        {
            //一行9个,一列17个
            SpecTalentItem item = m_itemList[i];
            Talent talent = m_curHero.TalentTree.TalentData[layerOrder[i]];
            item.UpdateData(talent);
            if (i < m_lineList.Count)
            {

                // The line at the same index is shown in its finished state when that talent's
                // level is above zero, and hidden otherwise.
                if (talent.Level > 0)
                {
                    m_lineList[i].ShowItem();
                }
                else
                {
                    m_lineList[i].HideItem();
                }
            }
            m_TalentDic[layerOrder[i]] = item;
        }

        // Remaining points are SumTalentPoint minus TalentPoint; a total of 10 with TalentPoint 4
        // shows 6.
        m_lblTalent.text = (m_curHero.TalentTree.SumTalentPoint - m_curHero.TalentTree.TalentPoint).ToString();

        //更新重置
        if (m_curHero.TalentTree.FreeTime > 0)
        {
            // While free resets remain, only the free-count label shows. At zero, only the cost
            // label shows, reading the Cost text, a full-width colon and m_ResetCost.
            m_lblResetTime.gameObject.SetActive(true);
            m_lblResetTime.text = UIHelper.GetReplaceText("HeroBuyFreeTimes",m_curHero.TalentTree.FreeTime);
            m_lblResetCost.gameObject.SetActive(false);
        }
        else
        {
            m_lblResetTime.gameObject.SetActive(false);
            m_lblResetCost.gameObject.SetActive(true);
            m_lblResetCost.text = string.Format("{0}：{1}", UIHelper.GetReplaceText("Cost"), CommonDefine.TalentDefine.m_ResetCost);
        }
    }

    /// <summary>
    /// Finds the slot showing talentId (the last match if several do) and plays its line.
    /// UpdateData is passed as the tween's finish callback, so the data refresh waits for the
    /// animation. With no match, or a slot beyond the ninth, it refreshes at once.
    /// </summary>
    private void ShowTalentActivateEffect(int talentId)
    {
        m_objCollider.SetActive(true);
        int index = -1;
        for (int i = 0; i < m_itemList.Count; i++)
        {
            if (null != m_itemList[i].m_curTalent && m_itemList[i].m_curTalent.Id == talentId)
            {
                index = i;
            }
        }
        if (index >= 0 && index < m_lineList.Count)
        {
            m_lineList[index].ShowActive(UpdateData);
        }
        else
        {
            UpdateData();
        }
    }

    /// <summary>
    /// All three paths end in ConfirmResetByGold. Free resets left open the free-reset popup;
    /// otherwise the TipShowCostGold version switch opens a gold-cost popup showing m_ResetCost.
    /// With that switch off, the request is sent directly.
    /// </summary>
    void OnBtnResetClick()
    {
        if (m_curHero.TalentTree.FreeTime > 0)
            GUIManager.Instance.ShowPopView("TalentResetPopFree", ConfirmResetByGold);
        else
        {
            if (VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.TipShowCostGold))
                GUIManager.Instance.ShowPopView(POP_TYPE.ConsumeGold,"BuySomething", ConfirmResetByGold, null,CommonDefine.TalentDefine.m_ResetCost);
            else
                ConfirmResetByGold();
        }
    }

    /// <summary>
    /// The args are ignored; the params signature lets this method serve as a popup confirm
    /// callback. The screen refreshes on the Talent_Reset event, not here.
    /// </summary>
    void ConfirmResetByGold(params object[] args)
    {
        GamePlayer.Instance.GetTalentManager().SendResetTalent(m_curHero.Uid);
    }

    /// <summary>
    /// 点击天赋跳转界面
    /// </summary>
    /// <param name="talent">天赋数据</param>
    public void OnBtnTalentClick(Talent talent, Vector3 pos)
    {
        // pos is the clicked slot's local position, forwarded to the detail panel together with
        // the hero's talent tree.
        m_objMainMenu.SetActive(false);
        m_texHero.gameObject.SetActive(false);
        m_Detail.UpdateData(talent, m_curHero.TalentTree, pos);

    }

    public void OnDetailHide()
    {
        m_objMainMenu.SetActive(true);
        m_texHero.gameObject.SetActive(true);
        // The flag is set by the Talent_TalentActive handler while the detail is open.
        // m_curActivateTalentId, from that same event, picks the line to animate.
        if (m_bNeedShowActiveEffect)
        {
            ShowTalentActivateEffect(m_curActivateTalentId);
        }
    }

    void OnBtnHideClick()
    {
        Hide();
    }

    #endregion



    #region 天赋节点

    /// <summary>
    /// 天赋图标控件
    /// </summary>
    public class SpecTalentItem
    {
        GameObject m_objItem;

        TalentView m_parent;

        UIButton m_btnSkill;

        UISprite m_sprSkill;

        UILabel m_lblName;

        public Talent m_curTalent;

        public SpecTalentItem(GameObject obj, TalentView parent)
        {
            m_objItem = obj;
            m_parent = parent;

            m_sprSkill = UIHelper.GetChild<UISprite>(m_objItem, "Spr_Skill");
            m_lblName = UIHelper.GetChild<UILabel>(m_objItem, "Lbl_Name");
            m_btnSkill = m_objItem.GetComponent<UIButton>();
            EventDelegate.Add(m_btnSkill.onClick, OnBtnSkillClick); 
        }

        /// <summary>
        /// Shows the talent id as the label and keeps the talent for the click handler. The icon is
        /// tinted white above level zero and black at level zero, the same rule
        /// TalentView.UpdateData uses for lines.
        /// </summary>
        public void UpdateData(Talent talent)
        {
            m_lblName.text = talent.Id.ToString();
            m_curTalent = talent;

            //天赋图标
            string rescode = DataManager.Instance.SkillDescContainer.GetRescode(talent.BaseData.m_id);
            UIHelper.SetSkillIcon(m_sprSkill,rescode);
            if (m_curTalent.Level > 0)
            {
                m_sprSkill.color = Color.white;
            }
            else
            {
                m_sprSkill.color = Color.black;
            }
        }

        void OnBtnSkillClick()
        {
            // Hands the talent from the latest UpdateData and this slot's local position to the
            // parent view.
            m_parent.OnBtnTalentClick(m_curTalent, m_objItem.transform.localPosition);
        }
    }

    #endregion

    #region 关键点

    /// <summary>
    /// 首次出现的天赋点
    /// </summary>
    public class SpecDisplayLine
    {
        GameObject m_objLine;
        UIPlayTweenExtend2 m_playTween;

        public SpecDisplayLine(GameObject obj)
        {
            m_objLine = obj;
            m_playTween = m_objLine.GetComponent<UIPlayTweenExtend2>();
            InitTween();
        }

        /// <summary>
        /// Each TweenScale's object name must be an integer. Odd-named tweens start at once and
        /// even-named ones wait one m_LineTweenTime, and every tween lasts m_LineTweenTime. With
        /// names 1 to 4, tweens 1 and 3 play first, and 2 and 4 start as those end.
        /// </summary>
        void InitTween()
        {

            TweenScale[] tweens = m_playTween.GetComponentsInChildren<TweenScale>();
            // The loop bound is the direct child count, but it indexes the tweens array, so that
            // array must hold at least one TweenScale per direct child.
            for (int i = 0; i < m_playTween.transform.childCount; i++)
            {
                //渐变时2，3时间两份加在一起除奇数直接等于音效时间，放TweenScale的delay里面
                int objName = int.Parse(tweens[i].gameObject.name);
                if (objName % 2 == 1)
                {
                    //奇数
                    tweens[i].duration = CommonDefine.TalentDefine.m_LineTweenTime;
                    tweens[i].delay = 0.0f;
                }
                else
                {
                    tweens[i].duration = CommonDefine.TalentDefine.m_LineTweenTime;
                    tweens[i].delay = CommonDefine.TalentDefine.m_LineTweenTime;
                }
            }
        }

        public void ShowItem()
        {
            m_objLine.SetActive(true);
            // Clears onFinished so a callback left by an earlier ShowActive does not run when the
            // line is shown in its final state.
            m_playTween.onFinished.Clear();
            m_playTween.ShowFinal();
        }

        public void HideItem()
        {
            m_objLine.SetActive(false);
        }

        public void ShowActive(EventDelegate.Callback dele)
        {
            // EventDelegate.Set replaces any earlier callbacks, so only this activation's callback
            // runs when the play ends.
            EventDelegate.Set(m_playTween.onFinished, dele);
            m_objLine.SetActive(true);
            m_playTween.Play(true);
        }
    }

    #endregion
}
