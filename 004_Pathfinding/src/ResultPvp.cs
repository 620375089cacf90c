/*
 * Shows the two-page result screen after a battle. The constructor looks up the widgets, fills the
 * survival, award, portrait and detail-page data, and branches on fightResult.star into a win or
 * defeat layout. It then starts the reveal on real-time timers. The win path ends in
 * FinishShowAward and the defeat path in FinishShowStronger. Both set isShowClose and send mask
 * clicks to BackToCity. The detail button swaps to the ResultPvpSecond page until a mask click
 * returns.
 */
using System.Collections.Generic;
using UnityEngine;
using netData;

public class ResultPvp:ResultBaseObj {
	
	private GameObject m_cacheObj;
	
	private GameObject m_roleObj;
	private UITexture roleTexture;
	
	private UIButton btnClose;
	
	private UILabel lblTime;
	
	private UISprite resultIcon;
	private UISprite resultIconBack;
	
	private UILabel lblLv;
	private UILabel lblServive;
	
	private UISlider sdLv;
	
	private BattleResultData fightResult;
	
	private UIButton btnDetail;
	
	private GameObject maskObj;
	
	private UIPlayTween evaluateUIPT;
	private UIPlayTween resultUIPT;
	
	/// <summary>
	/// Seconds before the automatic exit. Starting from 7, the label first shows 3 on the fourth
	/// one-second tick, and BackToCity runs on the seventh.
	/// </summary>
	private int timeLeft = 7;
	
	private GameObject firstPanel;
	
	private UIGrid awardGrid;
	private GameObject awardTemplate;
	
	private UIPlayTween prizeGridUIPT;
	private UILabel lblTimeLeft;
	
	private UIPlayTween loseBottomUIPT;
	private UIGrid loseGrid;
	
	private UIButton btnHeroUp;
	private UIButton btnHeroLevel;
	private UIButton btnEquipStronger;
	private UIButton btnSkill;
	private UIButton btnBeauty;
	private UIButton btnGem;
	
	private GameObject secondPanel;

	private int exp = 0;
	
	/// <summary>
	/// Set when either reveal path finishes. OnClickBackToReturn restores the close button and the
	/// exit-on-mask handler only when this is true.
	/// </summary>
	private bool isShowClose = false;
	
	ResultPvpSecond pvpSecond;

