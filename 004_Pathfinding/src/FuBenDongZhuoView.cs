/*
 * Drives the FuBenDongZhuoView screen. WidgetInit binds three drop icons, three SpecRoad enemy
 * lanes, a three-slot HeroIcon enemy popup and three draggable player slots. InitData then fills
 * them from FuBenManager.dongZhuoData and the description tables on every show and on every
 * FB_DataUpdate event. Whether the local player counts as owner (teamCid == 0) decides which
 * remaining-count title is shown, which drop list is used and whether the fight button appears.
 * Dragging players rewrites each slot's m_nCid. The owner's fight click sends that order with
 * ReqSetFuBenTeam2 and sets m_bClickFight, and StartFight runs only when a DongZhuo_SetTeam event
 * later arrives with that flag still set.
 */
using UnityEngine;
using System.Collections.Generic;
using netData;
/// <summary>
/// 董卓 副本界面
/// </summary>
public class FuBenDongZhuoView : IView
{
    #region Member
    UIButton m_btnExit;
    UIButton m_btnFight;
    UIButton m_btnHide;
    UIButton m_btnChat;

    UILabel m_lblRemainTimes;

    /// <summary>
    /// Title objects for the owner's remaining fights and for a helper's remaining helps. InitData
    /// shows exactly one of them next to m_lblRemainTimes.
    /// </summary>
    GameObject m_objRemainFight;
    GameObject m_objRemainHelp;

    #region
    /// <summary>
    /// Popup that lists one lane's monsters. It opens from a SpecRoad click and closes from its
    /// background button, from Escape or in OnHide.
    /// </summary>
    GameObject m_objEnemy;
    UIButton m_btnEnemyHide;
    #endregion

    List<ItemIcon> m_dropItemList = new List<ItemIcon>();
    List<SpecRoad> m_roadList = new List<SpecRoad>();
    List<HeroIcon> m_enemyList = new List<HeroIcon>();
    /// <summary>
    /// Slot roots, indexed 0 to 2. OnDragFinish reads the first child of each one to learn which
    /// cid sits in that slot after a drop.
    /// </summary>
    GameObject[] m_objPlayerContainer = new GameObject[3];
    /// <summary>
    /// One FuBenPlayerInfo per slot, in slot order. The m_nCid values, in this order, are what
    /// SendPlayerPos sends as the team.
    /// </summary>
    List<FuBenPlayerInfo> m_playerList = new List<FuBenPlayerInfo>();
    
    FuBenManager m_FuBenManager;
    /// <summary>
    /// Set only by the owner's fight click and cleared by every InitData. It gates StartFight in
    /// the DongZhuo_SetTeam handler, so a team save from the hide button alone does not start a
    /// fight.
    /// </summary>
    bool m_bClickFight;
    bool m_bIsHouseOwner = true;
    /// <summary>
    /// Cached in InitData from the VIP table for the player's current Vip level. StartFight
    /// compares the used count against this value.
    /// </summary>
    int m_maxFightTime;

    /// <summary>
    /// Slot index to cid, rebuilt on every drag. Empty slots (cid 0) are left out.
    /// </summary>
    Dictionary<int, int> m_nPlayerLine = new Dictionary<int, int>();

    UILabel m_LblTiliCost;
    #endregion
    #region Interface
    protected override void Init()
    {
        NeedUpdate = false;
        m_IsStack = true;
        this.m_IsAudio = true;
        WidgetInit();
        m_FuBenManager = GamePlayer.Instance.GetFuBenManager();
    }

    protected override void OnShow()
    {
        // These listeners match the ones removed in OnHide, one for one. InitData runs after they
        // are added, so the screen is refreshed on each show.
        AddLogicEventListener(LogicEventType.FB_DataUpdate);
        AddLogicEventListener(LogicEventType.FB_TeamChange);
        AddLogicEventListener(LogicEventType.Common_ClickFriend);
        AddLogicEventListener(LogicEventType.DongZhuo_Exit);
        AddLogicEventListener(LogicEventType.DongZhuo_Hide);
        AddLogicEventListener(LogicEventType.DongZhuo_SetTeam);
        InitData();
    }

