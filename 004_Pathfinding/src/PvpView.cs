/*
 * Drives the arena (Pvp) screen. Init binds widgets and builds reusable pools: fifteen opponent
 * rows, and one shop row per shop table entry. OnShow hides the main panel, subscribes to three
 * logic events and asks the Pvp manager for data. The Pvp_MainData reply then reveals the panel
 * and fills the self info, promotion panel, opponent list and battle log from the manager's
 * selfPvpData. Sub-panels open and close by activating their roots, and OnEscape closes them one
 * at a time before hiding the view. An exchange passes through currentChangeItemId and the
 * buy-count popup, and the Pvp_ChangeItemBack event then redraws the matching shop row.
 */
using System;
using System.Collections.Generic;
using netData;
using UnityEngine;

/// <summary>
/// Overrides the view lifecycle (Init, OnShow, OnHide, OnEscape, OnReceiveLogicEvent). Every widget
/// is found by a path relative to the view root, so renaming or moving prefab children makes the
/// lookups in Init come back empty.
/// </summary>
public class PvpView : IView
{
    /// <summary>
    /// 记录所有竞技场相关数据的实体类
    /// </summary>
    private VieData m_pvpData;

    /// <summary>
    /// 显示界面的根物体
    /// </summary>
    private GameObject showPanel;

    /// <summary>
    /// 关闭界面的按钮
    /// </summary>
    private UIButton btnClose;

    /// <summary>
    /// 升段界面显示按钮
    /// </summary>
    private UIButton btnOpenUp;

    /// <summary>
    /// 升段界面显示按钮的特效
    /// </summary>
    private GameObject openUpEffect;

    /// <summary>
    /// 可以跨服竞技的特效
    /// </summary>
    private GameObject openKuaFuEffect;

    /// <summary>
    /// 升段界面关闭按钮
    /// </summary>
    private UIButton btnCloseUp;

    /// <summary>
    /// 跨服按钮
    /// </summary>
    private UIButton m_BtnKuaFu;

    /// <summary>
    /// 按钮的Grid
    /// </summary>
    private UIGrid m_BtnGrid;

    /// <summary>
    /// 兑换界面打开按钮
    /// </summary>
    private UIButton btnOpenEx;

    /// <summary>
    /// 每日奖励按钮
    /// </summary>
    private UIButton btnAward;

    /// <summary>
    /// 兑换界面打开按钮的特效
    /// </summary>
    private GameObject objOpenExEffect;

    /// <summary>
    /// 兑换界面关闭按钮
    /// </summary>
    private UIButton btnCloseEx;

    /// <summary>
    /// 布阵按钮
    /// </summary>
    private UIButton btnFormation;

    /// <summary>
    /// 布阵按钮上的特效标志
    /// </summary>
    private GameObject objFormation;

    /// <summary>
    /// 查看战报按钮
    /// </summary>
    private UIButton btnRecord;

    /// <summary>
    /// 关闭战报按钮
    /// </summary>
    private UIButton btnCloseRecord;

    /// <summary>
    /// 查看帮助按钮
    /// </summary>
    private UIButton btnHelp;

    /// <summary>
    /// 对于自己排名信息的操作对象
    /// </summary>
    private PvpSelf pvpSelfData;

    /// <summary>
    /// Pvp自己界面对象
    /// </summary>
    private GameObject selfObj;

    /// <summary>
    /// Pvp升段界面对象
    /// </summary>
    private GameObject upPanel;

    /// <summary>
    /// Pvp升段操作容器
    /// </summary>
    private PvpUpPanel pvpUpPanelData;

    /// <summary>
    /// 左侧玩家排名显示滑动面板
    /// </summary>
    private UIScrollView enemySV;

    /// <summary>
    /// 显示战队排名的Grid
    /// </summary>
    private UIGrid enemyGrid;

    /// <summary>
    /// 获取敌方排名信息的操作对象集合
    /// </summary>
    private List<PvpEnemyObj> enemyList = new List<PvpEnemyObj>(15);

    /// <summary>
    /// 武勋兑换界面
    /// </summary>
    private GameObject ExchangeObj;

    /// <summary>
    /// 兑换物品模板
    /// </summary>
    private GameObject itemTemplate;

    /// <summary>
    /// 兑换界面剩余武勋信息
    /// </summary>
    private UILabel lblRemainReputation;

    /// <summary>
    /// 兑换界面剩余铜钱信息
    /// </summary>
    private UILabel lblRemainCoin;

    /// <summary>
    /// 兑换界面显示铜钱的Sprite
    /// </summary>
    private UISprite sprCoin;

    /// <summary>
    /// 所有可兑换物品的UI节点集合
    /// </summary>
    private List<ItemIcon> exItemList = new List<ItemIcon>();

    /// <summary>
    /// 可兑换物品的显示Gird
    /// </summary>
    private UIGrid showGrid;

    /// <summary>
    /// log存储数组
    /// </summary>
    private List<PvpLogObj> m_LogList = new List<PvpLogObj>();

    /// <summary>
    /// 战报log模板
    /// </summary>
    private GameObject logTemplate;

    /// <summary>
    /// 战报显示Grid
    /// </summary>
    private UIGrid logGrid;

    private UIScrollView logScrollView;

    /// <summary>
    /// 战报界面根物体
    /// </summary>
    private GameObject fightRecordObj;

    /// <summary>
    /// 处于最底部的是自己
    /// </summary>
    private int selfIndex;

    /// <summary>
    /// 兑换的物品Id，用于收发协议时传参
    /// </summary>
    private int currentChangeItemId = 0;
    /// <summary>
    /// Wraps the help panel. Its m_IsShow flag is what OnEscape checks, and InitMainData passes it
    /// the current rank and group.
    /// </summary>
    private PvpHelpPanel m_HelpObj;

    /// <summary>
    /// PVP兑换次数
    /// </summary>
    private int ExNum;

