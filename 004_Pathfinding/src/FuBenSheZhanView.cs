/*
 * Drives the screen for the FBSheZhan team dungeon from FuBenManager data: three reward slots,
 * three enemy icons, three selected-hero icons and three team member slots. Init builds the
 * widgets once and takes the manager. OnShow subscribes to logic events and calls UpdateInfo,
 * which redraws everything from sheZhanQNData; OnHide unsubscribes and resets the panels.
 * UpdateInfo decides whether the local player owns the team, and that flag then gates the fight
 * and refresh buttons, the drop list and the count labels. Button handlers send requests through
 * FightNetLogic or FuBenManager, and logic events trigger the next redraw.
 */
using static CommonDefine;
using netData;
using System.Collections.Generic;
using UnityEngine;

public class FuBenSheZhanView : IView
{
    private UIButton                m_btnExit;
    private UIButton                m_btnHide;
    private UIButton                m_btnFight;
    private UIButton                m_btnChat;
    private UILabel                 m_LblTilicost;

    private GameObject              m_pnlFuBen;
    private GameObject              m_pnlHeroLineUp;
    /// <summary>
    /// Lineup editor built over the Team panel; it is created once in WidgetInit.
    /// </summary>
    private FuBenLineUp             m_HeroLineUp;

    private UILabel                 m_lblRemainTime;
    private GameObject              m_lblRemainHelp;
    private GameObject              m_lblRemainFight;

    /// <summary>
    /// 用來存放 掉落的 道具 Icon
    /// </summary>
    private List<ItemIcon>          m_dropList = new List<ItemIcon>();

    private List<HeroIcon> m_enemyList = new List< HeroIcon>();
    private UILabel                 m_lblEnemyFightValue;
    private UIButton                m_btnEnemyRefresh;

    private List<HeroIcon> m_heroList = new List<HeroIcon>();
    private UILabel                 m_lblHeroFightValue;
    private UIButton                m_btnHeroRefresh;

    private List<FuBenPlayerInfo> m_playerList = new List<FuBenPlayerInfo>();

    private FuBenManager            m_FuBenManager;
    /// <summary>
    /// True when sheZhanQNData.teamCid is 0. It is set in UpdateInfo and read by the drop, hero,
    /// enemy and player updates, so those must run after it is set.
    /// </summary>
    private bool                    m_bIsHouseOwner;

    /// <summary>
    /// Fight value of the shown heroes. UpdateHeroList zeroes it and GetHeroTempId adds each found
    /// hero's value, so it is only valid right after UpdateHeroList has run.
    /// </summary>
    private int                     m_nFightValue = 0;
    private int                     m_nMaxFightTime = 0;// 这个是从配置文件里读取的每日可挑战次数，避免每次去读配置文件的值。
    /// <summary>
    /// Gold price of an enemy refresh. The same value fills the confirmation text and is compared
    /// with the player's gold in ConfirmRefreshEnemy.
    /// </summary>
    private int                     m_nRefreshEnemyGold = 20;

    public FuBenSheZhanView()
    {
    }

    /// <summary>
    /// Runs before the first show. The widgets must exist before OnShow calls UpdateInfo.
    /// </summary>
    protected override void Init()
    {
        m_IsStack = true;
        m_IsAudio = true;
        WidgetInit();
        m_FuBenManager = GamePlayer.Instance.GetFuBenManager();
    }

    protected override void OnShow()
    {
        // Listeners are added on each show and removed in OnHide, so a hidden view receives none
        // of these events.
        AddLogicEventListener(LogicEventType.FB_DataUpdate);
        AddLogicEventListener(LogicEventType.FB_TeamChange);
        AddLogicEventListener(LogicEventType.Common_ClickFriend);
        AddLogicEventListener(LogicEventType.FB_SheZhan_EnemyRefresh);
        AddLogicEventListener(LogicEventType.FB_SheZhan_HeroRefresh);
        AddLogicEventListener(LogicEventType.DongZhuo_Exit);
        UpdateInfo();
    }

