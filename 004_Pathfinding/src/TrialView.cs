/*
 * Drives the trial screen: three phase entries, a carousel of up to three rank entries, three drop
 * icons, and a lineup panel where heroes are picked for the fight. OnShow hides the main
 * containers and asks the trial manager for data. A Trial_DataUpdate event then runs
 * RefreshMainData, which rebuilds lineUpCacheList from the server heroes, picks Normal or Hard
 * mode and redraws the phase entries, the rank grid and the remaining-count label. lineUpCacheList
 * is the shared state of the lineup: clicks on hero cards append to it, clicks on slots remove
 * from it, and drags swap two entries. RefreshSelfLineUp draws it into six pre-built slots. Once
 * BaseData.heros is non-empty the lineup is locked, and the fight button starts the fight instead
 * of submitting a team.
 */
using netData;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 列传界面
/// </summary>
public class TrialView : IView
{
    #region 属性
    /// <summary>
    /// Centers one rank entry at a time; its onCenter callback decides which page arrows are
    /// visible.
    /// </summary>
    private UICenterOnChild uco;
    private UIGrid rankGrid;
    private UIToggle armyTotal;
    private UISprite arrowOne;
    private UISprite arrowTwo;
    private UILabel lblTimeLeft;
    private GameObject leftPage;
    private GameObject rightPage;
    /// <summary>
    /// Phase taken from the server, with 0 treated as 1; values 1–3 belong to Normal mode and 4–6
    /// to Hard mode in RefreshPhaseObjs.
    /// </summary>
    private int currentPhase = 0;                     //当前进度

    private GameObject lineUpPanel;                   //阵容界面
    private UIScrollView herosSV;
    private UIGrid herosGrid;
    private UIGrid lineUpGrid;
    private UILabel lblFight;                         //阵容开启战斗文字
    private UILabel lblOk;                            //阵容确定文字
    private GameObject heroTemplate;
    private UIButton btnFight;
    private UILabel m_TiliCostSecond;
    /// <summary>
    /// Exactly three entries, reused by both modes; only their m_Phase is reassigned when the mode
    /// changes.
    /// </summary>
    private List<TrialPhaseObj> phaseList = new List<TrialPhaseObj>();
    /// <summary>
    /// Three fixed rank slots named rank1..rank3, filled in order by RefreshRankGrid.
    /// </summary>
    private List<TrialRankObj> rankList = new List<TrialRankObj>();

    private List<ItemIcon> dropList = new List<ItemIcon>();
    /// <summary>
    /// Item ids paired by index with dropList in InitDrop, so both must stay the same length.
    /// </summary>
    private int[] dropIdList = new int[] { 80003, 70004, 40001 };

    /// <summary>
    /// Hero cards in the scrolling grid, keyed by each card's headIcon object; entries are added
    /// when cards are created and are never removed.
    /// </summary>
    private Dictionary<GameObject, HeroObj> totalHerosDic = new Dictionary<GameObject, HeroObj>();
    /// <summary>
    /// The six lineup slots, keyed by their headIcon object, which is the object the click and drag
    /// callbacks receive.
    /// </summary>
    private Dictionary<GameObject, HeroObj> lineUpDic = new Dictionary<GameObject, HeroObj>();
    /// <summary>
    /// Ordered lineup: slot i shows element i, and SetTrialTeam receives the heroes in this order.
    /// </summary>
    private List<Hero> lineUpCacheList = new List<Hero>();
    private UIButton btnHelp;

    private UILabel lblBtnFight;

    private UILabel lblInFight;
    private GameObject m_PageButtonContainer;
    private GameObject m_PhaseContainer;
    private GameObject m_BottomContainer;
    private GameObject m_DropObj;
    private UIButton m_BtnNormal;
    private UIButton m_BtnHard;
    /// <summary>
    /// Read by OnClickNormal, OnClickHard and RefreshPhaseObjs; only SetBtnType assigns it.
    /// </summary>
    private ETrialType m_CurrentType;
    private int m_nMaxFightTime;
    #endregion