    /// <summary>
    /// 竞技场帮助面板-帮助说明
    /// </summary>
    private UILabel m_LblHelp;
    /// <summary>
    /// Shows the level band of the player's current group; it is written in InitMainData.
    /// </summary>
    private UILabel m_LblLvRange;
    /// <summary>
    /// Runs once before the first show. itemTemplate and showGrid must be looked up before
    /// InitExchangeUI clones rows from them. selfObj and upPanel must be found before the PvpSelf
    /// and PvpUpPanel wrappers read their children.
    /// </summary>
    protected override void Init()
    {
        base.Init();
        showPanel = GetChild("ShowPanel");
        btnClose = GetChild<UIButton>("btnClose");
        EventDelegate.Add(btnClose.onClick, OnClickBtnClose);

        selfObj = GetChild("ShowPanel/self");
        btnOpenUp = GetChild<UIButton>("ShowPanel/Grid/btnOpenUp");
        EventDelegate.Add(btnOpenUp.onClick, OnOpenUpPanel);
        m_BtnKuaFu = GetChild<UIButton>("ShowPanel/Grid/btnKuaFu");
        EventDelegate.Add(m_BtnKuaFu.onClick, OnClickKuaFu);
        m_BtnGrid = GetChild<UIGrid>("ShowPanel/Grid");

        openUpEffect = GetChild("ShowPanel/Grid/btnOpenUp/openEffect");
        openKuaFuEffect = GetChild("ShowPanel/Grid/btnKuaFu/openEffect");
        upPanel = GetChild("ShowPanel/UpPanel");
        btnCloseUp = GetChild<UIButton>("ShowPanel/UpPanel/btnCloseUp");
        EventDelegate.Add(btnCloseUp.onClick, OnOpenUpPanel);

        enemySV = GetChild<UIScrollView>("ShowPanel/EnemyPanel");
        enemyGrid = GetChild<UIGrid>("ShowPanel/EnemyPanel/UIGrid");

        showGrid = GetChild<UIGrid>("ShowPanel/ExchangePanel/UIScrollview/UIGrid");
        // Makes the grid lay itself out on its next update, in addition to the explicit Reposition
        // calls made after rows are added.
        showGrid.repositionNow = true;
        btnOpenEx = GetChild<UIButton>("ShowPanel/self/btnOpenEx");
        EventDelegate.Add(btnOpenEx.onClick, OnClickOpenEx);
        objOpenExEffect = GetChild("ShowPanel/self/btnOpenEx/Effect");
        ExchangeObj = GetChild("ShowPanel/ExchangePanel");
        btnAward = GetChild<UIButton>("ShowPanel/self/btnAward");
        EventDelegate.Add(btnAward.onClick, OnClickAward);
        btnCloseEx = GetChild<UIButton>("ShowPanel/ExchangePanel/btnCloseEx");
        EventDelegate.Add(btnCloseEx.onClick, OnCloseExPanel);
        itemTemplate = GetChild("ShowPanel/ExchangePanel/template");
        lblRemainReputation = GetChild<UILabel>("ShowPanel/ExchangePanel/Lbl_Reputation");
        lblRemainCoin = GetChild<UILabel>("ShowPanel/ExchangePanel/Lbl_Coin");
        sprCoin = GetChild<UISprite>("ShowPanel/ExchangePanel/Lbl_Coin/Sprite");

        btnFormation = GetChild<UIButton>("ShowPanel/self/btnFormation");
        EventDelegate.Add(btnFormation.onClick, OnOpenFormation);
        objFormation = GetChild("ShowPanel/self/btnFormation/Sprite");

        fightRecordObj = GetChild("ShowPanel/fightRecordPanel");
        logTemplate = GetChild("ShowPanel/fightRecordPanel/Panel/UIGrid/fightRecordTemplate");
        logGrid = GetChild<UIGrid>("ShowPanel/fightRecordPanel/Panel/UIGrid");
        btnRecord = GetChild<UIButton>("ShowPanel/btnRecord");
        EventDelegate.Add(btnRecord.onClick, OnOpenRecord);
        btnHelp = GetChild<UIButton>("ShowPanel/btnHelp");
        EventDelegate.Add(btnHelp.onClick, OnOpenHelpPanel);
        btnCloseRecord = GetChild<UIButton>("ShowPanel/fightRecordPanel/btnCloseRecord");
        EventDelegate.Add(btnCloseRecord.onClick, OnCloseRecord);
        // The help panel closes on a tap on its mask rather than on a button, so this uses
        // UIEventListener, whose onClick passes the clicked GameObject.
        UIEventListener.Get(GetChild("ShowPanel/HelpPanel/mask")).onClick = OnCloseHelpPanel;

        m_HelpObj = new PvpHelpPanel(GetChild("ShowPanel/HelpPanel"));

        // PvpSelf also reads widgets through selfObj's parent (sprPos and UpPanel/btnUp), so
        // selfObj has to stay a direct child of ShowPanel.
        pvpSelfData = new PvpSelf(selfObj);
        pvpUpPanelData = new PvpUpPanel(upPanel);

        // Fifteen rows are cloned up front and reused. InitEnemyListData fills as many as
        // playerList has and hides the rest, so a longer list shows only its first fifteen
        // entries.
        GameObject startTarget = GetChild("ShowPanel/EnemyPanel/UIGrid/enemyTemplate");
        for (int i = 0; i < 15; i++)
        {
            enemyList.Add(new PvpEnemyObj(CloneTemplate(startTarget)));
        }
        // Builds every shop row once here; later openings only refresh counts and button states
        // through RefreshRestrict.
        InitExchangeUI();
        m_LblHelp = GetChild<UILabel>("ShowPanel/HelpPanel/lblDesc");
        m_LblHelp.text = UIHelper.GetReplaceText("PvpHelp");
        m_LblLvRange = GetChild<UILabel>("ShowPanel/lblLvRange");
    }

    /// <summary>
    /// The main panel stays hidden until Pvp_MainData arrives. Controls that read m_pvpData
    /// therefore cannot be clicked before InitMainData has set it.
    /// </summary>
    protected override void OnShow()
    {
        base.OnShow();
        showPanel.SetActive(false);

        AddLogicEventListener(LogicEventType.Pvp_MainData);
        AddLogicEventListener(LogicEventType.Pvp_FightTimeChange);
        AddLogicEventListener(LogicEventType.Pvp_ChangeItemBack);
        // The formation marker shows when the Pvp team has fewer than five heroes and the player
        // owns more heroes than are in it. A team of 3 out of 7 owned shows it; a team of 5, or 2
        // out of 2 owned, hides it.
        if (GamePlayer.Instance.GetHeroManager().PvpTeamData.Count < 5 && GamePlayer.Instance.GetHeroManager().PvpTeamData.Count < GamePlayer.Instance.GetHeroManager().HeroList.Count)
        {
            objFormation.SetActive(true);
        }
        else
        {
            objFormation.SetActive(false);
        }

        // The exchange button effect is shown only while the player's level is 50 or lower.
        objOpenExEffect.SetActive(GamePlayer.Instance.Lv <= 50);
        // The data request is sent after the three listeners are added, so the Pvp_MainData reply
        // reaches this view.
        GamePlayer.Instance.GetPvpManager().ReqPvpData();
    }

    /// <summary>
    /// Closes only the first open layer, in this order: exchange, promotion, battle log, help,
    /// streak details. It then returns Wait. Only when none of them is open does it hide the whole
    /// view and return Hide.
    /// </summary>
    public override EscapeState OnEscape()
    {
        if (ExchangeObj.activeInHierarchy)
        {
            OnCloseExPanel();
            return EscapeState.Wait;
        }
        else if (upPanel.activeInHierarchy)
        {
            // OnOpenUpPanel toggles, so calling it while the panel is active closes it.
            OnOpenUpPanel();
            return EscapeState.Wait;
        }
        else if (fightRecordObj.activeInHierarchy)
        {
            OnCloseRecord();
            return EscapeState.Wait;
        }
        else if (m_HelpObj.m_IsShow)
        {
            m_HelpObj.Hide();
            return EscapeState.Wait;
        }
        else if (pvpSelfData.winningPanel.activeInHierarchy)
        {
            // null is enough here because OnClickWinBack does not use its GameObject argument.
            pvpSelfData.OnClickWinBack(null);
            return EscapeState.Wait;
        }

        Debug.Log("OnEscape");
        Hide();
        return EscapeState.Hide;
    }

    /// <summary>
    /// Removes the same three listeners that OnShow added, so events stop reaching a hidden view.
    /// Hides the main panel again so the next OnShow starts from the same hidden state.
    /// </summary>
    protected override void OnHide()
    {
        base.OnHide();
        RemoveLogicEventListener(LogicEventType.Pvp_MainData);
        RemoveLogicEventListener(LogicEventType.Pvp_FightTimeChange);
        RemoveLogicEventListener(LogicEventType.Pvp_ChangeItemBack);
        showPanel.SetActive(false);
    }

    /// <summary>
    /// The order in the Pvp_MainData branch matters. InitMainData stores m_pvpData, which
    /// InitEnemyListData and RefreshFightRecord then read.
    /// </summary>
    public override void OnReceiveLogicEvent(EventPackage package)
    {
        if (package.EventType == LogicEventType.Pvp_MainData)
        {
            showPanel.SetActive(true);
            InitMainData();
            InitEnemyListData();
            RefreshFightRecord();
        }
        else if (package.EventType == LogicEventType.Pvp_FightTimeChange)
        {
            // Only the remaining-attempts label is updated; the rest of the self info keeps its
            // last values.
            pvpSelfData.lblTimeLeft.text = GamePlayer.Instance.GetPvpManager().GetFightTimeLeft().ToString();
        }
        else if (package.EventType == LogicEventType.Pvp_ChangeItemBack)
        {
            // The first payload element is the item's new exchange count. It is stored in the
            // manager's buyTimeDic under the id saved by OnClickExchangeItem before the row label
            // is redrawn.
            int tempTime = (int)package.EventObject[0];
            GamePlayer.Instance.GetPvpManager().buyTimeDic[currentChangeItemId] = tempTime;
            RefreshExchangeGrid(tempTime);
            AudioManager.Instance.Play2DSound("Sound_130020");
            // RefreshExchangeGrid redraws the shop's own balance labels; this line updates the
            // reputation shown in the self panel.
            pvpSelfData.lblReputation.text = GamePlayer.Instance.Reputation.ToString();
        }
    }

