/*
 * Shows the end-of-battle result screen: ResultView listens for battle-over logic events and
 * builds one result object on the shared UI root, chosen by event type. It then sets the mask,
 * sound, gray screen and tip from the star count. Closing leaves the fight scene. ResultFBDongZhuo
 * runs a staged reveal, where tween finish callbacks and real-time timers hand control from one
 * stage to the next. Both classes read the current result from
 * FightData.Instance().m_BattleResultData. A result object must exist before the close button or
 * the ResultView_Stronger event is used.
 */
using System.Collections.Generic;
using UnityEngine;
using netData;

/// <summary>
/// Keeps one result object in m_currentObj. The close button, OnDestroy and the ResultView_Stronger
/// event all call Destroy on whichever object is current.
/// </summary>
public class ResultView : IView
{
    private UIButton btnClose;
    private ResultBaseObj m_currentObj;
    private BattleResultData fightResult;
    private int stars;
    /// <summary>
    /// Only the PVE branch passes this on, to ResultMOBA. The other branches set it, but their
    /// result objects are built without it.
    /// </summary>
    private FightResultType resultType;
    private Dictionary<GameObject,int> typeDic;
    private Dictionary<GameObject,int> tempIDDic;
	private UISprite maskBack;
    private UILabel lblTip;
	public ResultView()
	{
		
	}
	/// <summary>
	/// Looks up the shared controls once and subscribes to the result events. Every event
	/// registered here has a matching branch in OnReceiveLogicEvent.
	/// </summary>
	protected override void Init()
	{
        m_IsStack = false;
        NeedUpdate = true;

        btnClose = GetChild<UIButton>("btnClose");
        // Clicks are handled here. ResultFBDongZhuo looks up the same button by name but only
        // shows or hides it.
        EventDelegate.Add(btnClose.onClick, CloseView);

		maskBack = GetChild<UISprite>("maskBack");

        lblTip = GetChild<UILabel>("winObj/lblTip");
        
        AddLogicEventListener(LogicEventType.PVE_Result_Resp);
        AddLogicEventListener(LogicEventType.PVP_Result_Resp);
        AddLogicEventListener(LogicEventType.FPK_Result_Resp);
        AddLogicEventListener(LogicEventType.Trail_Result_Resp);
        AddLogicEventListener(LogicEventType.Fuben1_Result_Resp);
        AddLogicEventListener(LogicEventType.Fuben2_Result_Resp);
        AddLogicEventListener(LogicEventType.Fuben3_Result_Resp);
        AddLogicEventListener(LogicEventType.ResultView_Stronger);
        AddLogicEventListener(LogicEventType.HeroTrail_Result_Resp);
        AddLogicEventListener(LogicEventType.Chibi_Result_Resp);
        AddLogicEventListener(LogicEventType.Snatch_Result_Resp);
	    AddLogicEventListener(LogicEventType.Discovery_OverBattle);

	    AddLogicEventListener(LogicEventType.Fd_OverBattle);
        AddLogicEventListener(LogicEventType.Resp_OverKuaFu);

        AddLogicEventListener(LogicEventType.ForceBoss_OverBattle);

	    AddLogicEventListener(LogicEventType.ForceFB_Boss_OverBattle);
        AddLogicEventListener(LogicEventType.ForceFB_Normal_OverBattle);
    }
	/// <summary>
	/// Runs for every subscribed event. It reloads the latest result from FightData, picks a result
	/// object by event type, then applies win or lose presentation. Note that the star count here
	/// comes from nResultStars, not from fightResult.star.
	/// </summary>
	public override void OnReceiveLogicEvent(EventPackage package)
	{
        fightResult = FightData.Instance().m_BattleResultData;
        stars = (int)FightData.Instance().nResultStars;
        // Any positive count is treated as a win. For example, 1 star gives a half-transparent
        // mask, while 0 stars leaves the mask almost fully transparent.
        if (stars > 0)  {
            maskBack.alpha = 0.5f;
        } else {
            maskBack.alpha = 0.003921569f;
        }

        if(package.EventType == LogicEventType.PVE_Result_Resp)
        {
            // PVE builds a ResultMOBA only when battleType is 1 and the play mode is MOBA, RPG or
            // SPECIAL. Any other combination leaves m_currentObj and resultType as they were
            // before this call.
            if(fightResult.battleType == 1 && FightData.Instance().ePlayMode== EPlayMode.PM_MOBA)
            {
                resultType = FightResultType.Moba;
                m_currentObj = new ResultMOBA(m_UIGameObj,resultType);
            }
            else if(fightResult.battleType == 1 && (FightData.Instance().ePlayMode == EPlayMode.PM_RPG
                || FightData.Instance().ePlayMode == EPlayMode.PM_SPECIAL))
            {
                resultType = FightResultType.Rpg;
                m_currentObj = new ResultMOBA(m_UIGameObj,resultType);
            }
        }
        else if(package.EventType == LogicEventType.Fuben1_Result_Resp)
        {
            resultType = FightResultType.MoneyFuBen;      
            m_currentObj = new ResultMoneyFB(m_UIGameObj);
        }
        else if(package.EventType == LogicEventType.Trail_Result_Resp)
        {
            resultType = FightResultType.Trial;
            m_currentObj = new ResultTrial(m_UIGameObj);
        }
        else if(package.EventType == LogicEventType.PVP_Result_Resp || package.EventType == LogicEventType.FPK_Result_Resp)
        {
            resultType = FightResultType.Pvp;
            m_currentObj = new ResultPvp(m_UIGameObj);
        }
        else if(package.EventType == LogicEventType.Fuben2_Result_Resp)
        {
            resultType = FightResultType.Rpg;
            m_currentObj = new ResultFBDongZhuo(m_UIGameObj);
        }
        else if(package.EventType == LogicEventType.Fuben3_Result_Resp)
        {
            resultType = FightResultType.Moba;
            m_currentObj = new ResultFBQunNu(m_UIGameObj);
        }
        else if (package.EventType == LogicEventType.ResultView_Stronger)
        {
            m_currentObj.Destroy();
            GamePlayer.Instance.GetSceneManager().ExitFightSceneOnTaskFinished();
        }
        else if (package.EventType == LogicEventType.HeroTrail_Result_Resp || package.EventType == LogicEventType.Discovery_OverBattle)
        {
            resultType = FightResultType.Rpg;
            m_currentObj = new ResultFBDongZhuo(m_UIGameObj);
        }
        else if (package.EventType == LogicEventType.Chibi_Result_Resp)
        {
            resultType = FightResultType.Pvp;
            m_currentObj = new ResultPvp(m_UIGameObj);
        }
        else if (package.EventType == LogicEventType.Snatch_Result_Resp)
        {
            resultType = FightResultType.Pvp;
            m_currentObj = new ResultPvp(m_UIGameObj);
        }
        else if (package.EventType == LogicEventType.Fd_OverBattle)
        {
            resultType = FightResultType.Moba;
            m_currentObj = new ResultFBQunNu(m_UIGameObj);
        }
        else if (package.EventType == LogicEventType.Resp_OverKuaFu)
        {
            resultType = FightResultType.Pvp;
            m_currentObj = new ResultPvp(m_UIGameObj);
        }
        else if (package.EventType == LogicEventType.ForceBoss_OverBattle)
        {
			resultType = FightResultType.Pvp;
			m_currentObj = new ResultPvp(m_UIGameObj);
        }
        else if (package.EventType == LogicEventType.ForceFB_Boss_OverBattle) {
            resultType = FightResultType.Pvp;
            m_currentObj = new ResultPvp(m_UIGameObj);
        }
        else if (package.EventType == LogicEventType.ForceFB_Normal_OverBattle) {
            resultType = FightResultType.Pvp;
            m_currentObj = new ResultPvp(m_UIGameObj);
        }
        // A win plays a one-shot sound and hides the tip. A loss plays a looping sound, grays the
        // screen, then shows the level's win description through the SmallTip template.
        if (stars > 0) {
            AudioManager.Instance.Play2DSound("Sound_140005");
            lblTip.gameObject.SetActive(false);
        } else {
            LevelDesc lData = DataManager.Instance.LevelDescContainer.GetData(fightResult.pveId);
            AudioManager.Instance.PlayLoop2DSound("Sound_140007");
            QualityManager.Instance.SetScreenGray(1);
            
            // With no level entry for pveId, the method returns before touching lblTip, so the
            // label keeps whatever active state it already had.
            if(lData == null) {
                return;
            }
            if(lData.m_winDesc == string.Empty) {
                lblTip.gameObject.SetActive(false);
                return;
            }
            lblTip.gameObject.SetActive(true);
            lblTip.text = UIHelper.GetReplaceText("SmallTip",new object[] {lData.m_winDesc});
        }
	}
    private void OnClickBtn()
    {
        string btnName = UIButton.current.name;
        switch(btnName)
        {
            case "btnClose":
                CloseView();
                break;
        }
    }
    /// <summary>
    /// Destroys the current result object first, then picks the exit. taskState 2 or the guide flag
    /// lead to ExitFightSceneOnTaskFinished; any other case uses ExitFightScene.
    /// </summary>
    private void CloseView()
    {
        m_currentObj.Destroy();
        
        if(FightData.Instance().m_BattleResultData != null)
        {
            if(FightData.Instance().m_BattleResultData.taskState == 2)
            {
                GamePlayer.Instance.GetSceneManager().ExitFightSceneOnTaskFinished();
                return;
            }
        }
        // The guide flag works once: it is cleared before the exit, so the next close takes the
        // normal path.
        if(GamePlayer.Instance.GetGuideManager().m_IsPveDefault)
        {
            GamePlayer.Instance.GetGuideManager().m_IsPveDefault = false;
            GamePlayer.Instance.GetSceneManager().ExitFightSceneOnTaskFinished();
            return;
        }

        GamePlayer.Instance.GetSceneManager().ExitFightScene();
    }
    /// <summary>
    /// Stops the result sound, and destroys the result object only if one was created.
    /// </summary>
    protected override void OnDestroy()
    {
        AudioManager.Instance.Stop2DSound();
        if(m_currentObj!=null)
        {
            m_currentObj.Destroy();
        }
    }
}