    #region 重载函数
    /// <summary>
    /// Widget lookup must run after base.Init, because it uses GetChild on this view.
    /// </summary>
    protected override void Init()
    {

        base.Init();
        InitNGUI();

    }
    /// <summary>
    /// Finds every widget by child path and wires the callbacks; a renamed child breaks the lookup
    /// or the name checks in OnClickBtn and OnClickLineUpBtn.
    /// </summary>
    private void InitNGUI()
    {
        //左边
        for (int i = 1; i <= 3; i++)
        {
            GameObject go = this.GetChild("phaseObj/phase" + i);
            phaseList.Add(new TrialPhaseObj(go));
            // Clicking the phase sprite opens the lineup panel; the kill button is also routed to
            // OnClickBtn, which matches only btnClose, left and right by name, while the kill
            // itself runs through the listener TrialPhaseObj adds.
            UIEventListener.Get(UIHelper.GetChild(go, "Sprite")).onClick = OnClickPhase;
            EventDelegate.Add(UIHelper.GetChild<UIButton>(go, "btnKill").onClick, OnClickBtn);
            rankList.Add(new TrialRankObj(this.GetChild("BottomPanel/Grid/rank" + i)));
        }
    
        m_DropObj = this.GetChild("Drop");
        m_PhaseContainer = this.GetChild("phaseObj");
        m_PageButtonContainer = this.GetChild("PageButton");
        m_BottomContainer=this.GetChild("BottomPanel");
        leftPage = this.GetChild("PageButton/left");
        rightPage = this.GetChild("PageButton/right");
        // These three buttons share OnClickBtn, which tells them apart by GameObject name.
        EventDelegate.Add(this.GetChild<UIButton>("btnClose").onClick, OnClickBtn);
        EventDelegate.Add(this.GetChild<UIButton>("PageButton/left").onClick, OnClickBtn);
        EventDelegate.Add(this.GetChild<UIButton>("PageButton/right").onClick, OnClickBtn);

        // The same Grid object carries both the centering component and the grid layout.
        uco = this.GetChild<UICenterOnChild>("BottomPanel/Grid");
        rankGrid = this.GetChild<UIGrid>("BottomPanel/Grid");
        lblTimeLeft = this.GetChild<UILabel>("Drop/Lbl_Remain");
        uco.onCenter = OnFinishCenterOn;

        for (int i = 0; i < 3; i++)
        {
            GameObject dropObj = this.GetChild("Drop/Grid/" + (i + 1));
            ItemIcon icon = new ItemIcon(dropObj);
            dropList.Add(icon);
        }

        lineUpPanel = this.GetChild("SecondPanel");
        herosSV = UIHelper.GetChild<UIScrollView>(lineUpPanel, "HerosListPanel/UIPanel");

        herosGrid = UIHelper.GetChild<UIGrid>(lineUpPanel, "HerosListPanel/UIPanel/UIGrid");

        lineUpGrid = UIHelper.GetChild<UIGrid>(lineUpPanel, "selfLineUp/UIGrid");

        heroTemplate = UIHelper.GetChild(lineUpPanel, "heroObjTemplate");


        EventDelegate.Add(UIHelper.GetChild<UIButton>(lineUpPanel, "btnBack").onClick, OnClickLineUpBtn);

        btnFight = UIHelper.GetChild<UIButton>(lineUpPanel, "selfLineUp/btnFight");
        m_TiliCostSecond = UIHelper.GetChild<UILabel>(lineUpPanel, "selfLineUp/lblTilicost");
        EventDelegate.Add(btnFight.onClick, OnClickLineUpBtn);

        // Dragging one slot head onto another reports both objects to ExchangeLinupHero.
        UIExchangeDragItemContainer ueicForLinups = lineUpGrid.gameObject.AddComponent<UIExchangeDragItemContainer>();
        ueicForLinups.SetDelegate(ExchangeLinupHero);

        arrowOne = this.GetChild<UISprite>("phaseObj/arrow1");
        arrowTwo = this.GetChild<UISprite>("phaseObj/arrow2");
        btnHelp = this.GetChild<UIButton>("btnHelp");
        EventDelegate.Add(btnHelp.onClick, OnOpenHelpPanel);
        lblBtnFight = UIHelper.GetChild<UILabel>(btnFight.gameObject, "Label");

        //初始化阵容(取最大的六个初始化就好了，初始化后就可以只控制显示和隐藏了)
        for (int i = 0; i < 6; i++)
        {
            GameObject newHero = NGUITools.AddChild(lineUpGrid.gameObject, heroTemplate);
            GameObject tempHead = UIHelper.GetChild(newHero, "headIcon");
            tempHead.AddComponent<UIExchangeDragItem>();
            newHero.SetActive(true);
            HeroObj obj = new HeroObj(newHero);
            obj.RefreshData(null);
            lineUpDic.Add(tempHead, obj);
            UIEventListener.Get(tempHead).onClick = OnLineDownHero;
        }

        // Toggles are named 0..4; OnChooseMili parses the name as the army type, with 0 meaning
        // all armies.
        for (int i = 0; i < 5; i++)
        {

            EventDelegate.Add(UIHelper.GetChild<UIToggle>(lineUpPanel, "ArmyGrid/" + i).onChange, OnChooseMili);
            if (i == 0)
            {
                armyTotal = UIHelper.GetChild<UIToggle>(lineUpPanel, "ArmyGrid/0");
            }

        }

        lblInFight = this.GetChild<UILabel>("SecondPanel/lblInFight");
        m_BtnNormal=this.GetChild<UIButton>("Type/btnNormal");
        m_BtnHard=this.GetChild<UIButton>("Type/btnElite");
        EventDelegate.Add(m_BtnNormal.onClick, OnClickNormal);
        EventDelegate.Add(m_BtnHard.onClick, OnClickHard);
   
    }

    /// <summary>
    /// The containers stay hidden until a Trial_DataUpdate event reaches RefreshMainData, which
    /// shows them again; listeners are added before the request is sent.
    /// </summary>
    protected override void OnShow()
    {
        base.OnShow();
        m_PageButtonContainer.SetActive(false);
        m_PhaseContainer.SetActive(false);
        m_BottomContainer.SetActive(false);
        m_DropObj.SetActive(false);
        AddLogicEventListener(LogicEventType.Standard_PrizeBack);
        AddLogicEventListener(LogicEventType.Trial_DataUpdate);
        lineUpPanel.SetActive(false);
        InitDrop();
        GamePlayer.Instance.GetTrialManager().RequestTrialData();
    }

    /// <summary>
    /// The first escape closes only the lineup panel and returns Wait; a later escape hides the
    /// whole view.
    /// </summary>
    public override EscapeState OnEscape()
    {
        if (lineUpPanel.activeInHierarchy)
        {
            lineUpPanel.SetActive(false);
            return EscapeState.Wait;
        }
        Hide();
        return EscapeState.Hide;
    }

    /// <summary>
    /// Removes the same two listeners OnShow added, so no refresh runs while the view is hidden.
    /// </summary>
    protected override void OnHide()
    {
        base.OnHide();
        RemoveLogicEventListener(LogicEventType.Standard_PrizeBack);
        RemoveLogicEventListener(LogicEventType.Trial_DataUpdate);
    }
    #endregion