	/// <summary>
	/// True when the battle result carries at least one award. ShowPrizeTween reads it to decide
	/// whether the prize grid animates.
	/// </summary>
	private bool isAward = false;
	public ResultPvp(GameObject uiObj)
	{
		m_cacheObj = UIHelper.GetChild(uiObj, "winObj/pvp");
		
		m_cacheObj.SetActive(true);
		
		firstPanel = UIHelper.GetChild(m_cacheObj, "FirstPanel");
		
		lblTimeLeft = UIHelper.GetChild<UILabel>(m_cacheObj, "FirstPanel/lblTimeLeft");
		
		fightResult = FightData.Instance().m_BattleResultData;
		
		btnClose = UIHelper.GetChild<UIButton>(uiObj, "btnClose");
		
		lblTime = UIHelper.GetChild<UILabel>(firstPanel, "evaluate/lblMyTime");
		
		resultIcon = UIHelper.GetChild<UISprite>(firstPanel, "evaluate/result/Sprite");
		resultIconBack = 	UIHelper.GetChild<UISprite>(firstPanel, "evaluate/result");
		
		m_roleObj = UIHelper.GetChild(firstPanel, "roleObj");
		roleTexture = m_roleObj.GetComponent<UITexture>();
		m_roleObj.SetActive(true);
		
		evaluateUIPT = UIHelper.GetChild<UIPlayTween>(firstPanel, "evaluate");
		resultUIPT = UIHelper.GetChild<UIPlayTween>(firstPanel, "evaluate/resultPrize");
		
		loseBottomUIPT = UIHelper.GetChild<UIPlayTween>(firstPanel, "stronger");
		loseGrid = UIHelper.GetChild<UIGrid>(firstPanel, "stronger");
		// The end of the strengthen-grid tween is what closes the defeat sequence, through
		// FinishShowStronger.
		EventDelegate.Add(loseBottomUIPT.onFinished, FinishShowStronger);

		awardGrid = UIHelper.GetChild<UIGrid>(firstPanel, "prizeGrid");

		awardTemplate = UIHelper.GetChild(firstPanel, "template");
		prizeGridUIPT = UIHelper.GetChild<UIPlayTween>(firstPanel, "prizeGrid");

		secondPanel = UIHelper.GetChild(m_cacheObj, "SecondPanel");
		lblServive = UIHelper.GetChild<UILabel>(firstPanel, "evaluate/lblServive");

		maskObj = UIHelper.GetChild(uiObj, "maskBack");

		btnHeroUp = UIHelper.GetChild<UIButton>(loseGrid.gameObject, "btnHeroUp");
		btnSkill = UIHelper.GetChild<UIButton>(loseGrid.gameObject, "btnSkill");
		btnHeroLevel = UIHelper.GetChild<UIButton>(loseGrid.gameObject, "btnHeroLevel");
		btnBeauty = UIHelper.GetChild<UIButton>(loseGrid.gameObject, "btnBeauty");
		btnGem = UIHelper.GetChild<UIButton>(loseGrid.gameObject, "btnGem");
		btnEquipStronger = UIHelper.GetChild<UIButton>(loseGrid.gameObject, "btnEquipStronger");
		
		btnDetail = UIHelper.GetChild<UIButton>(firstPanel, "btnDetail");
		EventDelegate.Add(btnDetail.onClick, OnClickButton);
		
		firstPanel.SetActive(true);
		
		// The level label starts at the pre-battle level, and OnFinishExp replaces it once the exp
		// bar tween ends.
		lblLv = UIHelper.GetChild<UILabel>(m_roleObj, "lvObj/Lv");
		lblLv.text = GamePlayer.Instance.PreLv.ToString();
		
		sdLv = UIHelper.GetChild<UISlider>(m_roleObj, "lvObj/Slider");
		// The float cast avoids integer division. PreExp 300 over a max of 1200 for PreLv gives
		// 0.25 instead of 0.
		sdLv.value = (float)GamePlayer.Instance.PreExp/DataManager.Instance.ExpDescContainer.GetMaxExp(GamePlayer.Instance.PreLv);
		
		// The detail page is filled up front, so OnClickButton and OnClickBackToReturn only switch
		// which panel is active.
		pvpSecond = new ResultPvpSecond(secondPanel);
		pvpSecond.RefreshData();
		
		PlayerDesc desc = DataManager.Instance.PlayerDescContainer.GetData(GamePlayer.Instance.PlayerId);
		
		roleTexture.mainTexture = ResourcesManager.Instance.LoadTexture(desc.m_face, "UI/PlayerCard");
		
		//主角评分
		SetEvulateData();
	
		SetAwardData();

		// A star count above zero takes the win layout. Zero or less takes the defeat layout with
		// the strengthen buttons.
		if(fightResult.star > 0)
		{
			RefreshWinData();
		}
		else
		{
			RefreshLoseData();
		}

		evaluateUIPT.Play(true);

		// The staged reveal counts from here. Evaluation values and the exp bar come at 2s and the
		// exp/money row at 3s. The branch methods add the sound at 1s and the final step at 4s.
		TimerManager.Instance.AddRealTimer("FinishShowEvaluate", 2f, FinishShowEvaluate);
		TimerManager.Instance.AddRealTimer("ShowExpCoinTween", 3f, ShowExpCoinTween);
		// The countdown repeats every second, but only for BATTLE_CHI_BI results while the Chi Bi
		// manager reports IsAuto.
		if(fightResult.battleType == (ushort)BATTLETYPE.BATTLE_CHI_BI && GamePlayer.Instance.GetChiBiManager().IsAuto)
		{
			TimerManager.Instance.AddRealTimerRepeat("CountTimeToLeft", 1f, CountTimeToLeft);
		}
	}

	private void CountTimeToLeft()
	{
		// The decrement comes first. The label is written only for 3, 2 and 1, and reaching 0
		// leaves the battle.
		timeLeft--;
		if(timeLeft > 0)
		{
			if(timeLeft <= 3)
			{
				lblTimeLeft.text = UIHelper.GetReplaceText("CountTimeLeft", new object[]{timeLeft});
			}
		}
		else
		{
			BackToCity();
		}
	}

