/*
 * Builds and runs the battle result screen under the "winObj/fbQN" node. The constructor finds the
 * widgets, fills the portrait, level and exp bar from the player's pre-battle values, and picks
 * the win or lose layout from the star count. It then starts real-time timers that reveal the
 * result in stages: a sound at 2.5s, exp and coin at 3s, the award grid or the "stronger" buttons
 * at 4s, and at 4.5s the detail button plus a mask click that leaves the fight scene. While the
 * player switches between the first panel and the detail panel, the mask's click handler is
 * swapped. Destroy also asks the timer manager to drop timers tied to this object.
 */
using System.Collections.Generic;
using UnityEngine;
using netData;

public class ResultFBQunNu : ResultBaseObj
{
    GameObject m_cacheObj;

    GameObject m_roleObj;
    UITexture roleTexture;

    UIPlayTween evaluateUIPT;
    UIPlayTween resultUIPT;

    UIButton btnClose;
    UILabel lblLv;
    UISlider sdLv;

    UIButton btnDetail;

    GameObject firstPanel;

    UISprite resultIcon;	//胜败结果标识
    UISprite resultIconBack;

    GameObject maskObj;

    UIPlayTween prizeGridUIPT;
    UIGrid awardGrid;
    GameObject awardTemplate;

    UIPlayTween loseBottomUIPT;
    UIGrid loseGrid;

    UIButton btnHeroUp;
    UIButton btnHeroLevel;
    UIButton btnEquipStronger;
    UIButton btnSkill;
    UIButton btnBeauty;
    UIButton btnGem;

    GameObject secondPanel;

    BattleResultData fightResult;
    FightResultType fightType;

    int exp;
    public ResultFBQunNu(GameObject uiObj)
	{
        // The result is read once here. OnClickBackToCity reads FightData again instead of using
        // this field.
        fightResult = FightData.Instance().m_BattleResultData;

        m_cacheObj = UIHelper.GetChild(uiObj, "winObj/fbQN");
        evaluateUIPT = UIHelper.GetChild<UIPlayTween>(m_cacheObj, "FirstPanel/evaluate");
        resultUIPT = UIHelper.GetChild<UIPlayTween>(m_cacheObj, "FirstPanel/evaluate/resultPrize");
        maskObj = UIHelper.GetChild(uiObj, "maskBack");

        m_cacheObj.SetActive(true);

        m_roleObj = UIHelper.GetChild(m_cacheObj, "FirstPanel/roleObj");
        roleTexture = m_roleObj.GetComponent<UITexture>();

        btnClose = UIHelper.GetChild<UIButton>(uiObj, "btnClose");
        btnDetail = UIHelper.GetChild<UIButton>(m_cacheObj, "FirstPanel/btnDetail");

        firstPanel = UIHelper.GetChild(m_cacheObj, "FirstPanel");
        prizeGridUIPT = UIHelper.GetChild<UIPlayTween>(firstPanel, "prizeGrid");

        secondPanel = UIHelper.GetChild(m_cacheObj, "SecondPanel");

        resultIcon = UIHelper.GetChild<UISprite>(firstPanel, "evaluate/resultIcon");
        resultIconBack = UIHelper.GetChild<UISprite>(firstPanel, "evaluate/resultIcon/resultIconBack");


        awardGrid = UIHelper.GetChild<UIGrid>(firstPanel, "prizeGrid");
        awardTemplate = UIHelper.GetChild(m_cacheObj, "template");

        EventDelegate.Add(btnDetail.onClick, OnClickButton);

        loseBottomUIPT = UIHelper.GetChild<UIPlayTween>(m_cacheObj, "FirstPanel/stronger");
        loseGrid = UIHelper.GetChild<UIGrid>(m_cacheObj, "FirstPanel/stronger");

        // This only caches the lose-panel button references. Their visibility is set separately by
        // CheckStronger.
        SetStrongerBtn();

        firstPanel.SetActive(true);
        
        ResultMOBASecond secondPanelView = new ResultMOBASecond(secondPanel);
        secondPanelView.RefreshData();

        lblLv = UIHelper.GetChild<UILabel>(m_roleObj, "lvObj/Lv");
        lblLv.text = GamePlayer.Instance.PreLv.ToString();
        sdLv = UIHelper.GetChild<UISlider>(m_roleObj, "lvObj/Slider");

        // Fraction of the bar filled at the pre-battle level. For example, PreExp 300 against a
        // max of 1200 gives 0.25.
        sdLv.value = GamePlayer.Instance.PreExp / (float)DataManager.Instance.ExpDescContainer.GetMaxExp(GamePlayer.Instance.PreLv);
       
        PlayerDesc playDesc = DataManager.Instance.PlayerDescContainer.GetData(
            GamePlayer.Instance.PlayerId);
        roleTexture.mainTexture = ResourcesManager.Instance.LoadTexture(playDesc.m_face, "UI/PlayerCard");

        btnClose.gameObject.SetActive(true);


        // Any star count above zero counts as a win. Zero or below shows the lose layout.
        if(fightResult.star >0)
        {
            RefreshWinData();
        }
        else
        {
            RefreshLoseData();
        }

        evaluateUIPT.Play(true);

        // The delays set the reveal order. Evaluate (3s) must come before the exp/coin tween,
        // which comes before the prize or stronger animation (4s), which comes before the close
        // controls (4.5s).
        TimerManager.Instance.AddRealTimer("ResultViewWinIconSound", 2.5f, PlayWinIconSound);

        TimerManager.Instance.AddRealTimer("FinishShowEvaluate,", 3.0f, FinishShowEvaluate);
        TimerManager.Instance.AddRealTimer("FinishShowExpAndCoin,", 4.0f, FinishShowExpAndCoin);
        TimerManager.Instance.AddRealTimer("FinishShowAward,", 4.5f, FinishShowAward);
	}

