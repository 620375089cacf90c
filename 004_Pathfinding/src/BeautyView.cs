/*
 * Drives a screen that lists beauties as selectable heads, fills a detail panel for the selected
 * one and sends the inspire, activate, practice and break requests. OnShow registers logic-event
 * listeners and calls InitView, which rebuilds the head list through UpdateBeautyList and picks a
 * head in ShowCurBeauty. Turning a head's toggle on goes through GroupHead.OnSelectBeauty to
 * OnSelectBeauty and UpdateSelectBeautyShow, which fills either the owned panel
 * (UpdateActiveAttrInfo) or the locked panel (UpdateNoActiveAttrInfo). Replies come back as logic
 * events in OnReceiveLogicEvent. A love reply starts a timed chain, ShowLianZi, ShowJianYing,
 * PlayBeautyLaught, HideLianZi and EndLoveBeauty, whose named timers OnHide and OnDestroy cancel.
 */
using System.Collections.Generic;
using UnityEngine;

public class BeautyView : IView
{
    #region

    /// <summary>
    /// Card of the selected beauty. Init gives it its own material so that the per-beauty
    /// "_MaskTex" set in UpdateSelectBeautyShow lands on this texture's material instance; its
    /// alpha is faded by m_taTexBeautyCard during the love sequence.
    /// </summary>
    private UITexture m_TexBeautyCard;
    private TweenAlpha m_taTexBeautyCard;

    /// <summary>
    /// Hidden by InitView, shown and faded in by ShowJianYing 0.9 s into the love sequence, faded
    /// back by HideLianZi and deactivated by HideJianYing when the card tween finishes in reverse.
    /// </summary>
    private UITexture m_texJianYing;
    private TweenAlpha m_taTexJianYing;

    private GameObject m_objBoundary;
    private UILabel m_LabTotalFV;
    private GameObject m_LabTotalFVTitle;
    private UIButton m_btnExit;

    private UIButton m_btnRule;
    private GameObject m_objLeftArea;
    private UIGrid m_GridHeadGroup;
    private GameObject m_GroupHeadTemp;
    /// <summary>
    /// Pool of head entries cloned from m_GroupHeadTemp; it only grows in UpdateBeautyList, and
    /// entries past the current beauty count stay hidden. Index i matches the i-th value of
    /// beautyDic in enumeration order.
    /// </summary>
    private List<GroupHead> m_GroupHeadList = new List<GroupHead>();
    /// <summary>
    /// Replaced by reference with the data container's dictionary on every UpdateBeautyList;
    /// ShowCurBeauty checks head ids against it.
    /// </summary>
    private Dictionary<int, BeautyDesc> beautyDic = new Dictionary<int, BeautyDesc>();
    private UIScrollView m_HeadPanel;

    private GameObject m_objAttrGroup;
    private UILabel m_LabName;
    private UILabel m_LabLv;
    private UILabel m_LabelNoActive;
    private UILabel m_LabFightValue;
    private GameObject m_objBeautyAttrTitle;
    private GameObject m_objBeautyFullAttrTitle;
    private UIGrid m_GridAttr;
    /// <summary>
    /// Exactly two attribute slots, built in Init from LabelAttr1 and LabelAttr2; attributes past
    /// the second are not displayed.
    /// </summary>
    private GroupAttr[] m_GroupAttr;

    private UILabel m_LabHaloName;
    private UILabel m_LabHaloDesc;
    private UIButton m_BtnInSpire;
    private UIButton m_BtnActive;
    private UILabel m_LabActiveTip;
    private UILabel m_LabelInSpire;

    private GameObject m_GroupActiveCodition;
    private UIGrid m_GridActiveCondition;
    private GameObject m_ConditionChapterObj;
    private UILabel m_LabChapterCondition;
    private GameObject m_ConditionHeroObj;
    private UILabel m_LabHeroCondition;

    //Practice
    private GameObject m_GroupPractice;
    private GameObject m_objLove;

    private UILabel m_LabFreeTimes;
    private UILabel m_LabPItemNum;
    private UILabel m_LabLoveItemName;
    private UIButton btnOnePractice;
    private UIButton btnTenPractice;
    private GameObject m_objBreak;
    private UIButton m_btnBreak;
    private UILabel m_lblBreakItemNum;
    private UILabel m_lblBreakItemName;
    private GameObject m_objBreakTip;
    /// <summary>
    /// Break-item count required by the selected beauty, written when UpdateActiveAttrInfo shows
    /// the break panel and compared by OnBtnBreakClick. It is 0 until a break panel has been
    /// filled.
    /// </summary>
    private int m_curNeedBItemNum;


    private UISlider m_ProgressExp;
    private UILabel m_LabExp;
    private UILabel m_LabPLv;

    //Practice effect
    private GameObject m_objLianZi;
    private Animation m_aniLeftLianZi;
    private Animation m_aniRightLianZi;

    /// <summary>
    /// 0 means nothing is selected: UpdateSelectBeautyShow returns early on 0, and ShowCurBeauty
    /// uses 0 to decide whether to toggle the first head.
    /// </summary>
    private int m_SelectBeautyId;
    /// <summary>
    /// Index list of the last love reply; EndLoveBeauty looks each index up for exp and coin, and
    /// PlayBeautyLaught picks the sound from its count.
    /// </summary>
    private List<int> loveIndexList;
    private GameObject m_effectHeart;
    private GameObject m_objPass;
    private UIToggle m_togPass;
    

    #endregion