	private void SetEvulateData()
	{
		// This counts army entries that lost any units, not the units lost. With 5 armies, 2 of
		// which lost at least one unit, the label reads 3/5.
		int myDeadCount = 0;
		foreach(KeyValuePair<MiliBase, int> p in FightData.Instance().ArmyDeadNum)
		{
			if(p.Value > 0 && p.Key.IsArmyType())
			{
				myDeadCount++;
			}
		}
		
		int mySumArmy = FightData.Instance().kFightMain.GetSelfArmiesCount();
		lblServive.text = (mySumArmy - myDeadCount) + "/" + mySumArmy;

		lblTime.text = FightData.Instance().TimeSurvival.ToString();
		
		int damageTotal = 0;
		foreach(MiliBase mili in FightData.Instance().ArmyKillNum.Keys)
		{
			damageTotal += (int)mili.m_nTotalDamage;
		}
		
		damageTotal = 0;
		foreach(MiliBase mili in FightData.Instance().MonsterKillNum.Keys)
		{
			damageTotal += (int)mili.m_nTotalDamage;
		}
	}
	
	private void RefreshWinData()
	{
		// A win tints the faint backing white and a defeat tints it black, both at 0.05 alpha.
		// Star values above 3 leave the icon sprite unchanged.
		resultIconBack.color = Color.white;
		resultIconBack.alpha = 0.05f;
		
		if(fightResult.star == 3)
		{
			resultIcon.spriteName = "icon_battle_result_wansheng";
		}
		else if(fightResult.star == 2)
		{
			resultIcon.spriteName = "dasheng";
		}
		else if(fightResult.star == 1)
		{
			resultIcon.spriteName = "xiansheng";
		}
		
		TimerManager.Instance.AddRealTimer("ResultViewWinIconSound", 1.0f, PlayWinIconSound);

		// On a win the award grid is centered at (0,-164). The defeat branch instead left-aligns
		// it at (-26,-70).
		awardGrid.transform.localPosition = new Vector3(0, -164, 0);
		awardGrid.pivot = UIWidget.Pivot.Center;

		TimerManager.Instance.AddRealTimer("ResultShowPrze", 4f, ShowPrizeTween);

		// FinishShowResultIcon has no effect on a win, so on this branch the 4s ShowPrizeTween is
		// what ends the sequence.
		TimerManager.Instance.AddRealTimer("ResultShowLoseGrid", 4.0f, FinishShowResultIcon);
	}
	
	private void RefreshLoseData()
	{
		resultIcon.spriteName = "icon_shibai";
		resultIconBack.color = Color.black;
		resultIconBack.alpha = 0.05f;


		TimerManager.Instance.AddRealTimer("ResultViewWinIconSound", 1.0f, PlayWinIconSound);

		// Every child of the lose grid must carry a UIButton for this subscription. CheckStronger
		// then hides the buttons whose function is not open.
		for(int i=0;i<loseGrid.transform.childCount;i++)
		{
			EventDelegate.Add(loseGrid.GetChild(i).GetComponent<UIButton>().onClick, OnClickLoseButton);
		}
		CheckStronger();
		

		awardGrid.transform.localPosition = new Vector3(-26, -70, 0);
		awardGrid.pivot = UIWidget.Pivot.Left;


		// No prize timer is scheduled on defeat. Awards are still laid out, but the sequence ends
		// when the strengthen tween finishes.
		TimerManager.Instance.AddRealTimer("ResultShowLoseGrid", 4.0f, FinishShowResultIcon);
	}


	void ShowExpCoinTween()
	{
		// The row is hidden only when both exp and money are zero, but the tween is played either
		// way.
		if(fightResult.exp == 0 && fightResult.money == 0)
		{
			resultUIPT.gameObject.SetActive(false);
		}
		else
		{
			resultUIPT.gameObject.SetActive(true);
		}

		resultUIPT.Play(true);
	}

	private void ShowExpAndCoin()
	{
		TweenLabel label = UIHelper.GetChild<TweenLabel>(m_cacheObj, "FirstPanel/evaluate/resultPrize/Grid/lblExpGet");
		// A zero amount hides its label, and the final Reposition lays the grid out again over the
		// labels that remain.
		if(fightResult.exp != 0)
		{
			TweenLabel.currentTL = label;
			label.from = 0;
			label.to = fightResult.exp;
		}
		else
		{
			label.gameObject.SetActive(false);
		}
		
		label = UIHelper.GetChild<TweenLabel>(m_cacheObj, "FirstPanel/evaluate/resultPrize/Grid/lblMoneyGet");
		if(fightResult.money != 0)
		{
			label.from = 0;
			label.to = (int)fightResult.money;
		}
		else
		{
			label.gameObject.SetActive(false);
		}

		UIGrid expCoinGrid = UIHelper.GetChild<UIGrid>(m_cacheObj, "FirstPanel/evaluate/resultPrize/Grid");
		expCoinGrid.Reposition();
	}