    protected override void OnHide()
    {  
        RemoveLogicEventListener(LogicEventType.FB_DataUpdate);
        RemoveLogicEventListener(LogicEventType.FB_TeamChange);
        RemoveLogicEventListener(LogicEventType.Common_ClickFriend);
        RemoveLogicEventListener(LogicEventType.FB_SheZhan_EnemyRefresh);
        RemoveLogicEventListener(LogicEventType.FB_SheZhan_HeroRefresh);
        RemoveLogicEventListener(LogicEventType.DongZhuo_Exit);

        // Resets to the dungeon panel so the next show does not open on the lineup editor.
        m_pnlFuBen.SetActive(true);
        m_pnlHeroLineUp.SetActive(false);
    }

    public override void OnReceiveLogicEvent(EventPackage package)
    {
        if (package.EventType == LogicEventType.FB_DataUpdate)
        {
            UpdateInfo();
        }
        else if (package.EventType == LogicEventType.FB_TeamChange)
        {
            // The first event argument is the dungeon type; team changes for other dungeon types
            // are ignored.
            int index = (int)package.EventObject[0];
            if (index == (int)FB_TYPE.FBSheZhan)
            {
                UpdatePlayer();
                UpdateHeroList();
            }
           
        }
        else if (package.EventType == LogicEventType.Common_ClickFriend)
        {
            int characterID = (int)package.EventObject[0];
            // Invites the clicked friend only when their character id is not already in the team;
            // otherwise a popup says they are already in it.
            if (m_FuBenManager.sheZhanQNData.team.Find(data => data.cid == characterID) == null)
            {
                GamePlayer.Instance.GetFuBenManager().InviteFriendToFB(characterID, (int)FB_TYPE.FBSheZhan);
            }
            else
            {
                GUIManager.Instance.ShowPopView("AlreadyInFBTeam");
            }
        }
        else if (package.EventType == LogicEventType.FB_SheZhan_EnemyRefresh)
        {
            UpdateEnemyList();
        }
        else if (package.EventType == LogicEventType.FB_SheZhan_HeroRefresh)
        {
            // This event only tells the lineup editor that its selection was accepted. The hero
            // icons are redrawn by OnCloseHeroLineUp or FB_TeamChange.
            m_HeroLineUp.ReceiveSetSuccess();
        }
        else if (package.EventType == LogicEventType.DongZhuo_Exit)
        {
            GUIManager.Instance.HideView<FuBenSheZhanView>();
        }
    }

    public override EscapeState OnEscape()
    {
        // Escape first closes an open lineup editor and keeps the view. Otherwise it runs the exit
        // flow. With m_bHaveOpInFB set, OnBtnExitClick only shows a confirmation, so the view
        // waits. Without it, the leave request has already been sent and the view hides.
        if (m_pnlHeroLineUp.activeInHierarchy)
        {
            OnCloseHeroLineUp();
            return EscapeState.Wait;
        }
        this.OnBtnExitClick();
        if (m_FuBenManager.m_bHaveOpInFB)
        {
            return EscapeState.Wait;
        }
        else
        {
            return EscapeState.Hide;
        }
    }