    /// <summary>
    /// Resolves every child widget by hierarchy path once and wires the click and change handlers,
    /// so the paths here must match the view's object tree.
    /// </summary>
    protected override void Init()
    {
        m_TexBeautyCard = GetChild<UITexture>("BeautyCard");
        // A fresh Material instance is created here, so the per-beauty mask texture set later
        // changes this texture only.
        m_TexBeautyCard.material = new Material(Shader.Find("Quaberex/UI/Alpha Cull"));

        m_taTexBeautyCard = m_TexBeautyCard.GetComponent<TweenAlpha>();

        m_texJianYing = GetChild<UITexture>("Spr_Jianying");
        m_taTexJianYing = m_texJianYing.GetComponent<TweenAlpha>();


        m_LabTotalFV = GetChild<UILabel>("LabelTotalFV");
        m_LabTotalFVTitle = GetChild("LabelTotalFVTitle");

        //Global
        m_objLeftArea = GetChild("LeftArea");
        m_GridHeadGroup = GetChild<UIGrid>("LeftArea/HeadPanel/UIGrid");
        m_GroupHeadTemp = GetChild("LeftArea/HeadPanel/UIGrid/HeadGroup");

        //Attribute
        m_objAttrGroup = GetChild("AttrGroup");
        m_LabName = GetChild<UILabel>("AttrGroup/LabelName");
        m_LabLv = GetChild<UILabel>("AttrGroup/LabelLv");
        m_LabelNoActive = GetChild<UILabel>("AttrGroup/LabelNoActive");
        m_LabFightValue = GetChild<UILabel>("AttrGroup/LabelFightValue");
        m_objBeautyAttrTitle = GetChild("AttrGroup/LabelAttrTitle/Tip_Attr");
        m_objBeautyFullAttrTitle = GetChild("AttrGroup/LabelAttrTitle/Tip_Attr_Full");
        m_GridAttr = GetChild<UIGrid>("AttrGroup/LabelAttrTitle/AttrGrid");
        m_GroupAttr = new GroupAttr[2];
        // i runs 1 and 2 to match the child names LabelAttr1 and LabelAttr2, stored at indexes 0
        // and 1.
        for (int i = 1; i <= 2; i++)
        {
            GameObject tempObj = GetChild("AttrGroup/LabelAttrTitle/AttrGrid/LabelAttr" + i);
            GroupAttr temp = new GroupAttr(tempObj);
            m_GroupAttr[i - 1] = temp;
        }
        m_LabHaloName = GetChild<UILabel>("AttrGroup/LabelHaloTitle/LabelHaloName");
        m_LabHaloDesc = GetChild<UILabel>("AttrGroup/LabelHaloTitle/LabelHaloDesc");
        m_BtnInSpire = GetChild<UIButton>("AttrGroup/BtnInSpire");
        EventDelegate.Add(m_BtnInSpire.onClick, OnBtnInSpireHandler);
        m_BtnActive = GetChild<UIButton>("AttrGroup/BtnActive");
        EventDelegate.Add(m_BtnActive.onClick, OnBtnActiveHandler);
        m_LabActiveTip = GetChild<UILabel>("AttrGroup/Lbl_Active");
        m_LabelInSpire = GetChild<UILabel>("AttrGroup/LabelInSpire");

        //ActiveCondition
        m_GroupActiveCodition = GetChild("ActiveCondition");
        m_GridActiveCondition = GetChild<UIGrid>("ActiveCondition/ConditionGrid");
        m_ConditionChapterObj = GetChild("ActiveCondition/ConditionGrid/ConditionChapter");
        m_LabChapterCondition = GetChild<UILabel>("ActiveCondition/ConditionGrid/ConditionChapter/LabelChapter");
        m_ConditionHeroObj = GetChild("ActiveCondition/ConditionGrid/ConditionHero");
        m_LabHeroCondition = GetChild<UILabel>("ActiveCondition/ConditionGrid/ConditionHero/LabelHero");
        UIButton btnFightLevel = GetChild<UIButton>("ActiveCondition/ConditionGrid/ConditionChapter/BtnFightLevel");
        EventDelegate.Add(btnFightLevel.onClick, OnBtnFightLevelHandler);
        UIButton btnGetHero = GetChild<UIButton>("ActiveCondition/ConditionGrid/ConditionHero/BtnGetHero");
        EventDelegate.Add(btnGetHero.onClick, OnBtnGetHeroHandler);

        //Practice
        m_GroupPractice = GetChild("DoublePractice");
        //Practice - love
        m_objLove = GetChild("DoublePractice/Love");
        m_LabFreeTimes = GetChild<UILabel>("DoublePractice/Love/LabelFreeTimes");
        m_LabPItemNum = GetChild<UILabel>("DoublePractice/Love/LabelPItemNum");
        m_LabLoveItemName = GetChild<UILabel>("DoublePractice/Love/LabelPItemNum/Name");
        //practice - breakBeauty
        m_ProgressExp = GetChild<UISlider>("DoublePractice/ProgressExp");
        m_LabExp = GetChild<UILabel>("DoublePractice/ProgressExp/LabelExp");
        m_LabPLv = GetChild<UILabel>("DoublePractice/ProgressExp/LabelLv");
        btnOnePractice = GetChild<UIButton>("DoublePractice/Love/BtnOnePractice");
        EventDelegate.Add(btnOnePractice.onClick, OnBtnOnePracticeHandler);
        btnTenPractice = GetChild<UIButton>("DoublePractice/Love/BtnTenPractice");
        EventDelegate.Add(btnTenPractice.onClick, OnBtnTenPracticeHandler);
        m_objBreak = GetChild("DoublePractice/Break");
        m_lblBreakItemNum = GetChild<UILabel>("DoublePractice/Break/LabelPItemNum");
        m_lblBreakItemName = GetChild<UILabel>("DoublePractice/Break/LabelPItemNum/Name");
        m_btnBreak = GetChild<UIButton>("DoublePractice/Break/BtnBreak");
        EventDelegate.Add(m_btnBreak.onClick, OnBtnBreakClick);
        m_objBreakTip = GetChild("DoublePractice/ProgressExp/LabelTip");

        m_btnExit = GetChild<UIButton>("BtnClose");
        // Close calls Hide directly, which leads to OnHide removing listeners and cancelling the
        // love timers.
        EventDelegate.Add(m_btnExit.onClick, Hide);

        //Practice effect
        m_objLianZi = GetChild("LianZi");
        // The right animation comes from the child ending in 1 and the left from the one ending in
        // 2; both are driven through the clip "Take 001" in InitView, ShowLianZi and HideLianZi.
        m_aniRightLianZi = UIHelper.GetChild(m_objLianZi, "meirentulianzi1").GetComponent<Animation>();
        m_aniLeftLianZi = UIHelper.GetChild(m_objLianZi, "meirentulianzi2").GetComponent<Animation>();
        m_effectHeart = GetChild("effect");

        m_objBoundary = GetChild("Background/Boundary");

        m_btnRule = GetChild<UIButton>("Btn_RuleShow");
        EventDelegate.Add(m_btnRule.onClick, ShowRuleDesc);
        m_objPass = GetChild("PassDisplay");
        m_togPass = GetChild<UIToggle>("PassDisplay/TogPassDisplay");
        // Stores the toggle state in the beauty manager as PassDisplay, which StartLoveBeauty
        // reads to skip the whole love animation.
        EventDelegate.Add(m_togPass.onChange, OnTogPassClick);
        
		m_HeadPanel = GetChild<UIScrollView>("LeftArea/HeadPanel");
    }

    