    void SetStrongerBtn()
    {
        btnHeroUp = UIHelper.GetChild<UIButton>(firstPanel, "stronger/btnHeroUp");
        btnHeroLevel = UIHelper.GetChild<UIButton>(firstPanel, "stronger/btnHeroLevel");
        btnEquipStronger = UIHelper.GetChild<UIButton>(firstPanel, "stronger/btnEquipStronger");
        btnSkill = UIHelper.GetChild<UIButton>(firstPanel, "stronger/btnSkill");
        btnBeauty = UIHelper.GetChild<UIButton>(firstPanel, "stronger/btnBeauty");
        btnGem = UIHelper.GetChild<UIButton>(firstPanel, "stronger/btnGem");
    }
 

    void RefreshWinData()
    {
        resultIcon.spriteName = "icon_battle_result_wansheng";
        resultIconBack.color = Color.white;
        resultIconBack.alpha = 0.05f;

        // The award icons are only built when the server sent at least one award.
        if (fightResult.awardList.Count > 0)
        {
            SetAwardData();
        }
    }

    void RefreshLoseData()
    {
        resultIcon.spriteName = "icon_shibai";
        resultIconBack.color = Color.black;
        resultIconBack.alpha = 0.05f;
        // Every child of the stronger grid is wired to the shared lose handler. Each child must
        // carry a UIButton, or GetComponent returns null and the Add call fails.
        for (int i = 0; i < loseGrid.transform.childCount; i++)
        {
            EventDelegate.Add(loseGrid.GetChild(i).GetComponent<UIButton>().onClick, OnClickLoseButton);
        }
    }

    void SetAwardData()
    {
        // Duplicate entries are merged first, so one icon is created per merged entry.
        List<AwardData> awardList = UIHelper.GetMergeAwardList(fightResult.awardList);

        for (int i = 0; i < awardList.Count; i++)
        {
            GameObject go = NGUITools.AddChild(awardGrid.gameObject, awardTemplate);
            ItemIcon iconItem = new ItemIcon(go);
            iconItem.RefreshIcon(awardList[i].type, awardList[i].tempID, awardList[i].num);
            iconItem.Show();
        }

        // Reposition runs after all children are added, so the grid lays out the full set at once.
        awardGrid.Reposition();

        UIHelper.DelayShowHeroImageInFight();
    }
    

    void PlayWinIconSound()
    {
        AudioManager.Instance.Play2DSound("Sound_140003");
    }

    void FinishShowEvaluate()
    {
        ShowExpAndCoin();
    }

    void OnClickButton()
    {
        // The handler checks UIButton.current, so it only reacts to the detail button.
        if (UIButton.current == btnDetail)
        {
            secondPanel.SetActive(true);
            firstPanel.SetActive(false);
            btnClose.gameObject.SetActive(false);

            // While the detail panel is open, a mask click returns to the first panel instead of
            // leaving the scene.
            UIEventListener.Get(maskObj).onClick = OnClickBackToReturn;

        }
    }

    void OnClickBackToReturn(GameObject go)
    {
        firstPanel.SetActive(true);
        secondPanel.SetActive(false);

        // The leave-on-mask handler and the close button come back only if FinishShowAward has
        // already run. Otherwise the mask keeps returning to the first panel.
        if (isShowClose == true)
        {

            UIEventListener.Get(maskObj).onClick = OnClickBackToCity;

            btnClose.gameObject.SetActive(true);
        }
    }

