/*
 * Builds and runs the post-battle result screen from the battle data in FightData. The constructor
 * looks up every widget, builds the MOBA or RPG stats panel while it is hidden, fills the level
 * bar and prize icons, and then branches on the star count. A win starts a chain of timers and
 * tween callbacks: evaluation, then hero exp, then the boxes tween in and become clickable.
 * Clicking a box moves it, plays its Animation, and reveals the prizes once a "ResultView"
 * animation event arrives. A loss shows the "stronger" buttons instead. Destroy must run to drop
 * the event listener and timers.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the widgets of one result screen. The clicked-box fields and isShowClose carry state
/// between the callbacks, which run out of order and are driven by timers.
/// </summary>
public class ResultMOBA : ResultBaseObj
{
    /// <summary>
    /// Has one entry per key of FightData.heroExpDic. It is filled only on a win with exp &gt; 0,
    /// and PlayHeroExp activates the rows.
    /// </summary>
    private List<HeroExpAdd> heroExpList = new List<HeroExpAdd>();

    private GameObject m_cacheObj;
    private GameObject m_roleObj;
    private UITexture roleTexture;

    private  List<GameObject>  boxList;
    private UIPlayTween boxUIPT;

    private UIPlayTween evaluateUIPT;
    private UIPlayTween resultUIPT;
    private List<GameObject> starList;
    private List<GameObject> starBackList;
    private List<UILabel> descList;

    /// <summary>
    /// The parent of the clicked "boxClose" object, set in OnClickBox. It stays null until a box is
    /// clicked, and OtherLogicEvent dereferences it.
    /// </summary>
    private GameObject clickBox;
  
    private UIButton btnClose;
    private UILabel lblLv;
    private UISlider sdLv;
    private UIButton btnDetail;

    private GameObject firstPanel;

    private UISprite resultIcon;
    private UISprite resultIconBack;

    private GameObject maskObj;

    private UIButton m_btnShare;

    private UIPlayTween loseBottomUIPT;
    private UIGrid loseGrid;
    private UIButton btnHeroUp;
    private UIButton btnHeroLevel;
    private UIButton btnEquipStronger;
    private UIButton btnSkill;
    private UIButton btnBeauty;
    private UIButton btnGem;

    /// <summary>
    /// The clicked "boxClose" object itself. OnFinishTwPosBox plays its Animation, and Destroy
    /// stops that Animation.
    /// </summary>
    private GameObject m_ClickBoxObj; 

    private GameObject sMOBAPanel;
    private GameObject sRPGPanel;

	/// <summary>
	/// Taken from FightData once, at construction. Its star value decides win or loss, and exp and
	/// money decide which prize tweens run.
	/// </summary>
	private netData.BattleResultData  fightResult;
    private FightResultType fightType;

    private int exp;
    /// <summary>
    /// Becomes true once the close button has been shown. OnClickBackToReturn uses it to decide
    /// whether to restore the close button after the detail panel.
    /// </summary>
    private bool isShowClose;

    private GameObject heroExpTemplate;
    private UIGrid heroExpGrid;
    private UIPlayTween uiptHeroExp;

    //奖励掉落
    private UIGrid m_PrizeGrid;
    private GameObject m_PrizeTemplate;
    private UIPlayTween m_PrizeListUIPT;

    public ResultMOBA(GameObject uiObj, FightResultType resultType)
    {
        boxList = new List<GameObject>();
        starList = new List<GameObject>();
        descList = new List<UILabel>();
        starBackList = new List<GameObject>();

		// Read before any widget setup, because every later branch depends on star, exp, money and
		// awardList.
		fightResult = FightData.Instance().m_BattleResultData;
        fightType = resultType;

        m_cacheObj = UIHelper.GetChild(uiObj, "winObj/moba");
        boxUIPT = UIHelper.GetChild<UIPlayTween>(m_cacheObj, "FirstPanel/boxObj");
        // When the box tween finishes, FinishShowBox wires the box clicks. LaterShowOtherPrize
        // removes this handler before replaying the same tween.
        EventDelegate.Add(boxUIPT.onFinished, FinishShowBox);

        m_btnShare = UIHelper.GetChild<UIButton>(m_cacheObj, "FirstPanel/Btn_Share");
        EventDelegate.Add(m_btnShare.onClick, OnShowShare);
        evaluateUIPT = UIHelper.GetChild<UIPlayTween>(m_cacheObj, "FirstPanel/evaluate");
        resultUIPT = UIHelper.GetChild<UIPlayTween>(m_cacheObj, "FirstPanel/evaluate/resultPrize");

        maskObj = UIHelper.GetChild(uiObj, "maskBack");

        m_cacheObj.SetActive(true);

        m_roleObj = UIHelper.GetChild(m_cacheObj, "FirstPanel/roleObj");
        roleTexture = m_roleObj.GetComponent<UITexture>();
        btnClose = UIHelper.GetChild<UIButton>(uiObj, "btnClose");
        btnDetail = UIHelper.GetChild<UIButton>(m_cacheObj, "FirstPanel/btnDetail");
        firstPanel = UIHelper.GetChild(m_cacheObj, "FirstPanel");

        resultIcon = UIHelper.GetChild<UISprite>(firstPanel, "evaluate/Label/resultIcon");
        resultIconBack = UIHelper.GetChild<UISprite>(firstPanel, "evaluate/Label/resultIconBack");

        EventDelegate.Add(btnDetail.onClick, OnClickButton);

        // The tween and the grid of stronger buttons sit on the same "FirstPanel/stronger" object.
        loseBottomUIPT = UIHelper.GetChild<UIPlayTween>(m_cacheObj, "FirstPanel/stronger");

        loseGrid = UIHelper.GetChild<UIGrid>(m_cacheObj, "FirstPanel/stronger");

        // On a loss, the end of this tween reveals the close button and the detail button.
        EventDelegate.Add(loseBottomUIPT.onFinished, FinishShowStronger);

        m_roleObj.SetActive(true);

        //奖励掉落
        m_PrizeGrid = UIHelper.GetChild<UIGrid>(m_cacheObj, "FirstPanel/boxObj/prizeGrid");
        m_PrizeTemplate = UIHelper.GetChild(m_cacheObj, "FirstPanel/boxObj/prizeGrid/iconPre");
        m_PrizeListUIPT = m_PrizeGrid.GetComponent<UIPlayTween>();
		

        // Three star slots, e.g. "Star1/Star1", "Star1/StarBack1" and "Star1/Details1". Index i
        // lines up with StrStarConditionAccount[i] and ifSatisfyCondition[i].
        for (int i = 0; i <3; i++ )
        {
            starList.Add(UIHelper.GetChild(m_cacheObj, "FirstPanel/evaluate/Star" + (i+1).ToString() + "/Star" + (i+1).ToString()));
            starBackList.Add(UIHelper.GetChild(m_cacheObj, "FirstPanel/evaluate/Star" + (i + 1).ToString() + "/StarBack" + (i + 1).ToString()));
            descList.Add(UIHelper.GetChild<UILabel>(m_cacheObj, "FirstPanel/evaluate/Star" + (i + 1).ToString() + "/Details" + (i + 1).ToString()));
        }

        // Four boxes, Box1 to Box4. boxList[0] is the target of the guide event in FinishShowBox.
        for (int i = 0; i < 4; i++)
        {
            boxList.Add(UIHelper.GetChild(m_cacheObj, "FirstPanel/boxObj/Box" + (i + 1).ToString()));
        }

        // 升级界面
        btnHeroUp = UIHelper.GetChild<UIButton>(loseGrid.gameObject, "btnHeroUp");
        btnSkill = UIHelper.GetChild<UIButton>(loseGrid.gameObject, "btnSkill");
        btnHeroLevel = UIHelper.GetChild<UIButton>(loseGrid.gameObject, "btnHeroLevel");
        btnBeauty = UIHelper.GetChild<UIButton>(loseGrid.gameObject, "btnBeauty");
        btnGem = UIHelper.GetChild<UIButton>(loseGrid.gameObject, "btnGem");
        btnEquipStronger = UIHelper.GetChild<UIButton>(loseGrid.gameObject, "btnEquipStronger");

        heroExpGrid = UIHelper.GetChild<UIGrid>(firstPanel, "heroObj/heroExpGrid");
        // The hero exp row template comes from the root uiObj, not from firstPanel.
        heroExpTemplate = UIHelper.GetChild(uiObj, "heroExpTemplate");
        uiptHeroExp = UIHelper.GetChild<UIPlayTween>(firstPanel, "heroObj");
        // FinishShowHeroExp also runs from the timer or the direct call in FinishShowEvaluate.
        EventDelegate.Add(uiptHeroExp.onFinished, FinishShowHeroExp);

        // Destroy removes this listener. Until then, every UI_AnimationCommonEvent reaches
        // OtherLogicEvent.
        LogicEventDispatcher.Instance.AddListener(LogicEventType.UI_AnimationCommonEvent, OtherLogicEvent);

        sMOBAPanel = UIHelper.GetChild(m_cacheObj, "MOBASecondPanel");
        sRPGPanel = UIHelper.GetChild(m_cacheObj, "RPGSecondPanel");
        // Only the panel that matches the result type is built and filled. Its constructor hides
        // it, and OnClickButton shows it later.
        if (resultType == FightResultType.MOBA)
        {
            ResultMOBASecond secondPanel = new ResultMOBASecond(sMOBAPanel);
            secondPanel.RefreshData();
            
        }
        else
        {
            ResultRPGSecond rpgSecond = new ResultRPGSecond(sRPGPanel);
            rpgSecond.RefreshData();
        }

        



        firstPanel.SetActive(true);



        PlayerDesc pData = DataManager.Instance.PlayerDescContainer.GetData(GamePlayer.Instance.PlayerId);
        roleTexture.mainTexture = ResourcesManager.Instance.LoadTexture(pData.m_face, "UI/PlayerCard");

        lblLv = UIHelper.GetChild<UILabel>(m_roleObj, "lvObj/Lv");
        // The bar starts at the values from before the battle. For example, PreExp 300 of a 1200
        // max gives 0.25. FinishShowEvaluate then tweens it to the current Exp/MaxExp.
        lblLv.text = GamePlayer.Instance.PreLv.ToString();
        sdLv = UIHelper.GetChild<UISlider>(m_roleObj, "lvObj/Slider");
        sdLv.value = (float)GamePlayer.Instance.PreExp / DataManager.Instance.ExpDescContainer.GetMaxExp(GamePlayer.Instance.PreLv);

        // Prize icons are cloned now but appear only when the prize tween plays after a box opens.
        RefreshPrizeGrid();

        // A star count above 0 counts as a win. Zero or less takes the loss path.
        if (fightResult.star > 0)
            RefreshWinData();
        else
            RefreshLoseData();

        
        

        

    }

    private void RefreshWinData()
    {
        // The share button is hidden on a win, so OnShowShare can only be reached after a loss.
        m_btnShare.gameObject.SetActive(false);
        resultIconBack.color = Color.white;
        resultIconBack.alpha = 0.05f;
        // Star counts 1 to 3 pick the sprite. Any other value keeps the prefab's sprite.
        if (fightResult.star == 3)
        {
            resultIcon.spriteName = "icon_battle_result_wansheng";
        }
        else if (fightResult.star == 2)
        {
            resultIcon.spriteName = "dasheng";
        }
        else if (fightResult.star == 1)
        {
            resultIcon.spriteName = "xiansheng";
        }

        // The condition texts start fully transparent. Stars for conditions that were not met are
        // hidden, and the stars for met conditions keep their prefab state.
        for (int i = 0; i < 3; i++)
        {
            descList[i].text = FightData.Instance().StrStarConditionAccount[i];
            descList[i].color = new Color(1, 1, 1, 0);

            if (!FightData.Instance().ifSatisfyCondition[i])
            {
                starList[i].SetActive(false);
            }
            
        }
		// Hero exp rows are built only when the battle gave exp, one row per hero key.
		if (fightResult.exp > 0) {
            foreach (long key in FightData.Instance().heroExpDic.Keys) {
                GameObject expTmp = NGUITools.AddChild(heroExpGrid.gameObject, heroExpTemplate);

                HeroExpAdd item = new HeroExpAdd(expTmp, key);

                heroExpList.Add(item);

		    }
		}

        // The exp and coin label ranges must be set before the evaluation tween plays them.
        ShowExpAndCoin();	
        evaluateUIPT.Play(true);

        // Both timers fire 2.5 s after the evaluation starts. FinishShowEvaluate carries the chain
        // on.
        TimerManager.Instance.AddRealTimer("FinishevaluateUIPT", 2.5f, FinishShowEvaluate);
        TimerManager.Instance.AddRealTimer("ResultViewWinIconSound", 2.5f, PlayWinIconSound);
        // One sound plays per earned star, at 0.3 + i*0.6 s. For 3 stars that is 0.3, 0.9 and 1.5
        // s, and the index suffix keeps each timer name distinct.
        for (int i = 0; i < fightResult.star; i++)
        {
            TimerManager.Instance.AddRealTimer("ResultViewWinIconSound" + i, 0.3f + i * 0.6f, PlayStarAudio);
        }
    }

    private void RefreshLoseData()
    {
        // The loss uses the failure sprite over a black back, unlike the white back on a win.
        resultIcon.spriteName = "icon_shibai";
        resultIconBack.color = Color.black;
        resultIconBack.alpha = 0.05f;

        for (int i = 0; i < 3; i++)
        {
            descList[i].text = FightData.Instance().StrStarConditionAccount[i];

            descList[i].color = new Color(1, 1, 1, 0);
            if (!FightData.Instance().ifSatisfyCondition[i])
            {
                starList[i].SetActive(false);
            }
        }
       
        evaluateUIPT.Play(true);

        TimerManager.Instance.AddRealTimer("FinishevaluateUIPT", 2.5f, FinishShowEvaluate);
        TimerManager.Instance.AddRealTimer("ResultViewWinIconSound", 2.5f, PlayWinIconSound);

        // Every grid child gets the handler, including buttons that CheckStronger hides next.
        // OnClickLoseButton tells them apart through UIButton.current.
        for (int i = 0; i < loseGrid.transform.childCount; i++)
        {
            EventDelegate.Add(loseGrid.GetChild(i).GetComponent<UIButton>().onClick, OnClickLoseButton);
        }
        // Shows only the buttons whose game function is open, then lays out the grid.
        CheckStronger();
    }

    //------------奖励掉落
    /// <summary>
    /// 刷新宝箱item
    /// </summary>
    private void RefreshPrizeGrid()
    {
        // Clones one icon per award entry. An empty list leaves the grid empty, and Reposition
        // runs once after all the clones.
        for (int i = 0; i < fightResult.awardList.Count; i++)
        {
            GameObject iconObj = UIHelper.CloneTemplate(m_PrizeTemplate);
            ItemIcon item = new ItemIcon(iconObj);
            item.RefreshIcon(fightResult.awardList[i]);
            item.Show();
        }
        m_PrizeGrid.Reposition();
    }

    private void PlayWinIconSound()
    {
        AudioManager.Instance.Play2DSound("Sound_140003");
    }

    /// <summary>
    /// Runs 2.5 s after the evaluation starts and branches again on win or loss.
    /// </summary>
    private void FinishShowEvaluate()
    {
        if (fightResult.star > 0)
        {
            // With no exp and no money, the prize block is hidden and the slider tween is skipped.
            // OnFinishExp then never runs, so the label stays at PreLv.
            if (fightResult.exp == 0 && fightResult.money == 0) {
                resultUIPT.gameObject.SetActive(false);
            }
            else {
                // Tweens the bar to Exp/MaxExp. The last argument is 0 when the current Exp is at
                // least the exp gained, else 1. For example, Exp 50 after gaining 120 passes 1.
                TweenSliderExtend.Begin(sdLv.gameObject, 1, (float)GamePlayer.Instance.Exp / GamePlayer.Instance.MaxExp, (GamePlayer.Instance.Exp >= fightResult.exp ? 0 : 1));
                // Hooks the TweenSliderExtend that Begin put on the slider, so the level label
                // updates when the bar finishes.
                EventDelegate.Add(sdLv.GetComponent<TweenSliderExtend>().onFinished, OnFinishExp);

                resultUIPT.Play(true);
            }

            // With exp, the hero rows show at 0.5 s and the box step is queued at 1.5 s. Without
            // exp, the box step is queued at once.
            if (fightResult.exp > 0)
            {
                TimerManager.Instance.AddRealTimer("PlayHeroExp", 0.5f, PlayHeroExp);
                TimerManager.Instance.AddRealTimer("FinishShowHeroExp", 1.5f, FinishShowHeroExp);
            }
            else
            {
                FinishShowHeroExp();
            }
        }
        else
        {
            // On a loss, the chain ends with the stronger buttons. Their tween's finish reveals
            // the close button.
            loseBottomUIPT.Play(true);
        }
        
    }

    /// <summary>
    /// Replaces the pre-battle level text with the current level once the bar has filled.
    /// </summary>
    private void OnFinishExp()
    {
        lblLv.text = GamePlayer.Instance.Lv.ToString();
    }

    /// <summary>
    /// Rows are activated first and then repositioned, so the grid lays out the rows that are now
    /// visible.
    /// </summary>
    private void PlayHeroExp()
    {
        for (int i = 0; i < heroExpList.Count; i++)
        {
            heroExpList[i]._cacheObj.SetActive(true);
        }
        heroExpGrid.Reposition();
        uiptHeroExp.Play(true);
    }

    /// <summary>
    /// Passes the first box's closed object as the guide event target, then makes every closed box
    /// clickable.
    /// </summary>
    private void FinishShowBox()
    {
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "OnClickFightResultBox", boxList[0].transform.Find("boxClose").gameObject);

        for (int i = 0; i < boxList.Count; i++)
        {
            GameObject boxObj = boxList[i];

            UIEventListener.Get(boxObj.transform.Find("boxClose").gameObject).onClick = OnClickBox;
        }
    }

    /// <summary>
    /// Ends the loss sequence: the close button shows, a click on the mask leaves the fight, and
    /// the detail button shows.
    /// </summary>
    private void FinishShowStronger()
    {
        btnClose.gameObject.SetActive(true);
        UIEventListener.Get(maskObj).onClick = OnClickBackToCity;
        btnDetail.gameObject.SetActive(true);
        isShowClose = true;
    }

    /// <summary>
    /// Tears down the screen before choosing how to leave the fight scene. The m_IsPveDefault flag
    /// is cleared so the default exit is used next time.
    /// </summary>
    private void OnClickBackToCity(GameObject go)
    {
        Destroy();
        if ( FightData.Instance().m_BattleResultData != null && FightData.Instance().m_BattleResultData.taskState == 2 )
        {
            // 现在是从主界面进入打关卡（点击关卡进入战斗），任务完成后直接返回主界面。
            GamePlayer.Instance.GetSceneManager().ExitFightSceneOnTaskFinished();
        }
        else if(GamePlayer.Instance.GetGuideManager().m_IsPveDefault)
        {
            // 如果是从扫荡界面出来直接进入主界面的
            GamePlayer.Instance.GetGuideManager().m_IsPveDefault = false;
            GamePlayer.Instance.GetSceneManager().ExitFightSceneOnTaskFinished();
        }
        else
        {
            // 从冒险面板点击任务按钮进入到的。
            GamePlayer.Instance.GetSceneManager().ExitFightScene();
        }  
    }

    /// <summary>
    /// Returns from either stats panel to the first panel. When isShowClose is false, the mask
    /// keeps pointing here until a later step reassigns it.
    /// </summary>
    private void OnClickBackToReturn( GameObject go)
    {
        firstPanel.SetActive(true);
        sMOBAPanel.SetActive(false);
        sRPGPanel.SetActive(false);

        if (isShowClose)
        {
            UIEventListener.Get(maskObj).onClick = OnClickBackToCity;
            btnClose.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Reacts only to the "ResultView" string in the first payload slot. It needs OnClickBox to
    /// have set clickBox first.
    /// </summary>
    private void OtherLogicEvent(EventPackage package)
    {
        if (package.EventType == LogicEventType.UI_AnimationCommonEvent)
        {
            string animEventString = (string)package.EventObject[0];
            if (animEventString == "ResultView")
            {
                 AudioManager.Instance.Play2DSound("Sound_130020");

                // Swaps the clicked box from closed to open and hides the hero exp rows.
                clickBox.transform.Find("boxClose").gameObject.SetActive(false);
                clickBox.transform.Find("boxOpen").gameObject.SetActive(true);

                heroExpGrid.gameObject.SetActive(false);

                UIHelper.DelayShowHeroImageInFight();

                //延迟进行
                m_PrizeListUIPT.Play(true);
                TimerManager.Instance.AddRealTimer("MobaPrizeGrid", 0.8f, FinishShowPrizeGrid);
                
                
            }
        }
    }

    /// <summary>
    /// Ends the win sequence: a click on the mask leaves the fight, and the detail button shows.
    /// </summary>
    private void FinishShowPrizeGrid()
    {

        UIEventListener.Get(maskObj).onClick = OnClickBackToCity;
        btnDetail.gameObject.SetActive(true);

        UIHelper.DelayShowHeroImageInFight();
    }

    /// <summary>
    /// Sets every box except the clicked one to fade its closed object from 1 to 0 over 1 s, then
    /// replays the box tween.
    /// </summary>
    private void LaterShowOtherPrize()
    {

        int num = 0;
        for (int i = 0; i < boxList.Count; i++)
        {
            if (boxList[i] != clickBox)
            {
                GameObject twObj = boxList[i].transform.Find("boxClose").gameObject;

		        TweenAlpha ta = twObj.GetComponent<TweenAlpha>();
		        ta.from = 1f;
		        ta.to = 0f;
		        ta.duration  = 1f;

                num++;
            }
        }

        // The finish handler is removed first, so replaying the tween does not send the guide
        // event again or rebind the box clicks.
        EventDelegate.Remove(boxUIPT.onFinished , FinishShowBox);
        boxUIPT.Play(true);

        btnClose.gameObject.SetActive(true);
        isShowClose = true;


    }

    /// <summary>
    /// Points the exp and coin labels at counts from 0 to the gained values, and hides a label when
    /// its value is 0.
    /// </summary>
    private void ShowExpAndCoin()
    {
        TweenLabel twExp = UIHelper.GetChild<TweenLabel>(m_cacheObj, "FirstPanel/evaluate/resultPrize/Grid/lblExpGet");
        if (fightResult.exp != 0)
        {
            // The exp label becomes TweenLabel.currentTL, but only when exp is nonzero.
            TweenLabel.currentTL = twExp;
            twExp.from = 0;
            twExp.to = fightResult.exp;  
        }
        else
        {
            twExp.gameObject.SetActive(false);
        }

        TweenLabel twCoin = UIHelper.GetChild<TweenLabel>(m_cacheObj, "FirstPanel/evaluate/resultPrize/Grid/lblMoneyGet");
        if (fightResult.money != 0)
        {
            twCoin = UIHelper.GetChild<TweenLabel>(m_cacheObj, "FirstPanel/evaluate/resultPrize/Grid/lblMoneyGet");
            twCoin.from = 0;
            twCoin.to = fightResult.money;
        }
        else
        {
            twCoin.gameObject.SetActive(false);
        }

        // Repositions after a hidden label, so the remaining label is laid out again.
        UIHelper.GetChild<UIGrid>(m_cacheObj, "FirstPanel/evaluate/resultPrize/Grid").Reposition();
        
    }

    /// <summary>
    /// go is the clicked "boxClose" child, and its parent is the whole box.
    /// </summary>
    private void OnClickBox(GameObject go)
    {
        clickBox = go.transform.parent.gameObject;
        m_ClickBoxObj = go;

        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent,"FinishClickResultBox");

        foreach (GameObject box in boxList)
        {
            // Turns off every closed box's collider so that only one box can be picked.
            box.transform.Find("boxClose").gameObject.collider.enabled = false;
        }

        // Adds a new TweenAlpha that fades the hero exp area from 1 to 0 over 1 s.
        TweenAlpha ta = heroExpGrid.transform.parent.gameObject.AddComponent < TweenAlpha>();
		ta.from = 1f;
		ta.to = 0f;
		ta.duration = 1f;

		// Moves the picked box from where it is to (0, -268, 0) over 0.7 s. Its Animation plays
		// when the move ends.
		TweenPosition tp = clickBox.GetComponent<TweenPosition>();
		tp.from = clickBox.transform.localPosition;
		tp.to = new Vector3(0, -268f, 0);
		tp.duration = 0.7f;
		EventDelegate.Add(tp.onFinished, OnFinishTwPosBox);
		tp.enabled = true;

		LaterShowOtherPrize();
    }

    private void OnFinishTwPosBox()
    {
        m_ClickBoxObj.GetComponent<Animation>().Play();
    }

    /// <summary>
    /// Switches the detail button to the stats panel that matches the result type, hiding the first
    /// panel and the stars' particles.
    /// </summary>
    private void OnClickButton()
    {
        string btnName = UIButton.current.name;
        if (btnName == "btnDetail")
        {
            if (fightType == FightResultType.MOBA)
            {
                sMOBAPanel.SetActive(true);
            }
            else
            {
                sRPGPanel.SetActive(true);
            }
            
            firstPanel.SetActive(false);

            for (int i = 0; i < starList.Count; i++)
            {
                UIHelper.GetChild(starList[i], "Particle System 1").SetActive(false);
            }

            btnClose.gameObject.SetActive(false);
            // While the stats panel shows, the close button is hidden and a mask click returns to
            // the first panel.
            UIEventListener.Get(maskObj).onClick = OnClickBackToReturn;
        }
    }

    /// <summary>
    /// StrongerView is stacked before the view that matches the clicked button, and then
    /// ResultView_Stronger is sent.
    /// </summary>
    private void OnClickLoseButton()
    {
        GUIManager.Instance.CacheStackView<StrongerView>();

        UIButton btn = UIButton.current;

        if (btn == btnBeauty)
        {
            GUIManager.Instance.CacheStackView<BeautyView>();
        }
        else if (btn == btnHeroLevel)
        {
            GUIManager.Instance.CacheStackView<HeroSpecInfoView>();
        }
        else if (btn == btnHeroUp)
        {
            GUIManager.Instance.CacheStackView<HeroSpecInfoView>();
        }
        else if (btn == btnSkill)
        {
            GUIManager.Instance.CacheStackView<HeroSpecInfoView>();
        }
        else if (btn == btnEquipStronger)
        {
            // Equipment and gem buttons both set the backpack index to 1 before stacking
            // BackpackView.
            GamePlayer.Instance.GetBackpackManager().m_nShowIndex = 1;
            GUIManager.Instance.CacheStackView<BackpackView>();
        }
        else if (btn == btnGem)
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
    /// Each button shows only when its function is open in FunctionManager. The grid is
    /// repositioned after the changes.
    /// </summary>
    private void CheckStronger()
    {
        btnBeauty.gameObject.SetActive(GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.Beauty) );
        btnEquipStronger.gameObject.SetActive(GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.EquipStrength));
        btnSkill.gameObject.SetActive(GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.InnateSkill));
        btnGem.gameObject.SetActive(GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.EquipInlay) );
        btnHeroLevel.gameObject.SetActive(GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.HeroLevelUp) );
        btnHeroUp.gameObject.SetActive(GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.HeroStarUp) );

        loseGrid.Reposition();
    }

    private void PlayStarAudio()
    {
        AudioManager.Instance.Play2DSound("Sound_140006");
    }

    /// <summary>
    /// Base teardown runs first. Then the box Animation stops if it is playing, the event listener
    /// is removed, and every timer registered for this object is dropped.
    /// </summary>
    public override void Destroy()
    {
        base.Destroy();
        if (m_ClickBoxObj != null && m_ClickBoxObj.GetComponent<Animation>() != null && m_ClickBoxObj.GetComponent<Animation>().isPlaying)
        {
            m_ClickBoxObj.GetComponent<Animation>().Stop();
        }
        LogicEventDispatcher.Instance.RemoveListener(LogicEventType.UI_AnimationCommonEvent, OtherLogicEvent);
        TimerManager.Instance.DestroyByTarget( this);
    }

    /// <summary>
    /// Comparator that puts transforms with an enabled collider first. For a enabled and b disabled
    /// it returns -1, and it returns 0 when both match.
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
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// Waits 0.5 s and then plays the box tween, whose finish wires the box clicks.
    /// </summary>
    private void FinishShowHeroExp()
    {
        TimerManager.Instance.AddRealTimer("OnShowBoxUIPT", 0.5f, OnShowBoxUIPT);
    }

    private void OnShowBoxUIPT()
    {
        boxUIPT.Play(true);
    }

    private void OnShowShare()
    {
        ShareManager.Instance.SettingHeroShare(GamePlayer.Instance.Cid, ShareType.ResultShare);
    }
}

/// <summary>
/// Fills the stats panel: survival time, kill totals per side, a result icon, and one row per unit
/// for each side.
/// </summary>
public class ResultMOBASecond
{
    private GameObject m_cacheObj;
    private UILabel lblTime;
    private UILabel lblMyKill;
    private UILabel lblEnemyKill;
    private GameObject template;
    private UIGrid myGrid;
    private UIGrid enemyGrid;

    private UISprite resultIcon;
    private UISprite resultBackIcon;

    private UIScrollView selfScroll;
    private UIScrollView enemyScroll;

    private netData.BattleResultData fightResult;

    /// <summary>
    /// Hides the panel at build time and keeps the same battle data reference as ResultMOBA.
    /// </summary>
    public ResultMOBASecond(GameObject gameObj)
    {
        m_cacheObj = gameObj;
        m_cacheObj.SetActive(false);

		fightResult = FightData.Instance().m_BattleResultData;

        template = UIHelper.GetChild(m_cacheObj, "template");
        lblTime = UIHelper.GetChild<UILabel>(m_cacheObj, "topArea/right/lblTime");
        lblMyKill = UIHelper.GetChild<UILabel>(m_cacheObj, "topArea/lblMySide");
        lblEnemyKill = UIHelper.GetChild<UILabel>(m_cacheObj, "topArea/lblEnemySide");
        myGrid = UIHelper.GetChild<UIGrid>(m_cacheObj, "selfScroll/selfGrid");
        enemyGrid = UIHelper.GetChild<UIGrid>(m_cacheObj, "enemyScroll/enemyGrid");

        selfScroll = UIHelper.GetChild<UIScrollView>(m_cacheObj, "selfScroll");
        enemyScroll = UIHelper.GetChild<UIScrollView>(m_cacheObj, "enemyScroll");
        resultIcon = UIHelper.GetChild<UISprite>(m_cacheObj, "topArea/resultIcon/Sprite");
        resultBackIcon = UIHelper.GetChild<UISprite>(m_cacheObj, "topArea/resultIcon");
    }

    /// <summary>
    /// Each side's kill total is the sum of the dictionary values. For example, values 3, 5 and 2
    /// display as "10".
    /// </summary>
    public void RefreshData()
    {
        lblTime.text = FightData.Instance().TimeSurvival.ToString();
        int num = 0;
        foreach (int i in FightData.Instance().ArmyKillNum.Values)
        {
            num+=i;
        }
        lblMyKill.text = num.ToString();

        num = 0;
        foreach (int i in FightData.Instance().MonsterKillNum.Values)
        {
            num += i;
        }
        lblEnemyKill.text = num.ToString();

        // Star values 1 to 3 give a win sprite on a white back. Any other value gives the failure
        // sprite on a black back.
        if (fightResult.star == 3)
        {
            resultIcon.spriteName = "icon_battle_result_wansheng";
            resultBackIcon.color = Color.white;
        }
        else if (fightResult.star == 2)
        {
            resultIcon.spriteName = "dasheng";
            resultBackIcon.color = Color.white;
        }
        else if (fightResult.star == 1)
        {
            resultIcon.spriteName = "xiansheng";
            resultBackIcon.color = Color.white;
        }
        else
        {
            resultIcon.spriteName = "icon_shibai";
            resultBackIcon.color = Color.black;
        }


        // My team fills before the enemy team. Each list then repositions and resets its scroll.
        SetMyTeamData();
        SetEnemyTeamData();
    }

    /// <summary>
    /// Makes one row per MiliBase key of ArmyKillNum. The row shows the unit's own counters, not
    /// the dictionary value.
    /// </summary>
    private void SetMyTeamData()
    {

        foreach (MiliBase myMili in FightData.Instance().ArmyKillNum.Keys)
        {
            Debuger.Log("my name : " + myMili.name);

            GameObject myTemplate = NGUITools.AddChild(myGrid.gameObject, template);
            UIHelper.GetChild<UILabel>(myTemplate, "lblKill").text = myMili.m_nKillNum.ToString();
            UIHelper.GetChild<UILabel>(myTemplate, "lblDead").text = myMili.m_nDeadNum.ToString();
            // Damage is cut to a long, then to a float, then made absolute; for example -1234.7
            // shows as 1234. Hurt is cut to an int.
            UIHelper.GetChild<UILabel>(myTemplate, "lblDamage").text = Mathf.Abs((float)(long)myMili.m_nTotalDamage).ToString();
            UIHelper.GetChild<UILabel>(myTemplate, "lblHurt").text = ((int)myMili.m_nTotalSuffer).ToString();
            UILabel lblName = UIHelper.GetChild<UILabel>(myTemplate, "lblName");

            // Binds the row to the own-side scroll view so that dragging a row scrolls that list.
            myTemplate.GetComponent<UIDragScrollView>().scrollView = selfScroll;

            // Heroes (type 1) get their color from quality and awakening. Other units use the
            // monster data, colored by the star table.
            if (myMili.m_heroType == 1)
            {
                HeroDesc hero = DataManager.Instance.HeroDesContainer.GetData(myMili.GetTempId());
                UIHelper.SetHeroHeadSprite(UIHelper.GetChild<UISprite>(myTemplate, "head"), hero.m_resCode);
                lblName.text = UIHelper.GetHeroPrefixName(myMili.GetName(), myMili.m_nStar);

                int colorId = UIHelper.GetColorByAwoke(hero.m_quality, myMili.m_nAwoke);
                UIHelper.GetChild<UISprite>(myTemplate, "headBack").spriteName = UIHelper.GetQualityIcon(colorId);
                lblName.color = UIHelper.GetQualityColor(colorId);
            }
            else
            {
                UIHelper.SetHeroHeadSprite(UIHelper.GetChild<UISprite>(myTemplate, "head"), DataManager.Instance.MonsterDescContainer.GetData(myMili.GetTempId()).m_resCode);
                lblName.text = DataManager.Instance.MonsterDescContainer.GetData(myMili.GetTempId()).m_name;
                UIHelper.GetChild<UISprite>(myTemplate, "headBack").spriteName = UIHelper.GetQualityIcon(DataManager.Instance.HeroStarDescContainer.GetHeroStarData(myMili.m_nStar).m_color);
                lblName.color = UIHelper.GetQualityColor(DataManager.Instance.HeroStarDescContainer.GetHeroStarData(myMili.m_nStar).m_color);
            }

            UIHelper.GetChild<UILabel>(myTemplate, "lblLv").text = "Lv." + myMili.m_nLevel.ToString();
            myTemplate.SetActive(true);
        }
        
        // Repositions the grid once all rows exist, then snaps the scroll view back to its start.
        myGrid.Reposition();
        selfScroll.ResetPosition();
    }

    /// <summary>
    /// Makes one row per MiliBase key of MonsterKillNum. The frame and name color always come from
    /// the star table, whatever the unit type.
    /// </summary>
    private void SetEnemyTeamData()
    {
        foreach (MiliBase enemyMili in FightData.Instance().MonsterKillNum.Keys)
        {
            Debuger.Log("evemy name : " + enemyMili.name);

            GameObject emenyTemplate = NGUITools.AddChild(enemyGrid.gameObject, template);


            if (enemyMili.m_heroType == 1)
            {
                UIHelper.SetHeroHeadSprite(UIHelper.GetChild<UISprite>(emenyTemplate, "head"), DataManager.Instance.HeroDesContainer.GetData(enemyMili.GetTempId()).m_resCode);
                UIHelper.GetChild<UILabel>(emenyTemplate, "lblName").text = UIHelper.GetHeroPrefixName(enemyMili.GetName(), enemyMili.m_nStar);
            }
            else
            {
                UIHelper.SetHeroHeadSprite(UIHelper.GetChild<UISprite>(emenyTemplate, "head"), DataManager.Instance.MonsterDescContainer.GetData(enemyMili.GetTempId()).m_resCode);
                UIHelper.GetChild<UILabel>(emenyTemplate, "lblName").text = DataManager.Instance.MonsterDescContainer.GetData(enemyMili.GetTempId()).m_name;
            }

            UIHelper.GetChild<UISprite>(emenyTemplate, "headBack").spriteName = UIHelper.GetQualityIcon(DataManager.Instance.HeroStarDescContainer.GetHeroStarData(enemyMili.m_nStar).m_color);
            // Enemy rows get a blue tint on "backSpr", which the own-side rows leave unchanged.
            UIHelper.GetChild<UISprite>(emenyTemplate, "backSpr").color = new Color(0, 0.137f, 1.0f);

            UIHelper.GetChild<UILabel>(emenyTemplate, "lblKill").text = enemyMili.m_nKillNum.ToString();
            UIHelper.GetChild<UILabel>(emenyTemplate, "lblDead").text = enemyMili.m_nDeadNum.ToString();
            UIHelper.GetChild<UILabel>(emenyTemplate, "lblDamage").text = Mathf.Abs((float)(long)enemyMili.m_nTotalDamage).ToString();
            UIHelper.GetChild<UILabel>(emenyTemplate, "lblHurt").text = ((int)enemyMili.m_nTotalSuffer).ToString();
            UIHelper.GetChild<UILabel>(emenyTemplate, "lblLv").text = "Lv." + enemyMili.m_nLevel.ToString();

            UIHelper.GetChild<UILabel>(emenyTemplate, "lblName").color = UIHelper.GetQualityColor(DataManager.Instance.HeroStarDescContainer.GetHeroStarData(enemyMili.m_nStar).m_color);

            emenyTemplate.SetActive(true);
            emenyTemplate.GetComponent<UIDragScrollView>().scrollView = enemyScroll;
        }

        enemyGrid.Reposition();
        enemyScroll.ResetPosition();
    }
}
