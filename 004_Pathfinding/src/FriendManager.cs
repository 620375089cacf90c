/*
 * Caches the player's social data on the client: friend and request lists keyed by player id, the
 * currently viewed player's details and hero roster, platform friend lists and a Kakao invite
 * list. Req methods only send requests through NetLogicManager. The matching Set and On methods
 * receive the responses, update the caches and raise LogicEventDispatcher events. SetPlayerData
 * sets detailFriendInfo, and the hero roster, accept, refuse and delete calls all act on that
 * player's id, so a detail response must arrive before them.
 */
using UnityEngine;
using System.Collections.Generic;
using netData;
using System;

public class FriendManager {


    /// <summary>
    /// Accepted friends by id; IsFriend consults only this dictionary.
    /// </summary>
    public Dictionary<int, FriendData> ServerFriendList = new Dictionary<int, FriendData>();
    /// <summary>
    /// Players who sent requests; SetPlayerData also files any viewed non-friend here.
    /// </summary>
    public Dictionary<int, FriendData> ServerStrangerList = new Dictionary<int, FriendData>();
    public FriendDataUp friendDataUp;
    /// <summary> 详细信息/// </summary>
    public FriendData detailFriendInfo;

    public Dictionary<int, HerosData> PlayersHerosList = new Dictionary<int, HerosData>();
    
    /// <summary>
    /// Id given to GetPlayerHeroList and forwarded unchanged with every HeroInfo_Req event.
    /// </summary>
    private long clickHeroID;
    /// <summary> 详细信息的间隔时间 /// </summary>
    public float intervalTime = 15f;
    /// <summary> 详细信息的CD，避免多次请求/// </summary>
    public Dictionary<int, float> m_DetailInfoCd = new Dictionary<int, float>();
    /// <summary> 详细信息里英雄列表的CD，避免多次请求/// </summary>
    public Dictionary<int, float> m_HerosDetailCd = new Dictionary<int, float>();

    public List<FriendData> m_FaceBookFriends;// facebook friend list

    public List<FriendData> m_PlatformFriends;

    /// <summary> 同样平台列表 用来判断是否需要邀请</summary>

    public KakaoFriendsData m_KakaoData;

    //kakao list from server 
    /// <summary>
    /// 是否比较过可邀请好友
    /// </summary>
    public bool IsCompareKakao = false;

    /// <summary>
    /// 可邀请列表
    /// </summary>
    List<KakaoFriendInfo> m_KakaoFriendList = new List<KakaoFriendInfo>();

