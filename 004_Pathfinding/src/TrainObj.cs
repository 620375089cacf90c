/*
 * Drives one training slot of the train view: a source and target hero, a lock overlay with unlock
 * cost, three duration buttons, a countdown and a claim-experience button. RefreshTrainObj maps
 * the slot's server data to a state: null is Locking, fHero 0 is Waiting, a time already passed is
 * GettingExp, anything else is Trainning. SetState then sets visibility, tint, colliders and
 * labels for that state. Clicks send unlock, start and claim requests through CommonNetLogic, and
 * replies return as logic events that call RefreshTrainObj or SetState again. Destory removes the
 * timers and listeners this object registers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using netData;

public class TrainObj
{
    GameObject m_GameObj;
    GameObject m_BackSprite;
    /// <summary>
    /// Current state. It is written only at the end of SetState, so SetState's branches still see
    /// the previous state.
    /// </summary>
    ETrainState m_State;
    /// <summary>
    /// Sprites tinted together: black at alpha 0.58 while locked, and white at full alpha in every
    /// other state.
    /// </summary>
    List<UISprite> m_ColorSpriteList;
    UIGrid m_ExpGrid;
    UILabel m_LblTimeLeft;
    UISprite m_SpLock;

    /// <summary>
    /// Source and target hero positions. Their heroData feeds the experience estimates, the start
    /// request and TrainView's exclusion list.
    /// </summary>
    public TrainHero m_Source;
    public TrainHero m_Target;

    GameObject m_SpLow;
    GameObject m_SpMid;
    GameObject m_SpHigh;
    UILabel m_LblExpLow;
    UILabel m_LblExpMid;
    UILabel m_LblExpHigh;

    public TrainView m_View;

    /// <summary>
    /// The position the hero chooser is filling. OnChooseHero sets it and SetPosition reads it.
    /// </summary>
    public TrainHero setPosition;
    /// <summary>
    /// Last data given to RefreshTrainObj. It is null for a slot refreshed as locked.
    /// </summary>
    private TrainingData m_data;

    /// <summary>
    /// 经验提示Label
    /// </summary>
    private UILabel m_LblExpGet;

    /// <summary>
    /// 领取经验的按钮
    /// </summary>
    private UIButton m_BtnGetExp;

    UILabel lblName;

    //解锁特效
    GameObject m_objEffectOpen;
    /// <summary>
    /// Shake component on the lock object, played by ShowEffect.
    /// </summary>
    MoneyTreeShake m_Shake;

    /// <summary>
    /// Unlock-cost panel, shown only in the Locking state.
    /// </summary>
    GameObject m_GoldSp;
    UILabel m_LblGoldSp;

    /// <summary>
    /// Children are found by name. The slot object's own name ("secondTeach", "thirdTeach") later
    /// picks the unlock cost and matches timer event payloads to this slot.
    /// </summary>
    public TrainObj(GameObject go,TrainView view)
    {
        m_View = view;
        m_ColorSpriteList = new List<UISprite>();
        m_GameObj = go;
        m_BackSprite = UIHelper.GetChild(go, "Sprite");
        m_objEffectOpen = UIHelper.GetChild(go, "effect_chenggong");
        // Registers the unlock effect as replayable so ShowEffect can run it again.
        NsEffectManager.SetReplayEffect(m_objEffectOpen);  
        // The background acts as the unlock button. OnUnLock ignores clicks unless the slot is
        // Locking.
        UIEventListener.Get(m_BackSprite).onClick = OnUnLock;
        m_SpLock = UIHelper.GetChild<UISprite>(go, "lock");
        m_Shake = UIHelper.GetChild<MoneyTreeShake>(go, "lock");
        m_ExpGrid = UIHelper.GetChild<UIGrid>(go, "expGrid");
        m_Source = new TrainHero(UIHelper.GetChild(go, "souce"));
        m_Target = new TrainHero(UIHelper.GetChild(go, "target"));
        lblName = UIHelper.GetChild<UILabel>(go, "lblName");

        m_GoldSp = UIHelper.GetChild(go, "goldSp");//为解锁训练位置费用介绍界面
        m_LblGoldSp = UIHelper.GetChild<UILabel>(m_GoldSp, "Label");
        // Both positions share one handler, which tells them apart by comparing the clicked object
        // with m_Source.
        UIEventListener.Get(m_Source.m_GameObject).onClick = OnChooseHero;
        UIEventListener.Get(m_Target.m_GameObject).onClick = OnChooseHero;
        m_ColorSpriteList.Add(UIHelper.GetChild<UISprite>(go, "Sprite"));
        m_ColorSpriteList.Add(UIHelper.GetChild<UISprite>(go, "souce"));
        m_ColorSpriteList.Add(UIHelper.GetChild<UISprite>(go, "souce/headIcon"));
        m_ColorSpriteList.Add(UIHelper.GetChild<UISprite>(go, "souce/headIcon/headBack"));
        m_ColorSpriteList.Add(UIHelper.GetChild<UISprite>(go, "target"));
        m_ColorSpriteList.Add(UIHelper.GetChild<UISprite>(go, "target/headIcon"));
        m_ColorSpriteList.Add(UIHelper.GetChild<UISprite>(go, "target/headIcon/headBack"));
        m_ColorSpriteList.Add(UIHelper.GetChild<UISprite>(go, "arrow"));
        m_SpLow = UIHelper.GetChild(m_ExpGrid.gameObject, "low");
        m_SpMid = UIHelper.GetChild(m_ExpGrid.gameObject, "mid");
        m_SpHigh = UIHelper.GetChild(m_ExpGrid.gameObject, "high");
        UIEventListener.Get(m_SpLow).onClick = OnClickTrain;
        UIEventListener.Get(m_SpMid).onClick = OnClickTrain;
        UIEventListener.Get(m_SpHigh).onClick = OnClickTrain;
        m_LblExpLow = UIHelper.GetChild<UILabel>(m_SpLow, "lblExp");
        m_LblExpMid = UIHelper.GetChild<UILabel>(m_SpMid, "lblExp");
        m_LblExpHigh = UIHelper.GetChild<UILabel>(m_SpHigh, "lblExp");
        m_LblTimeLeft = UIHelper.GetChild<UILabel>(go, "lblTimeLeft");
        m_LblExpGet = UIHelper.GetChild<UILabel>(go, "lblExpGet");
        m_BtnGetExp = UIHelper.GetChild<UIButton>(go, "btnGetExp");
        EventDelegate.Add(m_BtnGetExp.onClick, OnClickBtnGetExp);
        // These listeners stay registered until Destory removes them.
        LogicEventDispatcher.Instance.AddListener(LogicEventType.TrainStateChange, OnReceiveLogicEvent);
        LogicEventDispatcher.Instance.AddListener(LogicEventType.Train_Cd, OnReceiveLogicEvent);
        LogicEventDispatcher.Instance.AddListener(LogicEventType.Train_FinishTrain, OnReceiveLogicEvent);
    }

    private void OnReceiveLogicEvent(EventPackage package)
    {
        if (package.EventType == LogicEventType.TrainStateChange)
        {
            // A slot refreshed as locked has a null m_data, so returning here also keeps
            // m_data.pos from being read. Locked slots are refreshed through TrainView's unlock
            // path instead.
            if (m_State == ETrainState.Locking)
            {
                return;
            }
            // Payload index 0 is the slot's TrainingData. It is applied only when its pos matches
            // this slot's.
            netData.TrainingData data = (netData.TrainingData)package.EventObject[0];
            if (m_data.pos == data.pos)
            {
                RefreshTrainObj(data);
            }
        }
        else if (package.EventType == LogicEventType.Train_Cd)
        {
            // Payload index 0 is the slot object name and index 1 is the remaining-time text.
            // Updates are skipped while TrainView is not enabled.
            if (!GUIManager.Instance.IsViewEnabled<TrainView>())
            {
                return;
            }
            if ((string)package.EventObject[0] == m_GameObj.name)
            {
                m_LblTimeLeft.text = UIHelper.GetReplaceText("TimeLeft", (string)package.EventObject[1]);
            }
        }
        else if (package.EventType == LogicEventType.Train_FinishTrain)
        {
            // Only a slot in Trainning moves to GettingExp. Finish events in any other state are
            // ignored.
            if ((string)package.EventObject[0] == m_GameObj.name && m_State == ETrainState.Trainning)
            {
                SetState(ETrainState.GettingExp);
            }
        }
    }

    /// <summary>
    /// 获取训练位置的状态
    /// </summary>
    /// <returns></returns>
    public ETrainState GetState()
    {
        return m_State;
    }

    /// <summary>
    /// 设置状态
    /// </summary>
    /// <param name="state"></param>
    public void SetState(ETrainState state)
    {
        // Each branch sets every widget, so nothing stays visible from the previous state.
        if (state == ETrainState.Locking)
        {
            for (int i = 0; i < m_ColorSpriteList.Count; i++)
            {
                m_ColorSpriteList[i].color = Color.black;
                m_ColorSpriteList[i].alpha = 0.58f;
            }
            m_SpLock.gameObject.SetActive(true);
            m_GoldSp.SetActive(true);
            // The cost label is chosen by object name. For any other name the label keeps its
            // current text.
            if (m_GameObj.name == "secondTeach")
            {
                // Shows the second-slot cost; OnUnLock and OnSureOpen read the same value, so the
                // shown and charged costs match.
                m_LblGoldSp.text = VersionDifferenceConstantManager.Instance.GetTrainSecondSlotCost().ToString();
            }
            else if (m_GameObj.name == "thirdTeach")
            {
                m_LblGoldSp.text = VersionDifferenceConstantManager.Instance.GetTrainThirdSlotCost().ToString();
            }
            m_ExpGrid.gameObject.SetActive(false);
            m_Source.m_GameObject.collider.enabled = false;
            m_Target.m_GameObject.collider.enabled = false;
            m_LblExpGet.gameObject.SetActive(false);
            m_BtnGetExp.gameObject.SetActive(false);
            m_LblTimeLeft.gameObject.SetActive(false);
            lblName.applyGradient = false;
            lblName.color = Color.gray;
        }
        else if (state == ETrainState.Waiting)
        {
            // Waiting is the only state that enables the hero colliders, so heroes can be chosen
            // only here.
            for (int i = 0; i < m_ColorSpriteList.Count; i++)
            {
                m_ColorSpriteList[i].color = Color.white;
                m_ColorSpriteList[i].alpha = 1;
            }
            m_SpLock.gameObject.SetActive(false);
            m_GoldSp.SetActive(false);
            m_ExpGrid.gameObject.SetActive(false);
            m_LblTimeLeft.gameObject.SetActive(false);
            m_Source.m_GameObject.collider.enabled = true;
            m_Target.m_GameObject.collider.enabled = true;
            m_LblExpGet.gameObject.SetActive(false);
            m_BtnGetExp.gameObject.SetActive(false);
            // Sends the tips-update event so listeners can refresh after the slot becomes free.
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.RoyalWorld_TipsUpdata);
            lblName.applyGradient = true;
            lblName.color = Color.white;
        }
        else if (state == ETrainState.Trainning)
        {
            for (int i = 0; i < m_ColorSpriteList.Count; i++)
            {
                m_ColorSpriteList[i].color = Color.white;
                m_ColorSpriteList[i].alpha = 1;
            }
            m_SpLock.gameObject.SetActive(false);
            m_GoldSp.SetActive(false);
            m_ExpGrid.gameObject.SetActive(false);
            m_LblTimeLeft.gameObject.SetActive(true);
            m_Source.m_GameObject.collider.enabled = false;
            m_Target.m_GameObject.collider.enabled = false;
            m_LblExpGet.gameObject.SetActive(true);
            m_BtnGetExp.gameObject.SetActive(false);
            // Remaining time is m_data.time minus the server timestamp. For example, time 1000 at
            // server time 940 formats a difference of 60.
            m_LblTimeLeft.text = UIHelper.GetReplaceText("TimeLeft", CommonHelper.GetTimeSpan(m_data.time - CommonHelper.ServerTimestamp));
            m_LblExpGet.text = UIHelper.GetReplaceText("TrainTargetExp", m_data.exp);
            // The countdown is registered under this object's name, the same name the Train_Cd and
            // Train_FinishTrain handlers compare against.
            GamePlayer.Instance.GetTrainManager().SetRealTimer(m_GameObj.name, m_data.time);
            lblName.applyGradient = true;
            lblName.color = Color.white;
        }
        else
        {
            // This branch covers GettingExp and any other value. Leaving Trainning destroys the
            // "TrainCd_" timer for this slot so the countdown stops.
            if (m_State == ETrainState.Trainning)
            {
                TimerManager.Instance.Destroy("TrainCd_" + m_GameObj.name);
            }
            for (int i = 0; i < m_ColorSpriteList.Count; i++)
            {
                m_ColorSpriteList[i].color = Color.white;
                m_ColorSpriteList[i].alpha = 1;
            }
            m_SpLock.gameObject.SetActive(false);
            m_GoldSp.SetActive(false);
            m_ExpGrid.gameObject.SetActive(false);
            m_LblTimeLeft.gameObject.SetActive(false);
            m_Source.m_GameObject.collider.enabled = false;
            m_Target.m_GameObject.collider.enabled = false;
            m_LblExpGet.gameObject.SetActive(true);
            m_BtnGetExp.gameObject.SetActive(true);
            // Shows the expected experience from m_data, which must be non-null in this state.
            m_LblExpGet.text = UIHelper.GetReplaceText("TrainTargetExp", m_data.exp);
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.RoyalWorld_TipsUpdata);
            lblName.applyGradient = true;
            lblName.color = Color.white;
        }
        m_State = state;
    }

    private void OnChooseHero(GameObject go)
    {
        // Locked and training slots ignore hero clicks; their colliders are also disabled in those
        // states.
        if (m_State == ETrainState.Locking || m_State == ETrainState.Trainning)
        {
            return;
        }
        if (go == m_Source.m_GameObject)
        {
            setPosition = m_Source;
            m_View.m_ChooseView.Show(this);
        }
        else
        {
            // Any clicked object other than the source is treated as the target.
            setPosition = m_Target;
            m_View.m_ChooseView.Show(this);
        }
    }

    /// <summary>
    /// 刷新状态及内容
    /// </summary>
    /// <param name="data"></param>
    public void RefreshTrainObj(TrainingData data)
    {
        // m_data is stored before SetState because SetState reads m_data.time and m_data.exp.
        m_data = data;
        if (data == null)
        {
            m_Source.RefreshData(null);
            m_Target.RefreshData(null);
            SetState(ETrainState.Locking);
        }
        else if (data.fHero == 0)
        {
            m_Source.RefreshData(null);
            m_Target.RefreshData(null);
            SetState(ETrainState.Waiting);
        }
        else
        {
            Hero heroFrom = GamePlayer.Instance.GetHeroManager().GetHero(data.fHero);
            Hero heroTo = GamePlayer.Instance.GetHeroManager().GetHero(data.tHero);
            m_Source.RefreshData(heroFrom);
            m_Target.RefreshData(heroTo);
            // A time earlier than the server timestamp means training is over. An equal or later
            // time means training is still running.
            if (data.time < CommonHelper.ServerTimestamp)
            {
                SetState(ETrainState.GettingExp);
            }
            else
            {
                // An already training slot returns here after refreshing its heroes, so its
                // countdown timer and labels are not reset.
                if(m_State==ETrainState.Trainning)
                {
                    return;
                }
                else
                {
                    SetState(ETrainState.Trainning);
                }
               
            }
        }
    }

    /// <summary>
    /// Estimates use multipliers 1, 3 and 8, the same values OnClickTrain sends as timeType. Both
    /// positions must hold a hero.
    /// </summary>
    private void RefreshExp()
    {
        m_ExpGrid.gameObject.SetActive(true);
        m_LblExpLow.text = CommonHelper.GetTrainExp(1f, m_Source.heroData.Level, m_Target.heroData.Level) + UIHelper.GetReplaceText("Exp");
        m_LblExpMid.text = CommonHelper.GetTrainExp(3f, m_Source.heroData.Level, m_Target.heroData.Level) + UIHelper.GetReplaceText("Exp");
        m_LblExpHigh.text = CommonHelper.GetTrainExp(8f, m_Source.heroData.Level, m_Target.heroData.Level) + UIHelper.GetReplaceText("Exp");
    }

    private void OnClickTrain(GameObject go)
    {
        TrainingData data = new TrainingData();
        data.fHero = m_Source.heroData.Uid;
        data.tHero = m_Target.heroData.Uid;
        data.pos = m_data.pos;
        // The clicked button's name picks the duration: low is 1, mid is 3 and high is 8. The
        // sound plays whatever the name.
        if (go.name.Equals("low"))
        {
            data.timeType = 1;
            NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().RequestStartTrain(data);
        }
        else if (go.name.Equals("mid"))
        {
            data.timeType = 3;
            NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().RequestStartTrain(data);
        }
        else if (go.name.Equals("high"))
        {
            data.timeType = 8;
            NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().RequestStartTrain(data);
        }
        AudioManager.Instance.Play2DSound("Sound_130027");
    }

    /// <summary>
    /// Places the chosen hero into setPosition and returns true on every completed path.
    /// </summary>
    public bool SetPosition(TrainHero hero)
    {
        if (m_Source.heroData == null && m_Target == null)
        {
            setPosition.RefreshData(hero.heroData);
            return true;
        }
        // When filling the source: an empty target takes the hero directly. A hero already on the
        // target moves to the source and the target is cleared.
        if (setPosition == m_Source)
        {
            if (m_Target.heroData == null)
            {
                setPosition.RefreshData(hero.heroData);
                return true;
            }
            else if (m_Source.heroData == null && m_Target.heroData == hero.heroData)
            {
                setPosition.RefreshData(hero.heroData);
                m_Target.RefreshData(null);
                return true;
            }
        }
        else if (setPosition == m_Target)
        {
            // Mirrors the source case. A hero already on the source moves to the target when the
            // target is empty.
            if (m_Source.heroData == null)
            {
                setPosition.RefreshData(hero.heroData);
                return true;
            }
            else if (m_Target.heroData == null && m_Source.heroData == hero.heroData)
            {
                setPosition.RefreshData(hero.heroData);
                m_Source.RefreshData(null);
                return true;
            }
        }
        // Reached only when the other position still holds a hero after this placement, so both
        // are filled and RefreshExp can read both levels.
        setPosition.RefreshData(hero.heroData);
        RefreshExp();
        return true;
    }

    /// <summary>
    /// 点击开启训练位置
    /// </summary>
    /// <param name="go"></param>
    private void OnUnLock(GameObject go)
    {
        // Only locked slots can be unlocked. The first slot has no unlock branch.
        if (m_State != ETrainState.Locking)
        {
            return;
        }
        if (m_GameObj.name == "secondTeach")
        {
            GUIManager.Instance.ShowConfirmView("UnLockTrain", OnSureOpen, null, null,VersionDifferenceConstantManager.Instance.GetTrainSecondSlotCost());
        }
        else if (m_GameObj.name == "thirdTeach")
        {
            // The third slot cannot be unlocked while the second is still locked, so slots open in
            // order.
            if (m_View.m_TrainObjList[1].m_State == ETrainState.Locking)
            {
                return;
            }
            GUIManager.Instance.ShowConfirmView("UnLockTrain", OnSureOpen, null, null, VersionDifferenceConstantManager.Instance.GetTrainThirdSlotCost());
        }
    }

    /// <summary>
    /// 确认解锁训练位置
    /// </summary>
    /// <param name="args"></param>
    private void OnSureOpen(params object[] args)
    {
        // The gold check uses the same cost the confirm dialog showed. If gold is short, a
        // recharge prompt appears and no request is sent.
        if (m_GameObj.name == "secondTeach")
        {
            if (GamePlayer.Instance.Gold < VersionDifferenceConstantManager.Instance.GetTrainSecondSlotCost())
            {
                GUIManager.Instance.ShowDialogView("NoGoldRecharge", ConfirmGoToRecharge, null, null, null, "GoAtOnce", "Back");
                return;
            }
        }
        else if (m_GameObj.name == "thirdTeach")
        {
            if (GamePlayer.Instance.Gold < VersionDifferenceConstantManager.Instance.GetTrainThirdSlotCost())
            {
                GUIManager.Instance.ShowDialogView("NoGoldRecharge", ConfirmGoToRecharge, null, null, null, "GoAtOnce", "Back");
                return;
            }
        }
        // No slot is named in the request. TrainView's OpenTrainSpace handler picks the slot to
        // unlock.
        NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().RequestOpenTrain();
    }

    private void ConfirmGoToRecharge(params object[] args)
    {
        GUIManager.Instance.ShowView<RechargeView>();
    }

    /// <summary>
    /// 点击领取经验
    /// </summary>
    private void OnClickBtnGetExp()
    {
        IntData intData = new IntData();
        // The claim request carries only this slot's pos.
        intData.data = m_data.pos;
        NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().RequestOverTrain(intData);
        AudioManager.Instance.Play2DSound("Sound_130005");
    }

    /// <summary>
    /// 播放经验飘飘
    /// </summary>
    /// <param name="text">经验提示文字</param>
    public void PlayExpText(string text)
    {
        // Passes this slot's transform so the shared floating label appears over this slot.
        m_View.PlayTargetExpGet(text, m_GameObj.transform);
    }

    public void Destory()
    {
        // Removes every timer targeting this object and every listener it registered.
        TimerManager.Instance.DestroyByTarget(this);
        LogicEventDispatcher.Instance.RemoveListener(this);
    }

    //解锁表现
    public void ShowEffect()
    {
        AudioManager.Instance.Play2DSound("jiesuochenggong");
        m_objEffectOpen.SetActive(true);
        // Replays the effect prepared in the constructor, then shakes the lock.
        NsEffectManager.RunReplayEffect(m_objEffectOpen, true);
        m_Shake.Shake();//解锁时摇摇钱树
    }

    public void OnHideOp()
    {
        // Hides the unlock effect shown by ShowEffect.
        m_objEffectOpen.SetActive(false);
    }
}