    void ShowExpAndCoin()
    {
        TweenLabel lblExp = UIHelper.GetChild<TweenLabel>(m_cacheObj, "FirstPanel/evaluate/resultPrize/Grid/lblExpGet");
        TweenLabel lblCoin = UIHelper.GetChild<TweenLabel>(m_cacheObj, "FirstPanel/evaluate/resultPrize/Grid/lblMoneyGet");

        // A zero amount hides its label instead of tweening from 0 to 0.
        if (fightResult.exp != 0)
        {
            // Only the exp label is registered as TweenLabel.currentTL. The coin label just gets
            // its range.
            TweenLabel.currentTL = lblExp;
            lblExp.from = 0;
            lblExp.to = fightResult.exp;
        }
        else
        {
            lblExp.gameObject.SetActive(false);
        }

        if (fightResult.money!= 0)
        {
            lblCoin.from = 0;
            lblCoin.to = fightResult.money;

        }
        else
        {
            lblCoin.gameObject.SetActive(false);
        }

        // The grid is repositioned after any label is hidden, so the remaining one closes the gap.
        UIHelper.GetChild<UIGrid>(m_cacheObj, "FirstPanel/evaluate/resultPrize/Grid").Reposition();

        if (fightResult.exp == 0 && fightResult.money == 0)
        {
            // With no exp and no money, the prize block is moved down 50 units if award icons
            // exist. If there are no awards, the code skips directly to the bottom animation.
            if(awardGrid.transform.childCount >0)
            {
                //如果没有exp和金钱掉落则直接上下移动半个资源icon的高度
                resultUIPT.transform.localPosition = new Vector3(0, -50, 0);
                resultUIPT.Play(true);
            }
            else
            {
                FinishShowExpAndCoin();
            }
           

        }
        else
        {
            // The bar is tweened over 1 second to the current Exp/MaxExp. The last argument is 0
            // when Exp minus the gained exp is not negative, otherwise 1. For example, Exp 200
            // with 500 gained gives -300, so it passes 1.
            TweenSliderExtend.Begin(sdLv.gameObject, 1, (GamePlayer.Instance.Exp) / (float)GamePlayer.Instance.MaxExp,
                GamePlayer.Instance.Exp - fightResult.exp >= 0 ? 0 : 1);

            // When the tween ends, the level label jumps from the pre-battle level to the current
            // one.
            EventDelegate.Add(sdLv.GetComponent<TweenSliderExtend>().onFinished, OnFinishExp);

            resultUIPT.Play(true);
        }
    }

    void OnFinishExp()
    {
        lblLv.text = GamePlayer.Instance.Lv.ToString();
    }

    /// <summary>
    /// Set by FinishShowAward. It decides whether returning from the detail panel restores the
    /// close controls.
    /// </summary>
    bool isShowClose = false;

    void FinishShowAward()
    {
        isShowClose = true;
        btnDetail.gameObject.SetActive(true);
        UIEventListener.Get(maskObj).onClick = OnClickBackToCity;
    }

    void FinishShowExpAndCoin()
    {
        // Uses the same star rule as the constructor: wins play the prize grid, losses play the
        // stronger buttons.
        if (fightResult.star > 0)
        {
            prizeGridUIPT.Play(true);
        }
        else
        {
            loseBottomUIPT.Play(true);
        }
    }

    void OnClickBackToCity(GameObject go)
    {
        // The view is torn down before the scene exit. A taskState of 2 takes the task-finished
        // exit path.
        Destroy();

        if (FightData.Instance().m_BattleResultData != null && FightData.Instance().m_BattleResultData.taskState == 2)
        {
            GamePlayer.Instance.GetSceneManager().ExitFightSceneOnTaskFinished();
        }
        else
        {
            GamePlayer.Instance.GetSceneManager().ExitFightScene();
        }
    }

    void OnClickLoseButton()
    {
        // StrongerView is always pushed first, and the chosen destination is pushed after it.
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
            // The backpack's show index is set to 1 before BackpackView is cached. The equip and
            // gem buttons share this path.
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
            // Any button not matched above falls through to HeroTeamView.
            GUIManager.Instance.CacheStackView<HeroTeamView>();
        }

        // The event is sent after the views are cached, whichever button was pressed.
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.ResultView_Stronger);
    }

    /// <summary>
    /// Each stronger button is shown only when its function is open. The grid is then repositioned
    /// to lay out the visible buttons.
    /// </summary>
    void CheckStronger()
    {
        btnBeauty.gameObject.SetActive(GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.Beauty));
        btnEquipStronger.gameObject.SetActive(GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.EquipStrength));
        btnSkill.gameObject.SetActive(GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.InnateSkill));
        btnGem.gameObject.SetActive(GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.EquipInlay));
        btnHeroLevel.gameObject.SetActive(GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.HeroLevelUp));
        btnHeroUp.gameObject.SetActive(GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.HeroStarUp));
        loseGrid.Reposition();
    }

    public override void Destroy()
    {
        base.Destroy();

        // The base cleanup runs first, then the timers are removed so no staged callback fires on
        // the destroyed view.
        TimerManager.Instance.DestroyByTarget(this);
    }

    /// <summary>
    /// Comparer that puts transforms with an enabled collider first. For example, (enabled,
    /// disabled) gives -1, (disabled, enabled) gives 1, and equal states give 0.
    /// </summary>
    public int Sort(Transform a, Transform b)
    {
        if (a.collider.enabled && !b.collider.enabled)
        {
            return -1;
        }
        if (!a.collider.enabled && b.collider.enabled)
        {
            return 1;
        }
        return 0;
    }
}