    /// <summary>
    /// Marks each incoming entry whose UUid appears in the server's invited list m_KakaoData.flist,
    /// then appends it. Entries are never removed here, so repeated calls grow the list. If
    /// SetKakaoList has not run yet, nothing is marked as invited.
    /// </summary>
    public void AddKakaoList(List<KakaoFriendInfo> addList) {
        // 更新是否邀请过
        if (m_KakaoData != null) {
            for (int i = 0; i < addList.Count; i++) {
                for (int j = 0; j < m_KakaoData.flist.Count; j++) {
                    if (addList[i].UUid == m_KakaoData.flist[j]) {
                        addList[i].IsInvited = true;
                    }
                }
            }
        }

        m_KakaoFriendList.AddRange(addList);

        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.KakaoSdkFriendList);
        Debuger.Log("AddKakaoList ==> current Count : " + m_KakaoFriendList.Count);
    }

    public List<KakaoFriendInfo> KakaoFriendList {
        get {
            return m_KakaoFriendList;
        }
        set {
            m_KakaoFriendList = value;
        }
    }


    /// <summary>
    /// 请求可发送好友列表
    /// </summary>
    public void RequestServerKakaoList() {
        NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqGetKakaoFriend();
    }

    /// <summary>
    /// 设置Kakao本地数据
    /// </summary>
    /// <param name="data"></param>
    public void SetKakaoList(KakaoFriendsData data) {
        m_KakaoData = data;
    }


    /// <summary>
    /// 发送邀请
    /// </summary>
    /// <param name="uuid"></param>
    public void RequestSendInviteToKakao(string uuid) {
        NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqFinishInviteKakao(uuid);
    }

    /// <summary>
    /// 清理缓存,请求好友列表
    /// </summary>
    public void ReqFriendsListFromServer() {
        // Everything cached is cleared before the request because SetServerFriendsList only adds
        // or overwrites entries and never removes stale ones.
        ServerFriendList.Clear();
        ServerStrangerList.Clear();
        PlayersHerosList.Clear();

        m_DetailInfoCd.Clear();
        m_HerosDetailCd.Clear();
        detailFriendInfo = null;

        clickHeroID = 0;

        NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().ReqFriendsData();
    }
    /// <summary>
    /// 存储好友列表
    /// </summary>
    /// <param name="friendsList"></param>
    public void SetServerFriendsList(FriendsData friendsList) {
        List<FriendData> list1 = friendsList.friendList;
        List<FriendData> list2 = friendsList.requestList;

        // Indexer assignment means a repeated id keeps the last entry instead of throwing.
        for (int i = 0; i < list1.Count; i++) {
            ServerFriendList[list1[i].id] = list1[i];
        }

        for (int i = 0; i < list2.Count; i++) {
            ServerStrangerList[list2[i].id] = list2[i];
        }

        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Friend_DataUpdate);
    }

    public void SetFaceBookFriends(List<FriendData> list) {
        m_FaceBookFriends = list;
        // FriendView is refreshed only when it is open on tab index 3; otherwise the list is just
        // stored for later reads.
        if (GUIManager.Instance.IsViewEnabled<FriendView>() && FriendView.currentTab == 3) {
            LogicEventDispatcher.Instance.SendLogicEventForce<FriendView>(LogicEventType.Friends_Platform, PLATFORM_TYPE.Facebook);
        }
    }

    public void SetPlatformFriends(List<FriendData> list, PLATFORM_TYPE platform) {
        m_PlatformFriends = list;
        if (GUIManager.Instance.IsViewEnabled<FriendView>() && FriendView.currentTab == 3) {
            LogicEventDispatcher.Instance.SendLogicEventForce<FriendView>(LogicEventType.Friends_Platform, platform);
        }
    }

    /// <summary>
    /// 请求详细信息
    /// </summary>
    /// <param name="cid"></param>
    public void ReqFriendDetailInfo(int cid) {
        NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqCommonInt("friendInfo", cid);
    }

    public void SetPlayerData(FriendData data) {
        detailFriendInfo = data;

        // A viewed player who is not a friend lands in the stranger list, so that list can hold
        // more than pending requests.
        if (ServerFriendList.ContainsKey(data.id)) {
            ServerFriendList[data.id] = data;
        } else {
            ServerStrangerList[data.id] = data;
        }


        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Friends_FriendDetailInfo);

        // Records when the last detail response for this id arrived.
        m_DetailInfoCd[data.id] = Time.realtimeSinceStartup;
    }

    public void GetPlayerHeroList(long cid) {
        clickHeroID = cid;

        float timeCd = 0;
        // A missing entry leaves timeCd at 0. With intervalTime 15, a roster cached at 100 s and a
        // call at 110 s gives 10 < 15, so the cached HerosData is reused; a call at 116 s sends a
        // new request.
        m_HerosDetailCd.TryGetValue(detailFriendInfo.id, out timeCd);
        if (Time.realtimeSinceStartup - timeCd >= intervalTime) {
            NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqCommonInt("playerHerosInfo", detailFriendInfo.id);
        } else {
            // Builds Hero objects from the cached roster and raises the same event as
            // SetPlayerHerosList, so both paths deliver identical input.
            HerosData data1 = PlayersHerosList[detailFriendInfo.id];
            List<Hero> heroList = new List<Hero>();
            for (int i = 0; i < data1.updateList.Count; i++) {
                Hero tempHero = new Hero(data1.updateList[i], true);
                heroList.Add(tempHero);
            }
            HeroInfo.m_bInit = true;
            LogicEventDispatcher.Instance.SendLogicEventForce<HeroInfo>(LogicEventType.HeroInfo_Req, true, false, heroList, clickHeroID);
        }
    }

    public void SetPlayerHerosList(HerosData data) {
        // The reply is stored under detailFriendInfo.id, not an id taken from the data, so the
        // viewed player must not change between GetPlayerHeroList and this reply.
        m_HerosDetailCd[detailFriendInfo.id] = Time.realtimeSinceStartup;
        PlayersHerosList[detailFriendInfo.id] = data;

        //拿出所有英雄请求英雄阵容数据
        FriendData dataOfFriend = null;
        if (ServerFriendList.ContainsKey(detailFriendInfo.id)) {
            dataOfFriend = ServerFriendList[detailFriendInfo.id];
        } else if (ServerStrangerList.ContainsKey(detailFriendInfo.id)) {
            dataOfFriend = ServerStrangerList[detailFriendInfo.id];
        }
        if (dataOfFriend != null) {
            // Replaces the cached player's pveTeam with every hero in the roster, copying only
            // fight value, id, star and tempID.
            dataOfFriend.pveTeam.Clear();
            for (int i = 0; i < data.updateList.Count; i++) {
                FriendData.TeamHeroData temp = new FriendData.TeamHeroData();
                temp.fightValue = data.updateList[i].fightValue;
                temp.heroId = data.updateList[i].id;
                temp.star = data.updateList[i].star;
                temp.tempID = data.updateList[i].tempID;
                dataOfFriend.pveTeam.Add(temp);
            }
        }

        //拿出所有英雄请求英雄阵容数据
        List<Hero> heroList = new List<Hero>();
        for (int i = 0; i < data.updateList.Count; i++) {
            Hero tempHero = new Hero(data.updateList[i], true);
            heroList.Add(tempHero);
        }
        HeroInfo.m_bInit = true;
        LogicEventDispatcher.Instance.SendLogicEventForce<HeroInfo>(LogicEventType.HeroInfo_Req, true, false, heroList, clickHeroID);
    }

    /// <summary>
    /// 请求搜索玩家
    /// </summary>
    /// <param name="name"></param>
    public void ReqSearchPlayerData(string name) {
        NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().ReqSearchPlayerByName(name);
    }

    public void OnSearchPlayer(FriendsData friendsData) {
        // A null response raises no event; only friendList is forwarded.
        if (friendsData != null) {
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Friends_SearchPlayerData, friendsData.friendList);
        }
    }

    /// <summary>
    /// 请求推荐好友
    /// </summary>
    public void ReqRecommendFriends() {
        NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().ReqRecommendFriends();
    }

    /// <summary>
    /// 同意交友
    /// </summary>
    public void AcceptStranger() {
        // Without a viewed player there is no id to send, so the request is skipped.
        if (detailFriendInfo == null) {
            return;
        }
        NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqCommonInt("agreeRequest", detailFriendInfo.id);
    }

    /// <summary>
    /// 拒绝交友
    /// </summary>
    public void RefuseStranger() {
        if (detailFriendInfo == null) {
            return;
        }
        NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqCommonInt("refuseRequest", detailFriendInfo.id);
    }

    /// <summary>
    /// 删除好友
    /// </summary>
    /// <param name="args"></param>
    public void DeleteFriend(params object[] args) {
        if (detailFriendInfo == null) {
            return;
        }
        NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqCommonInt("deleteFriend", detailFriendInfo.id);
    }

    /// <summary>
    /// Applies an incremental update in which each part is optional. A new request goes to the
    /// stranger list and sets HaveFriend. A new friend goes to the friend list and refreshes its
    /// detail timestamp only if one already exists. Nonzero delete ids remove entries, with 0
    /// meaning nothing to delete. FriendReply is raised once at the end regardless.
    /// </summary>
    public void SetFriendReply(FriendDataUp data) {
        friendDataUp = data;
        //处理数据
        if (data.addRequestData != null) {
            ServerStrangerList[data.addRequestData.id] = data.addRequestData;
            GamePlayer.Instance.HaveFriend = true;
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Friends_NewPerson);
        }
        if (data.addData != null) {
            ServerFriendList[data.addData.id] = data.addData;
            if (m_DetailInfoCd.ContainsKey(data.addData.id)) {
                m_DetailInfoCd[data.addData.id] = Time.realtimeSinceStartup;
            }
        }
        if (data.delRequestId != 0) {
            ServerStrangerList.Remove(data.delRequestId);
        }
        if (data.delFriendId != 0) {
            ServerFriendList.Remove(data.delFriendId);
        }

        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.FriendReply);
    }

    public void ReqAddFriends(List<int> requestList) {
        // An empty list sends nothing.
        if (requestList.Count == 0) {
            return;
        }
        NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().ReqAddFriends(requestList);
    }

    /// <summary>
    /// Forwarded through an event without being cached.
    /// </summary>
    public void SetRecommendFriends(FriendsData data) {
        List<FriendData> recommendList = data.friendList;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.RecommendFriends, recommendList);
    }




    public bool IsFriend(int cid) {
        return ServerFriendList.ContainsKey(cid);
    }

    /// <summary>
    /// Only relays the head texture with its id through an event; nothing is stored.
    /// </summary>
    public void SetFacebookFriendHead(string id, Texture2D tex) {
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.SDK_RefreshFacebookFriendImg, id, tex);
    }

    public void SetPlatformFriendHead(string id, Texture2D tex){
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.SDK_RefreshPlatformFriendImg, id, tex);
    }
}