    protected override void OnHide()
    {
        RemoveLogicEventListener(LogicEventType.FB_DataUpdate);
        RemoveLogicEventListener(LogicEventType.FB_TeamChange);
        RemoveLogicEventListener(LogicEventType.Common_ClickFriend);
        RemoveLogicEventListener(LogicEventType.DongZhuo_Exit);
        RemoveLogicEventListener(LogicEventType.DongZhuo_Hide);
        RemoveLogicEventListener(LogicEventType.DongZhuo_SetTeam);
        // Closes the enemy popup so it is not still open the next time the view is shown.
        HideEnemyPnl();
    }

    public override void OnReceiveLogicEvent(EventPackage package)
    {
        if (package.EventType == LogicEventType.FB_DataUpdate)
        {
            InitData();
        }
        else if (package.EventType == LogicEventType.FB_TeamChange)
        {
            // FB_TeamChange is shared with other FuBen types. EventObject[0] carries the type, and
            // only FBDongZhou refreshes the slots.
            int type = (int)package.EventObject[0];
            if (type == (int)FB_TYPE.FBDongZhou)
            {
                UpdatePlayers();
            }
        }
        else if (package.EventType == LogicEventType.Common_ClickFriend)
        {
            // A friend who is already in dongZhuoTeam gets the AlreadyInFBTeam popup instead of an
            // invite.
            int cid = (int)package.EventObject[0];
            FubenTeamChar data = m_FuBenManager.dongZhuoTeam.Find(delegate(FubenTeamChar temp)
            {
                return temp.cid == cid;
            });
            if (data != null)
            {
                GUIManager.Instance.ShowPopView("AlreadyInFBTeam");
                return;
            }
            GamePlayer.Instance.GetFuBenManager().InviteFriendToFB(cid, (int)FB_TYPE.FBDongZhou);
        }
        else if (package.EventType == LogicEventType.DongZhuo_Exit)
        {
            GUIManager.Instance.HideView<FuBenDongZhuoView>();
        }
        else if (package.EventType == LogicEventType.DongZhuo_SetTeam)
        {
            if (m_bIsHouseOwner && m_bClickFight)
            {
                StartFight();
            }
        }
    }
    #endregion
    #region OnEvent
    void WidgetInit()
    {
        m_btnExit = this.GetChild<UIButton>("Btn_Exit");
        EventDelegate.Add(m_btnExit.onClick, OnBtnExitClick);
        m_btnFight = this.GetChild<UIButton>("Btn_Fight");
        EventDelegate.Add(m_btnFight.onClick, OnBtnFightClick);
        m_btnHide = this.GetChild<UIButton>("Btn_Hide");
        EventDelegate.Add(m_btnHide.onClick, OnBtnHideClick);
        m_btnChat = this.GetChild<UIButton>("btnChat");
        EventDelegate.Add(m_btnChat.onClick, OnBtnChatClick);

        m_LblTiliCost = this.GetChild<UILabel>("Btn_Fight/lblTiliCost");

        m_objRemainFight = GetChild("Drop/Lbl_RemainFightTitle");
        m_objRemainHelp = GetChild("Drop/Lbl_RemainHelpTitle");
        m_lblRemainTimes = this.GetChild<UILabel>("Drop/Lbl_Remain");
        // Three drop icons. UpdateDrop fills them from index 0 and hides whichever are left
        // unused.
        for (int i = 0; i < 3; i++)
        {
            GameObject obj = GetChild("Drop/Grid/" + (i + 1));
            ItemIcon item = new ItemIcon(obj);
            m_dropItemList.Add(item);
        }
        // Lane order Left, Middle, Right matches the index into desc.m_formation that InitData
        // uses.
        GameObject[] roadArray = new GameObject[3];
        roadArray[0] = GetChild("Enemy/Enemy/Left");
        roadArray[1] = GetChild("Enemy/Enemy/Middle");
        roadArray[2] = GetChild("Enemy/Enemy/Right");
        for (int i = 0; i < roadArray.Length; i++)
        {
            SpecRoad item = new SpecRoad(roadArray[i], this);
            m_roadList.Add(item);
        }

        m_btnEnemyHide = this.GetChild<UIButton>("Pnl_Enemy/Bg");
        EventDelegate.Add(m_btnEnemyHide.onClick, HideEnemyPnl);
        m_objEnemy = GetChild("Pnl_Enemy");
        for (int i = 0; i < 3; i++)
        {
            GameObject obj = GetChild("Pnl_Enemy/Enemy/Grid/" + (i + 1));
            HeroIcon item = new HeroIcon(obj);
            m_enemyList.Add(item);
        }

        // Each slot's Player child can be clicked and dragged. OnPlayerClick reads the cid from
        // the child's name, and OnDragFinish reads the names after a drop.
        for (int i = 0; i < 3; i++)
        {
            m_objPlayerContainer[i] = GetChild("Player/" + (i + 1));
            GameObject objPlayer = GetChild("Player/" + (i + 1) + "/Player");
            UIDragDropItemExtend dragItem = objPlayer.GetComponent<UIDragDropItemExtend>();
            UIEventListener.Get(objPlayer).onClick += OnPlayerClick;
            dragItem.SetOnFinished(OnDragFinish);
            FuBenPlayerInfo info = new FuBenPlayerInfo(m_objPlayerContainer[i], OnOpenFriendPopView);
            m_playerList.Add(info);
        }
    }