    #region 事件回调
    /// <summary>
    /// Data updates redraw the screen; prize returns only play a sound.
    /// </summary>
    public override void OnReceiveLogicEvent(EventPackage package)
    {
        base.OnReceiveLogicEvent(package);
        if (package.EventType == LogicEventType.Trial_DataUpdate)
        {
            RefreshMainData();
        }
        else if (package.EventType == LogicEventType.Standard_PrizeBack)
        {
            AudioManager.Instance.Play2DSound("Sound_130020");
        }
    }


    /// <summary>
    /// Pairs dropList[i] with dropIdList[i]; the leading 2 is passed through to RefreshIcon
    /// unchanged.
    /// </summary>
    private void InitDrop()
    {
        for (int i = 0; i < 3; i++)
        {
            dropList[i].RefreshIcon(2, dropIdList[i]);
        }
    }

    /// <summary>
    /// 点击普通按钮
    /// </summary>
    private void OnClickNormal()
    {
        if (m_CurrentType == ETrialType.Hard)
        {
            SetBtnType(ETrialType.Normal);
            RefreshPhaseObjs();
        }

    }

    /// <summary>
    /// 点击精英按钮
    /// </summary>
    private void OnClickHard()
    {
        if (m_CurrentType == ETrialType.Normal && GamePlayer.Instance.GetTrialManager().BaseData.phase >= 4)
        {
            SetBtnType(ETrialType.Hard);
            RefreshPhaseObjs();
        }

    }

    /// <summary>
    /// 进入精英或者普通选择
    /// </summary>
    /// <param name="type">Type.</param>
    private void SetBtnType(ETrialType type)
    {

        if (type == ETrialType.Normal)
        {
            m_BtnNormal.defaultColor = Color.white;
            m_BtnNormal.hover = Color.white;
            m_BtnNormal.pressed = Color.white;
            m_BtnNormal.disabledColor = Color.black;
            m_BtnHard.defaultColor = Color.black;
            m_BtnHard.hover = Color.black;
            m_BtnHard.pressed = Color.black;
            m_BtnHard.disabledColor = Color.black;
            m_BtnNormal.SetState(UIButtonColor.State.Normal, true);
            m_BtnHard.SetState(UIButtonColor.State.Disabled, true);

            m_BtnHard.transform.Find("Sprite").gameObject.SetActive(false);
            m_BtnNormal.transform.Find("Sprite").gameObject.SetActive(true);
            m_BtnNormal.GetComponent<UISprite>().SetDimensions(96, 1);
            m_BtnHard.GetComponent<UISprite>().SetDimensions(80, 1);
            m_CurrentType = ETrialType.Normal;
        }
        else
        {
            m_BtnNormal.defaultColor = Color.black;
            m_BtnNormal.hover = Color.black;
            m_BtnNormal.pressed = Color.black;
            m_BtnNormal.disabledColor = Color.black;
            m_BtnHard.defaultColor = Color.white;
            m_BtnHard.hover = Color.white;
            m_BtnHard.pressed = Color.white;
            m_BtnHard.disabledColor = Color.black;
            m_BtnHard.SetState(UIButtonColor.State.Normal, true);
            m_BtnNormal.SetState(UIButtonColor.State.Disabled, true);

            m_BtnHard.transform.Find("Sprite").gameObject.SetActive(true);
            m_BtnNormal.transform.Find("Sprite").gameObject.SetActive(false);
            m_BtnNormal.GetComponent<UISprite>().SetDimensions(80, 1);
            m_BtnHard.GetComponent<UISprite>().SetDimensions(96, 1);
            m_CurrentType = ETrialType.Hard;
        }
    }

    /// <summary>
    /// 阵容中的交换
    /// </summary>
    /// <param name="source">Source.</param>
    /// <param name="target">Target.</param>
    private void ExchangeLinupHero(GameObject source, GameObject target)
    {

        if (source == null || target == null)
        {
            RefreshLineUpData();
            return;
        }

        if (!lineUpDic.ContainsKey(source) || !lineUpDic.ContainsKey(target))
        {

            RefreshLineUpData();
            return;
        }
        // Both positions are found by Uid and then swapped. For example, [A,B,C] with slot 0
        // dropped on slot 2 becomes [C,B,A], and RefreshSelfLineUp redraws it.
        Hero dataSource = lineUpDic[source].sourceData;
        Hero dataTarget = lineUpDic[target].sourceData;
        int sourceIndex = lineUpCacheList.IndexOf(lineUpCacheList.Find(hero => { return hero.Uid == dataSource.Uid; }));
        int targetIndex = lineUpCacheList.IndexOf(lineUpCacheList.Find(hero => { return hero.Uid == dataTarget.Uid; }));
        lineUpCacheList[sourceIndex] = dataTarget;
        lineUpCacheList[targetIndex] = dataSource;
        RefreshSelfLineUp();
        AudioManager.Instance.Play2DSound("Sound_130026");
    }
    #endregion