    /// <summary>
    /// 显示或者取消显示升段按钮
    /// </summary>
    private void OnOpenUpPanel()
    {
        // The same handler serves both btnOpenUp and btnCloseUp. The sound played depends on the
        // state after the flip.
        upPanel.SetActive(!upPanel.activeInHierarchy);
        if (!upPanel.activeInHierarchy)
        {
            AudioManager.Instance.Play2DSound("Sound_130002");
        }
        else
        {
            AudioManager.Instance.Play2DSound("Sound_130027");
        }
    }

    /// <summary>
    /// 跨服跳转
    /// </summary>
    private void OnClickKuaFu()
    {
        // Three gates are checked in turn, each with its own popup: the function is open for the
        // player, the KuaFu feature is enabled in VersionDifferenceConstantManager, and
        // serverOpenDay is greater than m_OpenDayNeed. With m_OpenDayNeed 7, day 7 is refused and
        // day 8 passes.
        if (GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.KuaFu) == false)
        {
            GUIManager.Instance.ShowPopView(DataManager.Instance.FunctionOpenDescContainer.GetOpenCondition(FUNCTION_ID.KuaFu));
            return;
        }
        if (VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.Open_KuaFu) == false)
        {
            GUIManager.Instance.ShowPopView("FunctionNotOpenYet");
            return;
        }
        if (GamePlayer.Instance.m_loginAwardData.serverOpenDay <= CommonDefine.KuaFuDefine.m_OpenDayNeed)
        {
            GUIManager.Instance.ShowPopView("KuafuNotOpenYet");
            return;
        }
        GUIManager.Instance.ShowView<PvpKuaFuView>();
    }

    /// <summary>
    /// 关闭物品兑换界面
    /// </summary>
    private void OnCloseExPanel()
    {
        ExchangeObj.SetActive(false);
        AudioManager.Instance.Play2DSound("Sound_130002");
    }

    /// <summary>
    /// 点击竞技场布阵按钮，打开布阵界面
    /// </summary>
    private void OnOpenFormation()
    {
        //进入编队界面的标记
        LogicEventDispatcher.Instance.SendLogicEventForce<JJCHeroTeamView>(LogicEventType.FormationAdjust_Pvp);
    }

    /// <summary>
    /// 显示战报界面
    /// </summary>
    private void OnOpenRecord()
    {
        // Log rows are filled when Pvp_MainData arrives. Opening the panel only lays out the grid
        // again and resets the scroll view.
        fightRecordObj.SetActive(true);
        AudioManager.Instance.Play2DSound("Sound_130027");
        RefreshRecordPanel();
    }

    private void OnOpenHelpPanel()
    {
        m_HelpObj.Show();
    }

    private void OnCloseHelpPanel(GameObject go)
    {
        m_HelpObj.Hide();
    }

    /// <summary>
    /// Expects logGrid's parent to carry the UIScrollView. The grid is laid out before
    /// ResetPosition so the scroll bounds include every row.
    /// </summary>
    private void RefreshRecordPanel()
    {
        logGrid.Reposition();

        logGrid.transform.parent.GetComponent<UIScrollView>().ResetPosition();
    }

    /// <summary>
    /// 关闭战报界面
    /// </summary>
    private void OnCloseRecord()
    {
        fightRecordObj.SetActive(false);
        AudioManager.Instance.Play2DSound("Sound_130002");
    }

    /// <summary>
    /// 初始化竞技场主界面的数据，包括自己和升段界面
    /// </summary>
    private void InitMainData()
    {
        showPanel.SetActive(true);
        // m_pvpData is taken from the manager's selfPvpData here. InitEnemyListData,
        // RefreshFightRecord and RefreshRestrict read it afterwards.
        m_pvpData = GamePlayer.Instance.GetPvpManager().selfPvpData;
        int group = m_pvpData.group;
        VieDesc vieDesc = DataManager.Instance.VieDescContainer.GetDataByRankGroup(group);
        int upNum = vieDesc.m_upNum;
        // Both wrappers fetch selfPvpData from the manager themselves instead of using m_pvpData.
        pvpUpPanelData.Refresh();
        pvpSelfData.Refresh();

        //刷新帮助面板
        m_HelpObj.RefreshData(m_pvpData.rank, m_pvpData.group);

        openKuaFuEffect.SetActive(GamePlayer.Instance.CanKuaFu);

        // Group 1 has no higher group, so the promotion button is hidden and the band is
        // open-ended. For any other group, the band ends one below the m_rank of group - 1. With
        // m_rank 40 here and 60 for group - 1, the label is "Lv40-Lv59".
        if (group == 1)
        {
            btnOpenUp.gameObject.SetActive(false);
            m_LblLvRange.text = "Lv" + vieDesc.m_rank + "+";
        }
        else
        {
            btnOpenUp.gameObject.SetActive(true);
            // The effect lights when rank is within m_upNum. With m_upNum 10, rank 8 shows it and
            // rank 11 hides it.
            openUpEffect.SetActive(m_pvpData.rank <= upNum);//满足升阶条件可显示特效
            VieDesc tempDesc = DataManager.Instance.VieDescContainer.GetDataByRankGroup(group - 1);
            m_LblLvRange.text = "Lv" + vieDesc.m_rank + "-" + "Lv"+(tempDesc.m_rank-1);
        }

        // Uses the same conditions as the gates in OnClickKuaFu. The button only changes tint and
        // stays clickable, so a dark button still leads to the matching popup.
        if (VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.Open_KuaFu) && (GamePlayer.Instance.m_loginAwardData.serverOpenDay > CommonDefine.KuaFuDefine.m_OpenDayNeed) && GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.KuaFu))
        {
            UIHelper.SetButtonColor(m_BtnKuaFu, Color.white);
        }
        else
        {
            UIHelper.SetButtonColor(m_BtnKuaFu, Color.black);
        }
        // Hiding or showing btnOpenUp changes the grid's visible children, so the grid is laid out
        // again.
        m_BtnGrid.Reposition();
    }

    /// <summary>
    /// 初始化玩家战队Grid
    /// </summary>
    private void InitEnemyListData()
    {
        // selfIndex ends as the position in playerList of the entry whose cid is the player's own,
        // or 0 when there is none. If the cid appears more than once, the last match wins.
        int count = m_pvpData.playerList.Count;
        selfIndex = 0;
        for (int i = 0; i < enemyList.Count; i++)
        {
            if (i < count)
            {
                enemyList[i].data = m_pvpData.playerList[i];
                enemyList[i].Refresh();
                if (m_pvpData.playerList[i].cid == GamePlayer.Instance.Cid)
                {
                    selfIndex = i;
                }
            }
            else
            {
                enemyList[i].data = null;
                enemyList[i].Refresh();
            }
        }
        // The scroll position is set from the onReposition callback because it needs the grid laid
        // out with the new rows first.
        enemyGrid.onReposition = RefreshEnemyPos;
        enemyGrid.Reposition();
    }

    /// <summary>
    /// 刷新grid所在的scrollView的位置，将自己显示在最底部
    /// </summary>
    private void RefreshEnemyPos()
    {
        // The vertical drag amount is (selfIndex - 4 - 1) / (count - 4), where count is the grid's
        // child list. With selfIndex 9 and 15 children this gives 4/11, about 0.36. Indexes 0 to 4
        // keep the list at amount 0.
        int count = enemyGrid.GetChildList().Count;
        if (selfIndex > 4)
        {
            enemySV.SetDragAmount(0, ((selfIndex - 4) - 1) * (1.0f / (count - 4)), false);
        }
        else
        {
            enemySV.SetDragAmount(0, 0, false);
        }
    }

    /// <summary>
    /// 点击关闭按钮
    /// </summary>
    private void OnClickBtnClose()
    {
        Hide();
    }

    /// <summary>
    /// 点击打开兑换界面按钮
    /// </summary>
    private void OnClickOpenEx()
    {
        // Counts and button states are recomputed on every opening, because reputation and coin
        // may have changed since the rows were built.
        ExchangeObj.SetActive(true);
        AudioManager.Instance.Play2DSound("Sound_130001");
        RefreshRestrict();
        showGrid.Reposition();
        showGrid.transform.parent.GetComponent<UIScrollView>().ResetPosition();
    }

    /// <summary>
    /// 点击日常奖励按钮
    /// </summary>
    private void OnClickAward()
    {
        GUIManager.Instance.ShowView<PvpAwardView>();
    }

    /// <summary>
    /// 初始化兑换界面
    /// </summary>
    private void InitExchangeUI()
    {
        // Adds one row per shop table entry, in the container's value order. Each row's GameObject
        // name is set to the entry id, which OnClickExchangeItem and RefreshRestrict parse back
        // with int.Parse. The name must therefore stay a plain integer.
        List<VieShopDesc> exDescList = new List<VieShopDesc>(DataManager.Instance.VieShopDescContainer.GetAllDatas().Values);
        int exCount = exDescList.Count;
        for (int i = 0; i < exCount; i++)
        {
            VieShopDesc data = exDescList[i];
            // exItemList[i] stays paired with exDescList[i] because exactly one icon is added per
            // loop pass.
            GameObject gObj = NGUITools.AddChild(showGrid.gameObject, itemTemplate);
            GameObject gIcon = UIHelper.GetChild(gObj, "iconPre");
            gObj.SetActive(true);
            exItemList.Add(new ItemIcon(gIcon));
            exItemList[i].RefreshIcon(data.m_type, data.m_tempId, data.m_num);
            exItemList[i].Show();
            gObj.name = data.m_id.ToString();
            UIHelper.GetChild<UILabel>(gObj, "lblReputation").text = data.m_reputation.ToString();
            UIHelper.GetChild<UILabel>(gObj, "lblCoin").text = data.m_coin.ToString();
            // Places the coin sprite right after the printed width of the price text. A label 42
            // units wide puts the sprite at x = 42 under lblCoin.
            UIHelper.GetChild(gObj, "lblCoin/Sprite").transform.localPosition = new Vector3(gObj.transform.Find("lblCoin").GetComponent<UILabel>().printedSize.x, 0, 0);

            //设置二级职位
            UIHelper.GetChild<UILabel>(gObj, "lblGroup").text = DataManager.Instance.VieDescContainer.GetDataByRankGroup(data.m_rankGroup).m_title;
        }

        // The panel is activated only for this layout pass, so the grid and scroll view measure
        // active rows, and then it is hidden again. The vertical scroll bar is also reset to 0.
        ExchangeObj.SetActive(true);
        showGrid.Reposition();
        showGrid.transform.parent.GetComponent<UIScrollView>().ResetPosition();
        showGrid.transform.parent.GetComponent<UIScrollView>().verticalScrollBar.value = 0;
        ExchangeObj.SetActive(false);
    }

    /// <summary>
    /// 点击兑换按钮
    /// </summary>
    private void OnClickExchangeItem(GameObject go)
    {
        // The clicked button's parent is the shop row, whose name is the VieShopDesc id. The id is
        // kept in the field because the Pvp_ChangeItemBack handler needs it later. A limit of 0
        // skips the check; otherwise a count equal to the limit shows the popup and stops.
        currentChangeItemId = int.Parse(go.transform.parent.name);
        VieShopDesc data = DataManager.Instance.VieShopDescContainer.GetData(currentChangeItemId);
        if (data.m_limit != 0)
        {
            if (GamePlayer.Instance.GetPvpManager().GetCurrentExchangeNum(currentChangeItemId) == data.m_limit)
            {
                GUIManager.Instance.ShowPopView("BuyNumOverLimit");
                return;
            }
        }
        OnStartEx(currentChangeItemId);
    }

    /// <summary>
    /// 开始兑换
    /// </summary>
    /// <param name="currentChangeItemId"></param>
    private void OnStartEx(int currentChangeItemId)
    {
        // Fills BuyNumsPopView's static settings, then shows it. The parameter hides the field of
        // the same name, so only the argument is read here. Without a limit, the maximum is how
        // many units the reputation can pay for: reputation 1000 at cost 150 allows 6, and none
        // count as already bought.
        VieShopDesc desc = DataManager.Instance.VieShopDescContainer.GetData(currentChangeItemId);
        int exNum = GamePlayer.Instance.GetPvpManager().GetCurrentExchangeNum(currentChangeItemId);
        if (desc.m_limit == 0)
        {
            BuyNumsPopView.BuyTimesMax = Mathf.FloorToInt(GamePlayer.Instance.Reputation / desc.m_reputation);
            BuyNumsPopView.AlreadyBuyTimes = 0;
            BuyNumsPopView.UnLimit = 0;
        }
        else
        {
            BuyNumsPopView.UnLimit = 1;
            BuyNumsPopView.BuyTimesMax = desc.m_limit;
            BuyNumsPopView.AlreadyBuyTimes = exNum;
        }
        BuyNumsPopView.eBuyType = BuyNumsPopView.BuyNumsType.JJCEx;
        // Items with m_coin 0 are priced in reputation alone. Otherwise both currencies are set:
        // reputation as UnitCost and coin as BuyItemCost.
        if (desc.m_coin == 0)
        {
            BuyNumsPopView.SetBuyType(BuyNumsPopView.BuyMoneyType.Reputation);
            BuyNumsPopView.UnitCost = desc.m_reputation;
        }
        else
        {
            BuyNumsPopView.SetBuyType(BuyNumsPopView.BuyMoneyType.Reputation, BuyNumsPopView.BuyMoneyType.Coin);
            BuyNumsPopView.UnitCost = desc.m_reputation;
            BuyNumsPopView.BuyItemCost = desc.m_coin;
        }
        BuyNumsPopView.BuyItemId = currentChangeItemId;

        GUIManager.Instance.ShowView<BuyNumsPopView>();
    }

    /// <summary>
    /// 刷新兑换界面的显示
    /// </summary>
    private void RefreshRestrict()
    {
        // Walks the grid's rows by name. For each row it sets the count label, whether the
        // exchange button is offered for the player's group, and whether balances enable that
        // button.
        lblRemainReputation.text = GamePlayer.Instance.Reputation.ToString();
        lblRemainCoin.text = GamePlayer.Instance.Coin.ToString();
        // The coin sprite is anchored to the label, so its anchors are updated after the text
        // length changes.
        sprCoin.UpdateAnchors();
        List<Transform> btnList = showGrid.GetChildList();
        int count = btnList.Count;
        for (int i = 0; i < count; i++)
        {
            int tempId = int.Parse(btnList[i].name);
            VieShopDesc data = DataManager.Instance.VieShopDescContainer.GetData(tempId);
            UILabel lblTimeLeft = btnList[i].transform.Find("lblRestrict/lblTimeLeft").GetComponent<UILabel>();
            if (data != null)
            {
                lblTimeLeft.transform.parent.gameObject.SetActive(true);
                lblTimeLeft.text = "" + GamePlayer.Instance.GetPvpManager().GetCurrentExchangeNum(data.m_id) + "/" + data.m_limit;
                if (GamePlayer.Instance.GetPvpManager().GetCurrentExchangeNum(data.m_id) == data.m_limit)
                {
                    lblTimeLeft.color = Color.red;
                    lblTimeLeft.transform.parent.GetComponent<UILabel>().color = Color.red;
                }
                else
                {
                    lblTimeLeft.color = Color.green;
                    lblTimeLeft.transform.parent.GetComponent<UILabel>().color = Color.green;
                }
            }
            // Limited items show "bought/limit", red when bought equals the limit and green
            // otherwise. Unlimited items (m_limit 0) hide the whole restriction line. Two bought
            // out of three gives a green "2/3".
            if (data.m_limit != 0)
            {
                lblTimeLeft.text = "" + GamePlayer.Instance.GetPvpManager().GetCurrentExchangeNum(data.m_id) + "/" + data.m_limit;
                if (GamePlayer.Instance.GetPvpManager().GetCurrentExchangeNum(data.m_id) == data.m_limit)
                {
                    lblTimeLeft.color = Color.red;
                    lblTimeLeft.transform.parent.GetComponent<UILabel>().color = Color.red;
                }
                else
                {
                    lblTimeLeft.color = Color.green;
                    lblTimeLeft.transform.parent.GetComponent<UILabel>().color = Color.green;
                }
            }
            else
            {
                lblTimeLeft.transform.parent.gameObject.SetActive(false);
            }

            //开启状态显示灰色 且不可点击
            bool canBuyByGp = (data.m_rankGroup >= this.m_pvpData.group);
            // The button is offered when the item's m_rankGroup is at or above the player's group
            // number. A group 3 player can exchange rankGroup 3 or 4 items but not rankGroup 2;
            // lblNotGroup replaces the button otherwise.
            UIButton btn = UIHelper.GetChild<UIButton>(btnList[i].gameObject, "btnExchange");
            btn.gameObject.SetActive(canBuyByGp);
            btnList[i].Find("lblNotGroup").gameObject.SetActive(!canBuyByGp);

            // Assigning onClick replaces any earlier handler, so repeated refreshes do not stack
            // clicks.
            UIEventListener.Get(btn.gameObject).onClick = OnClickExchangeItem;

            // activeInHierarchy is true only while ExchangeObj is active, which OnClickOpenEx
            // ensures before calling this. Reputation is checked before coin, so a row short of
            // both shows the reputation message.
            if (btn.gameObject.activeInHierarchy)
            {
                if (GamePlayer.Instance.Reputation < data.m_reputation)
                {
                    UIHelper.GetChild(btn.gameObject, "lblNotEnough").SetActive(true);
                    UIHelper.GetChild<UILabel>(btn.gameObject, "lblNotEnough").text = UIHelper.GetReplaceText("NotEnoughReputation");
                    UIHelper.GetChild(btn.gameObject, "lblChange").SetActive(false);
                    btn.collider.enabled = false;
                    btn.SetState(UIButtonColor.State.Disabled, true);
                }
                else if (GamePlayer.Instance.Coin < data.m_coin)
                {
                    UIHelper.GetChild(btn.gameObject, "lblNotEnough").SetActive(true);
                    UIHelper.GetChild<UILabel>(btn.gameObject, "lblNotEnough").text = UIHelper.GetReplaceText("NotEnoughCoin");
                    UIHelper.GetChild(btn.gameObject, "lblChange").SetActive(false);
                    btn.collider.enabled = false;
                    btn.SetState(UIButtonColor.State.Disabled, true);
                }
                else
                {
                    UIHelper.GetChild(btn.gameObject, "lblNotEnough").SetActive(false);
                    UIHelper.GetChild(btn.gameObject, "lblChange").SetActive(true);
                    btn.collider.enabled = true;
                    btn.SetState(UIButtonColor.State.Normal, true);
                }
            }
        }
    }

    /// <summary>
    /// Updates only the row named by the manager's currentChangeID, using the count from the event.
    /// A time of 3 with limit 3 shows a red "3/3". Balance labels are redrawn because the exchange
    /// spent currency; button states wait for the next RefreshRestrict.
    /// </summary>
    private void RefreshExchangeGrid(int time)
    {
        GameObject go = showGrid.transform.Find(GamePlayer.Instance.GetPvpManager().currentChangeID + "/lblRestrict").gameObject;
        UILabel lblTimeLeft = go.transform.Find("lblTimeLeft").GetComponent<UILabel>();
        int num = DataManager.Instance.VieShopDescContainer.GetData(GamePlayer.Instance.GetPvpManager().currentChangeID).m_limit;
        lblTimeLeft.text = "" + time + "/" + num;
        if (time == num)
        {
            lblTimeLeft.color = Color.red;
            go.transform.GetComponent<UILabel>().color = Color.red;
        }
        else
        {
            lblTimeLeft.color = Color.green;
            go.transform.GetComponent<UILabel>().color = Color.green;
        }

        lblRemainReputation.text = GamePlayer.Instance.Reputation.ToString();
        lblRemainCoin.text = GamePlayer.Instance.Coin.ToString();
        sprCoin.UpdateAnchors();
    }

    /// <summary>
    /// 刷新战报列表显示
    /// </summary>
    private void RefreshFightRecord()
    {
        // Fills rows in reverse, so row 0 shows the last entry of logList: with three logs, rows
        // 0, 1 and 2 show entries 2, 1 and 0. Existing rows are reused, new ones are cloned from
        // logTemplate as the log grows, and surplus rows are hidden.
        int logNum = m_pvpData.logList.Count;
        for (int i = 0; i < logNum; i++)
        {
            VieLogData logData = m_pvpData.logList[logNum - i - 1];
            if (i < m_LogList.Count)
            {
                m_LogList[i].RefreshData(logData);
                m_LogList[i].Show();
            }
            else
            {
                GameObject obj = CloneTemplate(logTemplate);
                PvpLogObj obj1 = new PvpLogObj(obj);
                obj1.RefreshData(logData);
                obj1.Show();
                m_LogList.Add(obj1);
            }
        }

        for (int i = logNum; i < m_LogList.Count; i++)
        {
            m_LogList[i].Hide();
        }

        // The record panel is activated only for layout and then hidden again; OnOpenRecord is
        // what shows it to the player.
        fightRecordObj.SetActive(true);
        logGrid.Reposition();
        logGrid.transform.parent.GetComponent<UIScrollView>().ResetPosition();
        fightRecordObj.SetActive(false);
    }

    /// <summary>
    /// Wraps the player's own info block and the streak details panel inside it. PvpView reaches
    /// lblTimeLeft, lblReputation and winningPanel directly, and Refresh rereads the shared game
    /// state on every call.
    /// </summary>
    internal class PvpSelf
    {
        private VieData mainData;

        public GameObject _cacheObj;

        /// <summary>
        /// 自己的排名
        /// </summary>
        private UILabel lblRank;

        /// <summary>
        /// 自己的武勋
        /// </summary>
        public UILabel lblReputation;

        /// <summary>
        /// 剩余挑战次数
        /// </summary>
        public UILabel lblTimeLeft;

        /// <summary>
        /// 战斗力
        /// </summary>
        private UILabel lblFightNum;

        /// <summary>
        /// 每日武勋奖励
        /// </summary>
        private UILabel lblReputationGet;

        /// <summary>
        /// 页面下方，开启跨服的要求
        /// </summary>
        private UILabel m_LblKuaFuNeed;

        /// <summary>
        /// 显示自己排名位置图
        /// </summary>
        private UISprite sprPos;

        /// <summary>
        /// 提升段位的按钮
        /// </summary>
        private UIButton btnUpFight;

        /// <summary>
        /// 增加竞技场次数的按钮
        /// </summary>
        private UIButton btnAdd;

        /// <summary>
        /// 显示自己连胜的物体
        /// </summary>
        private GameObject winningObj;

        /// <summary>
        /// 显示自己连胜的文本
        /// </summary>
        private UILabel lblWinTime;

        /// <summary>
        /// 显示自己连胜数
        /// </summary>
        private int selfWinTime;

        /// <summary>
        /// 连胜数据
        /// </summary>
        private VieWinningStreakDesc winData;

        /// <summary>
        /// 普通情况下存在的物体
        /// </summary>
        private GameObject normalPosObj;

        /// <summary>
        /// 自己连胜数最高后存在的物体
        /// </summary>
        private GameObject topPosObj;

        /// <summary>
        /// 点击后显示的物体
        /// </summary>
        public GameObject winningPanel;

        /// <summary>
        /// 显示自己连胜数
        /// </summary>
        private UILabel lblWsWinTime;

        private UILabel lblWsTargetWinTime;

        private UIRichGrid2 awardGrid;

        private UILabel lblWsTitle;

        private UISprite spWsTitle;

        /// <summary>
        /// 物品1
        /// </summary>
        private ItemIcon itemObj;

        /// <summary>
        /// 物品2
        /// </summary>
        private ItemIcon repObj;
        /// <summary>
        /// sprPos and the promotion button are found through the block's parent, so the promote
        /// request is wired here rather than in PvpUpPanel.
        /// </summary>
        public PvpSelf(GameObject go)
        {
            _cacheObj = go;
            lblRank = UIHelper.GetChild<UILabel>(_cacheObj, "lblRank");
            lblReputation = UIHelper.GetChild<UILabel>(_cacheObj, "lblReputation");
            lblTimeLeft = UIHelper.GetChild<UILabel>(_cacheObj, "lblTimeLeft");
            lblReputationGet = UIHelper.GetChild<UILabel>(_cacheObj, "lblReputationGet");
            m_LblKuaFuNeed = UIHelper.GetChild<UILabel>(_cacheObj, "lblKuaFuNeed");
            btnAdd = UIHelper.GetChild<UIButton>(_cacheObj, "btnAdd");
            winningObj = UIHelper.GetChild(_cacheObj, "winSpr");
            lblWinTime = UIHelper.GetChild<UILabel>(winningObj, "lblWinTime");
            lblFightNum = UIHelper.GetChild<UILabel>(_cacheObj, "lblFightNum/lblFightNum");
            EventDelegate.Add(btnAdd.onClick, AddTime);
            GameObject arrow = _cacheObj.transform.parent.gameObject;
            sprPos = UIHelper.GetChild<UISprite>(arrow, "sprPos");
            btnUpFight = UIHelper.GetChild<UIButton>(arrow, "UpPanel/btnUp");
            EventDelegate.Add(btnUpFight.onClick, OnClickUpMatch);
            winningPanel = UIHelper.GetChild(_cacheObj, "WinningPanel");
            normalPosObj = UIHelper.GetChild(winningPanel, "normalPos");
            topPosObj = UIHelper.GetChild(winningPanel, "topPos");
            lblWsWinTime = UIHelper.GetChild<UILabel>(winningPanel, "lblWinning");
            lblWsTargetWinTime = UIHelper.GetChild<UILabel>(winningPanel, "normalPos/lblTip");
            awardGrid = UIHelper.GetChild<UIRichGrid2>(winningPanel, "normalPos/Gets");
            lblWsTitle = UIHelper.GetChild<UILabel>(winningPanel, "normalPos/Gets/1Title/lblTitle");
            spWsTitle = UIHelper.GetChild<UISprite>(winningPanel, "normalPos/Gets/1Title/spTitle");
            itemObj = new ItemIcon(UIHelper.GetChild(winningPanel, "normalPos/Gets/2Icon"));
            repObj = new ItemIcon(UIHelper.GetChild(winningPanel, "normalPos/Gets/3Rep"));
            UIEventListener.Get(winningObj).onClick = OnClickWinObj;
            UIEventListener.Get(UIHelper.GetChild(winningPanel, "Sprite")).onClick = OnClickWinBack;


        }



        /// <summary>
        /// Rereads selfPvpData and the VieDesc of its group on every call, so the block stays
        /// current after each new Pvp_MainData.
        /// </summary>
        public void Refresh()
        {
            ///显示自身排名
            mainData = GamePlayer.Instance.GetPvpManager().selfPvpData;
            int group = mainData.group;
            VieDesc vieDesc = DataManager.Instance.VieDescContainer.GetDataByRankGroup(group);

            lblRank.text = mainData.rank.ToString();
            //显示剩余挑战次数
            lblTimeLeft.text = GamePlayer.Instance.GetPvpManager().GetFightTimeLeft().ToString();

            //战斗力显示
            lblFightNum.text = GamePlayer.Instance.FightPvpValue.ToString();

            // Ranks at or below m_upNum enable the promote button further down. The daily
            // reputation shown is the rank-based amount multiplied by the group's
            // m_reputationRatio.
            int upNum = vieDesc.m_upNum;

            //自己的武勋
            lblReputation.text = GamePlayer.Instance.Reputation.ToString();

            //每日排名领取武勋的数量
            lblReputationGet.text = UIHelper.GetReplaceText("ReputationGet", DataManager.Instance.VieReputationDescContainer.GetReputationFromRank(mainData.rank) * vieDesc.m_reputationRatio);

            //图片显示所处的上个阶位
            UIHelper.SetPosIcon(sprPos, group);

            // The KuaFu hint shows when the feature is enabled and the server has been open more
            // than m_OpenDayNeed days; otherwise the label is emptied.
            if (VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.Open_KuaFu) && (GamePlayer.Instance.m_loginAwardData.serverOpenDay > CommonDefine.KuaFuDefine.m_OpenDayNeed))
            {
                this.m_LblKuaFuNeed.text = UIHelper.GetReplaceText("KuaFuOpen",GamePlayer.Instance.KuaFuRange);
            }
            else
            {
                this.m_LblKuaFuNeed.text = string.Empty;
            }

            // With m_upNum 10, rank 11 disables the button and its collider, while rank 10 enables
            // both. Turning off the collider is what stops clicks, not just the disabled look.
            if (mainData.rank > (upNum))
            {
                btnUpFight.SetState(UIButtonColor.State.Disabled, true);
                btnUpFight.collider.enabled = false;
            }
            else
            {
                btnUpFight.SetState(UIButtonColor.State.Normal, true);
                btnUpFight.collider.enabled = true;
            }
            // The streak comes from the playerList entry whose name equals the player's name. It
            // stays 0 when there is no such entry, and a later match overwrites an earlier one.
            selfWinTime = 0;

            for (int i = 0; i < mainData.playerList.Count; i++)
            {
                if (mainData.playerList[i].name == GamePlayer.Instance.Name)
                {
                    selfWinTime = mainData.playerList[i].streakCnt;
                }
            }
            RefreshWinTime(selfWinTime);
        }



        /// <summary>
        /// 显示增加次数界面
        /// </summary>
        private void AddTime()
        {
            // Opens the buy popup in JJC mode, paid in gold. The maximum comes from the VIP table
            // for the player's VIP level, and the already-bought count from vieBuyCount.
            BuyNumsPopView.eBuyType = BuyNumsPopView.BuyNumsType.JJC;
            BuyNumsPopView.BuyTimesMax = DataManager.Instance.VipDescContainer.GetVieBuyCnt(GamePlayer.Instance.Vip);
            BuyNumsPopView.AlreadyBuyTimes = GamePlayer.Instance.GetPvpManager().selfPvpData.vieBuyCount;
            BuyNumsPopView.SetBuyType(BuyNumsPopView.BuyMoneyType.Gold);
            GUIManager.Instance.ShowView<BuyNumsPopView>();
        }

        /// <summary>
        /// 添加时间
        /// </summary>
        public void SendGoldCost(params object[] args)
        {
            // Sends the add-attempts request to the manager; the arguments are not used.
            GamePlayer.Instance.GetPvpManager().ReqAddTime();
        }

        /// <summary>
        /// 点击显示升段界面
        /// </summary>
        private void OnClickUpMatch()
        {
            // Only sends the request. Refresh disables this button's collider when rank exceeds
            // m_upNum, so the click cannot arrive then.
            GamePlayer.Instance.GetPvpManager().RequestPvpUp();
        }

        /// <summary>
        /// 跳转到跨服界面
        /// </summary>
        private void OnClickKuaFu()
        {
            if (VersionDifferenceConstantManager.Instance.GetIsOpen(VersionDiffenceType.Open_KuaFu))
            {
                GUIManager.Instance.ShowView<PvpKuaFuView>();
            }
        }

        /// <summary>
        /// 刷新显示自己连胜次数
        /// </summary>
        private void RefreshWinTime(int time)
        {
            // The badge and the details panel show the same count. A null streak row for this
            // count switches to topPos and leaves everything else as it was. Otherwise normalPos
            // shows the target streak, the title and up to two award icons.
            lblWinTime.text = time.ToString();
            lblWsWinTime.text = time.ToString();
            winData = DataManager.Instance.VieWinningStreakContainer.GetDataByWinningTime(time);
            normalPosObj.SetActive(true);
            topPosObj.SetActive(false);
            if (winData == null)
            {
                normalPosObj.SetActive(false);
                topPosObj.SetActive(true);
            }
            else
            {
                lblWsTargetWinTime.text = UIHelper.GetReplaceText("JJCContinueWin", winData.m_value);

                TitleDesc titleDesc = DataManager.Instance.TitleDescContainer.GetData(winData.m_title);
                // An icon value of "0" means text only. If an icon name is set but
                // spWsTitle.isValid is false for it, the title name is shown instead.
                if (DataManager.Instance.TitleDescContainer.GetData(winData.m_title).m_icon != "0")
                {
                    spWsTitle.spriteName = titleDesc.m_icon;
                    if (spWsTitle.isValid)
                    {
                        lblWsTitle.gameObject.SetActive(false);
                        spWsTitle.gameObject.SetActive(true);
                    }
                    else
                    {
                        lblWsTitle.gameObject.SetActive(true);
                        spWsTitle.gameObject.SetActive(false);
                        lblWsTitle.text = titleDesc.m_name;
                    }
                }
                else
                {
                    lblWsTitle.gameObject.SetActive(true);
                    spWsTitle.gameObject.SetActive(false);
                    lblWsTitle.text = titleDesc.m_name;
                }
                // Two awards fill both icons, and one award fills the item icon and hides the
                // second. Any other length leaves both icons as they were.
                if (winData.m_award.Length == 2)
                {
                    itemObj.RefreshIcon(winData.m_award[0]);
                    repObj.RefreshIcon(winData.m_award[1]);
                    itemObj.Show();
                    repObj.Show();
                }
                else if (winData.m_award.Length == 1)
                {
                    itemObj.RefreshIcon(winData.m_award[0]);
                    itemObj.Show();
                    repObj.Hide();
                }
            }
            // Laid out again because showing or hiding icons changes the grid's contents.
            awardGrid.Reposition();
        }

        /// <summary>
        /// 点击显示奖励详细界面
        /// </summary>
        /// <param name="go"></param>
        private void OnClickWinObj(GameObject go)
        {
            // Opened by tapping the streak badge. Closed by OnClickWinBack, which PvpView.OnEscape
            // also calls.
            winningPanel.SetActive(true);
        }

        /// <summary>
        /// 返回竞技场
        /// </summary>
        /// <param name="go"></param>
        public void OnClickWinBack(GameObject go)
        {
            winningPanel.SetActive(false);
        }
    }

    /// <summary>
    /// Wraps the promotion panel: icons and level bands for the current and next group, the tip
    /// text, and a pooled list of reward icons built from the group's VieDesc.
    /// </summary>
    internal class PvpUpPanel
    {
        public GameObject _cacheObj;
        /// <summary>
        /// 升段界面显示提升方式的物体
        /// </summary>
        private GameObject wayObj;

        /// <summary>
        /// 升段界面下方提示
        /// </summary>
        private UILabel lblTip;

        /// <summary>
        /// 升段界面当前位置显示
        /// </summary>
        private UISprite currentSp;

        /// <summary>
        /// 升段界面下一位置显示
        /// </summary>
        private UISprite nextSp;

        /// <summary>
        /// 升段界面下方奖励显示Grid
        /// </summary>
        private UIGrid upPrizeGrid;

        /// <summary>
        /// 升段界面下方奖励Grid的模板
        /// </summary>
        private GameObject upPrizeTemplate;

        /// <summary>
        /// 存升段奖励物品的操作对象集合
        /// </summary>
        private List<ItemIcon> itemList = new List<ItemIcon>();

        /// <summary>
        /// 竞技场段位Grid
        /// </summary>
        private UIGrid m_PosGrid;

        private UILabel m_CurrentRange;
        private UILabel m_NextRange;
        private UILabel m_LblJinJiNeed;
        public PvpUpPanel(GameObject go)
        {
            _cacheObj = go;
            wayObj = UIHelper.GetChild(_cacheObj, "way");
            lblTip = UIHelper.GetChild<UILabel>(_cacheObj, "lblTip");
            currentSp = UIHelper.GetChild<UISprite>(_cacheObj, "posGrid/currentPos");
            nextSp = UIHelper.GetChild<UISprite>(_cacheObj, "posGrid/nextPos");
            upPrizeGrid = UIHelper.GetChild<UIGrid>(_cacheObj, "prizeGrid");
            upPrizeTemplate = UIHelper.GetChild(_cacheObj, "prizeGrid/prizeTemplate");
            m_PosGrid = UIHelper.GetChild<UIGrid>(_cacheObj, "posGrid");
            m_CurrentRange = UIHelper.GetChild<UILabel>(_cacheObj, "posGrid/currentPos/Label");
            m_NextRange = UIHelper.GetChild<UILabel>(_cacheObj, "posGrid/nextPos/Label");
            m_LblJinJiNeed = UIHelper.GetChild<UILabel>(_cacheObj, "lblJinJiNeed");
        }

        /// <summary>
        /// 刷新升段界面显示
        /// </summary>
        public void Refresh()
        {
            // Group 1 has no next group, so the path and the next icon are hidden. Otherwise the
            // next group is group - 1, and its band ends at group - 2's m_rank minus one, or is
            // open-ended when group - 1 is 1. With m_rank 40, 60 and 80 for groups 3, 2 and 1,
            // group 3 shows "Lv40-Lv59" now and "Lv60-Lv79" next.
            VieData mainData = GamePlayer.Instance.GetPvpManager().selfPvpData;
            int group = mainData.group;
            VieDesc vieDesc = DataManager.Instance.VieDescContainer.GetDataByRankGroup(group);
            UIHelper.SetPosIcon(currentSp, group);

            // The requirement text uses m_upNum of the current group.
            this.m_LblJinJiNeed.text = UIHelper.GetReplaceText("JingJiOpen", vieDesc.m_upNum);
            if (group == 1)
            {
                wayObj.SetActive(false);
                nextSp.gameObject.SetActive(false);
                lblTip.text = UIHelper.GetReplaceText("ArenaKuaFuTip");
                this.m_CurrentRange.text = "Lv" + vieDesc.m_rank + "+";
            }
            else
            {
                wayObj.SetActive(true);
                nextSp.gameObject.SetActive(true);
                lblTip.text = UIHelper.GetReplaceText("ArenaPosTip");
                UIHelper.SetPosIcon(nextSp, group - 1);
                VieDesc tempDesc = DataManager.Instance.VieDescContainer.GetDataByRankGroup(group - 1);
                this.m_CurrentRange.text = "Lv" + vieDesc.m_rank + "-" + "Lv"+(tempDesc.m_rank-1);
                if (tempDesc.m_rankGroup == 1)
                {
                    this.m_NextRange.text = "Lv" + tempDesc.m_rank+ "+";
                }
                else
                {
                    VieDesc moreTempDesc = DataManager.Instance.VieDescContainer.GetDataByRankGroup(group - 2);
                    this.m_NextRange.text = "Lv" + tempDesc.m_rank+ "-" + "Lv"+(moreTempDesc.m_rank-1);
                }
            }
            // Laid out after nextSp may have been shown or hidden.
            this.m_PosGrid.Reposition();
            string s = vieDesc.m_upItems;
            // Each m_upItems entry is read as three ints in the order template id, type, count.
            string[] strArray = XmlHelper.Str2StrArray(s);
            List<AwardData> itemMsgList = new List<AwardData>();
            for (int i = 0; i < strArray.Length; i++)
            {
                AwardData msgData = new AwardData();
                msgData.tempID = XmlHelper.GetIntValue(strArray[i], 0);
                msgData.type = XmlHelper.GetIntValue(strArray[i], 1);
                msgData.num = XmlHelper.GetIntValue(strArray[i], 2);
                itemMsgList.Add(msgData);
            }
            // Money and gold rewards are appended after the listed items, with tempID 0 and types
            // 3 and 4, and only when their amounts are positive.
            if (vieDesc.m_upMoney > 0)
            {
                AwardData msgData = new AwardData();
                msgData.type = 3;
                msgData.tempID = 0;
                msgData.num = vieDesc.m_upMoney;
                itemMsgList.Add(msgData);
            }
            if (vieDesc.m_upGold > 0)
            {
                AwardData msgData = new AwardData();
                msgData.type = 4;
                msgData.tempID = 0;
                msgData.num = vieDesc.m_upGold;
                itemMsgList.Add(msgData);
            }

            // Reuses existing icons, clones more from upPrizeTemplate when the list is longer, and
            // hides leftovers. The icon list never shrinks.
            for (int i = 0; i < itemMsgList.Count; i++)
            {
                if (i < itemList.Count)
                {
                    itemList[i].RefreshIcon(itemMsgList[i].type, itemMsgList[i].tempID, itemMsgList[i].num);
                    itemList[i].Show();
                }
                else
                {
                    GameObject tempGo = UIHelper.CloneTemplate(upPrizeTemplate);
                    ItemIcon tempItem = new ItemIcon(tempGo);
                    itemList.Add(tempItem);
                    tempItem.RefreshIcon(itemMsgList[i].type, itemMsgList[i].tempID, itemMsgList[i].num);
                    tempItem.Show();
                }
            }
            for (int i = itemMsgList.Count; i < itemList.Count; i++)
            {
                itemList[i].Hide();
            }
            upPrizeGrid.Reposition();

        }


    }

    /// <summary>
    /// Wraps one cloned opponent row: name, rank, rank backdrop, VIP sprite, power, up to five hero
    /// heads, the streak badge, and a fight button for this entry. PvpView assigns data and then
    /// calls Refresh.
    /// </summary>
    internal class PvpEnemyObj
    {
        public GameObject _cacheObj;
        /// <summary>
        /// 对手信息模板里存的Name
        /// </summary>
        private UILabel lblName;

        /// <summary>
        /// 对手信息模板里的战力
        /// </summary>
        private UILabel lblFightValue;

        /// <summary>
        /// 对手信息模板里存的Rank
        /// </summary>
        private UILabel lblRank;

        /// <summary>
        /// 对手信息模板里挑战按钮
        /// </summary>
        public UIButton btnFight;

        /// <summary>
        /// 放英雄头像的物体
        /// </summary>
        private GameObject heroObj;

        /// <summary>
        /// 英雄头像所在Grid
        /// </summary>
        private UIGrid heroGrid;

        /// <summary>
        /// 英雄连胜
        /// </summary>
        private GameObject winningObj;

        /// <summary>
        /// 连胜次数的文本
        /// </summary>
        private UILabel lblWinTime;

        /// <summary>
        /// 头像上Vip
        /// </summary>
        private UISprite m_SpVip;

        /// <summary>
        /// 头像上第一名背景
        /// </summary>
        private GameObject back1;

        /// <summary>
        /// 头像上第二名背景
        /// </summary>
        private GameObject back2;

        /// <summary>
        /// 头像上第三名背景
        /// </summary>
        private GameObject back3;

        /// <summary>
        /// 竞技场返回数据
        /// </summary>
        public VieData.ViePlayerData data;

        /// <summary>
        /// 存储类PvpHeroObj对象的集合
        /// </summary>
        private List<PvpHeroObj> heroList = new List<PvpHeroObj>(5);
        public PvpEnemyObj(GameObject go)
        {
            _cacheObj = go;
            lblName = UIHelper.GetChild<UILabel>(_cacheObj, "lblName");
            lblRank = UIHelper.GetChild<UILabel>(_cacheObj, "lblRank");
            btnFight = UIHelper.GetChild<UIButton>(_cacheObj, "btnFight");
            // The hero head template is found three parents above the row, so the hierarchy above
            // the cloned row must keep that depth.
            heroObj = UIHelper.GetChild(_cacheObj.transform.parent.parent.parent.gameObject, "heroTemplate");
            heroGrid = UIHelper.GetChild<UIGrid>(_cacheObj, "heroGrid");
            lblFightValue = UIHelper.GetChild<UILabel>(_cacheObj, "lblFightNum");
            winningObj = UIHelper.GetChild(_cacheObj, "winSpr");
            lblWinTime = UIHelper.GetChild<UILabel>(winningObj, "lblWinTime");
            m_SpVip = UIHelper.GetChild<UISprite>(_cacheObj, "vip");
            back1 = UIHelper.GetChild(_cacheObj, "1back");
            back2 = UIHelper.GetChild(_cacheObj, "2back");
            back3 = UIHelper.GetChild(_cacheObj, "3back");
            EventDelegate.Add(btnFight.onClick, StartFight);

            // Each row gets five head slots; heroes past the fifth in data.heros are not shown.
            for (int i = 0; i < 5; i++)
            {

                heroList.Add(new PvpHeroObj(NGUITools.AddChild(heroGrid.gameObject, heroObj)));
            }
        }

        public void Refresh()
        {
            // A null entry hides the row; InitEnemyListData uses this for pool rows beyond the end
            // of playerList.
            if (data == null)
            {
                _cacheObj.SetActive(false);
                return;
            }
            List<VieData.VieHeroData> tempDataList = data.heros;
            lblName.text = data.name;
            lblRank.text = data.ranking.ToString();
            // All three backdrops are cleared first because the row is reused for a different
            // entry on each refresh. Only rankings 1 to 3 get a backdrop.
            back1.SetActive(false);
            back2.SetActive(false);
            back3.SetActive(false);
            if (data.ranking == 1)
            {
                back1.SetActive(true);
            }
            else if (data.ranking == 2)
            {
                back2.SetActive(true);
            }
            else if (data.ranking == 3)
            {
                back3.SetActive(true);
            }

            // The sprite name is "V" followed by the level, so vip 3 uses "V3".
            m_SpVip.spriteName = "V" + data.vip;
            // On the player's own row, the displayed power is replaced by the local FightPvpValue,
            // which is also written back into data.
            if (data.name == GamePlayer.Instance.Name)
            {
                data.fightValue = GamePlayer.Instance.FightPvpValue;
            }

            lblFightValue.text = data.fightValue.ToString();

            // The fight button is shown only when data.canVie is true.
            btnFight.gameObject.SetActive(data.canVie);
            for (int i = 0; i < heroList.Count; i++)
            {
                if (i < tempDataList.Count)
                {
                    heroList[i].Refresh(tempDataList[i]);
                }
                else
                {
                    heroList[i].Refresh(null);
                }
            }

            // The grid is laid out after slots were shown or hidden, and the row is activated
            // before the streak badge is set.
            heroGrid.Reposition();
            _cacheObj.SetActive(true);
            RefreshWinTime(data.streakCnt);
        }

        /// <summary>
        /// 刷新连胜的显示
        /// </summary>
        private void RefreshWinTime(int time)
        {
            // Streaks below 10 hide the badge; 10 or more show it with the count.
            if (time < 10)
            {
                winningObj.SetActive(false);
            }
            else
            {
                winningObj.SetActive(true);
                lblWinTime.text = time.ToString();
            }
        }

        /// <summary>
        /// 开始与对手进行战斗
        /// </summary>
        private void StartFight()
        {
            //剩余时间为0不进入战斗
            if (GamePlayer.Instance.GetPvpManager().GetFightTimeLeft() == 0)
            {
                GUIManager.Instance.ShowPopView("ArenaNoTime");
                return;
            }

            // Sends both the cid and the ranking of this row's entry to the manager.
            GamePlayer.Instance.GetPvpManager().StartFight(data.cid, data.ranking);
        }
    }

    /// <summary>
    /// Wraps one hero head slot on an opponent row; Refresh(null) hides the slot.
    /// </summary>
    internal class PvpHeroObj
    {
        public GameObject _cacheObj;
        private UISprite spBack;
        private UISprite spHead;
        private UISprite spArmy;

        private VieData.VieHeroData data;

        public PvpHeroObj(GameObject go)
        {
            _cacheObj = go;
            spBack = _cacheObj.GetComponent<UISprite>();
            spHead = UIHelper.GetChild<UISprite>(_cacheObj, "head");
            spArmy = UIHelper.GetChild<UISprite>(_cacheObj, "army");
        }

        public void Refresh(VieData.VieHeroData heroData)
        {
            data = heroData;
            if (data == null)
            {
                _cacheObj.SetActive(false);
                return;
            }
            _cacheObj.SetActive(true);
            // Ids found in the hero table use hero art and a quality colour based on awakening.
            // Any other id is looked up as a monster and uses a colour based on stars. The army
            // icon is drawn for the enemy side in both cases.
            if (DataManager.Instance.HeroDesContainer.GetData(data.heroId) != null)
            {
                HeroDesc desc = DataManager.Instance.HeroDesContainer.GetData(data.heroId);
                //头像显示
                UIHelper.SetHeroHeadSprite(spHead, desc.m_resCode);

                //兵种像显示
                spArmy.spriteName = UIHelper.GetUIMiliIcon(desc.m_armyType, ESide.SIDE_Enemy);

                //头像背景显示
                int colorType = UIHelper.GetColorByAwoke(desc.m_quality, heroData.awoke);
                spBack.spriteName = UIHelper.GetQualityIcon(colorType);
            }
            else
            {
                MonsterDesc desc = DataManager.Instance.MonsterDescContainer.GetData(data.heroId);
                //头像显示
                UIHelper.SetHeroHeadSprite(spHead, desc.m_resCode);

                //兵种像显示
                spArmy.spriteName = UIHelper.GetUIMiliIcon(desc.m_armyType, ESide.SIDE_Enemy);

                //头像背景显示
                int colorType = UIHelper.GetColorByStar(desc.m_star);
                spBack.spriteName = UIHelper.GetQualityIcon(colorType);
            }
        }

    }
}
