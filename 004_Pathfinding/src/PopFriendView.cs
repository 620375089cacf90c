/*
 * Shows a popup that lists friends who can be invited and a world-chat invite button with a
 * cooldown label. OnShow subscribes to three logic events and asks the server for the friend list.
 * The Friend_DataUpdate reply rebuilds the rows through RefreshFriendList. That method takes its
 * data from SortFriendByFightValue, which puts online friends first and higher fight value first,
 * then filters by level group and by the team list chosen by m_Type. Each row is a PopFriendObj
 * kept in dataDic under its GameObject. Clicking an online friend raises Common_ClickFriend, which
 * this view handles by hiding itself.
 */
using UnityEngine;
using System.Collections.Generic;
using netData;

public class PopFriendView : IView {
    private UIGrid friendGrid;
    private GameObject friendTemplate;

    private UILabel lblWorldCD;
    private UIButton btnWorld;

    private UILabel m_LblTip;
    private UIRichGrid m_Grid;
    private FB_TYPE m_Type;

    /// <summary>
    /// Filled only with rows that RefreshFriendList clones from the template. Rows are hidden but
    /// never removed, so entries last across refreshes and every child of friendGrid is looked up
    /// here by index.
    /// </summary>
    private Dictionary<GameObject, PopFriendObj> dataDic = new Dictionary<GameObject, PopFriendObj>();
    public PopFriendView() {
    }

    protected override void Init() {
        base.Init();
        m_IsStack = false;
        this.m_Layer = UILayer.Layer1;

        friendGrid = this.GetChild<UIGrid>("FriendObj/UIPanel/UIGrid");
        friendTemplate = this.GetChild("FriendObj/friendTemplate");

        EventDelegate.Add( this.GetChild<UIButton>("btnClose").onClick, OnClickBtn);

        lblWorldCD = this.GetChild<UILabel>("Grid/lblCD");
        btnWorld = this.GetChild<UIButton>("Grid/btnWorldChat");
        EventDelegate.Add(btnWorld.onClick,OnClickBtn);
        m_Grid = this.GetChild<UIRichGrid>("Grid");
        m_LblTip = this.GetChild<UILabel>("Grid/lblTip");
    }

    protected override void OnShow() {
        AddLogicEventListener(LogicEventType.Friend_DataUpdate);
        AddLogicEventListener(LogicEventType.FB_WorldInvitedCD);
        AddLogicEventListener(LogicEventType.Common_ClickFriend);

        // The reply arrives later as Friend_DataUpdate, and only then are the rows built.
        GamePlayer.Instance.GetFriendManager().ReqFriendsListFromServer();

        // The tip is shown only for level groups above 2 and names the group one below. For
        // example, rank 4 reads the group info for 3.
        int rank = GamePlayer.Instance.GetLevelGroup();
        if(rank > 2){
            m_LblTip.gameObject.SetActive(true);
            m_LblTip.text = UIHelper.GetReplaceText("PopFriendTip", DataManager.Instance.RankingListDescContainer.GetGroupInfo(rank-1).m_groupName);
        }else{
            m_LblTip.gameObject.SetActive(false);
        }

        // Relays out the grid after the tip's visibility has changed.
        m_Grid.Reposition();
    }

    protected override void OnHide() {
        RemoveLogicEventListener(LogicEventType.Friend_DataUpdate);
        RemoveLogicEventListener(LogicEventType.FB_WorldInvitedCD);
        RemoveLogicEventListener(LogicEventType.Common_ClickFriend);
    }

    public override EscapeState OnEscape() {
        Hide();
        return EscapeState.Hide;
    }

    public override void OnReceiveLogicEvent( EventPackage package ) {
        if (package.EventType == LogicEventType.Friend_DataUpdate) {
            RefreshFriendList();
            WorldHelpCDCheck();
        } else if(package.EventType == LogicEventType.Common_ClickFriend) {
            GUIManager.Instance.HideView<PopFriendView>();
        } else if(package.EventType == LogicEventType.FB_WorldInvitedCD) {
            WorldHelpCDCheck();
        } else if(package.EventType == LogicEventType.FubenInviteFriend) {
            // m_Type is assigned only here. SortFriendByFightValue reads it to choose which team
            // list to exclude.
            m_Type = (FB_TYPE)(int)package.EventObject[0];
        }
    }