    #region 数据处理
    /// <summary>
    /// 刷新主界面数据
    /// </summary>
    private void RefreshMainData()
    {
        TrialData trialData = GamePlayer.Instance.GetTrialManager().BaseData;
        m_PageButtonContainer.SetActive(true);
        m_PhaseContainer.SetActive(true);
        m_BottomContainer.SetActive(true);
        m_DropObj.SetActive(true);
        // Cleared first so the lineup mirrors the server heroes exactly, in server order.
        lineUpCacheList.Clear();
        currentPhase = trialData.phase;
        if (currentPhase == 0)
        {
            currentPhase = 1;
        }
        // Writes the coerced phase back so the trial manager holds the same value the view uses.
        GamePlayer.Instance.GetTrialManager().currentPhase = currentPhase;

        for (int i = 0; i < trialData.heros.Count; i++)
        {
            long heroId = trialData.heros[i].heroId;
            Hero hero = GamePlayer.Instance.GetHeroManager().HeroList[heroId];
            lineUpCacheList.Add(hero);

        }

        // Fight label text: with no server heroes it shows SetTrialTeam; with heroes it shows
        // ContinueFight while battleing is true, otherwise StartTrialFight.
        if (trialData.heros.Count == 0)
        {
            lblBtnFight.text = UIHelper.GetReplaceText("SetTrialTeam");
            lblInFight.gameObject.SetActive(false);
        }
        else
        {
            if (trialData.battleing)
            {
                lblBtnFight.text = UIHelper.GetReplaceText("ContinueFight");
            }
            else
            {
                lblBtnFight.text = UIHelper.GetReplaceText("StartTrialFight");
            }
            lblInFight.gameObject.SetActive(true);
        }
        if (currentPhase >= 4)
        {
            SetBtnType(ETrialType.Hard);
        }
        else
        {
            SetBtnType(ETrialType.Normal);
        }
        RefreshPhaseObjs();
    }

    /// <summary>
    /// 刷新左边Phase数据
    /// </summary>
    private void RefreshPhaseObjs()
    {

        for (int i = 0; i < phaseList.Count; i++)
        {
            if (m_CurrentType == ETrialType.Hard)
            {
                phaseList[i].m_Phase = 4 + i;
            }
            else
            {
                phaseList[i].m_Phase = 1 + i;
            }

            phaseList[i].Refresh(currentPhase);
        }
        if (currentPhase == 0 || currentPhase == 1 || currentPhase == 4)
        {
            arrowOne.color = Color.black;
            arrowTwo.color = Color.black;
        }
        else if (currentPhase == 2 || currentPhase == 5)
        {
            arrowOne.color = Color.white;
            arrowTwo.color = Color.black;
        }
        else if (currentPhase == 3 || currentPhase == 6)
        {
            arrowOne.color = Color.white;
            arrowTwo.color = Color.white;
        }
        RefreshRankGrid();
        CheckTimeLeft();
    }

    /// <summary>
    /// 检查离结束时间
    /// </summary>
    private void CheckTimeLeft()
    {
        m_nMaxFightTime = DataManager.Instance.VipDescContainer.GetMaxTrialTime(GamePlayer.Instance.Vip);
        int left = m_nMaxFightTime - GamePlayer.Instance.GetTrialManager().BaseData.cnt;
        lblTimeLeft.text = string.Format("{0}/{1}", left, m_nMaxFightTime);
        if (left == 0)
            lblTimeLeft.color = Color.red;
        else
            lblTimeLeft.color = Color.green;
        lblTimeLeft.gameObject.SetActive(true);
    }

    /// <summary>
    /// 刷新lineup(包括两组data)
    /// </summary>
    private void RefreshLineUpData()
    {
        lineUpPanel.SetActive(true);
        if (currentPhase == 1 && GamePlayer.Instance.GetTrialManager().BaseData.heros.Count == 0)
        {
            m_TiliCostSecond.gameObject.SetActive(true);
            m_TiliCostSecond.text = UIHelper.GetReplaceText("TiliCost", GamePlayer.Instance.Energy, DataManager.Instance.TrialDescContainer.GetTiliCost(GamePlayer.Instance.GetPveLevelManager().GetChapter()));
            if (GamePlayer.Instance.Energy < DataManager.Instance.TrialDescContainer.GetTiliCost(GamePlayer.Instance.GetPveLevelManager().GetChapter()))
            {
                m_TiliCostSecond.color = Color.red;
			}
			else
			{
                m_TiliCostSecond.color = Color.green;
			}
        }
        else
        {
            m_TiliCostSecond.gameObject.SetActive(false);
        }
        AudioManager.Instance.Play2DSound("Sound_130001");
        // Toggle "2" is switched on with its listener detached, so it refreshes nothing. Setting
        // armyTotal then counts as a real change and runs OnChooseMili with army 0, even when the
        // all-armies toggle was already on.
        UIToggle resetToggle = armyTotal.transform.parent.Find("2").GetComponent<UIToggle>();
        EventDelegate.Remove(resetToggle.onChange, OnChooseMili);
        resetToggle.value = true;
        EventDelegate.Add(resetToggle.onChange, OnChooseMili);
        armyTotal.value = true;
        // RefreshSelfLineUp runs through the timer "trialLineUp" after roughly two frames of
        // deltaTime, not at once.
        TimerManager.Instance.AddTimer("trialLineUp", UnityEngine.Time.deltaTime * 2f, RefreshSelfLineUp);
    }

