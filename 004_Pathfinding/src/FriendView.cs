/*
 * Runs the friends screen as a set of tabs (friends, strangers, a platform social list, and a
 * Kakao panel) that all reuse one pooled grid of FriendObj rows and one detail panel on the right.
 * Tab toggles and logic events set the static currentTab and call SetUIData or SetPlayformUIData,
 * which sort a list of netData.FriendData and pass it to SetListData. SetListData fills the pool
 * and selects the first row, and OnClickPlayer then asks the friend manager for details. The
 * server reply arrives as Friends_FriendDetailInfo and fills the hero slots through
 * SetPlayerDetailData. The nested AddFriendPanel and SearchFriendInfo handle player search and add
 * requests.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class FriendView : IView
{
    //顶部按钮
    private UIToggle btnFriend;
    private UIToggle btnStranger;
    private UIToggle btnPlatform;
    private UIToggle btnKakao;
    private GameObject spNotify;
    private UIButton btnClose;

    private UIGrid friendGrid;
    private GameObject template;
    private GameObject friendInfoObj;
    private GameObject noFriendObj;
    private GameObject friendBtns;
    private GameObject strangerBtns;
    private UIGrid m_PlatformGrid;
    private GameObject platformBtns;
    private UIButton m_BtnAddPlatformFriend;
    private UIButton m_BtnFightPlatformFriend;

    /// <summary>
    /// Selected tab, shared by every instance and kept between shows: 1 friends, 2 strangers, 3
    /// platform list, 4 Kakao panel, as set in OnValueChange. OnHide resets 3 and 4 back to 1, so
    /// only the friend and stranger tabs are restored on the next OnShow.
    /// </summary>
    public static int currentTab = 1;

    private UILabel lblPlayerName;
    private UILabel lblPlayerFightNum;
    private UISprite spRankGroup;

    /// <summary>
    /// These six lists are parallel and indexed by hero slot 0 to 2 of the detail panel. InitNGUI
    /// fills each with exactly three entries from headBack1 to headBack3.
    /// </summary>
    private List<UISprite> heroIcoList = new List<UISprite>();
    private List<UILabel> heroNameList = new List<UILabel>();
    private List<UILabel> heroFightValueList = new List<UILabel>();
    private List<UISprite> heroArmy = new List<UISprite>();
    private List<UILabel> heroLv = new List<UILabel>();
    private List<UISprite> heroRankList = new List<UISprite>();

    private GameObject chooseBack;

    private UISprite spDetailVip;

    private UIButton m_BtnAddFriend;
    private GameObject m_PlatformObj;
    private UIButton m_BtnFacebook;
    private UIButton m_BtnPlatform;

    /// <summary>
    /// Pool of list rows cloned from template. Rows are only added, never removed; rows beyond the
    /// current data count are hidden so they can be reused.
    /// </summary>
    private List<FriendObj> m_FriendList;

    private bool isInitContainer = false;

    private AddFriendPanel m_AddFriendPanel;

    /// <summary>
    /// Set to true the first time SetUIData runs. OnShow only redraws the friend tab itself once
    /// this is true.
    /// </summary>
    bool isInit = false;

    /// <summary>
    /// Id of the player whose detail was last received. The platform add and fight buttons act on
    /// it.
    /// </summary>
    private int m_DetailId;
    private GameObject m_PlayerPanel;
    private GameObject m_FriendObjPanel;
    private KakaoObj m_Kakao;

    protected override void Init()
    {
        // Widgets and child panels must exist before listeners are added, because the event
        // handlers touch them directly.
        InitNGUI();
        InitListener();
    }

    private void InitListener() 
    {
        // Friend_DataUpdate is not registered here. OnShow adds it and OnHide removes it, so list
        // updates only redraw while the view is visible.
        AddLogicEventListener(LogicEventType.Friends_SearchPlayerData);
        AddLogicEventListener(LogicEventType.FriendReply);
        AddLogicEventListener(LogicEventType.Friends_FriendDetailInfo);
        AddLogicEventListener(LogicEventType.Friends_Platform);
        AddLogicEventListener(LogicEventType.SDK_RefreshPlatformFriendImg);
        AddLogicEventListener(LogicEventType.SDK_RefreshFacebookFriendImg);
    }

    public override void OnReceiveLogicEvent(EventPackage package) 
    {
        if (package.EventType == LogicEventType.Friends_SearchPlayerData)
        {
            // EventObject[0] carries the search result. A null result or an empty list both show
            // the failure popup instead of touching the search panel.
            List<netData.FriendData> friendList = package.EventObject[0] as List<netData.FriendData>;
            if (friendList == null || friendList.Count == 0)
            {
                GUIManager.Instance.ShowPopView("SearchPlayerFailed");
            }
            else 
            {
                m_AddFriendPanel.SetSearchResult(friendList);
            }
        }
        else if (package.EventType == LogicEventType.Friends_FriendDetailInfo)
        {
            // The event carries no payload; the detail is read from the friend manager, which
            // holds the latest reply to ReqFriendDetailInfo.
            netData.FriendData friendInfo = GamePlayer.Instance.GetFriendManager().detailFriendInfo;
            SetPlayerDetailData(friendInfo);
        }
        else if (package.EventType == LogicEventType.FriendReply)
        {
            SetUIData();
        }
        else if (package.EventType == LogicEventType.Friend_DataUpdate)
        {
            // Redraws only when the friend or stranger tab is open, and restores the matching
            // button group. On tab 2 the notify flag is cleared first, so SetUIData hides the
            // stranger badge.
            if (currentTab == 1)
            {
                SetUIData();
                friendBtns.SetActive(true);
                strangerBtns.SetActive(false);
                platformBtns.SetActive(false);
            }
            else if (currentTab == 2) 
            {
                GamePlayer.Instance.HaveFriend = false;
                SetUIData();
                friendBtns.SetActive(false);
                strangerBtns.SetActive(true);
                platformBtns.SetActive(false);
            }
        }
        else if (package.EventType == LogicEventType.Friends_Platform) 
        { 
            // Platform lists arrive asynchronously after LoadSocialFriend. Results that come in
            // after the user has left tab 3 are dropped so they don't overwrite another tab's
            // grid.
            if(currentTab!=3)
                return;
            friendGrid.gameObject.SetActive(true);
            PLATFORM_TYPE type = (PLATFORM_TYPE)package.EventObject[0];
            // Any type other than PLATFORM_TYPE.Facebook is drawn from the device platform's list,
            // so CommonDefine.Platform is passed on instead of the event's value.
            if (type == PLATFORM_TYPE.Facebook)
            {
                SetPlayformUIData(type);
            }
            else 
            {
                SetPlayformUIData(CommonDefine.Platform);
            }
        }
        else if (package.EventType == LogicEventType.SDK_RefreshFacebookFriendImg)
        {
            // Avatar textures arrive one account at a time. Only visible rows whose data matches
            // the account get the texture, so hidden pooled rows holding stale data are skipped.
            string account = (string)package.EventObject[0];
            Texture2D tex = package.EventObject[1] as Texture2D;
            for (int i = 0; i < m_FriendList.Count; ++i) 
            {
                if (m_FriendList[i].m_GameObject.activeInHierarchy && m_FriendList[i].m_data != null && m_FriendList[i].m_data.facebook == account) {
                    m_FriendList[i].SetHeadTexture(tex);
                }
            }
        }
        else if (package.EventType == LogicEventType.SDK_RefreshPlatformFriendImg)
        {
            string account = (string)package.EventObject[0];
            Texture2D tex = package.EventObject[1] as Texture2D;
            for (int i = 0; i < m_FriendList.Count; ++i)
            {
                if (m_FriendList[i].m_GameObject.activeInHierarchy && m_FriendList[i].m_data != null && m_FriendList[i].m_data.pspAccName == account)
                {
                    m_FriendList[i].SetHeadTexture(tex);
                }
            }
        }
    }

    public override EscapeState OnEscape()
    {
        // Escape closes the search panel first and returns Wait so the view stays open. A second
        // Escape hides the whole view.
        if (m_AddFriendPanel.IsEnabled())
        {
            m_AddFriendPanel.Hide();
            return EscapeState.Wait;
        }

        Hide();
        return EscapeState.Hide;
    }

    protected override void OnShow()
    {
        AddLogicEventListener(LogicEventType.Friend_DataUpdate);
        // 如果当前运行的引导为 10020，则显示推荐好友界面
        if (GamePlayer.Instance.GetGuideManager().GetCurrentRunGuideId() == 10020) 
        {
            GUIManager.Instance.ShowView<RecommendFriendView>();
        }
        // currentTab survives between shows, so the toggle matching it is turned back on here.
        if (currentTab == 1)
        {
            // OnValueChange is detached while the toggle is set from code, so it doesn't run for
            // that change; the same refresh is done inline below, but only after SetUIData has run
            // once.
            EventDelegate.Remove(btnFriend.onChange, OnValueChange);
            btnFriend.value = true;
            if (isInit)
            {
                SetUIData();
                friendBtns.SetActive(true);
                strangerBtns.SetActive(false);
                platformBtns.SetActive(false);
                m_PlatformObj.SetActive(false);
                m_BtnAddFriend.gameObject.SetActive(true);

                m_PlayerPanel.SetActive(true);
                m_FriendObjPanel.SetActive(true);
                m_Kakao.Hide();
                Debuger.Log("Init friend btns");
            }
            EventDelegate.Add(btnFriend.onChange, OnValueChange);
        }
        else
        {
            // For tab 2 the toggle's onChange stays attached, so setting it lets OnValueChange do
            // the redraw.
            btnStranger.value = true;
        }

        // The Kakao list is requested on every show, whatever tab is active.
        GamePlayer.Instance.GetFriendManager().RequestServerKakaoList();
    }

    protected override void OnHide()
    {
        m_AddFriendPanel.Hide();
        RemoveLogicEventListener(LogicEventType.Friend_DataUpdate);
        // The platform and Kakao tabs depend on SDK data that is reloaded when the tab is chosen,
        // so they are not kept for the next show.
        if (currentTab == 3 || currentTab == 4)
            currentTab = 1;
    }

    private void InitNGUI()
    {
        m_PlatformObj = this.GetChild("PlatformObj");
        m_BtnAddFriend = this.GetChild<UIButton>("btnAddFriend");
        m_BtnFacebook = this.GetChild<UIButton>("PlatformObj/btnFacebook");
        m_BtnPlatform = this.GetChild<UIButton>("PlatformObj/btnPlatform");
        EventDelegate.Add(m_BtnAddFriend.onClick, OnAddFriendHandler);
        EventDelegate.Add(m_BtnFacebook.onClick, RequestFacebookFriends);
        EventDelegate.Add(m_BtnPlatform.onClick, RequestPlatformFriends);

        // platformBtns sits under PlayerPanel/Friend, so its buttons are also caught by the
        // GetComponentsInChildren scan below.
        platformBtns = this.GetChild("PlayerPanel/Friend/platformBtns");
        m_PlatformGrid = platformBtns.GetComponent<UIGrid>();
        m_BtnAddPlatformFriend = UIHelper.GetChild<UIButton>(platformBtns, "btnAdd");
        EventDelegate.Add(m_BtnAddPlatformFriend.onClick, OnClickAddPlatformFriend);
        m_BtnFightPlatformFriend = UIHelper.GetChild<UIButton>(platformBtns, "btnFightFriend");
        EventDelegate.Add(m_BtnFightPlatformFriend.onClick, OnClickFightPlatform);
        btnFriend = this.GetChild<UIToggle>("TabGrid/btnFriend");
        EventDelegate.Add(btnFriend.onChange, OnValueChange);
        btnStranger = this.GetChild<UIToggle>("TabGrid/btnStranger");
        EventDelegate.Add(btnStranger.onChange, OnValueChange);
        btnPlatform = this.GetChild<UIToggle>("TabGrid/btnPlatform");
        btnKakao = this.GetChild<UIToggle>("TabGrid/btnKakao");
        // Only one of the two extra tabs is ever visible: btnPlatform for Google or GameCenter
        // builds, btnKakao for Kakao builds. On other platforms both stay hidden.
        btnPlatform.gameObject.SetActive(CommonDefine.Platform == PLATFORM_TYPE.Google || CommonDefine.Platform == PLATFORM_TYPE.GameCenter);
        btnKakao.gameObject.SetActive(CommonDefine.Platform == PLATFORM_TYPE.Kakao);
        // onChange is wired only for the tab that can appear, except that non-Kakao builds always
        // wire btnPlatform even when it is hidden.
        if (CommonDefine.Platform == PLATFORM_TYPE.Kakao)
        {
            EventDelegate.Add(btnKakao.onChange, OnValueChange);
        }
        else
        {            
            EventDelegate.Add(btnPlatform.onChange, OnValueChange);
            // The same platform button object is relabelled and reskinned to match the platform it
            // loads friends from.
            if (CommonDefine.Platform == PLATFORM_TYPE.Google)
            {
                UIHelper.GetChild<UILabel>(this.m_BtnPlatform.gameObject, "Label").text = "Google+";
                UIHelper.GetChild<UISprite>(this.m_BtnPlatform.gameObject, "Sprite").spriteName = "google";
            }
            else if (CommonDefine.Platform == PLATFORM_TYPE.GameCenter)
            {
                UIHelper.GetChild<UILabel>(this.m_BtnPlatform.gameObject, "Label").text = "GameCenter";
                UIHelper.GetChild<UISprite>(this.m_BtnPlatform.gameObject, "Sprite").spriteName = "gamecenter";
            }
        }

        btnClose = this.GetChild<UIButton>("btnClose");
        EventDelegate.Add(btnClose.onClick, ((IControlContiner)this).Hide);

        friendGrid = this.GetChild<UIGrid>("FriendObj/UIPanel/UIGrid");
        // With hideInactive set, Reposition lays out only the visible pooled rows, so hidden rows
        // leave no gaps.
        friendGrid.hideInactive = true;
        template = this.GetChild("FriendObj/UIPanel/UIGrid/friendTemplate");

        m_FriendObjPanel = this.GetChild("FriendObj");
        spNotify = GetChild("TabGrid/btnStranger/notify");
        friendInfoObj = this.GetChild("PlayerPanel/Friend");
        noFriendObj = this.GetChild("PlayerPanel/NoFriend");
        friendBtns = this.GetChild("PlayerPanel/Friend/friendBtns");
        strangerBtns = this.GetChild("PlayerPanel/Friend/strangerBtns");

        lblPlayerName = this.GetChild<UILabel>("PlayerPanel/Friend/lblName");
        lblPlayerFightNum = this.GetChild<UILabel>("PlayerPanel/Friend/lblFightNum");
        // Builds the three hero slots. Each slot's icon click goes to OnClickHero, which reads the
        // hero id from the icon's GameObject name.
        for (int i = 0; i < 3; i++)
        {
            heroRankList.Add(this.GetChild<UISprite>("PlayerPanel/Friend/headBack" + (i + 1)));
            heroIcoList.Add(this.GetChild<UISprite>("PlayerPanel/Friend/headBack" + (i + 1) + "/headIcon"));
            UIEventListener.Get(heroIcoList[i].gameObject).onClick = OnClickHero;
            heroNameList.Add(this.GetChild<UILabel>("PlayerPanel/Friend/headBack" + (i + 1) + "/lblName"));
            heroFightValueList.Add(this.GetChild<UILabel>("PlayerPanel/Friend/headBack" + (i + 1) + "/lblFightNum"));
            heroArmy.Add(this.GetChild<UISprite>("PlayerPanel/Friend/headBack" + (i + 1) + "/army"));
            heroLv.Add(this.GetChild<UILabel>("PlayerPanel/Friend/headBack" + (i + 1) + "/lblLv"));
        }
        // The true argument also collects inactive buttons, so the stranger and friend button
        // groups are wired even when hidden. OnClickRightBtns dispatches on each button's
        // GameObject name.
        UIButton[] rightBtns = GetChild("PlayerPanel/Friend").GetComponentsInChildren<UIButton>(true);
        for (int i = 0; i < rightBtns.Length; i++)
        {
            UIEventListener.Get(rightBtns[i].gameObject).onClick = OnClickRightBtns;
        }

        chooseBack = this.GetChild("FriendObj/UIPanel/goldback");
        spDetailVip = this.GetChild<UISprite>("PlayerPanel/Friend/Vip");
        spRankGroup = this.GetChild<UISprite>("PlayerPanel/Friend/position");
        
        // init child view
        GameObject objAddFriend = GetChild("AddPanel");
        m_AddFriendPanel = new AddFriendPanel(objAddFriend);

        m_FriendList = new List<FriendObj>();

        m_PlayerPanel = GetChild("PlayerPanel");
        m_Kakao = new KakaoObj();
        m_Kakao.InitContainer(GetChild("KakaoPanel"));
    }

    private void OnAddFriendHandler()
    {
        m_AddFriendPanel.Show();
    }

    /// <summary>
    /// Shows the cached PLATFORM_TYPE.Facebook list at once if one exists, then asks the SDK to
    /// reload it. The fresh list comes back through the Friends_Platform event and redraws the
    /// grid.
    /// </summary>
    private void RequestFacebookFriends()
    {
        List<netData.FriendData> friendList = GamePlayer.Instance.GetFriendManager().m_FaceBookFriends;
        if (friendList != null && friendList.Count > 0)
        {
            SetPlayformUIData(PLATFORM_TYPE.Facebook);
        }

        QTGameSdk.LoadSocialFriend(PLATFORM_TYPE.Facebook);
    }

    /// <summary>
    /// Same as RequestFacebookFriends, but for the device platform's list.
    /// </summary>
    private void RequestPlatformFriends()
    {
        List<netData.FriendData> friendList = GamePlayer.Instance.GetFriendManager().m_PlatformFriends;
        if (friendList != null && friendList.Count > 0)
        {
            SetPlayformUIData(CommonDefine.Platform);
        }

        QTGameSdk.LoadSocialFriend(CommonDefine.Platform);
    }

    private void OnClickRightBtns(GameObject go)
    {
        string btnName = go.name;
        switch (btnName)
        {
            case "btnAccept":
                // Friend count cap is 50: with 50 friends already, accepting only shows the
                // FriendNumLimit popup.
                if (GamePlayer.Instance.GetFriendManager().ServerFriendList.Count >= 50)
                {
                    GUIManager.Instance.ShowPopView("FriendNumLimit");
                }
                else
                {
                    GamePlayer.Instance.GetFriendManager().AcceptStranger();
                }
                break;
            case "btnRefuse":
                GamePlayer.Instance.GetFriendManager().RefuseStranger();
                break;
            case "btnDelete":
                // Deletion goes through a confirmation popup, and the friend manager's
                // DeleteFriend is passed as the confirm callback.
                GUIManager.Instance.ShowPopView("DeleteFriend", new CommonObjectDelegate(GamePlayer.Instance.GetFriendManager().DeleteFriend), null);
                break;
            case "btnFightFriend":
            case "btnFightStranger":
                // Both fight buttons challenge the player currently shown in the detail panel,
                // taken from the manager's detailFriendInfo.
                NetLogicManager.Instance.GetNetLogic<FightNetLogic>().ReqFriendPk(GamePlayer.Instance.GetFriendManager().detailFriendInfo.id);
                break;
            case "btnMessage":
                // SendLogicEventForce targets ChatView with the detail player's id and name so a
                // chat with that friend can open.
                LogicEventDispatcher.Instance.SendLogicEventForce<ChatView>(LogicEventType.Friend_Chat, GamePlayer.Instance.GetFriendManager().detailFriendInfo.id, GamePlayer.Instance.GetFriendManager().detailFriendInfo.name);
                break;
            default:
                break;
        }
    }

    private void OnValueChange()
    {
        if (UIToggle.current != null)
        {
            // NGUI fires onChange both for the toggle turning off and for the one turning on. Only
            // the newly on toggle is handled, so each switch redraws once.
            if (UIToggle.current.value == false)
                return;
            string toggleName = UIToggle.current.name;
            Debuger.Log("Toggle : " + toggleName);
            switch (toggleName)
            {
                case "btnFriend":
                    // Friend tab: the server friend list, the add-friend button and the friend
                    // action buttons.
                    currentTab = 1;
                    SetUIData();
                    m_BtnAddFriend.gameObject.SetActive(true);
                    friendBtns.SetActive(true);
                    strangerBtns.SetActive(false);
                    platformBtns.SetActive(false);
                    m_PlatformObj.SetActive(false);

                    m_PlayerPanel.SetActive(true);
                    m_FriendObjPanel.SetActive(true);
                    m_Kakao.Hide();
                    break;
                case "btnStranger":
                    // Stranger tab: the same layout with the stranger action buttons. The notify
                    // flag is cleared because the user has now viewed pending requests.
                    currentTab = 2;
                    SetUIData();
                    m_BtnAddFriend.gameObject.SetActive(true);
                    friendBtns.SetActive(false);
                    strangerBtns.SetActive(true);
                    platformBtns.SetActive(false);
                    m_PlatformObj.SetActive(false);
                    m_PlayerPanel.SetActive(true);
                    m_FriendObjPanel.SetActive(true);
                    GamePlayer.Instance.HaveFriend = false;
                    m_Kakao.Hide();
                    break;
                case "btnPlatform":
                    currentTab = 3;
                    // Platform tab: the grid and detail stay hidden until RequestPlatformFriends
                    // draws a cached list or the Friends_Platform event arrives.
                    friendInfoObj.SetActive(false);
                    friendGrid.gameObject.SetActive(false);
                    m_BtnAddFriend.gameObject.SetActive(false);

                    friendBtns.SetActive(false);
                    strangerBtns.SetActive(false);
                    platformBtns.SetActive(true);
                    m_PlatformObj.SetActive(true);
                    m_PlayerPanel.SetActive(true);
                    m_FriendObjPanel.SetActive(true);
                    RequestPlatformFriends();
                    m_Kakao.Hide();
                    break;
                case "btnKakao":
                    currentTab = 4;
                    friendInfoObj.SetActive(false);
                    friendGrid.gameObject.SetActive(false);
                    m_BtnAddFriend.gameObject.SetActive(false);

                    friendBtns.SetActive(false);
                    strangerBtns.SetActive(false);
                    platformBtns.SetActive(false);
                    m_PlatformObj.SetActive(false);
                    // Kakao tab hides both the list and the detail panel and hands the area to
                    // KakaoObj.
                    m_PlayerPanel.SetActive(false);
                    m_FriendObjPanel.SetActive(false);
                    m_Kakao.Show();
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Selects a row. The name and VIP sprite are filled at once (vip 3 gives sprite "V3"), and the
    /// rest of the detail waits for the server reply to ReqFriendDetailInfo. The highlight is
    /// reparented under the row at local offset (10, 0, 0).
    /// </summary>
    public void OnClickPlayer(FriendObj friend)
    {
        lblPlayerName.text = friend.m_data.name;
        GamePlayer.Instance.GetFriendManager().ReqFriendDetailInfo(friend.m_data.id);
        chooseBack.transform.parent = friend.m_GameObject.transform;
        chooseBack.transform.localPosition = new Vector3(10, 0, 0);
        spDetailVip.spriteName = "V" + friend.m_data.vip;
    }

    /// <summary>
    /// 点击武将头像，请求武将详细信息的数据
    /// </summary>
    /// <param name="go"></param>
    void OnClickHero(GameObject go)
    {
        long heroId;
        // SetPlayerDetailData renames each icon to its hero id. An icon that still has its scene
        // name fails to parse, and id 0 is ignored, so neither sends a request.
        if (long.TryParse(go.name, out heroId))
        {
            if (heroId != 0)
            {
                GamePlayer.Instance.GetFriendManager().GetPlayerHeroList(heroId);
            }
        }
    }

    private void SetUIData()
    {
        // The platform tab draws only from SDK lists, so server data must not replace its grid.
        if (currentTab == 3)
            return;

        friendGrid.gameObject.SetActive(true);

        isInit = true;
        // Any tab other than 1 or 2 keeps this empty list, which shows the no-friend panel.
        List<netData.FriendData> friendList = new List<netData.FriendData>();
        if (currentTab == 1)
        {
            // Copied into a new list so the sort does not touch the manager's dictionary.
            friendList = new List<netData.FriendData>(GamePlayer.Instance.GetFriendManager().ServerFriendList.Values);
        }
        else if (currentTab == 2)
        {
            friendList = new List<netData.FriendData>(GamePlayer.Instance.GetFriendManager().ServerStrangerList.Values);
        }
        // Online players first. List.Sort is not stable, so order within the online and offline
        // groups is not kept.
        friendList.Sort(SortPlayer);

        // PLATFORM_TYPE.None marks server rows, as opposed to SDK platform rows.
        SetListData(friendList, PLATFORM_TYPE.None);

        Debuger.Log("GamePlayer.Instance.HaveFriend : " + GamePlayer.Instance.HaveFriend);
        spNotify.SetActive(GamePlayer.Instance.HaveFriend);
    }

    void SetPlayformUIData(PLATFORM_TYPE type)
    {
        // Unlike SetUIData, this sorts the friend manager's own list in place, because friendList
        // refers to the stored list.
        List<netData.FriendData> friendList = new List<netData.FriendData>();
        friendGrid.gameObject.SetActive(true);
        if (type == PLATFORM_TYPE.Facebook)
        {
            friendList = GamePlayer.Instance.GetFriendManager().m_FaceBookFriends;
        }
        else
        {
            friendList = GamePlayer.Instance.GetFriendManager().m_PlatformFriends;
        }
        friendList.Sort(SortPlayer);

        SetListData(friendList, type);
    }

    /// <summary>
    /// Comparison for List.Sort: -1 puts an online a before an offline b, 1 does the reverse, and 0
    /// treats two players with the same status as equal.
    /// </summary>
    private int SortPlayer(netData.FriendData a, netData.FriendData b)
    {
        if (a.isOnline == true && b.isOnline == false)
            return -1;
        else if (a.isOnline == false && b.isOnline == true)
            return 1;
        else
            return 0;
    }

    /// <summary>
    /// Reuses pooled rows before cloning new ones. With 5 pooled rows, a 3-item list fills and
    /// shows rows 0 to 2 and hides rows 3 and 4. A 7-item list reuses all 5 rows and clones 2 more.
    /// </summary>
    private void SetListData(List<netData.FriendData> dataList, PLATFORM_TYPE platType)
    {
        int friendCount = dataList.Count;
        for (int i = 0; i < friendCount; i++)
        {
            if (i < m_FriendList.Count)
            {
                m_FriendList[i].SetData(dataList[i], platType);
            }
            else
            {
                GameObject goClone = CloneTemplate(template);
                FriendObj friendTemp = new FriendObj(goClone, this);
                friendTemp.SetData(dataList[i], platType);
                m_FriendList.Add(friendTemp);
            }
            m_FriendList[i].Show();
        }
        for (int i = friendCount; i < m_FriendList.Count; i++) 
        {
            m_FriendList[i].Hide();
        }
        
        friendGrid.Reposition();

        // A non-empty list auto-selects the first row, so the detail panel always shows someone.
        // An empty list swaps in the no-friend panel and hides the highlight.
        if (friendCount != 0)
        {
            OnClickPlayer(m_FriendList[0]);

            noFriendObj.SetActive(false);
            friendInfoObj.SetActive(true);
            chooseBack.SetActive(true);
        }
        else
        {
            noFriendObj.SetActive(true);
            friendInfoObj.SetActive(false);
            chooseBack.SetActive(false);
        }
    }

    private void SetPlayerDetailData(netData.FriendData data)
    {
        // Kept so the platform add and fight buttons know which player they act on.
        m_DetailId = data.id;
        lblPlayerFightNum.text = data.fightValue.ToString();
        // Rank 0 means no ranking, so the rank icon is hidden. Any other value is turned into a
        // position icon.
        if (data.rank != 0)
        {
            int pos = data.rank;
            UIHelper.SetPosIcon(spRankGroup, pos);
            spRankGroup.gameObject.SetActive(true);
        }
        else
        {
            spRankGroup.gameObject.SetActive(false);
        }

        // Fills one slot per team member. The team can hold at most three members, since only
        // three slots exist. The frame color comes from the hero's base quality and its awoke
        // level.
        for (int i = 0; i < data.pveTeam.Count; i++)
        {
            heroFightValueList[i].gameObject.SetActive(true);
            HeroDesc heroDesc = DataManager.Instance.HeroDesContainer.GetData(data.pveTeam[i].tempID);
            int color = UIHelper.GetColorByAwoke(heroDesc.m_quality, data.pveTeam[i].awoke);
            heroRankList[i].gameObject.SetActive(true);
            heroRankList[i].spriteName = UIHelper.GetQualityIcon(color);
            UIHelper.SetHeroHeadSprite(heroIcoList[i], DataManager.Instance.HeroDesContainer.GetData(data.pveTeam[i].tempID).m_resCode);
            // The hero id is stored as the icon's name so OnClickHero can read it back later.
            heroIcoList[i].name = data.pveTeam[i].heroId.ToString();
            heroNameList[i].text = DataManager.Instance.HeroDesContainer.GetData(data.pveTeam[i].tempID).m_name;
            heroFightValueList[i].text = data.pveTeam[i].fightValue.ToString();
            heroIcoList[i].collider.enabled = true;
            heroArmy[i].gameObject.SetActive(true);
            heroArmy[i].spriteName = UIHelper.GetUIMiliIcon(DataManager.Instance.HeroDesContainer.GetData(data.pveTeam[i].tempID).m_armyType, ESide.SIDE_Self);
        }
        // Clears the remaining slots. A 1-hero team blanks slots 1 and 2 and turns off their
        // colliders so empty icons cannot be clicked.
        for (int i = data.pveTeam.Count; i < heroNameList.Count; i++)
        {
            heroNameList[i].text = string.Empty;
            heroRankList[i].gameObject.SetActive(false);
            heroIcoList[i].spriteName = string.Empty;
            heroFightValueList[i].gameObject.SetActive(false);
            heroIcoList[i].collider.enabled = false;
            heroArmy[i].gameObject.SetActive(false);

        }

        // The add button is shown only when the player is not already a server friend. The grid is
        // repositioned so the fight button closes the gap.
        m_BtnAddPlatformFriend.gameObject.SetActive(!GamePlayer.Instance.GetFriendManager().ServerFriendList.ContainsKey(data.id));
        m_PlatformGrid.Reposition();
    }

    /// <summary>
    /// Sends an add request for the player in the detail panel, wrapped in a one-element id list.
    /// </summary>
    private void OnClickAddPlatformFriend()
    {
        FriendManager m = GamePlayer.Instance.GetFriendManager();
        List<int> ids = new List<int>();
        ids.Add(m_DetailId);
        m.ReqAddFriends(ids);
    }

    private void OnClickFightPlatform()
    {
        NetLogicManager.Instance.GetNetLogic<FightNetLogic>().ReqFriendPk(m_DetailId);
    }

    /// <summary>
    /// Search-and-add popup. It keeps its own pool of SearchFriendInfo rows cloned from the info
    /// template.
    /// </summary>
    internal class AddFriendPanel
    {
        UIScrollView m_ScrollViewList;
        UIGrid m_GridInfoList;
        GameObject m_InfoTemp;
        List<SearchFriendInfo> m_InfoList;
        UIInput m_InputSearch;
        GameObject m_Obj;

        /// <summary>
        /// Time.time of the last request sent, used to space searches at least 5 seconds apart.
        /// </summary>
        float m_LastSearchTime = 0;

        GameObject m_LblTip;

        public AddFriendPanel(GameObject obj)
        {
            m_Obj = obj;

            m_ScrollViewList = UIHelper.GetChild<UIScrollView>(obj, "InfoList/Scroll View");
            m_GridInfoList = UIHelper.GetChild<UIGrid>(obj, "InfoList/Scroll View/Grid");
            m_InfoTemp = UIHelper.GetChild(obj, "InfoList/Scroll View/Grid/info");
            m_InfoList = new List<SearchFriendInfo>();
            m_InputSearch = UIHelper.GetChild<UIInput>(obj, "input");
            UIButton btnSearch = UIHelper.GetChild<UIButton>(obj, "btnSearch");
            EventDelegate.Add(btnSearch.onClick, OnSearchPlayerHandler);

            m_LblTip = UIHelper.GetChild(obj, "InfoList/Label");

            UIButton btnClose = UIHelper.GetChild<UIButton>(obj, "BtnClose");
            EventDelegate.Add(btnClose.onClick, Hide);
        }

        void OnSearchPlayerHandler()
        {
            // The tip label disappears as soon as a search is attempted, even when the search is
            // then rejected.
            m_LblTip.SetActive(false);
            if (string.IsNullOrEmpty(m_InputSearch.value))
            {
                GUIManager.Instance.ShowPopView("SearchEmptyName");
                return;
            }

            // 限制请求频率
            if (Time.time - m_LastSearchTime < 5.0f)
            {
                GUIManager.Instance.ShowPopView("RequestFrequent");
                return;
            }

            // Old rows are hidden before the request. SetSearchResult only shows as many rows as
            // it fills, so rows left over from a longer earlier result stay hidden.
            ClearInfoList();
            m_LastSearchTime = Time.time;
            GamePlayer.Instance.GetFriendManager().ReqSearchPlayerData(m_InputSearch.value);
        }

        /// <summary>
        /// Called from the view when Friends_SearchPlayerData returns a non-empty list.
        /// </summary>
        public void SetSearchResult(List<netData.FriendData> friendList)
        {
            if (friendList == null)
                return;

            // j counts the rows actually filled. It lags behind i whenever the player's own entry
            // is skipped, so no pooled row is left blank in the middle.
            int j = 0;
            for (int i = 0; i < friendList.Count; ++i)
            {
                // 剔除自己
                if (friendList[i].id == GamePlayer.Instance.Cid)
                {
                    continue;
                }
                if (j >= m_InfoList.Count)
                {
                    GameObject objInfo = UIHelper.CloneTemplate(m_InfoTemp);
                    SearchFriendInfo info = new SearchFriendInfo(objInfo);
                    m_InfoList.Add(info);
                }
                m_InfoList[j].SetData(friendList[i]);
                m_InfoList[j].Show();
                ++j;
            }
            m_GridInfoList.Reposition();
        }

        void ClearInfoList()
        {
            for (int i = 0; i < m_InfoList.Count; ++i)
            {
                m_InfoList[i].Hide();
            }
        }

        public void Show()
        {
            // The scroll is reset to the top on every open, and the tip label is shown again until
            // a search is made.
            m_ScrollViewList.SetDragAmount(0, 0, false);
            m_Obj.SetActive(true);
            m_LblTip.SetActive(true);
        }

        public void Hide()
        {
            // Closing clears the query and results, so the next open starts empty.
            m_InputSearch.value = string.Empty;
            ClearInfoList();
            m_Obj.SetActive(false);
        }

        public bool IsEnabled()
        {
            // activeInHierarchy is false while the parent view is inactive, so OnEscape treats the
            // panel as closed then.
            return m_Obj.activeInHierarchy;
        }
    }

    /// <summary>
    /// One row of search results, with its own add button bound to the id it last displayed.
    /// </summary>
    internal class SearchFriendInfo
    {
        UISprite m_SpriteIcon;
        UILabel m_LabName;
        UILabel m_LabFightValue;
        UISprite m_SpriteVip;

        GameObject m_Obj;

        /// <summary>
        /// Stays 0 until SetData runs. The add handler treats 0 as no result.
        /// </summary>
        int m_Id = 0;

        UIButton m_BtnAdd;

        public SearchFriendInfo(GameObject obj)
        {
            m_Obj = obj;

            m_SpriteIcon = UIHelper.GetChild<UISprite>(obj, "headIco");
            m_LabName = UIHelper.GetChild<UILabel>(obj, "lblName");
            m_LabFightValue = UIHelper.GetChild<UILabel>(obj, "lblFightNum");
            m_SpriteVip = UIHelper.GetChild<UISprite>(obj, "SpriteVip");
            m_BtnAdd = UIHelper.GetChild<UIButton>(obj, "btnAdd");
            EventDelegate.Add(m_BtnAdd.onClick, OnAddFriendHandler);
        }

        public void SetData(netData.FriendData friendData)
        {
            m_Id = friendData.id;
            // The head sprite is looked up from the player's playerId, not from the friend id.
            string head = DataManager.Instance.PlayerDescContainer.GetMiniHead(friendData.playerId);
            UIHelper.SetPlayerHeadSprite(m_SpriteIcon, head);
            m_LabName.text = friendData.name;
            m_LabFightValue.text = friendData.fightValue.ToString();
            m_SpriteVip.spriteName = "V" + friendData.vip;

            // An existing friend gets an all-black add button in every state, and a non-friend
            // gets a white one. disabledColor is black in both cases.
            if (GamePlayer.Instance.GetFriendManager().ServerFriendList.ContainsKey(m_Id))
            {
                m_BtnAdd.GetComponent<UISprite>().color = Color.black;
                m_BtnAdd.defaultColor = Color.black;
                m_BtnAdd.hover = Color.black;
                m_BtnAdd.pressed = Color.black;
                m_BtnAdd.disabledColor = Color.black;
            }
            else
            {
                m_BtnAdd.GetComponent<UISprite>().color = Color.white;
                m_BtnAdd.defaultColor = Color.white;
                m_BtnAdd.hover = Color.white;
                m_BtnAdd.pressed = Color.white;
                m_BtnAdd.disabledColor = Color.black;
            }
        }

        void OnAddFriendHandler()
        {
            // Checks run in order (no id, already a friend, 50-friend cap), and each one shows its
            // popup and stops before any request is sent.
            if (m_Id == 0)
            {
                GUIManager.Instance.ShowPopView("SearchPlayerFailed");
                return;
            }

            if (GamePlayer.Instance.GetFriendManager().ServerFriendList.ContainsKey(m_Id))
            {
                GUIManager.Instance.ShowPopView("AlreadyFriend");
                return;
            }

            if (GamePlayer.Instance.GetFriendManager().ServerFriendList.Count >= 50)
            {
                GUIManager.Instance.ShowPopView("FriendNumLimit");
                return;
            }

            FriendManager m = GamePlayer.Instance.GetFriendManager();
            List<int> ids = new List<int>();
            ids.Add(m_Id);
            m.ReqAddFriends(ids);
        }

        public void Show()
        {
            m_Obj.SetActive(true);
        }

        public void Hide()
        {
            m_Obj.SetActive(false);
        }
    }
}