    private void OnCloseHeroLineUp()
    {
        // Returns from the lineup editor and redraws the hero icons so they match the current
        // qunSheSelectHeros.
        this.m_pnlHeroLineUp.SetActive(false);
        this.ShowFBPnl();
        this.UpdateHeroList();
    }
    /// <summary>
    /// 初始化 Widget 并且注册 Widget 事件
    /// </summary>
    private void WidgetInit()
    {
        m_btnFight = GetChild<UIButton>("FuBen/Btn_Fight");
        EventDelegate.Add(m_btnFight.onClick, OnBtnFightClick);
        m_btnExit = GetChild<UIButton>("FuBen/Btn_Exit");
        EventDelegate.Add(m_btnExit.onClick, OnBtnExitClick);
        m_btnHide = GetChild<UIButton>("FuBen/Btn_Hide");
        EventDelegate.Add(m_btnHide.onClick, OnBtnHideClick);
        m_btnChat = GetChild<UIButton>("FuBen/Btn_Chat");
        EventDelegate.Add(m_btnChat.onClick, OnBtnChatClick);

        m_LblTilicost = GetChild<UILabel>("FuBen/Btn_Fight/lblTilicost");
      
        m_pnlFuBen = GetChild("FuBen");
        m_pnlHeroLineUp = GetChild("Team");
        // The null guard keeps the editor from being built more than once.
        if (m_HeroLineUp == null)
        {
            m_HeroLineUp = new FuBenLineUp(m_pnlHeroLineUp, this);
        }
        m_lblRemainFight = GetChild("FuBen/Drop/Lbl_RemainFightTitle");
        m_lblRemainHelp = GetChild("FuBen/Drop/Lbl_RemainHelpTitle");
        m_lblRemainTime = GetChild<UILabel>("FuBen/Drop/Lbl_Remain");
        // Each row has exactly three slots, found under children named 1 to 3. The update methods
        // index these lists with 0 to 2.
        for (int i = 0; i < 3; ++i)
        {
            GameObject itemObj = GetChild("FuBen/Drop/Grid/" + (i + 1).ToString());
            ItemIcon item = new ItemIcon(itemObj);
            m_dropList.Add(item);
        }
        for (int i = 0; i<3; ++i)
        {
            GameObject heroObj = GetChild("FuBen/Enemy/Grid/" + (i+1).ToString());
            HeroIcon enemy = new HeroIcon(heroObj);
            m_enemyList.Add(enemy);
        }
        m_lblEnemyFightValue = GetChild<UILabel>("FuBen/Enemy/Lbl_FightValue");
        m_btnEnemyRefresh = GetChild<UIButton>("FuBen/Enemy/Btn_Refresh");
        EventDelegate.Add(m_btnEnemyRefresh.onClick, OnBtnRefreshEnemeyClick);
        for (int i = 0; i<3; ++i)
        {
            GameObject heroObj = GetChild("FuBen/Army/Grid/" + (i+1).ToString());
            HeroIcon hero = new HeroIcon(heroObj);
            m_heroList.Add(hero);
        }
        m_lblHeroFightValue = GetChild<UILabel>("FuBen/Army/Lbl_FightValue");
        m_btnHeroRefresh = GetChild<UIButton>("FuBen/Army/Btn_Refresh");
        EventDelegate.Add(m_btnHeroRefresh.onClick, OnBtnRefreshHeroClick);
        for (int i = 0; i < 3; ++i)
        {
            GameObject playerObj = GetChild("FuBen/Player/" + (i+1).ToString());
            // Each player slot receives OnOpenFriendPopView as its callback.
            FuBenPlayerInfo player = new FuBenPlayerInfo(playerObj, OnOpenFriendPopView);
            m_playerList.Add(player);
        }
    }

    private void OnOpenFriendPopView()
    {
        List<int> cantSelectList = new List<int>();
        for (int i = 0; i < this.m_playerList.Count; i++)
        {
            if (this.m_playerList[i].m_nCid != 0)
            {
                cantSelectList.Add(this.m_playerList[i].m_nCid);
            }
        }
        // Opens the friend picker through a forced logic event tagged with the FBSheZhan type.
        LogicEventDispatcher.Instance.SendLogicEventForce<PopFriendView>(LogicEventType.FubenInviteFriend, FB_TYPE.FBSheZhan);
    }



    /// <summary>
    /// 显示视图上副本的Pnl
    /// </summary>
    public void ShowFBPnl()
    {
        m_pnlFuBen.SetActive(true);
    }
    
    /// <summary>
    /// 更新界面
    /// </summary>