    void OnOpenFriendPopView()
    {
        List<int> removeList = new List<int>();
        for (int i = 0; i < m_playerList.Count; i++ )
        {
            if (m_playerList[i].m_nCid != 0)
            {
                removeList.Add(m_playerList[i].m_nCid);
            }
        }
        // Opens PopFriendView through a forced logic event tagged with FBDongZhou. The invite
        // itself goes out from the Common_ClickFriend handler.
        LogicEventDispatcher.Instance.SendLogicEventForce<PopFriendView>(LogicEventType.FubenInviteFriend, FB_TYPE.FBDongZhou);
    }

    public override EscapeState OnEscape()
    {
        // Escape first closes the enemy popup and keeps the view open. Otherwise it runs the exit
        // path. The view stays (Wait) while m_bHaveOpInFB is set, because a confirmation popup was
        // shown instead.
        if (m_objEnemy.activeInHierarchy)
        {
            HideEnemyPnl();
            return EscapeState.Wait;
        }
        OnBtnExitClick();
        return m_FuBenManager.m_bHaveOpInFB ? EscapeState.Wait : EscapeState.Hide;
    }

    void InitData()
    {
        // The IsFighting popup is shown, but the refresh still runs to the end.
        if (m_FuBenManager.dongZhuoData.battleing)
        {
            UIHelper.ShowFubenPopView(FuBenPopType.IsFighting, (int)FB_TYPE.FBDongZhou);
        }
        // teamCid 0 means the player is not in another player's team, so they are treated as
        // owner.
        m_bIsHouseOwner = m_FuBenManager.dongZhuoData.teamCid == 0;

        m_maxFightTime = DataManager.Instance.VipDescContainer.GetMaxDongZhuoTime(GamePlayer.Instance.Vip);
        // For example, a VIP maximum of 5 and cnt 2 give the label "3/5" for the owner.
        int remainTime = m_maxFightTime - m_FuBenManager.dongZhuoData.cnt;

        int remainHelpTime = CommonDefine.FuBenDefine.m_MaxDongZhuoHelpTime - m_FuBenManager.dongZhuoData.helpCnt;
        // Clamped at zero: if helpCnt exceeds the maximum, the helper label shows "0/max".
        remainHelpTime = remainHelpTime >= 0 ? remainHelpTime : 0;
        if (m_bIsHouseOwner)
        {
            m_objRemainFight.SetActive(true);
            m_objRemainHelp.SetActive(false);
            m_lblRemainTimes.text = string.Format("{0}/{1}", remainTime, m_maxFightTime);
        }
        else
        {
            m_objRemainFight.SetActive(false);
            m_objRemainHelp.SetActive(true);
            m_lblRemainTimes.text = string.Format("{0}/{1}", remainHelpTime, CommonDefine.FuBenDefine.m_MaxDongZhuoHelpTime);
        }

        FBDesc desc = DataManager.Instance.FBDescContainer.GetData(m_FuBenManager.dongZhuoData.fbId);
        // The cost label turns red when energy is below the cost and green otherwise. For example,
        // energy 4 against m_needTili 6 shows red.
        m_LblTiliCost.text = UIHelper.GetReplaceText("TiliCost", GamePlayer.Instance.Energy, desc.m_needTili);
        if (GamePlayer.Instance.Energy < desc.m_needTili)
            m_LblTiliCost.color = Color.red;
        else
            m_LblTiliCost.color = Color.green;
        // One formation string per lane. The loop indexes m_roadList with the same i, so the
        // formation must hold no more than three entries.
        string[] monsters = desc.m_formation;
        for (int i = 0; i < monsters.Length; i++)
        {
            m_roadList[i].UpdateInfo(monsters[i]);
        }
        UpdateDrop(desc);
        UpdatePlayers();
        // Only the owner sees the fight button. Clearing m_bClickFight means a fight click does
        // not carry over past a refresh.
        m_btnFight.gameObject.SetActive(m_bIsHouseOwner);
        m_bClickFight = false;
    }

