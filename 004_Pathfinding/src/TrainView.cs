/*
 * Window holding three TrainObj slots and a shared hero chooser. OnShow reads the train manager's
 * data, hands entry i to slot i (null beyond the list, which locks the slot) and registers for
 * unlock and experience events. On unlock it plays the effect on the second slot, or else the
 * third if that is still locked, then refreshes that slot after a 1.5-second timer. On an
 * experience claim it floats a message over each slot whose target is that hero. GetHeroList gives
 * the chooser every hero not placed in any slot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class TrainView : IView
{
    /// <summary>
    /// Indexes 0, 1 and 2 are the first, second and third slots. Code here and in TrainObj indexes
    /// 1 and 2 directly.
    /// </summary>
    public List<TrainObj> m_TrainObjList;
    private UIButton m_BtnClose;
    /// <summary>
    /// Taken from the train manager in OnShow. Entry i is given to slot i, regardless of its pos.
    /// </summary>
    public List<netData.TrainingData> m_TrainDataList;
    public TrainChooseHero m_ChooseView;
    /// <summary>
    /// 经验飘飘
    /// </summary>
    private UIPlayTween m_ExpPlayTween;
    /// <summary>
    /// 目标武将经验飘表现的label
    /// </summary>
    private UILabel m_LblTargetExp;

    public TrainView()
    {

    }

    protected override void Init()
    {
        base.Init();
        m_Layer = UILayer.Layer3;
        m_TrainObjList = new List<TrainObj>();
        m_BtnClose = GetChild<UIButton>("btnClose");
        EventDelegate.Add(m_BtnClose.onClick, OnCloseView);
        // The add order fixes the indexes that OnUnLock and OnReceiveLogicEvent rely on.
        m_TrainObjList.Add(new TrainObj(GetChild("teachPanel/firstTeach"), this));
        m_TrainObjList.Add(new TrainObj(GetChild("teachPanel/secondTeach"), this));
        m_TrainObjList.Add(new TrainObj(GetChild("teachPanel/thirdTeach"), this));
        m_ChooseView = new TrainChooseHero(GetChild("ChooseHeroPanel"),this);
        m_LblTargetExp = GetChild<UILabel>("lblExpEffect");
        m_ExpPlayTween = m_LblTargetExp.GetComponent<UIPlayTween>();
        EventDelegate.Add(m_ExpPlayTween.onFinished, OnFinishPlayeTween);
        // resetOnPlay makes each play start the tween from its beginning.
        m_ExpPlayTween.resetOnPlay = true;
        GameObject helpObj=GetChild("btnHelp");
        UIEventListener.Get(helpObj).onClick += HelpOpen;
    }

    /// <summary>
    /// 处理back键点击
    /// </summary>
    /// <returns></returns>
    public override EscapeState OnEscape()
    {
        // An open chooser closes first and the window stays open. Otherwise the window hides.
        if (m_ChooseView.m_IsShow)
        {
            m_ChooseView.Hide();
            return EscapeState.Wait;
        }
        else
        {
            Hide();
            return EscapeState.Hide;
        }
    }

    protected override void OnShow()
    {
        base.OnShow();
        AudioManager.Instance.PlayMusic("Music_Train");
        m_TrainDataList=GamePlayer.Instance.GetTrainManager().TrainningData;
        RefreshUI();
        AddLogicEventListener(LogicEventType.OpenTrainSpace);
        AddLogicEventListener(LogicEventType.TrainExpGet);
        m_LblTargetExp.gameObject.SetActive(false);
    }
    protected override void OnHide()
    {
        base.OnHide();
        GamePlayer.Instance.GetSceneManager().PlayCityMusic();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        // Each slot's Destory removes its timers and listeners before the entry is cleared.
        for (int i = 0; i < m_TrainObjList.Count;i++)
        {
            m_TrainObjList[i].Destory();
            m_TrainObjList[i] = null;
        }
    }

    public override void OnReceiveLogicEvent(EventPackage package)
    {
        base.OnReceiveLogicEvent(package);
        if (package.EventType == LogicEventType.OpenTrainSpace)
        {
            // The second slot is checked before the third, matching the order OnUnLock allows.
            // Data is found by pos 2 or 3, the last match wins, and it stays null if none exists.
            if (m_TrainObjList[1].GetState() == ETrainState.Locking)
            {
                List<netData.TrainingData> dataList = GamePlayer.Instance.GetTrainManager().TrainningData;
                netData.TrainingData data = null;
                for (int i = 0; i < dataList.Count; i++)
                {
                    if (dataList[i].pos == 2)
                    {
                        data = dataList[i];
                    }
                }
                m_TrainObjList[1].ShowEffect();
                // The 1.5-second delay lets the unlock effect play before RefreshTrainObj redraws
                // the slot. If data is null, the slot refreshes as locked again.
                TimerManager.Instance.AddRealTimer("TrainUnLock_first", 1.5f, UnLockObj1, data);
            }
            else if (m_TrainObjList[2].GetState() == ETrainState.Locking)
            {
                List<netData.TrainingData> dataList = GamePlayer.Instance.GetTrainManager().TrainningData;
                netData.TrainingData data = null;
                for (int i = 0; i < dataList.Count; i++)
                {
                    if (dataList[i].pos == 3)
                    {
                        data = dataList[i];
                    }
                }
                m_TrainObjList[2].ShowEffect();
                TimerManager.Instance.AddRealTimer("TrainUnLock_first", 1.5f, UnLockObj2, data);
            }
        }
        else if (package.EventType == LogicEventType.TrainExpGet)
        {
            // Payload key is the hero uid and value is the gained experience. The message has two
            // lines: the gain and the hero's level.
            netData.TrainOverData overData = package.EventObject[0] as netData.TrainOverData;
            Hero hero = GamePlayer.Instance.GetHeroManager().GetHero(overData.key);
            string heroName = UIHelper.GetHeroPrefixName(hero.BaseData.m_name, hero.Rank);
            heroName = UIHelper.GetColorCodeText(heroName, hero.Color);
            string text = UIHelper.GetReplaceText("BarracksTips7", heroName, overData.value.ToString()) + "\n";
            text += UIHelper.GetReplaceText("BarracksTips8", hero.Level);
            for (int i = 0; i < m_TrainObjList.Count; i++)
            {
                // Compares hero objects by reference, and every matching slot plays the text.
                if (m_TrainObjList[i].m_Target.heroData == hero)
                {
                    m_TrainObjList[i].PlayExpText(text);
                }
            }
        }
    }

    private void UnLockObj1(params object[] args)
    {
        netData.TrainingData data = args[0] as netData.TrainingData;
        m_TrainObjList[1].RefreshTrainObj(data);
        // The popup shows only if the window is still enabled when the timer fires.
        if (GUIManager.Instance.IsViewEnabled<TrainView>())
        {
            GUIManager.Instance.ShowPopView("HasBeenOpened");
        }
    }

    private void UnLockObj2(params object[] args)
    {
        netData.TrainingData data = args[0] as netData.TrainingData;
        m_TrainObjList[2].RefreshTrainObj(data);
        if (GUIManager.Instance.IsViewEnabled<TrainView>())
        {
            GUIManager.Instance.ShowPopView("HasBeenOpened");
        }
    }

    private void HelpOpen(GameObject go)
    {
        LogicEventDispatcher.Instance.SendLogicEventForce<RuleView>(LogicEventType.CommonRuleShow, UIHelper.GetReplaceText("TrainHelp"));
    }

    private void RefreshUI()
    {
        for (int i = 0; i < m_TrainObjList.Count; i++)
        {
            // For example, 2 data entries give slots 0 and 1 their data, and slot 2 is refreshed
            // with null and locked.
            if(i<m_TrainDataList.Count)
            {
                m_TrainObjList[i].RefreshTrainObj(m_TrainDataList[i]);
            }
            else
            {
                m_TrainObjList[i].RefreshTrainObj(null);
            }
        }
    }

    /// <summary>
    /// 经验飘飘动画播放完毕时回调
    /// </summary>
    private void OnFinishPlayeTween()
    {
        m_ExpPlayTween.gameObject.SetActive(false);
    }

    /// <summary>
    /// 播放经验飘飘
    /// </summary>
    /// <param name="exp">改变的经验值</param>
    public void PlayTargetExpGet(string exp,Transform t)
    {
        // The one shared label is reparented to the given slot and the tween restarts.
        // OnFinishPlayeTween hides it when the tween finishes.
        m_ExpPlayTween.gameObject.SetActive(true);
        m_ExpPlayTween.transform.parent = t;
        m_ExpPlayTween.Play(true);
        m_LblTargetExp.text = exp;
    }

    private void OnCloseView()
    {
        Hide();
    }

    public List<Hero> GetHeroList()
    {
        //根据置顶队伍恢复界面的英雄数据
        List<long> sourceInfo = GamePlayer.Instance.GetHeroManager().SortHeroDic;
        // Walks SortHeroDic in order and skips any uid found on a source or target of any slot, so
        // a hero cannot be placed twice.
        List<Hero> lstHero = new List<Hero>();
        for (int i = 0; i < sourceInfo.Count;i++)
        {
            bool hasAdd = true;
            for (int k = 0; k < m_TrainObjList.Count; k++)
            {
                if (m_TrainObjList[k].m_Source.heroData != null && m_TrainObjList[k].m_Source.heroData.Uid == sourceInfo[i])
                {
                    hasAdd = false;
                    break;
                }
                else if (m_TrainObjList[k].m_Target.heroData != null && m_TrainObjList[k].m_Target.heroData.Uid == sourceInfo[i])
                {
                    hasAdd = false;
                    break;
                }
            }
            if (hasAdd)
            {
                Hero hero = GamePlayer.Instance.GetHeroManager().GetHero(sourceInfo[i]);
                lstHero.Add(hero);
            }
        }
        return lstHero;
    }
}
