/*
 * Runs the trial-mode result screen, showing the player portrait, a level bar, the survival time,
 * waves cleared, survivors, count-up labels for exp and money, and reward icons. The steps are
 * chained by callbacks. When the exp and money tween finishes, FinishShowExpAndCoin runs
 * FinishShowHeroExp. That method either plays the prize grid tween after a 2-second real-time
 * timer, when there are awards, or calls FinishShowAward directly. FinishShowAward enables the
 * mask's collider. A click on the mask then destroys the screen and exits the fight scene. Keeping
 * the collider off until then stops the player from leaving mid-sequence.
 */
using netData;
using UnityEngine;

public class ResultTrial : ResultBaseObj
{
	private GameObject m_cacheObj;

	private GameObject m_roleObj;

	private GameObject m_maskObj;

	private UITexture roleTexture;

	private UIPlayTween resultUIPT;

	private UIPlayTween prizeGridUIPT;

	private UIButton btnClose;

	private UILabel lblLv;

	private UISlider sdLv;

	private UILabel lblMyTime;

	private UILabel lblWave;

	private UILabel lblServive;

	private GameObject awardTemplate;

	private UIGrid awardGrid;

	private UIScrollView prizeScrollView;

	private bool isAward;

	/// <summary>
	/// This is read once in the constructor, and RefreshData and SetAwardData use that same
	/// instance.
	/// </summary>
	private BattleResultData fightResult;

	private int exp;

	public ResultTrial(GameObject uiObj)
	{
		fightResult = FightData.Instance().m_BattleResultData;
		m_cacheObj = UIHelper.GetChild(uiObj, "winObj/trial");
		m_maskObj = UIHelper.GetChild(uiObj, "maskBack");
		m_roleObj = UIHelper.GetChild(m_cacheObj, "roleObj");
		roleTexture = m_roleObj.GetComponent<UITexture>();
		resultUIPT = UIHelper.GetChild<UIPlayTween>(m_cacheObj, "evaluate/resultPrize");
		EventDelegate.Add(resultUIPT.onFinished, FinishShowExpAndCoin);
		prizeGridUIPT = UIHelper.GetChild<UIPlayTween>(m_cacheObj, "PrizeScrollView/prizeGrid");
		EventDelegate.Add(prizeGridUIPT.onFinished, FinishShowAward);
		lblMyTime = UIHelper.GetChild<UILabel>(m_cacheObj, "evaluate/lblMyTime");
		lblWave = UIHelper.GetChild<UILabel>(m_cacheObj, "evaluate/lblWave");
		lblServive = UIHelper.GetChild<UILabel>(m_cacheObj, "evaluate/lblServive");
		awardGrid = UIHelper.GetChild<UIGrid>(m_cacheObj, "PrizeScrollView/prizeGrid");
		prizeScrollView = awardGrid.transform.parent.GetComponent<UIScrollView>();
		awardTemplate = UIHelper.GetChild(m_cacheObj, "template");
		btnClose = UIHelper.GetChild<UIButton>(uiObj, "btnClose");
		UIEventListener.Get(m_maskObj).onClick = OnClickBackToCity;
		// The collider stays off until FinishShowAward, or the branch in RefreshData with no exp
		// and no money, turns it on.
		m_maskObj.collider.enabled = false;
		lblLv = UIHelper.GetChild<UILabel>(m_roleObj, "lvObj/Lv");
		lblLv.text = GamePlayer.Instance.PreLv.ToString();
		sdLv = UIHelper.GetChild<UISlider>(m_roleObj, "lvObj/Slider");
		// The bar starts at the pre-battle fraction. For example, PreExp 50 with a max of 200 for
		// PreLv gives 0.25.
		sdLv.value = (float)GamePlayer.Instance.PreExp / (float)DataManager.Instance.ExpDescContainer.GetMaxExp(GamePlayer.Instance.PreLv);
		RefreshData();
		// When the guide manager's running guide id equals 10050, that guide is ended locally
		// without a server request.
		if (GamePlayer.Instance.GetGuideManager().GetCurrentRunGuideId() == 10050)
		{
			GamePlayer.Instance.GetGuideManager().ForceFinishCurGuideWithoutReqServer();
		}
	}