    void UpdatePlayers()
    {
        FubenTeamChar data;
        bool isOpenGuide = false;
        for (int i = 0; i < 3; i++)
        {
            // For each slot index 0 to 2, finds the team member whose pos equals it. Find runs
            // immediately, so capturing the loop variable is consistent. A member who is the local
            // player is drawn as self, another member as a player, and no match as an empty slot.
            data = m_FuBenManager.dongZhuoTeam.Find(delegate(FubenTeamChar temp)
            {
                return temp.pos == i;
            });
            if (data != null)
            {
                if (data.cid == GamePlayer.Instance.Cid)
                {
                    m_playerList[i].UpdateSelf((int)FB_TYPE.FBDongZhou, m_bIsHouseOwner);
                }
                else
                {
                    m_playerList[i].UpdatePlayerInfo(data.@char, m_bIsHouseOwner, (int)FB_TYPE.FBDongZhou);
                }
            }
            else
            {
                m_playerList[i].UpdateEmpty((int)FB_TYPE.FBDongZhou, m_bIsHouseOwner);
                // Only the first empty slot sends the FubenDongZhuo1 guide event, anchored on that
                // slot's container.
                if (isOpenGuide == false)
                {
                    //发送开启小帮手
                    LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "FubenDongZhuo1", m_playerList[i].m_objContainer);
                    isOpenGuide = true;
                }
            }
        }
    }

    void UpdateDrop(FBDesc desc)
    {
        // Counts the icons filled so far. Entries with a zero key are skipped, so icons fill from
        // the front. For example, keys {0, 101, 0, 102} fill icons 0 and 1 and hide icon 2. There
        // must be no more than three non-zero entries.
        int itemGetAmount = 0;
        if (m_bIsHouseOwner)
        {
            LevelDesc levelDesc = DataManager.Instance.LevelDescContainer.GetData(desc.m_level);
            if (levelDesc != null)
            {
                for (int i = 0; i < levelDesc.m_getItem.Length; i++)
                {
                    if (levelDesc.m_getItem[i].Key != 0)
                    {
                        m_dropItemList[itemGetAmount].RefreshIcon(levelDesc.m_getItem[i].Key, levelDesc.m_getItem[i].Value);
                        itemGetAmount++;
                    }
                }
            }
        }
        else
        {
            // Helpers see the fixed help drop table from CommonDefine instead of the level's
            // drops.
            for (int i = 0; i < CommonDefine.FuBenDefine.m_DongZhuoHelpDropItem.Length; i++)
            {
                int itemID = CommonDefine.FuBenDefine.m_DongZhuoHelpDropItem[i].Key;
                int itemAmount = CommonDefine.FuBenDefine.m_DongZhuoHelpDropItem[i].Value;
                if (itemID != 0)
                {
                    m_dropItemList[itemGetAmount].RefreshIcon(itemID, itemAmount);
                    itemGetAmount++;
                }
            }
        }

        for (int i = itemGetAmount; i < 3; i++)
        {
            m_dropItemList[i].cacheObj.SetActive(false);
        }
    }

    void OnPlayerClick(GameObject obj)
    {
        // The slot object's name holds the cid as text. A value of 0 marks an empty slot, and a
        // click on the player's own cid is ignored.
        int cid = int.Parse(obj.name);
        if (cid != 0 && GamePlayer.Instance.Cid != cid)
        {
            NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().SendReqCharInfo(cid);
        }
    }

    void OnDragFinish()
    {
        // Rebuilt from scratch after every drag. Each slot's first child is read by its name, so
        // the slot order in the scene after the drop becomes the team order stored in
        // m_playerList.
        m_nPlayerLine.Clear();
        for (int i = 0; i < 3; i++)
        {
            GameObject objPlayer = m_objPlayerContainer[i].transform.GetChild(0).gameObject;
            int cid = int.Parse(objPlayer.name);
            m_playerList[i].m_nCid = cid;
            if (cid != 0)
                m_nPlayerLine[i] = cid;
        }
    }

    void OnBtnFightClick()
    {
        if (m_bIsHouseOwner)
        {
            // The flag is set before the order is sent. The fight itself starts in the
            // DongZhuo_SetTeam handler, not here.
            m_bClickFight = true;
            SendPlayerPos();
        }
        // The guide event is sent on every fight click, whether or not the player is owner.
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "FuBenDongZhuoFight");
    }

    void StartFight()
    {
        // Compares the current cnt with m_maxFightTime from the last InitData. At or above the
        // maximum, it shows FubenFightTimeRunOut and does not start.
        if (m_FuBenManager.dongZhuoData.cnt >= m_maxFightTime)
        {
            GUIManager.Instance.ShowPopView("FubenFightTimeRunOut");
            return;
        }
        m_FuBenManager.StartFightFB((int)FB_TYPE.FBDongZhou);
    }

    void OnBtnExitClick()
    {
        // With m_bHaveOpInFB set, a confirmation popup runs ConfirmExitFuben. Otherwise the leave
        // request goes out directly. Neither branch hides the view; the DongZhuo_Exit event does
        // that.
        if (m_FuBenManager.m_bHaveOpInFB)
        {
            GUIManager.Instance.ShowPopView("ConfirmExitFuben", new CommonObjectDelegate(ConfirmExitFuben), null);
        }
        else
        {
            NetLogicManager.Instance.GetNetLogic<FightNetLogic>().ReqLeaveFBTeam2(GamePlayer.Instance.Cid);
        }
    }

    //退出副本
    void ConfirmExitFuben(params object[] args)
    {
        NetLogicManager.Instance.GetNetLogic<FightNetLogic>().ReqLeaveFBTeam2(GamePlayer.Instance.Cid);
    }

    void OnBtnHideClick()
    {
        if (m_bIsHouseOwner)
        {
            // Saves the owner's current order before hiding. m_bClickFight is not set here, so
            // this save alone does not lead to StartFight.
            SendPlayerPos();
        }
        GUIManager.Instance.HideView<FuBenDongZhuoView>();
    }

    void OnBtnChatClick()
    {
        GUIManager.Instance.ShowView<ChatView>();
    }

    void SendPlayerPos()
    {
        // Sends every slot's cid in slot order, including 0 for empty slots.
        List<int> list = new List<int>();
        for (int i = 0; i < m_playerList.Count; i++)
        {
            list.Add(m_playerList[i].m_nCid);
        }
        NetLogicManager.Instance.GetNetLogic<FightNetLogic>().ReqSetFuBenTeam2(list);
    }

    #region Enemy
    void ShowEnemyList(List<int> idList)
    {
        m_objEnemy.SetActive(true);
        // maxNum ends one past the last filled icon. Ids beyond the icon count are dropped, and
        // unused icons are hidden. For example, two ids fill icons 0 and 1 and hide icon 2.
        int maxNum = 0;
        for (int i = 0; i < idList.Count; i++)
        {
            if (i < m_enemyList.Count)
            {
                m_enemyList[i].UpdateMonsterInfo(idList[i]);
                maxNum = i + 1;
            }
        }
        for (int i = maxNum; i < m_enemyList.Count; i++)
        {
            m_enemyList[i].HideWgt();
        }
    }

    void HideEnemyPnl()
    {
        m_objEnemy.SetActive(false);
    }
    #endregion
    #endregion
    #region private class
    /// <summary>
    /// One enemy lane. It keeps the three monster ids from its formation string and, when clicked,
    /// asks the parent view to show them in the enemy popup.
    /// </summary>
    private class SpecRoad
    {
        GameObject m_objWgt;
        UIButton m_btnItem;
        UILabel m_lblFightValue;
        List<int> m_nIdList = new List<int>();
        FuBenDongZhuoView m_parent;
        public SpecRoad(GameObject obj, FuBenDongZhuoView parent)
        {
            m_objWgt = obj;
            this.m_parent = parent;
            m_btnItem = m_objWgt.GetComponent<UIButton>();
            EventDelegate.Add(m_btnItem.onClick, OnBtnItemClick);
            m_lblFightValue = UIHelper.GetChild<UILabel>(m_objWgt, "Lbl_FightValue");
        }

        public void UpdateInfo(string formation)
        {
            m_nIdList.Clear();
            int totalFightValue = 0;

            // Always reads three positions from the formation string and sums their fight values
            // for the label. Each id read is kept in m_nIdList in position order.
            for (int i = 0; i < 3; i++)
            {
                int monsterID = XmlHelper.GetIntValue(formation, i);
                m_nIdList.Add(monsterID);
                MonsterDesc desc = DataManager.Instance.MonsterDescContainer.GetData(monsterID);
                totalFightValue += UIHelper.GetMonsterFightValue(desc);
            }

            m_lblFightValue.text = string.Format("{0}：{1}", DataManager.Instance.LanguageContainer.GetText("FightValue"), totalFightValue);
        }

        void OnBtnItemClick()
        {
            if (m_nIdList == null)
            {
                return;
            }
            // The list is empty before the first UpdateInfo, so clicks do nothing until InitData
            // has filled the lane.
            if (m_nIdList.Count == 0)
            {
                return;
            }
            m_parent.ShowEnemyList(m_nIdList);
        }
    }

    /// <summary>
    /// One monster slot in the enemy popup. An m_nTempId of 0 means the slot is hidden. Clicking a
    /// filled slot passes its id to EnemyTipsView through a static field before showing that view.
    /// </summary>
    public class HeroIcon
    {
        GameObject m_objWgt;
        UISprite m_sprIcon;
        UISprite m_sprRank;
        UISprite m_sprMili;
        UILabel m_lblLevel;
        UILabel m_lblName;
        UIButton m_btnItem;
        int m_nTempId;

        public HeroIcon(GameObject obj)
        {
            m_objWgt = obj;
            m_sprIcon = UIHelper.GetChild<UISprite>(m_objWgt, "Spr_Icon");
            m_sprRank = UIHelper.GetChild<UISprite>(m_objWgt, "Spr_Rank");
            m_sprMili = UIHelper.GetChild<UISprite>(m_objWgt, "Spr_Mili");
            m_lblName = UIHelper.GetChild<UILabel>(m_objWgt, "Lbl_Name");
            m_lblLevel = UIHelper.GetChild<UILabel>(m_objWgt, "Lbl_Level");
            m_btnItem = m_objWgt.GetComponent<UIButton>();
            EventDelegate.Add(m_btnItem.onClick, OnBtnItemClick);
        }

        public void UpdateMonsterInfo(int id)
        {
            m_nTempId = id;
            m_objWgt.SetActive(true);
            MonsterDesc data = DataManager.Instance.MonsterDescContainer.GetData(id);
            UIHelper.SetHeroHeadSprite(m_sprIcon, data.m_resCode);
            // Maps m_star to a quality tier by integer division: m_star 1 gives 0, 2 gives 1, and
            // 5 gives 2. The same tier sets both the rank icon and the name colour.
            int star = (data.m_star + 1) / 3;
            m_sprRank.spriteName = UIHelper.GetQualityIcon(star);
            m_sprMili.spriteName = UIHelper.GetUIMiliIcon(data.m_armyType, ESide.SIDE_Enemy);
            m_lblName.text = data.m_name;
            m_lblName.color = UIHelper.GetQualityColor(star);
            m_lblLevel.text = string.Format("Lv:{0}", data.m_lv);
        }

        public void HideWgt()
        {
            m_nTempId = 0;
            m_objWgt.SetActive(false);
        }

        void OnBtnItemClick()
        {
            if (m_nTempId != 0)
            {
                // TempID is assigned before ShowView so the tips view has the id when it opens.
                EnemyTipsView.TempID = m_nTempId;
                GUIManager.Instance.ShowView<EnemyTipsView>();
            }
        }
    }
    #endregion
}