    /// <summary>
    /// 刷新herogrid中的HERO显示
    /// </summary>
    /// <param name="mili"></param>
    private void RefreshHerosByMili(int mili)
    {
        List<HeroObj> heroObjs = new List<HeroObj>(totalHerosDic.Values);
        for (int i = 0; i < heroObjs.Count; i++)
        {
            heroObjs[i].ShowBattleState(false);
        }

        List<long> heroIDList = GamePlayer.Instance.GetHeroManager().SortHeroDic;
        List<Hero> list = new List<Hero>(GamePlayer.Instance.GetHeroManager().HeroList.Values).FindAll(hero =>
        {
            bool isHeroExist = false;
            foreach (long iHeroId in heroIDList)
            {
                if (iHeroId == hero.Uid)
                {
                    isHeroExist = true;
                }
            }
            return isHeroExist;
        });
        if (mili != 0)
        {
            list = list.FindAll(hero => { return hero.BaseData.m_armyType == mili; });
        }

        List<Hero> sortList = new List<Hero>();
        List<long> sortLongList = GamePlayer.Instance.GetHeroManager().SortHeroDic;
        for (int i = 0; i < sortLongList.Count; i++)
        {
            Hero hero = list.Find(item => item.Uid == sortLongList[i]);
            if (hero != null)
                sortList.Add(hero);
        }

        // Existing grid children are reused before new ones are made. With 10 children and 7
        // heroes, children 0–6 are refreshed and 7–9 are hidden; with 12 heroes, 10 are reused and
        // 2 are created and registered.
        int count = herosGrid.transform.childCount;
        for (int i = 0; i < sortList.Count; i++)
        {
            Hero data = sortList[i];
            GameObject go;
            GameObject head;

            if (i < count)
            {
                go = herosGrid.transform.GetChild(i).gameObject;
                go.SetActive(true);
                head = UIHelper.GetChild(go, "headIcon");
                // Every grid child was created in this method, so its head is always a key of
                // totalHerosDic.
                HeroObj obj = totalHerosDic[head];
                obj.RefreshData(data);
                continue;
            }

            go = NGUITools.AddChild(herosGrid.gameObject, heroTemplate);
            head = UIHelper.GetChild(go, "headIcon");
            go.SetActive(true);
            HeroObj newObj = new HeroObj(go);
            totalHerosDic.Add(head, newObj);
            totalHerosDic[head].RefreshData(data);
            UIEventListener.Get(head).onClick = OnLineUpHero;
        }
        for (int i = sortList.Count; i < count; i++)
        {
            herosGrid.transform.GetChild(i).gameObject.SetActive(false);
        }
        herosGrid.Reposition();
        // Scrolls back to the start after the list changes.
        herosSV.SetDragAmount(0, 0, false);
    }

    /// <summary>
    /// 刷新自己阵容
    /// </summary>
    private void RefreshSelfLineUp()
    {
        List<Transform> lineups = lineUpGrid.GetChildList();
        int guildCountTotal = lineups.Count;
        for (int i = 0; i < guildCountTotal; i++)
        {
            GameObject go = lineups[i].gameObject;
            HeroObj objInfo = lineUpDic[UIHelper.GetChild(go, "headIcon")];
            if (i < lineUpCacheList.Count)
            {
                objInfo.RefreshData(lineUpCacheList[i]);
                TrialHeroData heroData = GamePlayer.Instance.GetTrialManager().BaseData.heros.Find(obj => { return obj.heroId == lineUpCacheList[i].Uid; });
                if (heroData != null)
                {
                    int hp = heroData.hp;
                    objInfo.deadSprite.gameObject.SetActive(hp == 0);
                }
            }
            else
            {
                objInfo.RefreshData(null);
            }
        }

        // Guide hooks: with 0, 1 or 2 heroes chosen, the guide points at hero card 0, 1 or 2 (when
        // that card exists); with 3 chosen, it points at the battle button.
        if (lineUpCacheList.Count == 0 && herosGrid.transform.childCount > 0)
        {
            GameObject goCache = UIHelper.GetChild(herosGrid.transform.GetChild(0).gameObject, "headIcon");
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "OnClickFirstTrialHero", goCache);
        }