    public void UpdateInfo()
    {
        // The dungeon panel is forced visible on every redraw.
        m_pnlFuBen.SetActive(true);

        // A battle already in progress only raises a popup; the rest of the screen is still
        // redrawn.
        if (m_FuBenManager.sheZhanQNData.battleing)
        {
            UIHelper.ShowFubenPopView(FuBenPopType.IsFighting, (int)FB_TYPE.FBSheZhan);
        }

        m_bIsHouseOwner = m_FuBenManager.sheZhanQNData.teamCid == 0;
        m_btnFight.gameObject.SetActive(m_bIsHouseOwner);
        m_lblRemainFight.SetActive(m_bIsHouseOwner);            // 小屋主人 剩余次数
        m_lblRemainHelp.SetActive(!m_bIsHouseOwner);            // 小屋来访者 剩余次数

        // The daily fight limit depends on the player's VIP level. It is cached here for
        // OnBtnFightClick, which compares the fight count against it.
        m_nMaxFightTime = DataManager.Instance.VipDescContainer.GetMaxSheZhanTime(GamePlayer.Instance.Vip);

        int remainFightTime = m_nMaxFightTime - m_FuBenManager.sheZhanQNData.cnt;
        int remainHelpTime = FuBenDefine.m_MaxSheZhanHelpTime - m_FuBenManager.sheZhanQNData.helpCnt;
        // The help count is clamped at zero. With a maximum of 3 and a helpCnt of 5, the label
        // shows 0/3 instead of -2/3.
        remainHelpTime = remainHelpTime >= 0 ? remainHelpTime : 0;
        if (m_bIsHouseOwner)
        {              
            // Owners see remaining fights over the daily maximum: 5 allowed with cnt 2 gives 3/5.
            // Visitors see remaining helps instead.
            m_lblRemainTime.text = string.Format("{0}/{1}", remainFightTime, m_nMaxFightTime);
        }
        else
        {
            m_lblRemainTime.text = string.Format("{0}/{1}", remainHelpTime, FuBenDefine.m_MaxSheZhanHelpTime);
        }

        int fbID = m_FuBenManager.sheZhanQNData.fbId;
        FBDesc fbDesc = DataManager.Instance.FBDescContainer.GetData(fbID);
        // A missing FBDesc is only logged. The drop slots and the energy label then keep their
        // previous content.
        if (fbDesc != null)
        {
            UpdateDrop(fbDesc);
            m_LblTilicost.text = UIHelper.GetReplaceText("TiliCost", GamePlayer.Instance.Energy, fbDesc.m_needTili);
            // Green when current energy covers the dungeon cost, red otherwise. The fight button
            // itself does not check energy.
            if (GamePlayer.Instance.Energy >= fbDesc.m_needTili)
            {
                m_LblTilicost.color = Color.green;
            }
            else
            {
                m_LblTilicost.color = Color.red;
            }
        }
        else
        {
            Debuger.LogError("The FBDesc is not exist : id " + fbID);
        }
        // These run last because they read m_bIsHouseOwner, which is set above.
        UpdateEnemyList();
        UpdateHeroList();
        UpdatePlayer();
    }
    /// <summary>
    /// 设置掉落内容
    /// </summary>
    /// <param name="desc">副本Desc</param>
    private void UpdateDrop(FBDesc desc)
    {
        // 初始化用到的掉落 Item
        int itemCnt = 0;
        // Owners see the level's reward list from LevelDesc; visitors see the fixed helper reward
        // list in FuBenDefine.
        if (m_bIsHouseOwner)
        {
            // A missing LevelDesc fills no slot, so the loop below hides all three.
            LevelDesc levelDesc = DataManager.Instance.LevelDescContainer.GetData(desc.m_level);
            if (levelDesc != null)
            {
                for (int i = 0; i < levelDesc.m_getItem.Length; ++i)
                {
                    // Entries with item id 0 are skipped and use no slot.
                    if (levelDesc.m_getItem[i].Key != 0)
                    {
                        m_dropList[itemCnt].RefreshIcon(levelDesc.m_getItem[i].Key, levelDesc.m_getItem[i].Value, 0);
                        itemCnt++;
                    }
                }
            }
        }
        else
        {
            for (int i = 0; i < FuBenDefine.m_SheZhanHelpDropItem.Length; ++i)
            {
                int itemID = FuBenDefine.m_SheZhanHelpDropItem[i].Key;
                int itemCount = FuBenDefine.m_SheZhanHelpDropItem[i].Value;
                if (itemID != 0)
                {
                    m_dropList[itemCnt].RefreshIcon(itemID, itemCount, 0);
                    itemCnt++;
                }
            }
        }
        // Hides the slots from itemCnt upward; the filled slots are 0 to itemCnt - 1.
        for (int i = itemCnt; i < 3; ++i)
        {
            m_dropList[i].cacheObj.SetActive(false);
        }
    }
    /// <summary>
    /// 更新 屯所上阵武将列表
    /// </summary>
    public void UpdateHeroList()
    {
        // Slot i shows the i-th selected hero. Slots past the selection, or whose hero cannot be
        // found, are hidden.
        int heroCnt = m_FuBenManager.qunSheSelectHeros.Count;
        m_nFightValue = 0;
        for (int i = 0; i<3; ++i)
        {
            if (i < heroCnt)
            {
                // GetHeroTempId is called once per slot and adds to m_nFightValue as a side
                // effect, which is why the total is reset just above.
                int heroTempID = GetHeroTempId(m_FuBenManager.qunSheSelectHeros[i]);
                int heroAwoke = GetHeroAwoke(m_FuBenManager.qunSheSelectHeros[i]);
                if (heroTempID != 0)
                {
                    m_heroList[i].UpdateHero(heroTempID,heroAwoke);
                }
                else
                {
                    m_heroList[i].HideWgt();
                }
            }
            else
            {
                m_heroList[i].HideWgt();
            }
        }
        m_lblHeroFightValue.text = m_nFightValue.ToString();
        m_btnHeroRefresh.gameObject.SetActive(m_bIsHouseOwner);  // 只有小屋主人才能刷新 我方
    }
    /// <summary>
    /// 获取 武将 MapDesc ID
    /// </summary>
    /// <param name="heroUid"></param>
    /// <returns> mapDesc ID</returns>
    private int GetHeroTempId(long heroUid)
    {
        // Looks the uid up first among the local player's heroes, then in the other team members'
        // hero lists, skipping the local player's own entry there; returns 0 when the uid is not
        // found.
        bool IsInMyList = GamePlayer.Instance.GetHeroManager().HeroList.ContainsKey(heroUid);
        if (IsInMyList)
        {
            Hero temp = GamePlayer.Instance.GetHeroManager().GetHero(heroUid);
            m_nFightValue += temp.FightValue;
            return temp.TempId;
        }
        else  // 表明 是 别人的武将
        {
            for (int i = 0;i<m_FuBenManager.qunSheTeam.Count;++i)
            {
                if(m_FuBenManager.qunSheTeam[i].cid == GamePlayer.Instance.Cid)
                {
                    continue;   // 跳过自己
                }
                // The first teammate holding the uid wins. Its fight value is computed from the
                // HeroData record instead of a Hero object.
                HeroData tempHero = m_FuBenManager.qunSheTeam[i].@char.heros.Find(hero => hero.id == heroUid);
                if (tempHero != null)
                {
                    m_nFightValue += UIHelper.GetHeroDataFightValue(tempHero);
                    return tempHero.tempID;
                }
            }
            return 0;
        }
    }