/// <summary>
/// Base for the per-mode result panels. ResultView reaches them only through Destroy, which does
/// nothing here and is overridden by ResultFBDongZhuo.
/// </summary>
public class ResultBaseObj
{
    public ResultBaseObj()
    {
        
    }
    public virtual void Destroy()
    {
        
    }
}

/// <summary>
/// Runs a staged reveal under winObj/fbDZ. The evaluate tween plays first, and its finish starts
/// the exp and coin count. That leads to FinishShowExpAndCoin, which plays the prize or stronger
/// tween or finishes at once; both tweens end in FinishShowAward. Separately, real-time timers play
/// a sound at 3.5 s and show the close button at 4 s.
/// </summary>
public class ResultFBDongZhuo : ResultBaseObj
{
    private GameObject m_cacheObj;
    private GameObject m_roleObj;
    private UITexture roleTexture;
    private UIPlayTween evaluateUIPT;
    private UIPlayTween resultUIPT;
    private UIButton btnClose;
    private UILabel lblLv;
    private UISlider sdLv;
    private UIButton btnDetail;
    private GameObject firstPanel;
    private GameObject maskObj;
    private UILabel lblServive;
    private UILabel lblMyTime;
    private UIPlayTween prizeGridUIPT;
    private UISprite resultIcon;
    private UISprite resultIconBack;
    private UIGrid awardGrid;
    private GameObject awardTemplate;
    private UIPlayTween loseBottomUIPT;
    private UIGrid loseGrid;
    private UIButton btnHeroUp;
    private UIButton btnHeroLevel;
    private UIButton btnEquipStronger;
    private UIButton btnSkill;
    private UIButton btnBeauty;
    private UIButton btnGem;
    private GameObject secondPanel;
    private ResultRPGSecond secondRPG;
    private BattleResultData fightResult;
    private FightResultType fightType;
    private int exp;