        if (lineUpCacheList.Count == 1 && herosGrid.transform.childCount > 1)
        {
            GameObject goCache = UIHelper.GetChild(herosGrid.transform.GetChild(1).gameObject, "headIcon");
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "OnClickSecondTrialHero", goCache);
        }

        if (lineUpCacheList.Count == 2 && herosGrid.transform.childCount > 2)
        {
            GameObject goCache = UIHelper.GetChild(herosGrid.transform.GetChild(2).gameObject, "headIcon");
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "OnClickThirdTrialHero", goCache);
        }

        if (lineUpCacheList.Count == 3)
        {
            //发送消息
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "OnGuideClickTrialBattle");
        }
    }
    #endregion

    #region UI回调
    /// <summary>
    /// onChange also fires when a toggle turns off, so only the toggle turning on is handled.
    /// </summary>
    private void OnChooseMili()
    {
        if (!UIToggle.current.value)
        {
            return;
        }

        AudioManager.Instance.Play2DSound("Sound_130026");
        int armyid = int.Parse(UIToggle.current.name);
        RefreshHerosByMili(armyid);
        // Cards are re-marked by template id, not Uid, so any card sharing a template with a
        // lineup hero shows the battle mark.
        List<int> tempList = new List<int>();
        for (int i = 0; i < lineUpCacheList.Count; i++)
        {
            tempList.Add(lineUpCacheList[i].BaseData.m_tempId);
        }
        List<HeroObj> heroObjs = new List<HeroObj>(totalHerosDic.Values);
        for (int i = 0; i < heroObjs.Count; i++)
        {
            if (tempList.Contains(heroObjs[i].sourceData.TempId))
            {
                heroObjs[i].ShowBattleState(true);
            }
        }
    }

    /// <summary>
    /// The chapter is capped at the version limit before the energy cost lookup.
    /// </summary>
    private void OnClickLineUpBtn()
    {
        string name = UIButton.current.name;
        int chapterId = GamePlayer.Instance.GetPveLevelManager().GetChapter();
        if (chapterId > VersionDifferenceConstantManager.Instance.GetChapterLimit())
        {
            chapterId = VersionDifferenceConstantManager.Instance.GetChapterLimit();
        }
        if (name == "btnBack")
        {
            lineUpPanel.SetActive(false);
            AudioManager.Instance.Play2DSound("Sound_130002");
        }
        else if (name == "btnFight")
        {
            // An empty lineup makes the fight button do nothing.
            if (lineUpCacheList.Count == 0)
            {
                return;
            }
            AudioManager.Instance.Play2DSound("Sound_130027");
            // With no server team, energy is checked and the lineup is sent as the team in slot
            // order. With a team already set, the fight starts at currentPhase.
            if (GamePlayer.Instance.GetTrialManager().BaseData.heros.Count == 0)
            {
                if (GamePlayer.Instance.Energy < DataManager.Instance.TrialDescContainer.GetTiliCost(chapterId))
                {
                    GUIManager.Instance.ShowPopView("TiliNotEnough");
                    return;
                }
                TeamData data = new TeamData();
                for (int i = 0; i < lineUpCacheList.Count; i++)
                {
                    TeamData.TeamHeroData temp = new TeamData.TeamHeroData();
                    temp.heroId = lineUpCacheList[i].Uid;
                    data.pveTeam.Add(temp);
                }
                GamePlayer.Instance.GetTrialManager().SetTrialTeam(data);
            }
            else
            {
                GamePlayer.Instance.GetTrialManager().StartFight(currentPhase);
            }
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "OnFinishClickTrialHero");
        }
    }

    /// <summary>
    /// Dispatches on the pressed button's name, which must be btnClose, left or right.
    /// </summary>
    private void OnClickBtn()
    {
        string name = UIButton.current.name;
        if (name == "btnClose")
        {
            GUIManager.Instance.HideView<TrialView>();
        }
        else if (name == "left")
        {
            AudioManager.Instance.Play2DSound("Sound_130026");
            ChangeShowPlayer(-1);
        }
        else if (name == "right")
        {
            AudioManager.Instance.Play2DSound("Sound_130026");
            ChangeShowPlayer(+1);
        }
    }

    /// <summary>
    /// Reads the index from the centered object's name: "rank2" with offset +1 becomes "rank3".
    /// Nothing moves if the result is outside 1–3, missing or inactive.
    /// </summary>
    private void ChangeShowPlayer(int offset)
    {
        if (uco.centeredObject == null)
        {
            return;
        }
        int cachelength = int.Parse(uco.centeredObject.name.Replace("rank", string.Empty)) + offset;
        GameObject go = UIHelper.GetChild(rankGrid.transform.gameObject, "rank" + cachelength);

        if (cachelength < 1 || cachelength > 3)
        {
            return;
        }

        if (go == null)
        {
            return;
        }
        if (!go.activeInHierarchy)
        {
            return;
        }

        uco.CenterOn(go.transform);
    }

    /// <summary>
    /// Rebuilds the lineup from server heroes, skipping ids that GetHero cannot resolve, and then
    /// opens the panel.
    /// </summary>
    private void OnClickPhase(GameObject go)
    {
        lineUpCacheList.Clear();
        TrialData data = GamePlayer.Instance.GetTrialManager().BaseData;
        if (data != null && data.heros != null)
        {
            for (int i = 0; i < data.heros.Count; i++)
            {
                long heroId = data.heros[i].heroId;
                Hero hero = GamePlayer.Instance.GetHeroManager().GetHero(heroId);
                if (hero != null)
                {
                    lineUpCacheList.Add(hero);
                }
            }
        }

        RefreshLineUpData();
    }


    /// <summary>
    /// Refused while a server team exists. A hero already in the list is ignored, and Count &gt; 5
    /// means all six slots are full. Otherwise the hero goes to the next free slot: with 2 chosen,
    /// it lands in slot index 2.
    /// </summary>
    private void OnLineUpHero(GameObject go)
    {
        if (CheckIsInTrial())
        {
            return;
        }
        HeroObj obj = totalHerosDic[go];
        Hero hero = obj.sourceData;

        if (lineUpCacheList.Contains(hero))
        {
            return;
        }
        if (lineUpCacheList.Count > 5)
        {
            return;
        }
        obj.ShowBattleState(true);
        lineUpCacheList.Add(hero);
        AudioManager.Instance.Stop2DSound();
        AudioManager.Instance.Play2DSound(hero.BaseData.m_upSound);
        RefreshSelfLineUp();
    }

    /// <summary>
    /// Empty slots ignore clicks. Removing a hero clears the battle mark on cards of the same
    /// template, and later heroes shift one slot left.
    /// </summary>
    private void OnLineDownHero(GameObject go)
    {
        if (lineUpDic[go].sourceData == null)
        {
            return;
        }
        if (CheckIsInTrial())
        {
            return;
        }

        List<HeroObj> heroObjs = new List<HeroObj>(totalHerosDic.Values);
        for (int i = 0; i < heroObjs.Count; i++)
        {
            HeroObj objTemp = heroObjs[i];
            if (objTemp.sourceData.BaseData.m_tempId == lineUpDic[go].sourceData.BaseData.m_tempId)
            {
                objTemp.ShowBattleState(false);
            }
        }
        lineUpCacheList.Remove(lineUpDic[go].sourceData);
        RefreshSelfLineUp();

        AudioManager.Instance.Stop2DSound();
        AudioManager.Instance.Play2DSound("Sound_130026");
    }

    /// <summary>
    /// 如果玩家正在挑战，则不可以修改阵容
    /// </summary>
    /// <returns>The is in trial.</returns>
    private bool CheckIsInTrial()
    {
        if (GamePlayer.Instance.GetTrialManager().BaseData.heros.Count > 0)
        {
            GUIManager.Instance.ShowPopView("TrialLineUpLock");
            return true;
        }
        return false;
    }

    /// <summary>
    /// 刷新下方Grid
    /// </summary>
    private void RefreshRankGrid()
    {
        List<RankCharData> listData = GamePlayer.Instance.GetTrialManager().BaseData.rankList;
        for (int i = 0; i < listData.Count; i++)
        {
            TrialRankObj temp = rankList[i];
            temp._cacheObj.SetActive(true);
            temp.RefreshData(listData[i]);
        }
        for (int i = listData.Count; i < 3; i++)
        {
            TrialRankObj temp = rankList[i];
            temp._cacheObj.SetActive(false);
        }

        rankGrid.Reposition();
        if (rankGrid.transform.childCount > 0)
        {
            uco.CenterOn(rankGrid.transform.GetChild(0));
        }
        leftPage.SetActive(false);
        if (listData.Count > 1)
        {
            rightPage.SetActive(true);
        }
        else
        {
            rightPage.SetActive(false);
        }
    }

    /// <summary>
    /// Compares the centered object with the first and third slots of rankList, regardless of how
    /// many slots are active. Centered on the first slot, only the right arrow shows; on the third,
    /// only the left; otherwise both.
    /// </summary>
    private void OnFinishCenterOn(GameObject go)
    {
        if (rankList.Count > 0)
        {
            if (uco.centeredObject == rankList[0]._cacheObj)
            {
                leftPage.SetActive(false);
                rightPage.SetActive(true);
                return;
            }
            if (uco.centeredObject == rankList[rankList.Count - 1]._cacheObj)
            {
                leftPage.SetActive(true);
                rightPage.SetActive(false);
                return;
            }
            leftPage.SetActive(true);
            rightPage.SetActive(true);
        }
    }

    /// <summary>
    /// Sends the TrialHelp text to RuleView for display.
    /// </summary>
    private void OnOpenHelpPanel()
    {
        LogicEventDispatcher.Instance.SendLogicEventForce<RuleView>(LogicEventType.CommonRuleShow, UIHelper.GetReplaceText("TrialHelp"));
    }

    #endregion

    #region 子对象
    /// <summary>
    /// 排行榜list的每个对象
    /// </summary>
    internal class TrialRankObj
    {
        public GameObject _cacheObj;
        private UILabel lblName;
        private UILabel lblFightValue;
        private UISprite sprVip;
        private UISprite headSp;
        public TrialRankObj(GameObject go)
        {
            _cacheObj = go;
            Init();
        }

        private void Init()
        {
            lblName = UIHelper.GetChild<UILabel>(_cacheObj, "lblName");
            lblFightValue = UIHelper.GetChild<UILabel>(_cacheObj, "Label");
            sprVip = UIHelper.GetChild<UISprite>(_cacheObj, "Vip");
            headSp = UIHelper.GetChild<UISprite>(_cacheObj, "roleBack/roleHead");
        }

        /// <summary>
        /// The VIP sprite name is "V" plus the level, so vip 3 gives "V3". The head comes from the
        /// player description's m_miniHead.
        /// </summary>
        public void RefreshData(RankCharData data)
        {
            lblName.text = data.charInfo.name;
            sprVip.spriteName = string.Format("V{0}", data.charInfo.vip);
            lblFightValue.text = data.charInfo.fightValue.ToString();
            UIHelper.SetPlayerHeadSprite(headSp, DataManager.Instance.PlayerDescContainer.GetData(data.charInfo.playerId).m_miniHead);
        }

    }

    /// <summary>
    /// 左边的阵容部分，
    /// </summary>
    internal class HeroObj
    {
        private GameObject _cacheObj;

        private UISprite backSprite;
        private UISprite headSprite;
        private UISprite army;
        private GameObject battleStateSp;
        private UILabel lblLv;
        public UISprite deadSprite;
        private UILabel lblName;

        /// <summary>
        /// Null means the card is an empty lineup slot; the click and drag handlers read this to
        /// find the hero.
        /// </summary>
        public Hero sourceData;

        public HeroObj(GameObject go)
        {
            _cacheObj = go;
            Init();
        }

        private void Init()
        {
            backSprite = _cacheObj.GetComponent<UISprite>();
            headSprite = UIHelper.GetChild<UISprite>(_cacheObj, "headIcon");
            lblName = UIHelper.GetChild<UILabel>(_cacheObj, "lblName");
            deadSprite = UIHelper.GetChild<UISprite>(_cacheObj, "dead");
            army = UIHelper.GetChild<UISprite>(_cacheObj, "headIcon/army");
            lblLv = UIHelper.GetChild<UILabel>(_cacheObj, "headIcon/lblLv");
            battleStateSp = UIHelper.GetChild(_cacheObj, "battleSp");
        }

        /// <summary>
        /// 刷新数值
        /// </summary>
        /// <param name="data">Data.</param>
        public void RefreshData(Hero data)
        {
            sourceData = data;
            if (data == null)
            {
                backSprite.spriteName = "icon_tongyong_lvse";
                UIHelper.SetHeroHeadSprite(headSprite, "none");
                headSprite.collider.enabled = false;
                lblName.text = String.Empty;
                deadSprite.gameObject.SetActive(false);
                lblLv.text = String.Empty;
                army.spriteName = String.Empty;
            }
            else
            {
                backSprite.spriteName = UIHelper.GetQualityIcon(data.Color);
                UIHelper.SetHeroHeadSprite(headSprite, data.BaseData.m_resCode);
                headSprite.collider.enabled = true;
                lblLv.text = "Lv:" + data.Level;
                army.spriteName = UIHelper.GetUIMiliIcon(DataManager.Instance.HeroDesContainer.GetData(data.TempId).m_armyType, ESide.SIDE_Self);
                lblName.text = UIHelper.GetHeroPrefixName(data.BaseData.m_name, data.Rank);
                lblName.color = UIHelper.GetQualityColor(data.Color);
            }

            headSprite.transform.localPosition = Vector3.zero;
            //刷新过左边之后无法再进行操作将其置空
            if (GamePlayer.Instance.GetTrialManager().BaseData != null)
            {
                // While the server holds a team, every refreshed card loses its head collider,
                // which locks both the grid and the lineup.
                if (GamePlayer.Instance.GetTrialManager().BaseData.heros.Count != 0)
                {
                    headSprite.collider.enabled = false;
                }
            }

        }

        /// <summary>
        /// 标记为战斗阵容
        /// </summary>
        /// <param name="isShow">If set to <c>true</c> is show.</param>
        public void ShowBattleState(bool isShow)
        {
            battleStateSp.SetActive(isShow);
        }


    }

    /// <summary>
    /// 左边的小列表的每个对象
    /// </summary>
    internal class TrialPhaseObj
    {
        public int m_Phase;
        private UILabel lblPhase;
        private UIButton btnKill;
        private UISprite spPhase;
        private TrialData data;
        private UILabel m_LblTilicost;//当前开启关卡消耗的体力
        /// <summary>
        /// Set from m_needFightValue only on the current entry and reset to 0 on the others.
        /// </summary>
        private int m_KillFightNum;//秒杀需要的战力
        private int m_KillCost;//秒杀消耗

        public TrialPhaseObj(GameObject go)
        {

            lblPhase = UIHelper.GetChild<UILabel>(go, "Label");
            btnKill = UIHelper.GetChild<UIButton>(go, "btnKill");
            spPhase = UIHelper.GetChild<UISprite>(go, "Sprite");
            m_LblTilicost = UIHelper.GetChild<UILabel>(go, "lblTiliCost");
            EventDelegate.Add(btnKill.onClick, OnClickKillPhase);
        }

        /// <summary>
        /// 显示Phase情况
        /// </summary>
        /// <param name="currentPhase">Current phase.</param>
        public void Refresh(int currentPhase)
        {
            data = GamePlayer.Instance.GetTrialManager().BaseData;
            int chapter = GamePlayer.Instance.GetPveLevelManager().GetChapter();
            if (chapter > VersionDifferenceConstantManager.Instance.GetChapterLimit())
            {
                chapter = VersionDifferenceConstantManager.Instance.GetChapterLimit();
            }
            int[] singlefightNums = DataManager.Instance.TrialDescContainer.GetData(chapter).m_needFightValue;
            lblPhase.gameObject.SetActive(true);
            // The pass mark and label are reset on every refresh, so only the earlier-phase branch
            // turns the pass mark back on.
            spPhase.transform.parent.Find("pass").gameObject.SetActive(false);
            m_KillFightNum = 0;
            m_KillCost = VersionDifferenceConstantManager.Instance.GetTrialSecKillCost();
            if (currentPhase == m_Phase)
            {
                m_KillFightNum = singlefightNums[currentPhase - 1];
                lblPhase.text = data.wave + "/50";
                lblPhase.color = Color.green;
                if (data.wave == 0)
                {
                    btnKill.gameObject.SetActive(true);
                }
                // The kill cost doubles when the current phase is past passPhase. For example,
                // base 10 with passPhase 2 and current 3 gives 20.
                if (currentPhase > data.passPhase)
                {
                    m_KillCost *= 2;
                }
                spPhase.color = Color.white;
                spPhase.transform.collider.enabled = true;

            }
            else
            {
                if (currentPhase < m_Phase)
                {
                    lblPhase.text = UIHelper.GetReplaceText("NotOpen");
                    lblPhase.color = Color.red;
                    btnKill.gameObject.SetActive(false);
                    spPhase.color = Color.black;
                    spPhase.transform.collider.enabled = false;
                }
                else
                {
                    lblPhase.text = UIHelper.GetReplaceText("AlreadyFinish");
                    lblPhase.color = Color.green;
                    lblPhase.gameObject.SetActive(false);
                    btnKill.gameObject.SetActive(false);
                    spPhase.color = Color.white;
                    spPhase.transform.collider.enabled = false;
                    spPhase.transform.parent.Find("pass").gameObject.SetActive(true);
                }
            }

            // Only the phase-1 entry shows the energy cost, and only before any team is set.
            if (currentPhase == 1 && m_Phase == 1 && GamePlayer.Instance.GetTrialManager().BaseData.heros.Count == 0)
            {
                m_LblTilicost.gameObject.SetActive(true);
                m_LblTilicost.text = UIHelper.GetReplaceText("TiliCost", GamePlayer.Instance.Energy, DataManager.Instance.TrialDescContainer.GetTiliCost(chapter));
                if (GamePlayer.Instance.Energy < DataManager.Instance.TrialDescContainer.GetTiliCost(chapter))
                {
                    m_LblTilicost.color = Color.red;
                }
                else
                {
                    m_LblTilicost.color = Color.green;
                }
            }
			else
			{
                m_LblTilicost.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Needs FightPveValue of at least m_KillFightNum. Then a confirm dialog shows m_KillCost
        /// and calls SeckKill on confirm.
        /// </summary>
        private void OnClickKillPhase()
        {
            if (GamePlayer.Instance.FightPveValue < m_KillFightNum)
            {
                GUIManager.Instance.ShowPopView("TrialKillNeed", m_KillFightNum);
                return;
            }
            AudioManager.Instance.Play2DSound("Sound_130027");
            GUIManager.Instance.ShowConfirmView("TrialKill", SeckKill, null, null, m_KillCost);
        }

        /// <summary>
        /// Sends this entry's own phase, not the view's currentPhase.
        /// </summary>
        private void SeckKill(params object[] args)
        {
            GamePlayer.Instance.GetTrialManager().SeckKillTrial(m_Phase);
        }
    }
    #endregion 
}