    //network

    public override void OnReceiveLogicEvent(EventPackage package)
    {
        if (package.EventType == LogicEventType.Beauty_Update)
        {
            // Clearing m_bIfInit makes UpdateBeautyList compare the old and new total fight value
            // and animate the change instead of just overwriting it.
            m_bIfInit = false;
            UpdateBeautyList();
        }
        else if (package.EventType == LogicEventType.OnLoveBeauty)
        {
            StartLoveBeauty();
        }
        else if (package.EventType == LogicEventType.OnBreakBeauty)
        {
            // Payload order is beauty id, then level; both are unboxed straight to int.
            int beautyID = (int) package.EventObject[0];
            int iLevel = (int) package.EventObject[1];
            OnBeautyBreak(beautyID, iLevel);
        }
        else if (package.EventType == LogicEventType.ItemList_Update)
        {
            RefreshPItem();
        }
        else if (package.EventType == LogicEventType.Game_ReLogin)//normal reconnect or relogin by backlogin
        {
            // After a reconnect the whole view is rebuilt as on show, and the manager's love state
            // is ended so it is not left waiting on the sequence.
            InitView();
            GamePlayer.Instance.GetBeautyManager().EndLoveBeauty();//现在解体动画发下来之前就播关闭的动画。临时修正
        }
    }

    /// <summary>
    /// Runs when the item list changes: recomputes the practice-button dots and the practice item
    /// label for the current selection. A missing beauty or one at level 180 or above gets no dots.
    /// </summary>
    private void RefreshPItem()
    {
        Beauty m_SelectBeauty = GamePlayer.Instance.GetBeautyManager().GetBeauty(m_SelectBeautyId);
        if (m_SelectBeauty != null && m_SelectBeauty.Lv < 180)
        {
            IsShowButtonTips();
        }
        else
        {
            RefreshButtonTip(btnTenPractice.gameObject, false);
            RefreshButtonTip(btnOnePractice.gameObject, false);
        }

        int ItemNum = GamePlayer.Instance.GetItemManager().GetItemCount(BeautyManager.PracticeItemId);
        m_LabPItemNum.text = ItemNum.ToString();
        // Green with at least one item, red at zero.
        m_LabPItemNum.color = ItemNum > 0 ? Color.green : Color.red;
        m_LabLoveItemName.text = string.Format("{0}:", DataManager.Instance.ItemDescContainer.GetItemName(BeautyManager.PracticeItemId));
    }


    public override EscapeState OnEscape()
    {
        // Escape closes the view and reports Hide to the caller.
        Hide();
        return EscapeState.Hide;
        
    }

    protected override void OnShow()
    {
        // Listeners are registered before InitView so that replies arriving while the view is open
        // are handled; OnHide removes the same five.
        AddLogicEventListener(LogicEventType.Beauty_Update);
        AddLogicEventListener(LogicEventType.OnLoveBeauty);
        AddLogicEventListener(LogicEventType.OnBreakBeauty);
        AddLogicEventListener(LogicEventType.ItemList_Update);
        AddLogicEventListener(LogicEventType.Game_ReLogin);
        InitView();
		// Called after InitView has rebuilt and repositioned the heads, scrolling the head list
		// back to its start.
		m_HeadPanel.ResetPosition();

    }

    private void IsShowButtonTips()
    {
        // Items and free times are pooled. Example: 3 items plus 2 free times gives 5, so the
        // one-practice dot is on and the ten-practice dot off; 12 turns on only the ten dot; 0
        // turns both off.
        int count = GamePlayer.Instance.GetItemManager().GetItemCount(BeautyManager.PracticeItemId) + GamePlayer.Instance.GetPracticeLeftFreeTimes();
        RefreshButtonTip(btnTenPractice.gameObject, count >= 10);
        RefreshButtonTip(btnOnePractice.gameObject, count >= 1 && count < 10);
        if (count < 1)
        {
            RefreshButtonTip(btnTenPractice.gameObject, false);
            RefreshButtonTip(btnOnePractice.gameObject, false);
        }

    }



    private void InitView()
    {
        // Set first so that UpdateBeautyList, called just below, skips the value-change animation
        // and writes the total directly.
        m_bIfInit = true;
        // Restores the widgets a previous love sequence may have hidden and hides the pass toggle.
        ActiveWidget(true);
        UpdateBeautyList();
        m_texJianYing.gameObject.SetActive(false);
        ShowCurBeauty();
        m_effectHeart.SetActive(false);
        // Both clips are played with speed -1, running them backward, and the fade tweens are
        // disabled below so nothing from an interrupted sequence keeps running.
        m_aniLeftLianZi["Take 001"].speed = -1;
        m_aniLeftLianZi.Play();

        m_aniRightLianZi["Take 001"].speed = -1;
        m_aniRightLianZi.Play();

        m_TexBeautyCard.alpha = 1;
        m_taTexBeautyCard.enabled = false;
        m_texJianYing.alpha = 0;
        m_taTexJianYing.enabled = false;
    }