    /// <summary>
    /// Set once the close button has been revealed, either by the 4 s timer or by FinishShowAward.
    /// OnClickBackToReturn checks it to decide whether to restore the close button and the mask's
    /// exit handler.
    /// </summary>
    private bool isShowClose = false;
    /// <summary>
    /// Looks up the controls and fills the second panel. It then sets the level bar to its
    /// pre-battle values, fills win or lose content, and starts the first tween and both timers.
    /// fightResult must be non-null, because star and awardList are read directly.
    /// </summary>
    public ResultFBDongZhuo(GameObject uiObj)
	{  
        fightResult = FightData.Instance().m_BattleResultData;
        // 控件初始化
        m_cacheObj = UIHelper.GetChild(uiObj, "winObj/fbDZ");
        evaluateUIPT = UIHelper.GetChild<UIPlayTween>(m_cacheObj, "FirstPanel/evaluate");
        EventDelegate.Add(evaluateUIPT.onFinished, FinishShowEvaluate);
        resultUIPT = UIHelper.GetChild<UIPlayTween>(m_cacheObj, "FirstPanel/evaluate/resultPrize");
        maskObj = UIHelper.GetChild(uiObj,"maskBack");

        m_cacheObj.SetActive(true);
        m_roleObj = UIHelper.GetChild(m_cacheObj, "FirstPanel/roleObj");
        roleTexture = m_roleObj.GetComponent<UITexture>();
        btnClose = UIHelper.GetChild<UIButton>(uiObj, "btnClose");
        btnDetail = UIHelper.GetChild<UIButton>(m_cacheObj, "FirstPanel/btnDetail");
        firstPanel = UIHelper.GetChild(m_cacheObj, "FirstPanel");
        prizeGridUIPT = UIHelper.GetChild<UIPlayTween>(firstPanel,"prizeGrid");
        EventDelegate.Add(prizeGridUIPT.onFinished, FinishShowAward);
        secondPanel = UIHelper.GetChild(m_cacheObj, "SecondPanel");
        resultIcon = UIHelper.GetChild<UISprite>(firstPanel, "evaluate/resultIcon");
        resultIconBack = UIHelper.GetChild<UISprite>(firstPanel, "evaluate/resultIcon/resultIconBack");
        EventDelegate.Add(btnDetail.onClick, OnClickButton);
        lblMyTime = UIHelper.GetChild<UILabel>(firstPanel, "evaluate/lblMyTime");
        lblServive = UIHelper.GetChild<UILabel>(firstPanel, "evaluate/lblServive");
        awardGrid = UIHelper.GetChild<UIGrid>(firstPanel, "prizeGrid");
        awardTemplate = UIHelper.GetChild(m_cacheObj,"template");
        loseBottomUIPT = UIHelper.GetChild<UIPlayTween>(m_cacheObj, "FirstPanel/stronger");
        loseGrid = UIHelper.GetChild<UIGrid>(m_cacheObj, "FirstPanel/stronger");
        // Uses the same handler as the prize grid, so a loss ends in the same closing state as a
        // win. loseBottomUIPT and loseGrid are both taken from FirstPanel/stronger.
        EventDelegate.Add(loseBottomUIPT.onFinished, FinishShowAward);
        btnHeroUp = UIHelper.GetChild<UIButton>(loseGrid.gameObject, "btnHeroUp");
        btnSkill = UIHelper.GetChild<UIButton>(loseGrid.gameObject, "btnSkill");
        btnHeroLevel = UIHelper.GetChild<UIButton>(loseGrid.gameObject, "btnHeroLevel");
        btnBeauty = UIHelper.GetChild<UIButton>(loseGrid.gameObject, "btnBeauty");
        btnGem = UIHelper.GetChild<UIButton>(loseGrid.gameObject, "btnGem");
        btnEquipStronger = UIHelper.GetChild<UIButton>(loseGrid.gameObject, "btnEquipStronger");

        // 数值类初始化
        firstPanel.SetActive(true);
        secondRPG = new ResultRPGSecond(secondPanel);
        secondRPG.RefreshData();
        lblLv = UIHelper.GetChild<UILabel>(m_roleObj, "lvObj/Lv");
        lblLv.text = GamePlayer.Instance.PreLv.ToString();
        sdLv = UIHelper.GetChild<UISlider>(m_roleObj, "lvObj/Slider");
        // The bar starts at the pre-battle fill: for example, PreExp 40 with a level maximum of
        // 200 gives 0.2. ShowExpAndCoin later tweens it to Exp/MaxExp.
        sdLv.value = (float)GamePlayer.Instance.PreExp / (float)DataManager.Instance.ExpDescContainer.GetMaxExp(GamePlayer.Instance.PreLv);
        PlayerDesc playerDesc = DataManager.Instance.PlayerDescContainer.GetData(GamePlayer.Instance.PlayerId);
        roleTexture.mainTexture = (Texture)ResourcesManager.Instance.LoadTexture(playerDesc.m_face, "UI/PlayerCard");
        lblMyTime.text = FightData.Instance().TimeSurvival.ToString();
        // Shows the surviving own-side armies over the own-side total, both without summons, for
        // example "3/5".
        lblServive.text = FightData.Instance().kFightMain.GetAliveArmiesCountBySideWitoutSummon(ESide.SIDE_Self) + "/"
            + FightData.Instance().kFightMain.GetArmysWithOutSummonBySide(ESide.SIDE_Self).Count;
        // Uses the same fightResult.star test as FinishShowExpAndCoin, so the content filled in
        // here matches the tween chosen later.
        if(fightResult.star > 0)
        {
            RefreshWinData();
        }
        else
        {
            RefreshLoseData();
        }

        evaluateUIPT.Play(true);
        // Both timers are keyed by name. Destroy later calls DestroyByTarget(this). The close
        // button appears after 4 s even if the tween chain has not yet finished.
        TimerManager.Instance.AddRealTimer("ResultViewWinIconSound",3.5f,PlayWinIconSound);
        TimerManager.Instance.AddRealTimer("ResultViewShowBtnClose", 4f, OnRealtimeShowBtnClose);
    }