	private void RefreshData()
	{
		PlayerDesc data = DataManager.Instance.PlayerDescContainer.GetData(GamePlayer.Instance.PlayerId);
		roleTexture.mainTexture = ResourcesManager.Instance.LoadTexture(data.m_face, "UI/PlayerCard");
		SetAwardData();
		m_cacheObj.SetActive(true);
		lblMyTime.text = FightData.Instance().TimeSurvival.ToString();
		// The displayed count is one less than the wave counter, out of a fixed 50. A counter of
		// 12 shows "11/50".
		lblWave.text = FightData.Instance().kTrialMode.m_nEnemyWaveCount - 1 + "/50";
		// The display is alive over alive plus dead, so 3 alive and 2 dead shows "3/5".
		lblServive.text = FightData.Instance().kTrialMode.m_nAliveNum + "/" + (FightData.Instance().kTrialMode.m_nAliveNum + FightData.Instance().kTrialMode.m_nDeadNum);
		// isAward is only set here. FinishShowHeroExp reads it to decide whether the prize grid
		// tween runs.
		if (fightResult.awardList.Count > 0)
		{
			isAward = true;
		}
		TweenLabel tweenLabel = UIHelper.GetChild<TweenLabel>(m_cacheObj, "evaluate/resultPrize/Grid/lblExpGet");
		TweenLabel tweenLabel2 = UIHelper.GetChild<TweenLabel>(m_cacheObj, "evaluate/resultPrize/Grid/lblMoneyGet");
		Debug.Log("fightResult.exp : " + fightResult.exp);
		// A nonzero exp counts up from 0 and becomes the static TweenLabel.currentTL. A zero exp
		// hides its label instead.
		if (fightResult.exp != 0)
		{
			TweenLabel.currentTL = tweenLabel;
			tweenLabel.from = 0f;
			tweenLabel.to = fightResult.exp;
		}
		else
		{
			tweenLabel.gameObject.SetActive(false);
		}
		if (fightResult.money != 0)
		{
			tweenLabel2.from = 0f;
			tweenLabel2.to = fightResult.money;
		}
		else
		{
			tweenLabel2.gameObject.SetActive(false);
		}
		// Reposition runs after any label is hidden, so the remaining label closes the gap.
		UIHelper.GetChild<UIGrid>(m_cacheObj, "evaluate/resultPrize/Grid").Reposition();
		// With nothing to count, no tween plays, so the finish chain is called by hand and the
		// mask can be clicked at once.
		if (fightResult.exp == 0 && fightResult.money == 0)
		{
			FinishShowExpAndCoin();
			m_maskObj.collider.enabled = true;
		}
		else
		{
			resultUIPT.Play(true);
			// The slider tweens to the current Exp/MaxExp. The last argument is 0 when Exp minus
			// the gained exp is at least 0, and 1 otherwise. For example, Exp 30 with 80 gained
			// gives 1.
			TweenSliderExtend.Begin(sdLv.gameObject, 1f, (float)GamePlayer.Instance.Exp / (float)GamePlayer.Instance.MaxExp, (GamePlayer.Instance.Exp - fightResult.exp >= 0) ? 0 : 1);
			// When the slider tween finishes, OnFinishExp swaps the level label from PreLv to the
			// current Lv.
			EventDelegate.Add(sdLv.GetComponent<TweenSliderExtend>().onFinished, OnFinishExp);
		}
		btnClose.gameObject.SetActive(true);
	}

	private void SetAwardData()
	{
		Debug.Log("fightResult.awardList.Count : " + fightResult.awardList.Count);
		for (int i = 0; i < fightResult.awardList.Count; i++)
		{
			SetPrize(fightResult.awardList[i]);
		}
		// The pivot is centered before Reposition, so the icons are laid out around the grid's
		// center.
		awardGrid.pivot = UIWidget.Pivot.Center;
		awardGrid.Reposition();
		prizeScrollView.ResetPosition();
		UIHelper.DelayShowHeroImageInFight();
	}

	private void SetPrize(AwardData data)
	{
		// Each award clones the template under the grid, and ItemIcon fills it from the award's
		// type, template id and count.
		GameObject go = NGUITools.AddChild(awardGrid.gameObject, awardTemplate);
		ItemIcon itemIcon = new ItemIcon(go);
		itemIcon.RefreshIcon(data.type, data.tempID, data.num);
		itemIcon.Show();
	}

	private void FinishShowAward()
	{
		btnClose.gameObject.SetActive(true);
		m_maskObj.collider.enabled = true;
	}

	private void OnFinishExp()
	{
		lblLv.text = GamePlayer.Instance.Lv.ToString();
	}

	private void FinishShowExpAndCoin()
	{
		Debug.Log("Direct Show Prize");
		FinishShowHeroExp();
	}

	private void OnClickBackToCity(GameObject go)
	{
		// The screen is destroyed before the scene exit is requested.
		Destroy();
		// A taskState of 2 takes the task-finished exit. A null result or any other state takes
		// the ordinary exit.
		if (FightData.Instance().m_BattleResultData != null && FightData.Instance().m_BattleResultData.taskState == 2)
		{
			GamePlayer.Instance.GetSceneManager().ExitFightSceneOnTaskFinished();
		}
		else
		{
			GamePlayer.Instance.GetSceneManager().ExitFightScene();
		}
	}

	private void FinishShowHeroExp()
	{
		if (isAward)
		{
			Debug.Log("ResultTrial # Add TimerManagerRepeater : FinishShowHeroExp");
			// The timer runs in real time, so the 2-second wait passes at its full length even if
			// game time is scaled.
			TimerManager.Instance.AddRealTimer("OnShowBoxUIPT", 2f, OnShowPrizeUIPT);
		}
		else
		{
			FinishShowAward();
		}
	}

	private void OnShowPrizeUIPT()
	{
		prizeGridUIPT.Play(true);
	}

	public override void Destroy()
	{
		base.Destroy();
		// This removes the timer manager's entries tied to this object, so that a pending prize
		// timer is dropped along with the screen.
		TimerManager.Instance.DestroyByTarget(this);
	}
}