	private void FinishShowEvaluate()
	{
		ShowExpAndCoin();
		
		// The fourth argument is 1 when the current Exp is smaller than the amount just gained,
		// and 0 otherwise. For example, Exp 200 after gaining 500 gives 1, because the gain did
		// not all land in the current level.
		if(fightResult.exp != 0)
		{
			TweenSliderExtend.Begin(sdLv.gameObject, 1f, (float)GamePlayer.Instance.Exp/GamePlayer.Instance.MaxExp, GamePlayer.Instance.Exp - fightResult.exp >=0 ? 0 : 1);
			EventDelegate.Add(sdLv.GetComponent<TweenSliderExtend>().onFinished, OnFinishExp);
		}
	}
	
	private void OnFinishExp()
	{
		lblLv.text = GamePlayer.Instance.Lv.ToString();
	}

	private void ShowPrizeTween()
	{
		// With awards, the grid tween plays and FinishShowAward follows 1.3s later. Without any,
		// the sequence ends at once.
		if(isAward)
		{
			prizeGridUIPT.Play(true);
			TimerManager.Instance.AddRealTimer("FinishShowAward", 1.3f, FinishShowAward);
		}
		else
		{
			FinishShowAward();
		}
	}

	private void FinishShowResultIcon()
	{
		// Only a defeat plays the strengthen grid. On a win this timer callback does nothing.
		if(fightResult.star <= 0)
		{
			loseBottomUIPT.Play(true);
		}
	}

	private void RefreshData()
	{
		if(fightResult.battleType == (ushort)BATTLETYPE.BATTLE_PVP)
		{
			GamePlayer.Instance.GetPvpManager().selfPvpData.rank -= fightResult.pvpRankChange;
		}

		TweenLabel label = lblTime.GetComponent<TweenLabel>();
		TweenLabel.currentTL = label;
		label.from = 0;
		label.to = FightData.Instance().TimeSurvival;
	}

	private void PlayWinIconSound()
	{
		AudioManager.Instance.Play2DSound("Sound_140003");
		btnClose.gameObject.SetActive(true);
		// Besides the sound, this shows the close button and enables the collider on maskBack, two
		// parents above the panel, from 1s on. The mask's click handler is assigned only later,
		// when a sequence ends or the detail page opens.
		m_cacheObj.transform.parent.parent.transform.Find("maskBack").gameObject.collider.enabled = true;
    }

	private void FinishShowStronger()
	{
		btnClose.gameObject.SetActive(true);
		UIEventListener.Get(maskObj).onClick = OnClickBackToCity;
		btnDetail.gameObject.SetActive(true);
		isShowClose = true;
	}

	private void SetAwardData()
	{
		// isAward reflects the raw list, before any merging.
		if(fightResult.awardList.Count > 0)
		{
			isAward = true;
		}

		// GetMergeAwardList receives this copy rather than fightResult.awardList itself.
		List<AwardData> sortAwardList = new List<AwardData>();
		for(int i=0;i<fightResult.awardList.Count;i++)
		{
			sortAwardList.Add(fightResult.awardList[i]);
		}

		List<AwardData> resultList = UIHelper.GetMergeAwardList(sortAwardList);

		for(int i=0;i<resultList.Count;i++)
		{
			SetPrize(resultList[i]);
		}

		awardGrid.Reposition();

		UIHelper.DelayShowHeroImageInFight ();
	}
	
	private void SetPrize(AwardData data)
	{
		// Each merged award gets a fresh clone of the template under the grid, which ItemIcon then
		// fills.
		GameObject awardObj = NGUITools.AddChild(awardGrid.gameObject, awardTemplate);

		ItemIcon icon = new ItemIcon(awardObj);

		icon.RefreshIcon(data.type, data.tempID, data.num);

		icon.Show();
	}

	private void OnClickBackToCity(GameObject go)
	{
		BackToCity();
	}

