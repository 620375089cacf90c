/*
 * Shows up to six recommended players and lets the user add them all at once. Six rows are cloned
 * from the template in Init and reused each time. OnShow requests the list, and the
 * RecommendFriends event fills rows in order and hides the rest.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class RecommendFriendView : IView
{
    GameObject template;
    UIGrid playerGrid;
    UIButton btnClose;
    UIButton btnAddAll;
    List<RecommendPlayer> playerList = new List<RecommendPlayer>();

    protected override void Init()
    {
        base.Init();
        m_IsStack = false;
        m_Layer = UILayer.Layer1;
        btnClose = GetChild<UIButton>("btnClose");
        EventDelegate.Add(btnClose.onClick, OnClickBtnClose);
        btnAddAll = GetChild<UIButton>("btnAddAll");
        EventDelegate.Add(btnAddAll.onClick, OnClickAddAll);
        playerGrid = GetChild<UIGrid>("showPanel/Grid");
        template = GetChild("template");
        // The row count is fixed at six, so entries past the sixth in a reply are not shown.
        for (int i = 0; i < 6; i++)
        {
            GameObject go = NGUITools.AddChild(playerGrid.gameObject, template);
            playerList.Add(new RecommendPlayer(go));
        }

        //更新数据！
        AddLogicEventListener(LogicEventType.RecommendFriends);
    }

    protected override void OnShow()
    {
        base.OnShow();
        //请求数据！
        GamePlayer.Instance.GetFriendManager().ReqRecommendFriends();
    }

    protected override void OnHide()
    {
        base.OnHide();
        // Hiding this panel also hides FriendView.
        GUIManager.Instance.HideView<FriendView>();
    }

    #region Event
    public override void OnReceiveLogicEvent(EventPackage package)
    {
        base.OnReceiveLogicEvent(package);
        if (package.EventType == LogicEventType.RecommendFriends)
        {
            // Expects a List of FriendData as the first event object.
            List<netData.FriendData> datalist = package.EventObject[0] as List<netData.FriendData>;
            RefreshAllPlayers(datalist);
        }
    }
    #endregion

    #region ButtonEvent
    private void OnClickBtnClose()
    {
        Hide();
    }

    /// <summary>
    /// 一键添加所有，如果有cid不为0的，则请求添加好友
    /// </summary>
    private void OnClickAddAll()
    {
        // The guide event is sent before collecting ids, even when no row qualifies and an empty
        // list is sent.
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "AddRecommendFriends");
        List<int> cidlist = new List<int>();
        for (int i = 0; i < playerList.Count; i++)
        {
            // A cid of 0 marks a row that has never been filled. A hidden row keeps its last cid,
            // so it is skipped here as well.
            if (playerList[i].cid == 0 || !playerList[i].m_CacheObj.activeSelf)
            {
                continue;
            }
            else
            {
                cidlist.Add(playerList[i].cid);
            }
        }
        // All collected ids go in one request, and then the panel closes.
        GamePlayer.Instance.GetFriendManager().ReqAddFriends(cidlist);
        Hide();
    }
    #endregion

    private void RefreshAllPlayers(List<netData.FriendData> list)
    {
        // Rows past the reply's length are hidden. For example, 4 players fill rows 0–3 and hide
        // rows 4 and 5.
        for (int i = 0; i < playerList.Count; i++)
        {
            if (i < list.Count)
            {
                playerList[i].RefreshData(list[i]);
            }
            else
            {
                playerList[i].SetDisplay(false);
            }
        }
        playerGrid.Reposition();
    }

    /// <summary>
    /// One row: keeps the player's cid for adding or viewing, and shows head, VIP, name and fight
    /// value.
    /// </summary>
    internal class RecommendPlayer
    {
        public int cid = 0;
        private UISprite m_SpVip;
        private UISprite m_SpHead;
        private UILabel m_LblName;
        private UILabel m_LblFightNum;
        public GameObject m_CacheObj;

        public RecommendPlayer(GameObject go)
        {
            m_CacheObj = go;
            m_SpHead = UIHelper.GetChild<UISprite>(m_CacheObj, "headIco");
            m_SpVip = UIHelper.GetChild<UISprite>(m_CacheObj, "vipIco");
            m_LblName = UIHelper.GetChild<UILabel>(m_CacheObj, "lblName");
            m_LblFightNum = UIHelper.GetChild<UILabel>(m_CacheObj, "fightValue/lblFightNum");

            UIEventListener.Get(m_CacheObj).onClick = OnLookPlayerInfo;
        }

        /// <summary>
        /// 刷新数据并显示
        /// </summary>
        public void RefreshData(netData.FriendData dataObj)
        {
            cid = dataObj.id;
            // The head sprite is looked up in the local player table by playerId, not by cid.
            UIHelper.SetPlayerHeadSprite(m_SpHead, DataManager.Instance.PlayerDescContainer.GetData(dataObj.playerId).m_miniHead);
            m_LblName.text = dataObj.name;
            m_LblFightNum.text = dataObj.fightValue.ToString();
            m_SpVip.spriteName = string.Format("V{0}",dataObj.vip);
            SetDisplay(true);
        }

        private void OnLookPlayerInfo(GameObject go)
        {
            // Clicking a row requests character info for that row's current cid.
            NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().SendReqCharInfo(cid);
        }

        public void SetDisplay(bool isShow)
        {
            m_CacheObj.SetActive(isShow);
        }
    }
}