    private void ShowCurBeauty()
    {
        // When the player's current beauty (GamePlayer.BeautyId) is owned, its head is toggled, or
        // the next head if the current one is at level 180 or above and the next head's id is in
        // beautyDic. Toggling fires the head's onChange, which reaches OnSelectBeauty.
        if (GamePlayer.Instance.GetBeautyManager().GetBeauty(GamePlayer.Instance.BeautyId) != null)
        {
            for (int i = 0; i < m_GroupHeadList.Count; i++)
            {
                if (m_GroupHeadList[i].m_BeautyId == GamePlayer.Instance.BeautyId)
                {
                    int heroId = 0;
                    Beauty f_CurBeauty = GamePlayer.Instance.GetBeautyManager().GetBeauty(GamePlayer.Instance.BeautyId);
                    if (f_CurBeauty.Lv < 180)
                    {
                        
                        m_GroupHeadList[i].Toggle();
                        heroId = GamePlayer.Instance.GetBeauty().BaseData.m_heroId;
                    }
                    else
                    {
                        if (i < m_GroupHeadList.Count)
                        {
                            // The bounds check keeps the last head from indexing past the list;
                            // without a valid next head the current head is toggled instead.
                            if (i + 1 < m_GroupHeadList.Count && beautyDic.ContainsKey( m_GroupHeadList[i + 1].m_BeautyId))
                            {
                                m_GroupHeadList[i + 1].Toggle();
                                heroId = m_GroupHeadList[i + 1].m_BeautyId;

                            }
                            else
                            {
                                m_GroupHeadList[i].Toggle();
                                heroId = GamePlayer.Instance.GetBeauty().BaseData.m_heroId;
                            }
                        }
                    }
                    // A sound is played only when heroId is a key of HeroDecList; the running 2D
                    // sound is stopped first so sounds do not overlap.
                    if (DataManager.Instance.HeroDesContainer.HeroDecList.ContainsKey(heroId))
                    {
                        HeroDesc heroDec = DataManager.Instance.HeroDesContainer.GetData(heroId);
                        AudioManager.Instance.Stop2DSound();
                        AudioManager.Instance.Play2DSound(heroDec.m_upSound);
                    }

                }
            }
        }
        else if (m_SelectBeautyId==0 && m_GroupHeadList.Count>0)//default show
        {
            // No current beauty and nothing selected yet: the first head becomes the default
            // selection.
            m_GroupHeadList[0].Toggle(); 
        }
    }

    protected override void OnHide()
    {
        // Mirrors OnShow by removing the same five listeners, then cancels the love-sequence
        // timers and hides any running ValueChangeView.
        AudioManager.Instance.Stop2DSound();
        RemoveLogicEventListener(LogicEventType.Beauty_Update);
        RemoveLogicEventListener(LogicEventType.OnLoveBeauty);
        RemoveLogicEventListener(LogicEventType.OnBreakBeauty);
        RemoveLogicEventListener(LogicEventType.ItemList_Update);
        RemoveLogicEventListener(LogicEventType.Game_ReLogin);
        // Timers are destroyed by name before EndLoveBeauty so that no pending curtain step fires
        // on a hidden view.
        TimerManager.Instance.Destroy("HideLianZi");
        TimerManager.Instance.Destroy("EndLoveBeauty");
        TimerManager.Instance.Destroy("ShowJianYing");
        TimerManager.Instance.Destroy("PlayBeautyLaught");
        GUIManager.Instance.HideView<ValueChangeView>();
        GamePlayer.Instance.GetBeautyManager().EndLoveBeauty();//锁死临时修正
    }

    //销毁界面时销毁定时器
    protected override void OnDestroy()
    {
        // These four names must match the AddTimer names used in ShowLianZi, PlayBeautyLaught and
        // HideLianZi, or a pending timer would still call into this view.
        TimerManager.Instance.Destroy("HideLianZi");
        TimerManager.Instance.Destroy("EndLoveBeauty");
        TimerManager.Instance.Destroy("ShowJianYing");
        TimerManager.Instance.Destroy("PlayBeautyLaught");
    }

    private void ShowRuleDesc()
    {
        // Sends the replaced "BeautyHelp" text through a forced logic event addressed to RuleView.
        LogicEventDispatcher.Instance.SendLogicEventForce<RuleView>(LogicEventType.CommonRuleShow, UIHelper.GetReplaceText("BeautyHelp"));
    }

    
    private void OnBtnInSpireHandler()
    {
        // Sends the selected id without local checks; UpdateActiveAttrInfo hides this button for
        // the beauty that is already current.
        NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendInspireBeauty(m_SelectBeautyId);
    }

    private void OnBtnActiveHandler()
    {
        // The selected beauty id is mapped to a hero id for the request; a hero id of 0 sends
        // nothing.
        int heroId = DataManager.Instance.BeautyDescContainer.GetBeautyHeroId(m_SelectBeautyId);
        if (heroId != 0)
        {
            NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendActiveBeauty(heroId);
        }
    }

    private void OnBtnFightLevelHandler()
    {
        FunctionGuide.Instance.GuideFightLevel();
    }

    private void OnBtnGetHeroHandler()
    {
        FunctionGuide.Instance.GuideBuyHero();
    }