    private void OnClickBtn() {
        if (UIButton.current.name == "btnClose") {
            Hide();
        }
        // This check runs even when the close check above has matched.
        if (UIButton.current.name == "btnWorldChat") {
            // During a fight the click does nothing and the view stays open.
            if (GamePlayer.Instance.GetFuBenManager().CheckIsInFight()) {
                return;
            }

            FB_TYPE type = GamePlayer.Instance.GetFuBenManager().FbType;

            // The request uses FuBenManager's current FbType, not m_Type.
            NetLogicManager.Instance.GetNetLogic<FightNetLogic>().ReqFBTeamInChat((int)type);
            WorldHelpCDCheck();
            Hide();

            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "FubenDongZhuoInviteFriend");
        }
    }

    private void RefreshFriendList() {
        // Counts every child, including rows hidden by earlier refreshes.
        int oldCount = friendGrid.transform.childCount;
        List<netData.FriendData> _friendList = SortFriendByFightValue();
        int count = _friendList.Count;
        bool online = false;
        GameObject first = null;
        for (int i = 0; i < count; i++) {
            // Reuses the existing row at index i. The dataDic lookup needs that child to have been
            // created by the branch below.
            if (i < oldCount) {
                GameObject oldTransform = friendGrid.transform.GetChild(i).gameObject;
                PopFriendObj oldData = dataDic[oldTransform];
                oldData.RefreshData(_friendList[i]);
                if(i == 0){
                    first = oldTransform;
                }
            } else {
                // AddChild appends the clone as the last child, so its index matches i on later
                // refreshes.
                GameObject newObj = NGUITools.AddChild(friendGrid.gameObject, friendTemplate);
                PopFriendObj newData = new PopFriendObj(newObj, _friendList[i]);
                dataDic.Add(newObj, newData);
                if(i == 0){
                    first = newObj;
                }
            }
            // online becomes true as soon as any listed friend is online.
            if (_friendList[i].isOnline) {
                online = _friendList[i].isOnline;
            }
        }
        // Surplus rows are hidden rather than destroyed. RefreshData reactivates a row when it is
        // reused.
        for (int i = count; i < oldCount; i++) {
            friendGrid.transform.GetChild(i).gameObject.SetActive(false);
        }
        friendGrid.Reposition();
        // Scrolls the list back to its start.
        friendGrid.transform.parent.GetComponent<UIScrollView>().SetDragAmount(0f,0f,false);
        // The guide event points at the world button when no friend is listed or none is online.
        // Otherwise it points at the top row.
        if(count == 0 || !online){
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "FubenDongZhuoOpenFriend",btnWorld.gameObject);
        }else{
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "FubenDongZhuoOpenFriend",first);
        }
    }
    /// <summary>
    /// Builds the list by appending each server friend and swapping it forward past every entry it
    /// outranks. Online beats offline, and with equal online state the higher fightValue wins. For
    /// example, online 100 followed by online 300 becomes [300, 100].
    /// </summary>
    private List<netData.FriendData> SortFriendByFightValue() {
        List<netData.FriendData> list = new List<netData.FriendData>();
        List<netData.FriendData> _serlist = new List<netData.FriendData>(GamePlayer.Instance.GetFriendManager().ServerFriendList.Values);
        netData.FriendData _temp = null;
        FuBenManager _fubenMgr = GamePlayer.Instance.GetFuBenManager();

        for (int i = 0; i < _serlist.Count; i++) {
            list.Add(_serlist[i]);
            for (int j = 0; j < i; j++) {
                if (_serlist[i].isOnline && !list[j].isOnline) {
                    _temp = list[j];
                    list[j] = list[i];
                    list[i] = _temp;
                    continue;
                }
                if (_serlist[i].isOnline==list[j].isOnline && _serlist[i].fightValue > list[j].fightValue) {
                    _temp = list[j];
                    list[j] = list[i];
                    list[i] = _temp;
                    continue;
                }
            }
        }

        // Drops friends whose rank is more than one below the player's level group. With _limit 4,
        // rank 2 gives -2 and is removed, while rank 3 gives -1 and is kept.
        int _limit = GamePlayer.Instance.GetLevelGroup();
        for(int i=list.Count-1;i>=0;i--){
            if(list[i].rank - _limit < -1){
                list.RemoveAt(i);
            }
        }

        //移除已参与的东卓好友
        List<FubenTeamChar> _assemblyList = null;
        if(m_Type == FB_TYPE.FBDongZhou){
            _assemblyList = _fubenMgr.dongZhuoTeam;
        }else if(m_Type == FB_TYPE.FBSheZhan){
            _assemblyList = _fubenMgr.qunSheTeam;
        }

        // Walking backwards keeps the remaining indices valid after RemoveAt. A friend is removed
        // when its id matches any team member's cid.
        for (int i = list.Count-1; i >=0; i--) {
            for(int j=0;j<_assemblyList.Count;j++){
                if(_assemblyList[j].cid == list[i].id){
                    list.RemoveAt(i);
                    break;
                }
            }
        }

        return list;
    }

    private void WorldHelpCDCheck() {
        // Any nonzero cooldown shows the value through the "CDTime" text. It also disables the
        // button and turns off its collider so it cannot be clicked.
        if (GamePlayer.Instance.GetFuBenManager().worldHelpCD != 0) {
            lblWorldCD.gameObject.SetActive(true);
            lblWorldCD.text = UIHelper.GetReplaceText("CDTime", GamePlayer.Instance.GetFuBenManager().worldHelpCD.ToString());
            btnWorld.SetState(UIButtonColor.State.Disabled, true);
            btnWorld.gameObject.collider.enabled = false;
            
        } else {
            lblWorldCD.gameObject.SetActive(false);
            btnWorld.SetState(UIButtonColor.State.Normal, true);
            btnWorld.gameObject.collider.enabled = true;
        }
        // The label's visibility changed, so the grid is laid out again.
        m_Grid.Reposition();
    }
    /// <summary>
    /// Wraps one friend row. It binds the row's child widgets once in the constructor, and
    /// RefreshData swaps the friend data the row shows.
    /// </summary>
    internal class PopFriendObj {
        GameObject _cacheObj;
        netData.FriendData _cacheData;

        UISprite iconHead;
        UILabel lblName;
        UILabel lblFightValue;
        UISprite iconVip;

        public PopFriendObj(GameObject go,netData.FriendData friendData) {
            _cacheObj = go;
            _cacheData = friendData;
            iconHead = UIHelper.GetChild<UISprite>(_cacheObj, "headIco");
            lblName = UIHelper.GetChild<UILabel>(_cacheObj, "lblName");
            lblFightValue = UIHelper.GetChild<UILabel>(_cacheObj, "lblFightNum");
            iconVip = UIHelper.GetChild<UISprite>(_cacheObj, "vipIco");
            RefreshData(_cacheData);

            UIEventListener.Get(_cacheObj).onClick = OnClickFriend;
        }
        /// <summary>
        /// Null data hides the row. Otherwise it shows the name, a "V"-prefixed vip sprite, the
        /// fight value and a head looked up by playerId, tinting the head black when the friend is
        /// offline.
        /// </summary>
        public void RefreshData(netData.FriendData friendData) {
            _cacheData = friendData;
            if (_cacheData==null) {
                _cacheObj.SetActive(false);
                return;
            }
            _cacheObj.SetActive(true);
            lblName.text = friendData.name;
            iconVip.spriteName = string.Format("V{0}",friendData.vip);
            lblFightValue.text = friendData.fightValue.ToString();
            UIHelper.SetPlayerHeadSprite(iconHead, DataManager.Instance.PlayerDescContainer.GetData(friendData.playerId).m_miniHead);
            if (friendData.isOnline) {
                iconHead.color = Color.white;
            } else {
                iconHead.color = Color.black;
            }
        }

        /// <summary>
        /// An offline friend only opens the "TargetNotOnlineNow" popup. An online friend raises
        /// Common_ClickFriend with its id, which makes the owning view hide, and then a guide
        /// event.
        /// </summary>
        void OnClickFriend(GameObject go) {
            if (!_cacheData.isOnline) {
                GUIManager.Instance.ShowPopView("TargetNotOnlineNow");
                return;
            }

            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Common_ClickFriend, _cacheData.id);
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "FubenDongZhuoInviteFriend");
        }
    }
}