	private void BackToCity()
	{
		// The view is torn down, timers included, before the scene exit. A null result or a
		// taskState other than 2 takes the plain ExitFightScene.
		Destroy();
		
		if(FightData.Instance().m_BattleResultData != null && FightData.Instance().m_BattleResultData.taskState == 2)
		{
			GamePlayer.Instance.GetSceneManager().ExitFightSceneOnTaskFinished();
		}
		else
		{
			GamePlayer.Instance.GetSceneManager().ExitFightScene();
		}
	}
	
	private void FinishShowAward()
	{
		isShowClose = true;
		btnClose.gameObject.SetActive(true);
		m_cacheObj.transform.parent.parent.transform.Find("maskBack").gameObject.collider.enabled = true;
		UIEventListener.Get(maskObj).onClick = OnClickBackToCity;
		btnDetail.gameObject.SetActive(true);
	}

	private void OnClickBackToReturn(GameObject go)
	{
		firstPanel.SetActive(true);
		secondPanel.SetActive(false);
		// Before the sequence ends, the close button stays hidden here. The mask keeps calling
		// this method until FinishShowAward or FinishShowStronger reassigns it.
		if(this.isShowClose)
		{
			UIEventListener.Get(maskObj).onClick = OnClickBackToCity;
			btnClose.gameObject.SetActive(true);
		}
	}
	
	private void OnClickButton()
	{
		string name = UIButton.current.name;
		
		// Only btnDetail is handled. While the detail page is up, the close button is hidden and a
		// mask click returns to the first page.
		if(name == "btnDetail")
		{
			secondPanel.SetActive(true);
			
			firstPanel.SetActive(false);
			
			btnClose.gameObject.SetActive(false);
			
			UIEventListener.Get(maskObj).onClick = OnClickBackToReturn;
		}
	}

	private void OnClickLoseButton()
	{
		// StrongerView is cached before the target view for every button. Hero level, star-up and
		// skill share HeroSpecInfoView. Equipment and gem both set the backpack's m_nShowIndex to
		// 1 before BackpackView. Any other child of the lose grid falls through to HeroTeamView.
		GUIManager.Instance.CacheStackView<StrongerView>();
		
		UIButton btn = UIButton.current;
		
		if(btn == btnBeauty)
		{
			GUIManager.Instance.CacheStackView<BeautyView>();
		}
		else if(btn == btnHeroLevel)
		{
			GUIManager.Instance.CacheStackView<HeroSpecInfoView>();
		}
		else if(btn == btnHeroUp)
		{
			GUIManager.Instance.CacheStackView<HeroSpecInfoView>();
		}
		else if(btn == btnSkill)
		{
			GUIManager.Instance.CacheStackView<HeroSpecInfoView>();
		}
		else if(btn == btnEquipStronger)
		{
			GamePlayer.Instance.GetBackpackManager().m_nShowIndex = 1;
			GUIManager.Instance.CacheStackView<BackpackView>();
		}
		else if(btn == btnGem)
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

	private void CheckStronger()
	{
		// Each button is shown only when its function is open, and Reposition then lays the grid
		// out over the new visibility.
		btnBeauty.gameObject.SetActive(GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.Beauty));
		btnEquipStronger.gameObject.SetActive(GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.EquipStrength));
		btnSkill.gameObject.SetActive(GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.InnateSkill));
		btnGem.gameObject.SetActive(GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.EquipInlay));
		btnHeroLevel.gameObject.SetActive(GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.HeroLevelUp));
		btnHeroUp.gameObject.SetActive(GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.HeroStarUp));

		loseGrid.Reposition();
	}


	/// <summary>
	/// Orders transforms with an enabled collider ahead of those without. If a is enabled and b is
	/// not, the result is -1, the reverse gives 1, and equal states give 0.
	/// </summary>
	public int Sort(Transform a, Transform b)
	{
		if(a.collider.enabled && !b.collider.enabled)
		{
			return -1;
		}
		
		if(!a.collider.enabled && b.collider.enabled)
		{
			return 1;
		}
		
		return 0;
	}

	public override void Destroy()
	{
		// Every timer scheduled here targets this instance. Clearing by target therefore drops
		// pending reveal steps and the repeating countdown before the base teardown.
		TimerManager.Instance.DestroyByTarget(this);
		base.Destroy();
	}
}
