/*
 * Shows the pause screen between trial waves and resumes the fight through an award round trip. A
 * Trial_WavePause event fills the screen from the chapter's award table for the current phase.
 * OnShow freezes game time, spins the portrait backing and, unless a particular guide is running,
 * starts a one-second countdown. Continuing, whether by button or when the countdown runs out,
 * asks the trial manager to check the award. The Trial_CheckAward reply then hides this view,
 * reopens FightView and flags the wave to continue. bHaveSendCheckMessage keeps the countdown from
 * sending that request a second time.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using netData;

public class TrialWaveView : IView {
    private UITexture roleTexture;
    private Transform roleBack;
    private GameObject m_roleObj;
    private UILabel lblWave;
    private UILabel lblServive;

    private GameObject awardTemplate;
    private UIGrid awardGrid;
    private List<ItemIcon> itemList = new List<ItemIcon>();
    private UILabel lblMoney;
    private UILabel lblExp;
    private UIButton btnExit;
    private UIButton btnContinue;

    /// <summary>
    /// Seconds left before continuing by itself; OnShow resets it to 11, so the first tick shows 10
    /// and the request goes out on the eleventh tick.
    /// </summary>
    private int countTime = 11;
    private UILabel lblTimeCount;
    private UIGrid evulateGrid;
    private BattleResultData fightResult;
    /// <summary>
    /// Set once a continue request has gone out; from then on the countdown only hides its label.
    /// </summary>
    private bool bHaveSendCheckMessage;

    public TrialWaveView() {

    }

    protected override void Init() {
        m_IsStack = false;
        m_IsAudio = false;

        awardTemplate = GetChild("template");
        awardGrid = GetChild<UIGrid>("prizeGrid");

        lblWave = GetChild<UILabel>("evaluate/lblWave");
        lblServive = GetChild<UILabel>("evaluate/lblServive");
        lblMoney = GetChild<UILabel>("evaluate/resultPrize/Grid/lblMoneyGet");
        lblExp = GetChild<UILabel>("evaluate/resultPrize/Grid/lblExpGet");
        btnExit = GetChild<UIButton>("btnExit");
        btnContinue = GetChild<UIButton>("btnContinue");
        roleTexture = GetChild<UITexture>("roleObj");

        EventDelegate.Add(btnExit.onClick, OnHandleExit);
        EventDelegate.Add(btnContinue.onClick, OnHandleContinue);
        roleBack = GetChild("roleObj/roleBack").transform;
        lblTimeCount = GetChild<UILabel>("btnContinue/lblCountTime");
        evulateGrid = GetChild<UIGrid>("evaluate/resultPrize/Grid");
        // The portrait comes from the face field of the local player's description, loaded from
        // the player card folder.
        PlayerDesc playerDesc = DataManager.Instance.PlayerDescContainer.GetData(GamePlayer.Instance.PlayerId);
        roleTexture.mainTexture = ResourcesManager.Instance.LoadTexture(playerDesc.m_face, "UI/PlayerCard");
    }

    protected override void OnShow() {
        // Cleared on every show so a new pause can count down and continue again.
        bHaveSendCheckMessage = false;
        lblTimeCount.text = string.Empty;
        // Listens for the award reply only while shown; OnHide removes it, so a reply after hiding
        // does not reopen FightView.
        AddLogicEventListener(LogicEventType.Trial_CheckAward);
        base.OnShow();
        // Freezes scaled game time while paused; OnHide sets it back to 2 or 1 depending on the
        // speed-up flag.
        Time.timeScale = 0;
        countTime = 11;
        // Rotates the backing every 0.05 s by 1 degree, about 20 degrees per second.
        TimerManager.Instance.AddRealTimerRepeat("trialWavePause", 0.05f, RotateBack);
        // While the guide with this id runs there is no countdown, so the player must press a
        // button.
        if (GamePlayer.Instance.GetGuideManager().GetCurrentRunGuideId() == 10050) {
            return;
        }
        
        TimerManager.Instance.AddRealTimerRepeat("TrialCountTime", 1, OnCountTime);
    }

    private void OnCountTime() {
        countTime--;
        // Auto-continue fires only once, at zero and only if no request is pending; later ticks
        // fall into the second branch.
        if (countTime == 0 && bHaveSendCheckMessage == false) {
            lblTimeCount.gameObject.SetActive(false);
            OnHandleContinue();
        } else if(bHaveSendCheckMessage == true){
            lblTimeCount.gameObject.SetActive(false);
        } else{
            lblTimeCount.gameObject.SetActive(true);
            lblTimeCount.text = UIHelper.GetReplaceText("TrialWavePause", new object[] { countTime });
        }
    }

    protected override void OnHide() {
        base.OnHide();
        TimerManager.Instance.Destroy("TrialCountTime");
        lblTimeCount.text = string.Empty;
        Time.timeScale = FightData.Instance().gameSpeedUp ? 2 : 1;
        RemoveLogicEventListener(LogicEventType.Trial_CheckAward);
    }

    protected override void OnDestroy() {
        base.OnDestroy();
        TimerManager.Instance.DestroyByTarget(this);
    }

    public override void OnReceiveLogicEvent(EventPackage package) {
        base.OnReceiveLogicEvent(package);
        if (package.EventType == LogicEventType.Trial_WavePause) {
            RefreshData();
        } else if (package.EventType == LogicEventType.Trial_CheckAward) {
            OnReceiveContinue();
        }
    }

    private void OnHandleExit() {
        // While a guide runs, exit skips the confirm dialog, tells the guide and leaves the fight
        // at once.
        if (GamePlayer.Instance.GetGuideManager().currentRunGuide != null) {
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, new object[] { "TrialWavePauseExitSure" });
            GamePlayer.Instance.GetSceneManager().ExitFightScene();
        } else {
            GUIManager.Instance.ShowConfirmView("TemporarilyLeave", ConfirmExit);
        }
    }

    private void ConfirmExit(params object[] args) {
        GamePlayer.Instance.GetSceneManager().ExitFightScene();
    }

    /// <summary>
    /// 点击继续 战斗状态切换  发送奖励领取请求   收到消息后 开始继续战斗
    /// </summary>
    private void OnHandleContinue() {
        // Set before the request so a countdown tick in the same frame cannot send it twice.
        bHaveSendCheckMessage = true;
        lblTimeCount.gameObject.SetActive(false);
		GamePlayer.Instance.GetTrialManager().CheckTrialAward();
    }

    /// <summary>
    /// Runs on the award reply; waveContinue is set after FightView is shown.
    /// </summary>
    private void OnReceiveContinue() {
        Hide();
        GUIManager.Instance.ShowView<FightView>();
        FightData.Instance().waveContinue = true;
    }

    /// <summary>
    /// 根据波次描述库 刷新界面
    /// </summary>
    
    private void RefreshData()
    {
        // With no trial base data there is nothing to show, so the fight scene is left instead.
        if (GamePlayer.Instance.GetTrialManager().BaseData == null) {
            GamePlayer.Instance.GetSceneManager().ExitFightScene();
            return;
        }
        TrialDesc trialDesc = DataManager.Instance.TrialDescContainer.GetData(GamePlayer.Instance.GetTrialManager().BaseData.chapId);
        int currentPhase = GamePlayer.Instance.GetTrialManager().currentPhase;
		string[] awards;
		int money,exp;
		string[] heroAwards;
        // Phases 0 and 1 share the first award set and 2 to 5 use their own; any other value,
        // negative included, falls to the sixth set.
        if (currentPhase == 1 || currentPhase == 0)
        {
            awards = trialDesc.m_award1;
            money = trialDesc.m_money1;
            exp = trialDesc.m_getExp1;
			heroAwards = trialDesc.m_awardHeroExpItem1;
        }
        else if (currentPhase == 2)
        {
            awards = trialDesc.m_award2;
            money = trialDesc.m_money2;
            exp = trialDesc.m_getExp2;
			heroAwards = trialDesc.m_awardHeroExpItem2;
        }
        else if (currentPhase == 3)
        {
            awards = trialDesc.m_award3;
            money = trialDesc.m_money3;
            exp = trialDesc.m_getExp3;
			heroAwards = trialDesc.m_awardHeroExpItem3;
        }
        else if (currentPhase == 4)
        {
            awards = trialDesc.m_award4;
            money = trialDesc.m_money4;
            exp = trialDesc.m_getExp4;
			heroAwards = trialDesc.m_awardHeroExpItem4;
        }
        else if (currentPhase == 5)
        {
            awards = trialDesc.m_award5;
            money = trialDesc.m_money5;
            exp = trialDesc.m_getExp5;
			heroAwards = trialDesc.m_awardHeroExpItem5;
        }
        else
        {
            awards = trialDesc.m_award6;
            money = trialDesc.m_money6;
            exp = trialDesc.m_getExp6;
			heroAwards = trialDesc.m_awardHeroExpItem6;
        }
		string[] newAward = new string[awards.Length+heroAwards.Length];
		// The label shows the wave count minus one over a fixed 50, so a count of 8 shows "7/50".
		lblWave.text = ((int)FightData.Instance().kTrialMode.m_nEnemyWaveCount - 1)+"/50"; 
		// Survivors over alive plus dead; 3 alive and 2 dead shows "3/5".
		lblServive.text = FightData.Instance().kTrialMode.m_nAliveNum+"/"+(FightData.Instance().kTrialMode.m_nAliveNum+FightData.Instance().kTrialMode.m_nDeadNum);


        #region 金币经验
        // Shows a fifth of the table amount, and the label is hidden when that rounds down to 0;
        // 500 shows 100, while 4 hides the label.
        lblMoney.text = (money / 5).ToString();
        lblMoney.gameObject.SetActive((money / 5) > 0? true : false);
        lblExp.text = (exp / 5).ToString();
        lblExp.gameObject.SetActive((exp / 5) > 0 ? true : false);
        lblExp.gameObject.SetActive(false);
        evulateGrid.Reposition();
        #endregion

        #region 物品
        // Hero experience items come first, then general awards, in one combined array.
        heroAwards.CopyTo(newAward, 0);
        awards.CopyTo(newAward, heroAwards.Length);
        int awardLen = 0;
		if (newAward != null)
        {
			awardLen = newAward.Length;
		}
		for (int i = 0; i < awardLen;i++ )
        {
            // Each entry holds three integers read by position: count at 0, class id at 1, star at
            // 2.
            int num = XmlHelper.GetIntValue(newAward[i], 0);
            int classId = XmlHelper.GetIntValue(newAward[i], 1);
            int star = XmlHelper.GetIntValue(newAward[i], 2);
            // Icons are pooled by grid position; a grid child is cloned from the template only
            // when the grid has too few, and existing ones are refreshed.
            if (awardGrid.transform.childCount <= i)
            {
                GameObject item = NGUITools.AddChild(awardGrid.gameObject, awardTemplate);
                ItemIcon icon = new ItemIcon(item);
                icon.RefreshIcon(classId, num, star);
                icon.Show();
                itemList.Add(icon);
            }
            else
            {
                itemList[i].RefreshIcon(classId, num, star);
                itemList[i].Show();
            }
        }
        // Leftover icons from an earlier, longer award list are hidden rather than destroyed.
        for (int i = awardLen; i < awardGrid.transform.childCount; i++)
        {
            itemList[i].Hide();
        }
        #endregion
        UIHelper.DelayShowHeroImageInFight();
    }

    private void RotateBack() {
        roleBack.transform.localEulerAngles -= new Vector3(0, 0, 1f);
    }
}