    //Practice
    private void OnBtnOnePracticeHandler()
    {
        // One practice needs free times plus items above zero. The guide event is sent whether or
        // not the request went out.
        if (GamePlayer.Instance.GetPracticeLeftFreeTimes() + GamePlayer.Instance.GetItemManager().GetItemCount(BeautyManager.PracticeItemId) > 0)
        {
            NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendLoveBeauty(m_SelectBeautyId, 1);
        }
        else
        {
            GUIManager.Instance.ShowPopView("ParcticeItemNotEnough");
        }
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "ChongXinBeauty");
    }
    private void OnBtnTenPracticeHandler()
    {
        // Ten practices need at least 10 combined; for example 4 free times plus 5 items is 9,
        // which shows the not-enough popup.
        if (GamePlayer.Instance.GetPracticeLeftFreeTimes() + GamePlayer.Instance.GetItemManager().GetItemCount(BeautyManager.PracticeItemId) >= 10)
        {
            NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendLoveBeauty(m_SelectBeautyId, 10);
        }
        else
        {
            GUIManager.Instance.ShowPopView("ParcticeItemNotEnough");
        }
    }


    private void OnBtnBreakClick()
    {
        // Compares against the requirement cached by the last UpdateActiveAttrInfo, not a fresh
        // config lookup.
        if (GamePlayer.Instance.GetItemManager().GetItemCount(BeautyManager.BreakItemId) >= m_curNeedBItemNum)
        {
            NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendBreakBeauty(m_SelectBeautyId);
        }
        else
        {
            GUIManager.Instance.ShowPopView("MaterialNotEnough");
        }
    }

    private void OnBeautyBreak(int beautyID,int maxLevel)
    {
        // maxLevel is the second payload value from OnReceiveLogicEvent and is only displayed in
        // the float text.
        string f_Name = DataManager.Instance.BeautyDescContainer.GetBeautyName(beautyID);
        GUIManager.Instance.ShowFloatView("BeautyBreakSucceed",f_Name,maxLevel);
    }

    //display

    private void UpdateBeautyList()
    {
        // Heads are hidden, then reused by index in dictionary order, cloning a new one from the
        // template only when the pool is too short. Owned beauties use the Beauty overload of
        // UpdateBeautyHead, others the BeautyDesc overload.
        HideAllHead();
        beautyDic = DataManager.Instance.BeautyDescContainer.BeautyDic;
        int index = 0;
        foreach (BeautyDesc info in beautyDic.Values)
        {
            if (index >= m_GroupHeadList.Count)
            {
                GameObject clone = CloneTemplate(m_GroupHeadTemp);
                GroupHead temp = new GroupHead(clone, this);
                m_GroupHeadList.Add(temp);
            }
            m_GroupHeadList[index].Show();

            Beauty beauty = GamePlayer.Instance.GetBeautyManager().GetBeauty(info.m_id);
            if (beauty != null)
            {
                m_GroupHeadList[index].UpdateBeautyHead(beauty);
            }
            else
            {
                m_GroupHeadList[index].UpdateBeautyHead(info);
            }

            index++;
        }
        // Asks the grid to lay out again after heads were shown, hidden and renamed.
        m_GridHeadGroup.repositionNow = true;

        if (!m_bIfInit)
        {
            // The previous total is parsed from the label text and compared with BeautyTotalFV
            // times the PVE team count, for example 500 times 5 is 2500. If it differs, the label
            // is hidden and ValueChangeView animates from the old number to the new one.
            int original = int.Parse(m_LabTotalFV.text);
            int TotalFV = GamePlayer.Instance.GetBeautyManager().BeautyTotalFV*GamePlayer.Instance.GetHeroManager().PveTeamData.Count;
            GUIManager.Instance.HideView<ValueChangeView>();
            if (original != TotalFV)
            {
                m_LabTotalFV.gameObject.SetActive(false);
                GUIManager.Instance.ShowValueChangeView(m_LabTotalFV, original, TotalFV, false);
            }
            else
            {
                m_LabTotalFV.gameObject.SetActive(true);
            }
        }
        // The label is written here on both paths, so it holds a number for the next parse.
        m_LabTotalFV.text = (GamePlayer.Instance.GetBeautyManager().BeautyTotalFV * GamePlayer.Instance.GetHeroManager().PveTeamData.Count).ToString();

        UpdateSelectBeautyShow();
    }

    private void HideAllHead()
    {
        for (int i = 0; i < m_GroupHeadList.Count; i++)
        {
            m_GroupHeadList[i].Hide();
        }
    }

    private void OnSelectBeauty(int id)
    {
        // Called by a GroupHead when its toggle turns on; the hero sound is looked up through the
        // beauty-to-hero mapping.
        m_SelectBeautyId = id;

        int heroId = DataManager.Instance.BeautyDescContainer.GetBeautyHeroId(m_SelectBeautyId);
        if (DataManager.Instance.HeroDesContainer.HeroDecList.ContainsKey(heroId))
        {
            HeroDesc heroDec = DataManager.Instance.HeroDesContainer.GetData(heroId);
            AudioManager.Instance.Stop2DSound();
            AudioManager.Instance.Play2DSound(heroDec.m_upSound);
        }
        UpdateSelectBeautyShow();
    }

    //Similar to update attribute info
    private void UpdateSelectBeautyShow()
    {
        // No selection yet, so no card or panel to fill.
        if (m_SelectBeautyId == 0)
        {
            return;
        }
        Beauty beauty = GamePlayer.Instance.GetBeautyManager().GetBeauty(m_SelectBeautyId);
        if (beauty != null)
        {
            // Owned beauties take card and mask from BaseData; the mask name is the card name with
            // "_alpha" appended.
            m_TexBeautyCard.mainTexture = ResourcesManager.Instance.LoadBeautyCard(beauty.BaseData.m_halfCardAtlas);
            m_TexBeautyCard.material.SetTexture("_MaskTex", ResourcesManager.Instance.LoadBeautyCard(beauty.BaseData.m_halfCardAtlas + "_alpha"));
            UpdateActiveAttrInfo(beauty);
        }
        else
        {
            // Not owned: the card comes from the static description, and nothing is shown when
            // that is also missing.
            BeautyDesc temp = DataManager.Instance.BeautyDescContainer.GetBeautyDesc(m_SelectBeautyId);
            if (temp != null)
            {
                m_TexBeautyCard.mainTexture = ResourcesManager.Instance.LoadBeautyCard(temp.m_halfCardAtlas);
                m_TexBeautyCard.material.SetTexture("_MaskTex", ResourcesManager.Instance.LoadBeautyCard(temp.m_halfCardAtlas + "_alpha"));
                UpdateNoActiveAttrInfo(temp);
            }
        }
    }
    /// <summary>
    /// True right after InitView and false after a Beauty_Update event; it decides whether
    /// UpdateBeautyList animates the total.
    /// </summary>
    private bool m_bIfInit;
    /// <summary>
    /// Fills the owned-beauty panel: dots, level, halo, fight value, up to two attributes, then
    /// either the break or the love sub-panel and the exp bar.
    /// </summary>
    private void UpdateActiveAttrInfo(Beauty beauty)
    {
        if(beauty.Lv<180)
        {
        IsShowButtonTips();
        }
        else
        {
            RefreshButtonTip(btnTenPractice.gameObject,false);
            RefreshButtonTip(btnOnePractice.gameObject,false);
        }
        m_LabName.text = beauty.BaseData.m_name;
        m_LabLv.gameObject.SetActive(true);
        m_LabelNoActive.gameObject.SetActive(false);
        m_LabLv.text = beauty.Lv.ToString();

        //halo
        m_LabHaloName.text = beauty.HaloDesc.m_name;
        m_LabHaloDesc.text = beauty.HaloDesc.m_desc;
        // The inspire button shows for any owned beauty other than the current one, and the
        // inspired label only for the current one.
        m_BtnInSpire.gameObject.SetActive(GamePlayer.Instance.BeautyId != beauty.TempId);
        m_LabelInSpire.gameObject.SetActive(GamePlayer.Instance.BeautyId == beauty.TempId);
        m_BtnActive.gameObject.SetActive(false);
        m_LabActiveTip.gameObject.SetActive(false);

        // Displayed fight value is the beauty's value times the PVE team count, the same scaling
        // as the total.
        m_LabFightValue.text = (beauty.FightValue*GamePlayer.Instance.GetHeroManager().PveTeamData.Count).ToString();

        m_objBeautyAttrTitle.SetActive(true);
        m_objBeautyFullAttrTitle.SetActive(false);

        //set attribute
        HideAllAttr();
        List<AttrInfo> tempArray = beauty.AttrsInfo;
        for (int i = 0; i < tempArray.Count; i++)
        {
            // Only as many attributes as there are slots are written.
            if (m_GroupAttr.Length > i)
            {
                m_GroupAttr[i].SetValue(tempArray[i].AttrName, tempArray[i].AttrValue);
                m_GroupAttr[i].Show();
            }
        }
        m_GridAttr.repositionNow = true;

        //没有开放条件
        m_GroupActiveCodition.SetActive(false);

        m_GroupPractice.SetActive(true);
        // The break panel replaces the love panel once the level has reached MaxLevel and a break
        // entry exists for that MaxLevel; otherwise the love panel is shown.
        if (beauty.Lv >= beauty.MaxLevel && DataManager.Instance.BeautyLvBreakDescContainer.IsExist(beauty.MaxLevel))
        {
            m_objLove.SetActive(false);
            m_objBreak.SetActive(true);

            int needNum = 0;
            string[] content = DataManager.Instance.BeautyLvBreakDescContainer.GetConsume(beauty.MaxLevel);
            string beautyName = string.Empty;
            for (int i = 0; i < content.Length; i++)
            {
                // Field 0 of each consume entry is the item id and field 2 its count. Only entries
                // for BreakItemId count and the last one wins; with none, the requirement stays 0
                // and the name empty.
                int id = XmlHelper.GetIntValue(content[i], 0);
                int count = XmlHelper.GetIntValue(content[i], 2);
                if (id == BeautyManager.BreakItemId)
                {
                    needNum = count;
                    beautyName = DataManager.Instance.ItemDescContainer.GetItemName(id);
                }
            }
            m_curNeedBItemNum = needNum;
            int hasNum = GamePlayer.Instance.GetItemManager().GetItemCount(BeautyManager.BreakItemId);
            m_lblBreakItemNum.text = string.Format("{0}/{1}", hasNum, needNum);
            // Example: 3 owned of 5 needed shows "3/5" in red, and the break button is tinted
            // black below.
            m_lblBreakItemNum.color = hasNum >= needNum ? Color.green : Color.red;
            m_lblBreakItemName.text = string.Format("{0}：", beautyName);
            m_objBreakTip.SetActive(true);

            if (hasNum >= m_curNeedBItemNum)
            {
                UIHelper.SetButtonColor(m_btnBreak, Color.white);
            }
            else
            {
                UIHelper.SetButtonColor(m_btnBreak, Color.black);
            }
        }
        else
        {
            m_objLove.SetActive(true);
            m_objBreak.SetActive(false);

            int ItemNum = GamePlayer.Instance.GetItemManager().GetItemCount(BeautyManager.PracticeItemId);
            m_LabPItemNum.text = ItemNum.ToString();
            m_LabPItemNum.color = ItemNum > 0 ? Color.green : Color.red;
            m_LabLoveItemName.text = string.Format("{0}:", DataManager.Instance.ItemDescContainer.GetItemName(BeautyManager.PracticeItemId));

            int freeTimes = GamePlayer.Instance.GetPracticeLeftFreeTimes();
            // The free-times text appears only above zero; anchors are updated after the text
            // change so the label lays out against it.
            if (freeTimes > 0)
            {
                m_LabFreeTimes.text = UIHelper.GetReplaceText("FreeTimes", freeTimes);
                m_LabFreeTimes.color = Color.green;

                m_LabFreeTimes.UpdateAnchors();
            }
            else
            {
                m_LabFreeTimes.text = string.Empty;
            }
            m_objBreakTip.SetActive(false);
        }
        m_LabPLv.text = beauty.Lv.ToString();

        // Guards the division below: with MaxExp 0 the ratio would not be a number.
        if (beauty.MaxExp == 0)
        {
            m_ProgressExp.value = 0;
        }
        else
        {
            float value = (float)beauty.Exp / (float)beauty.MaxExp;
            // When the bar is ahead of the new ratio, such as 0.8 falling to 0.1 after a level-up,
            // it jumps to 0 so the one-second tween fills upward.
            if (m_ProgressExp.value > value)
            {
                m_ProgressExp.value = 0;
            }
            TweenSlider.Begin(m_ProgressExp.gameObject, 1, value);
        }
        m_LabExp.text = beauty.Exp + "/" + beauty.MaxExp;
    }

    /// <summary>
    /// The tip dot is the child named "Sprite" of the button object.
    /// </summary>
    private void RefreshButtonTip(GameObject obj,bool isActive)
    {
        UIHelper.GetChild(obj.gameObject, "Sprite").SetActive(isActive);
    }

    /// <summary>
    /// Fills the panel for a beauty the player does not own: full-level attributes, halo or a "No"
    /// fallback, zero fight value, unlock conditions and the activate button.
    /// </summary>
    private void UpdateNoActiveAttrInfo(BeautyDesc info)
    {
        m_LabName.text = info.m_name;
        m_LabLv.gameObject.SetActive(false);
        m_LabelNoActive.gameObject.SetActive(true);

        m_objBeautyFullAttrTitle.SetActive(true);
        m_objBeautyAttrTitle.SetActive(false);

        //set attribute
        HideAllAttr();
        string[] tempArray = XmlHelper.Str2StrArray(info.m_attr);
        string attrInfo = string.Empty;
        float attrValue = 0;
        for (int i = 0; i < tempArray.Length; i++)
        {
            attrInfo = XmlHelper.GetStrValue(tempArray[i], 0);
            // The base value is scaled by 1 + m_maxLv/3 in float arithmetic. Example: base 100
            // with m_maxLv 6 gives 300; with m_maxLv 1 it gives 133.33, shown floored as 133.
            attrValue = XmlHelper.GetFloatValue(tempArray[i], 1) * (1f + info.m_maxLv / 3f);
            if (m_GroupAttr.Length > i)
            {
                m_GroupAttr[i].SetValue(attrInfo, attrValue);
                m_GroupAttr[i].Show();
            }
        }
        m_GridAttr.repositionNow = true;

        BeautyHaloDesc cur = GamePlayer.Instance.GetBeautyManager().GetBeautyHalo(info.m_id);
        if (cur != null)
        {
            m_LabHaloName.text = cur.m_name;
            m_LabHaloDesc.text = cur.m_desc;
        }
        else
        {
            m_LabHaloName.text = "No";
            m_LabHaloDesc.text = "No";
        }

        m_BtnInSpire.gameObject.SetActive(false);
        m_LabelInSpire.gameObject.SetActive(false);

        m_LabFightValue.text = "0";

        //未激活条件
        m_GroupActiveCodition.SetActive(true);
        bool pveReach = false;
        bool heroReach = false;

        //Chapter condition
        if (GamePlayer.Instance.GetPveLevelManager().GetChapter() <= info.m_chapId)
        {
            // Chapter requirement: the player must be past m_chapId, so reaching exactly that
            // chapter still counts as unmet.
            pveReach = false;
            m_ConditionChapterObj.SetActive(true);
            m_LabChapterCondition.text = UIHelper.GetReplaceText("OpenLimitAfterPerfectChapter", info.m_chapId);
        }
        else
        {
            pveReach = true;
            m_ConditionChapterObj.SetActive(false);
        }
        //hero Condition
        m_ConditionHeroObj.SetActive(false);
        // Hero requirement: unmet without the hero; the hero's name falls back to "HeroName" when
        // no description exists.
        if (!GamePlayer.Instance.GetHeroManager().IsExistHeroById(info.m_heroId))
        {
            heroReach = false;
            m_ConditionHeroObj.SetActive(true);
            string heroName = "HeroName";
            HeroDesc heroDesc = DataManager.Instance.HeroDesContainer.GetData(info.m_heroId);
            if (heroDesc != null)
            {
                heroName = heroDesc.m_name;
            }
            m_LabHeroCondition.text = UIHelper.GetReplaceText("NeedHero", heroName);
        }
        else
        {
            heroReach = true;
            m_ConditionHeroObj.SetActive(false);
        }

        // Activate is offered only when both the chapter and hero requirements are met.
        if (pveReach && heroReach)
        {
            m_BtnActive.gameObject.SetActive(true);
            m_LabActiveTip.gameObject.SetActive(true);
        }
        else
        {
            m_BtnActive.gameObject.SetActive(false);
            m_LabActiveTip.gameObject.SetActive(false);
        }

        m_GridActiveCondition.repositionNow = true;

        // Locked beauties have no practice panel.
        m_GroupPractice.SetActive(false);
    }

    private void HideAllAttr()
    {
        for (int i = 0; i < m_GroupAttr.Length; i++)
        {
            m_GroupAttr[i].Hide();
        }
    }

    private void StartLoveBeauty()
    {
        // With PassDisplay on, the animation is skipped and the rewards are summed right away in
        // EndLoveBeauty.
        if (GamePlayer.Instance.GetBeautyManager().PassDisplay == true)
        {
            loveIndexList = GamePlayer.Instance.GetBeautyManager().TempLoveBeautyData.indexList;
            EndLoveBeauty();
            return;
        }
        loveIndexList = GamePlayer.Instance.GetBeautyManager().TempLoveBeautyData.indexList;
        ShowLianZi();
        GUIManager.Instance.HideView<ValueChangeView>();
        // The total label is hidden during the sequence and brought back by ActiveWidget(true) in
        // EndLoveBeauty.
        m_LabTotalFV.gameObject.SetActive(false);
    }
    /// <summary>
    /// Restores the widgets, adds up exp and coin for every index of the reply (indexes worth 10
    /// and 20 exp give 30), shows floats only for positive sums, then tells the manager the love
    /// sequence ended.
    /// </summary>
    private void EndLoveBeauty()
    {
        ActiveWidget(true);
        int sumExp = 0;
        int sumCoin = 0;
        if (loveIndexList != null)
        {
            for (int i = 0; i < loveIndexList.Count; i++)
            {
                sumExp += (DataManager.Instance.BeautyDoubleDescContainer.GetExp(loveIndexList[i]));
                sumCoin += (DataManager.Instance.BeautyDoubleDescContainer.GetCoin(loveIndexList[i]));
            }
        }
        if (sumExp > 0)
        {
            GUIManager.Instance.ShowFloatView("AddBeautyExp", sumExp);
        }
        if (sumCoin > 0)
        {
            GUIManager.Instance.ShowFloatView("AddCoin", sumCoin);
        }

        GamePlayer.Instance.GetBeautyManager().EndLoveBeauty();
    }
    //练字相关
    private void ShowLianZi()
    {
        // Rewinds both clips to time 0 at speed 1 so they play forward from the start.
        m_objLianZi.SetActive(true);

        m_aniLeftLianZi["Take 001"].time = 0;
        m_aniLeftLianZi["Take 001"].speed = 1;
        m_aniRightLianZi["Take 001"].time = 0;
        m_aniRightLianZi["Take 001"].speed = 1;

        m_aniLeftLianZi.Play();
        m_aniRightLianZi.Play();
        // Hides the normal widgets and shows the pass toggle for the length of the sequence.
        ActiveWidget(false);
        m_taTexBeautyCard.from = 1;
        m_taTexBeautyCard.to = 0;
        // The callback that HideLianZi leaves on the tween is cleared here, so the fade-out does
        // not trigger HideJianYing.
        m_taTexBeautyCard.onFinished.Clear();
        m_taTexBeautyCard.PlayForward();

        // ShowJianYing fires at 0.9 s and PlayBeautyLaught at 1.5 s after the reply.
        TimerManager.Instance.AddTimer("PlayBeautyLaught", 1.5f, PlayBeautyLaught);
        TimerManager.Instance.AddTimer("ShowJianYing", 0.9f, ShowJianYing);
    }

    private void ShowJianYing()
    {
        m_texJianYing.gameObject.SetActive(true);
        m_taTexJianYing.PlayForward();
    }

    private void HideJianYing()
    {
        m_texJianYing.gameObject.SetActive(false);
    }

    private void PlayBeautyLaught()
    {
        // A single index plays one sound and any other count plays the other; HideLianZi follows 3
        // s later.
        if (loveIndexList.Count == 1)
        {
            AudioManager.Instance.Play2DSound("Sound_130024");
        }
        else
        {
            AudioManager.Instance.Play2DSound("Sound_130025");
        }
        m_effectHeart.SetActive(true);
        TimerManager.Instance.AddTimer("HideLianZi", 3, HideLianZi);
    }

    private void HideLianZi()
    {
        m_effectHeart.SetActive(false);
        // Each clip is set to its end with speed -1 so it plays backward to the start.
        m_aniLeftLianZi["Take 001"].time = m_aniLeftLianZi["Take 001"].length;
        m_aniLeftLianZi["Take 001"].speed = -1;
        m_aniRightLianZi["Take 001"].time = m_aniRightLianZi["Take 001"].length;
        m_aniRightLianZi["Take 001"].speed = -1;
        m_aniLeftLianZi.Play();
        m_aniRightLianZi.Play();
        // The card fades back in while the second texture fades out; when the card tween ends,
        // HideJianYing deactivates that texture.
        m_taTexBeautyCard.SetOnFinished(HideJianYing);
        m_taTexBeautyCard.PlayReverse();
        m_taTexJianYing.PlayReverse();

        // EndLoveBeauty waits one clip length so the reverse play has finished, making the full
        // sequence 1.5 s plus 3 s plus the clip length.
        TimerManager.Instance.AddTimer("EndLoveBeauty", m_aniLeftLianZi["Take 001"].length, EndLoveBeauty);
    }

    private void ActiveWidget(bool ifShow)
    {
        // Everything listed follows ifShow, while the pass toggle takes the opposite state, so it
        // is visible only during the love sequence.
        m_objAttrGroup.SetActive(ifShow);
        m_LabTotalFV.gameObject.SetActive(ifShow);
        m_LabTotalFVTitle.gameObject.SetActive(ifShow);
        m_objLeftArea.SetActive(ifShow);
        m_GroupPractice.SetActive(ifShow);
        m_btnExit.gameObject.SetActive(ifShow);
        m_btnRule.gameObject.SetActive(ifShow);
        m_objBoundary.SetActive(ifShow);
        m_objPass.SetActive(!ifShow);
    }

    private void OnTogPassClick()
    {
        // UIToggle.current is the toggle whose change is being handled.
        bool value = UIToggle.current.value;
        GamePlayer.Instance.GetBeautyManager().SetPassDisplay(value);
    }

    /// <summary>
    /// One selectable head in the left list, tied to a beauty id and forwarding toggle changes to
    /// its owning view.
    /// </summary>
    private class GroupHead
    {
        private GameObject m_GroupObj;
        private UISprite m_Sprite1;
        private UISprite m_SpriteHead;
        private GameObject m_SpireSignObj;
        private UIToggle m_Toggle;
        private BeautyView m_Owner;
        private UISprite m_SpName;
        public int m_BeautyId;

        public GroupHead(GameObject obj, BeautyView view)
        {
            m_GroupObj = obj;
            m_Owner = view;
            m_Sprite1= obj.GetComponent<UISprite>();
            m_Toggle = m_GroupObj.GetComponent<UIToggle>();
            m_SpriteHead = UIHelper.GetChild<UISprite>(obj, "IconHead");
            m_SpireSignObj = UIHelper.GetChild(obj, "IconOn");
            m_SpName= UIHelper.GetChild<UISprite>(obj, "spName");
            // Toggle changes, including the ones triggered by Toggle(), go to OnSelectBeauty.
            EventDelegate.Add(m_Toggle.onChange, OnSelectBeauty);
        }

        public void UpdateBeautyHead(BeautyDesc info)
        {
			// Unowned heads get a "2" name prefix and a black tint on every sprite.
			m_GroupObj.name = "2"+info.m_id;
			m_BeautyId = info.m_id;
            UIHelper.SetBeautyIcon(m_SpriteHead, info.m_resCode);
            // The name sprite is built from the head sprite name that SetBeautyIcon has just set,
            // so this line must follow it.
            m_SpName.spriteName = "beauty_"+m_SpriteHead.spriteName;
            m_SpriteHead.color = Color.black;
			m_Sprite1.color=Color.black;
            m_SpName.color=Color.black;
        }

        public void UpdateBeautyHead(Beauty beauty)
        {
			m_BeautyId = beauty.TempId;
			UIHelper.SetBeautyIcon(m_SpriteHead, beauty.BaseData.m_resCode);
            m_SpName.spriteName = "beauty_"+m_SpriteHead.spriteName;
            m_SpriteHead.color = Color.white;
			m_Sprite1.color= Color.white;
            m_SpName.color=Color.white;
            // Owned heads are named with "0" for the current beauty, which also shows the on icon,
            // and "1" for the others.
            if (beauty.TempId == GamePlayer.Instance.BeautyId)
            {
				m_GroupObj.name = "0"+beauty.TempId;
                m_SpireSignObj.SetActive(true);
            }else
            {
				m_GroupObj.name = "1"+beauty.TempId;
                m_SpireSignObj.SetActive(false);
            }
        }

        private void OnSelectBeauty()
        {
            // Only the toggle turning on selects, so a head turning off does not reselect.
            if (UIToggle.current.value)
            {
                m_Owner.OnSelectBeauty(m_BeautyId);
            }
        }

        public void Toggle()
        {
            m_Toggle.value = true;
        }

        public void Show()
        {
            m_GroupObj.SetActive(true);
        }
        public void Hide()
        {
            m_GroupObj.SetActive(false);
        }
    }

    /// <summary>
    /// One attribute row: a localized name label with a value label child.
    /// </summary>
    private class GroupAttr
    {
        private GameObject m_GroupObj;
        private UILabel m_LabAttrName;
        private UILabel m_LabAttrValue;
        public GroupAttr(GameObject obj)
        {
            m_GroupObj = obj;
            m_LabAttrName = obj.GetComponent<UILabel>();
            m_LabAttrValue = UIHelper.GetChild<UILabel>(obj, "LabelAttrValue");
        }

        public void SetValue(string attrName, float attrValue)
        {
            // The name is localized and followed by "+"; the value is floored, so 133.9 shows as
            // 133 and -1.5 as -2.
            m_LabAttrName.text = DataManager.Instance.LanguageContainer.GetText(attrName) + "+";
            m_LabAttrValue.text = Mathf.FloorToInt(attrValue).ToString();
        }

        public void Show()
        {
            m_GroupObj.SetActive(true);
        }
        public void Hide()
        {
            m_GroupObj.SetActive(false);
        }
    }
}