    private int GetHeroAwoke(long heroUid)
    {
        // Uses the same lookup order as GetHeroTempId but returns the awakening level and leaves
        // m_nFightValue untouched; returns 0 when the uid is not found.
        bool IsInMyList = GamePlayer.Instance.GetHeroManager().HeroList.ContainsKey(heroUid);
        if (IsInMyList)
        {
            Hero temp = GamePlayer.Instance.GetHeroManager().GetHero(heroUid);
            return temp.Awoke;
        }
        else  // 表明 是 别人的武将
        {
            for (int i = 0; i < m_FuBenManager.qunSheTeam.Count; ++i)
            {
                if (m_FuBenManager.qunSheTeam[i].cid == GamePlayer.Instance.Cid)
                {
                    continue;   // 跳过自己
                }
                HeroData tempHero = m_FuBenManager.qunSheTeam[i].@char.heros.Find(hero => hero.id == heroUid);
                if (tempHero != null)
                {
                    return tempHero.awoke;
                }
            }
            return 0;
        }
    }
    /// <summary>
    /// 更新 敌方阵容
    /// </summary>
    private void UpdateEnemyList()
    {
        // The formation is a string array of monster ids from the dungeon config. Only the first
        // three are shown, and their fight values are summed into the label.
        string[] enemys = DataManager.Instance.FBDescContainer.GetFormation(m_FuBenManager.sheZhanQNData.fbId);
        int enemyCnt = enemys.Length;
        int enemyFightValue = 0;
        for (int i = 0; i < 3;++i)
        {
            if (i < enemyCnt)
            {
                // An id with no MonsterDesc hides its slot and adds nothing to the total.
                int id = XmlHelper.Str2Int(enemys[i]);
                MonsterDesc monsterDesc = DataManager.Instance.MonsterDescContainer.GetData(id);
                if (monsterDesc != null)
                {
                    m_enemyList[i].UpdateMonster(id);
                    enemyFightValue += UIHelper.GetMonsterFightValue(monsterDesc);
                }
                else
                {
                    m_enemyList[i].HideWgt();
                }
            }
            else
            {
                m_enemyList[i].HideWgt();
            }
        }
        m_lblEnemyFightValue.text = enemyFightValue.ToString() ;
        m_btnEnemyRefresh.gameObject.SetActive(m_bIsHouseOwner);  // 只有小屋主人才能刷新 敌方
    }
    /// <summary>
    /// 刷新玩家组队信息
    /// </summary>
    public void UpdatePlayer()
    {
        // Team member i fills player slot i in team order. The local player gets the self view;
        // others get the info view with the owner flag. The slots from cnt up to index 2 are shown
        // empty.
        int cnt = m_FuBenManager.sheZhanQNData.team.Count;
        for (int i = 0; i < cnt; ++i)
        {
            if(m_FuBenManager.sheZhanQNData.team[i].cid == GamePlayer.Instance.Cid)
            {
                m_playerList[i].UpdateSelf((int)FB_TYPE.FBSheZhan,false);
            }
            else
            {
                m_playerList[i].UpdatePlayerInfo(m_FuBenManager.sheZhanQNData.team[i].@char,m_bIsHouseOwner,(int)FB_TYPE.FBSheZhan);
            }
           
        }
        for (int i = cnt ; i < 3; ++i)
        {
            m_playerList[i].UpdateEmpty((int)FB_TYPE.FBSheZhan,m_bIsHouseOwner);
        }
    }
    private void OnBtnRefreshHeroClick()
    {
        // 隐藏 副本界面
        m_pnlFuBen.SetActive(false);

        m_HeroLineUp.UpdateInfo();
    }
    private void OnBtnRefreshEnemeyClick()
    {
        // Shows a confirmation with the cost and passes ConfirmRefreshEnemy as its confirm
        // callback.
        GUIManager.Instance.ShowPopView("CostSomeGoldToRefreshFB", this.ConfirmRefreshEnemy, new object[] { m_nRefreshEnemyGold }, m_nRefreshEnemyGold);
    }
    private void ConfirmRefreshEnemy(params object[] args)
    {
        // Gold is checked here before the refresh request is sent. The FB_SheZhan_EnemyRefresh
        // event redraws the enemy row.
        if (GamePlayer.Instance.Gold >= this.m_nRefreshEnemyGold)
        {
            NetLogicManager.Instance.GetNetLogic<FightNetLogic>().RefreshFB3Enemy();
        }
        else
        {
            // With too little gold, a dialog opens whose confirm callback opens the recharge view.
            GUIManager.Instance.ShowDialogView("NoGoldRecharge", ConfirmGoToRecharge, null, null, null, "GoAtOnce", "Back");
        }
    }