    /// <summary>
    /// Reveals the close button and makes a mask click leave the battle. It also sets isShowClose,
    /// so returning from the detail panel restores this state.
    /// </summary>
    private void OnRealtimeShowBtnClose() {
        Debuger.Log("OnRealtimeShowBtnClose");
        btnClose.gameObject.SetActive(true);
        isShowClose = true;
        UIEventListener.Get(maskObj).onClick=OnClickBackToCity;
    }

    // 刷新胜利数据
    private void RefreshWinData()
    {
        resultIcon.spriteName = "icon_battle_result_wansheng";
        resultIconBack.color = Color.white;
        resultIconBack.alpha = 0.05f;
        // Award icons are built only when there are awards. An empty list leaves prizeGrid empty,
        // and FinishShowExpAndCoin then skips its tween.
        if(fightResult.awardList.Count > 0)
        {
            SetAwardData();
        }
    }

    // 刷新失败数据
    private void RefreshLoseData()
    {
        resultIcon.spriteName = "icon_shibai";
        resultIconBack.color = Color.black;
        resultIconBack.alpha = 0.05f;

        // Every child of the stronger grid gets OnClickLoseButton, so each child must carry a
        // UIButton. A child that is not one of the six named buttons falls through to the
        // HeroTeamView branch.
        for(int i=0;i<loseGrid.transform.childCount;i++)
        {
            EventDelegate.Add(loseGrid.GetChild(i).GetComponent<UIButton>().onClick, OnClickLoseButton);
        }
        CheckStronger();

    }
    private void PlayWinIconSound()
    {
        AudioManager.Instance.Play2DSound("Sound_140003");
    }
    private void FinishShowEvaluate()
    {
        ShowExpAndCoin();
    }
    /// <summary>
    /// Clones the template under prizeGrid once per award and fills it with type, tempID and num.
    /// Repositioning the grid afterwards lays the new icons out.
    /// </summary>
    private void SetAwardData()
    {
        List<AwardData> awardList = fightResult.awardList;
        for (int i = 0; i < awardList.Count; i++)
        {
            GameObject obj = NGUITools.AddChild(awardGrid.gameObject, awardTemplate);
            ItemIcon icon = new ItemIcon(obj);
            icon.Show();
            icon.RefreshIcon(awardList[i].type,awardList[i].tempID,awardList[i].num);
        }
        awardGrid.Reposition();
        UIHelper.DelayShowHeroImageInFight();
    }
    /// <summary>
    /// Picks the next stage. A win with awards plays the prize grid tween, a win without awards
    /// calls FinishShowAward at once, and a loss plays the stronger tween. Both tweens end in
    /// FinishShowAward.
    /// </summary>
    private void FinishShowExpAndCoin()
    {
        if(fightResult.star > 0)
        {
            if(fightResult.awardList.Count > 0)
            {
                prizeGridUIPT.Play(true);
            }
            else
            {
                FinishShowAward();
            }
        }
        else
        {
            loseBottomUIPT.Play(true);
        }
    }
    /// <summary>
    /// Switches to the detail panel and hides the close button. The mask click is redirected to
    /// OnClickBackToReturn, so it goes back instead of leaving the battle.
    /// </summary>
    private void OnClickButton()
    {
        if(UIButton.current == btnDetail)
        {
            secondPanel.SetActive(true);
            firstPanel.SetActive(false);
            btnClose.gameObject.SetActive(false);
            UIEventListener.Get(maskObj).onClick = OnClickBackToReturn;
        }
    }
    /// <summary>
    /// Returns to the first panel. Before the close button has been revealed, the mask keeps this
    /// handler, so clicking it only stays on the first panel.
    /// </summary>
    private void OnClickBackToReturn(GameObject go)
    {
        firstPanel.SetActive(true);
        secondPanel.SetActive(false);

        if(isShowClose)
        {
            UIEventListener.Get(maskObj).onClick = OnClickBackToCity;

            btnClose.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Leaves the battle on a mask click. It destroys this object, then exits the way
    /// ResultView.CloseView does, except that the guide flag is not checked.
    /// </summary>
    private void OnClickBackToCity(GameObject go)
    {
        Destroy();
        if(FightData.Instance().m_BattleResultData != null)
        {
            if(FightData.Instance().m_BattleResultData.taskState == 2)
            {
                GamePlayer.Instance.GetSceneManager().ExitFightSceneOnTaskFinished();
                return;
            }
        }
        GamePlayer.Instance.GetSceneManager().ExitFightScene();
    }
    /// <summary>
    /// Counts exp and money up from 0 on their labels and hides a label whose amount is 0. When
    /// both amounts are 0 it moves straight to the next stage. Otherwise it tweens the level bar,
    /// plays the prize tween and schedules the next stage on a 2 s real-time timer.
    /// </summary>
    private void ShowExpAndCoin()
    {
        TweenLabel expGet = UIHelper.GetChild<TweenLabel>(m_cacheObj,"FirstPanel/evaluate/resultPrize/Grid/lblExpGet");
        TweenLabel moneyGet = UIHelper.GetChild<TweenLabel>(m_cacheObj,"FirstPanel/evaluate/resultPrize/Grid/lblMoneyGet");
        if(fightResult.exp != 0)
        {
            TweenLabel.currentTL = expGet;
            expGet.from = 0;
            expGet.to = fightResult.exp;
        }
        else
        {
            expGet.gameObject.SetActive(false);
        }
        if(fightResult.money != 0)
        {
            moneyGet.from = 0;
            moneyGet.to = fightResult.money;
        }
        else
        {
            moneyGet.gameObject.SetActive(false);
        }
        UIHelper.GetChild<UIGrid>(m_cacheObj,"FirstPanel/evaluate/resultPrize/Grid").Reposition();
        if(fightResult.exp == 0 && fightResult.money == 0)
        {
            FinishShowExpAndCoin();
        }
        else
        {
            // The last argument is 1 when the current Exp is below the amount just gained, and 0
            // otherwise. For example, Exp 30 after gaining 50 gives 1, and Exp 80 after gaining 50
            // gives 0.
            TweenSliderExtend.Begin(sdLv.gameObject,1f,(float)GamePlayer.Instance.Exp/(float)GamePlayer.Instance.MaxExp,GamePlayer.Instance.Exp - fightResult.exp >= 0 ? 0 : 1);
            // When the bar tween ends, OnFinishExp replaces the pre-battle level text with the
            // current Lv.
            EventDelegate.Add(sdLv.GetComponent<TweenSliderExtend>().onFinished, OnFinishExp);
            resultUIPT.Play(true);
            TimerManager.Instance.AddRealTimer("ResultDZFinishExp",2f,FinishShowExpAndCoin);
        }
    }
    private void OnFinishExp()
    {
        lblLv.text = GamePlayer.Instance.Lv.ToString();
    }
    /// <summary>
    /// Queues StrongerView first, then the view for the clicked button, then sends
    /// ResultView_Stronger. ResultView handles that event by destroying this object and calling
    /// ExitFightSceneOnTaskFinished.
    /// </summary>
    private void OnClickLoseButton()
    {
        GUIManager.Instance.CacheStackView<StrongerView>();
        UIButton current = UIButton.current;

        if (current == btnBeauty)
        {
            GUIManager.Instance.CacheStackView<BeautyView>();
        }
        else if (current == btnHeroLevel)
        {
            GUIManager.Instance.CacheStackView<HeroSpecInfoView>();
        }
        else if (current == btnHeroUp)
        {
            GUIManager.Instance.CacheStackView<HeroSpecInfoView>();
        }
        else if (current == btnSkill)
        {
            GUIManager.Instance.CacheStackView<HeroSpecInfoView>();
        }
        else if (current == btnEquipStronger)
        {
            // Both equipment buttons set the backpack's m_nShowIndex to 1 before queuing
            // BackpackView.
            GamePlayer.Instance.GetBackpackManager().m_nShowIndex = 1;
            GUIManager.Instance.CacheStackView<BackpackView>();
        }
        else if (current == btnGem)
        {
            GamePlayer.Instance.GetBackpackManager().m_nShowIndex = 1;
            GUIManager.Instance.CacheStackView<BackpackView>();
        }
        else
        {
            GUIManager.Instance.CacheStackView<HeroTeamView>();
        }
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.ResultView_Stronger);
    }
    /// <summary>
    /// End of the reveal chain: shows the close and detail buttons and makes a mask click leave the
    /// battle.
    /// </summary>
    private void FinishShowAward()
    {
        isShowClose = true;
        btnClose.gameObject.SetActive(true);
        btnDetail.gameObject.SetActive(true);
        UIEventListener.Get(maskObj).onClick=OnClickBackToCity;
    }
    /// <summary>
    /// Shows each stronger button only when its function is open, then repositions the grid after
    /// the visibility changes.
    /// </summary>
    private void CheckStronger()
    {
        btnBeauty.gameObject.SetActive(GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.Beauty));
        btnEquipStronger.gameObject.SetActive(GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.EquipStrength));
        btnSkill.gameObject.SetActive(GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.InnateSkill));
        btnGem.gameObject.SetActive(GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.EquipInlay));
        btnHeroLevel.gameObject.SetActive(GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.HeroLevelUp));
        btnHeroUp.gameObject.SetActive(GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.HeroStarUp));
        loseGrid.Reposition();
    }
    /// <summary>
    /// Comparison for Transforms that puts enabled colliders before disabled ones, and treats two
    /// of the same state as equal. Both Transforms must have a collider.
    /// </summary>
    public int Sort(Transform a, Transform b)
    {
        if (a.collider.enabled && !b.collider.enabled)
        {
            return -1;
        }
        else if (!a.collider.enabled && b.collider.enabled)
        {
            return 1;
        }
        return 0;
    }
    /// <summary>
    /// Runs the empty base method, then calls TimerManager.DestroyByTarget(this) for the real-time
    /// timers whose callbacks are this object's methods.
    /// </summary>
    public override void Destroy()
    {
        base.Destroy();
        TimerManager.Instance.DestroyByTarget(this); 
    }
}