    private void ConfirmGoToRecharge(params object[] args)
    {
        GUIManager.Instance.ShowView<RechargeView>();
    }

    private void OnBtnFightClick()
    {
        // The guide event is sent before the checks, so it fires even when the fight is refused.
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "FuBenLOLFight");
        // Checks run in order: the daily fight count against the limit cached by UpdateInfo, then
        // at least one selected hero. Only then is StartFightFB called.
        if (m_FuBenManager.sheZhanQNData.cnt >= m_nMaxFightTime)
        {
            GUIManager.Instance.ShowPopView("FubenFightTimeRunOut");
        }
        else
        {
            if (m_FuBenManager.qunSheSelectHeros.Count == 0)
            {
                GUIManager.Instance.ShowPopView("LessOneHeroOnTeam");
            }
            else
            {
                m_FuBenManager.StartFightFB((int)FB_TYPE.FBSheZhan);
            }
        }
    }
    private void OnBtnExitClick()
    {
        // When m_bHaveOpInFB is set, leaving needs confirmation, and ConfirmExitFuben then sends
        // the same leave request; otherwise the request is sent at once.
        if (m_FuBenManager.m_bHaveOpInFB)
        {
            GUIManager.Instance.ShowPopView("ConfirmExitFuben", this.ConfirmExitFuben, null);
            return;
        }
        NetLogicManager.Instance.GetNetLogic<FightNetLogic>().ReqLeaveFBTeam3(GamePlayer.Instance.Cid);
    }

    private void ConfirmExitFuben(params object[] args)
    {
        NetLogicManager.Instance.GetNetLogic<FightNetLogic>().ReqLeaveFBTeam3(GamePlayer.Instance.Cid);
    }

    private void OnBtnHideClick()
    {
        // Only closes the view; unlike exit, no leave request is sent.
        GUIManager.Instance.HideView<FuBenSheZhanView>();
    }
    
    private void OnBtnChatClick()
    {
        GUIManager.Instance.ShowView<ChatView>();
    }


    /// <summary>
    /// 封装 副本 上场 英雄 和 敌人icon 的更新 显示逻辑
    /// </summary>
    public class HeroIcon
    {
        /// <summary>
        /// One icon slot serves both a selected hero and an enemy monster. Only monster icons take
        /// clicks: UpdateMonster enables the button and stores the id that OnBtnItemClick passes
        /// on, UpdateHero disables the button, and HideWgt clears the id.
        /// </summary>
        GameObject m_objWgt;
        UISprite m_sprIcon;
        UISprite m_sprRank;
        UISprite m_sprEffect;
        UISprite m_sprMili;
        UIButton m_btnItem;

        int m_nCurTempID;   //用以判断 是否可以显示 Tips

        /// <summary>
        /// 构造函数 GameObject 为副本上武将的 整个结构 消息更新产生时，直接更新构件就行了                                                                        
        /// </summary>
        /// <param name="obj"></param>
        public HeroIcon(GameObject obj)
        {
            m_objWgt = obj;
            m_btnItem = m_objWgt.GetComponent<UIButton>();
            EventDelegate.Add(m_btnItem.onClick, OnBtnItemClick);
            m_sprIcon = UIHelper.GetChild<UISprite>(m_objWgt, "Spr_Icon");
            m_sprRank = UIHelper.GetChild<UISprite>(m_objWgt, "Spr_Rank");
            m_sprEffect = UIHelper.GetChild<UISprite>(m_objWgt, "Spr_Effect");
            m_sprMili = UIHelper.GetChild<UISprite>(m_objWgt, "Spr_Mili");
        }
        /// <summary>
        /// 更新副本上我方英雄信息
        /// </summary>
        /// <param name="heroID">MapDesc ID</param>
        public void UpdateHero(int heroID, int awoke)
        {
            m_btnItem.enabled = false;
            HeroDesc heroDesc = DataManager.Instance.HeroDesContainer.GetData(heroID);
            if (heroDesc != null)
            {
                // The frame colour is derived from the hero's base quality together with its
                // awakening level.
                int heroRank = UIHelper.GetColorByAwoke(heroDesc.m_quality, awoke);
                m_objWgt.SetActive(true);
                UIHelper.SetHeroHeadSprite(m_sprIcon, heroDesc.m_resCode);
                m_sprRank.spriteName = UIHelper.GetQualityIcon(heroRank);
                UIHelper.SetItemEffect(m_sprEffect,heroRank);
                m_sprMili.spriteName = UIHelper.GetUIMiliIcon(heroDesc.m_armyType, ESide.SIDE_Self);
            }
            else
            {
                HideWgt();
            }
        }
        /// <summary>
        /// 显示 副本上 敌方英雄信息
        /// </summary>
        /// <param name="monsterID"></param>
        public void UpdateMonster(int monsterID)
        {
            m_btnItem.enabled = true;
            m_nCurTempID = monsterID;
            MonsterDesc monsterDesc = DataManager.Instance.MonsterDescContainer.GetData(monsterID);
            if (monsterDesc != null)
            {
                m_objWgt.SetActive(true);
                UIHelper.SetHeroHeadSprite(m_sprIcon, monsterDesc.m_resCode);
                // The monster's frame colour is derived from its star count.
                int quality = UIHelper.GetColorByStar(monsterDesc.m_star);
                m_sprRank.spriteName = UIHelper.GetQualityIcon(quality);
                UIHelper.SetItemEffect(m_sprEffect, quality);
                m_sprMili.spriteName = UIHelper.GetUIMiliIcon(monsterDesc.m_armyType, ESide.SIDE_Enemy);
            }
            else
            {
                HideWgt();
            }
        }
        /// <summary>
        /// 按钮点击回调 
        /// </summary>
        private void OnBtnItemClick()
        {
            if (m_nCurTempID != 0)
            {
                // EnemyTipsView reads its monster id from a static field, so the id is set before
                // the view is shown.
                EnemyTipsView.TempID = m_nCurTempID;
                GUIManager.Instance.ShowView<EnemyTipsView>();
            }
        }
        /// <summary>
        /// 隐藏 结构
        /// </summary>
        public void HideWgt()
        { 
            // Clearing the id makes later clicks do nothing until UpdateMonster runs again.
            m_nCurTempID = 0;
            m_objWgt.SetActive(false);
        }
    }
}
