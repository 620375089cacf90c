/*
 * Runs a Kakao invite screen: a recycled, scrolling list of invitable friends and a list of invite
 * reward tiers. On show it takes the friend manager's cached friend list and asks the SDK for a
 * first page if that list is empty. It then lays out up to m_MaxShowCount pooled rows and
 * refreshes reward progress. As rows scroll, UIWrapContent calls RefreshRank, which requests the
 * next page when the loaded data is close to running out. The SDK callback hands each page to the
 * friend manager, and the KakaoSdkFriendList event handler widens the scroll range. An
 * invite-success event bumps the counters, recolours the reward progress and marks the matching
 * row as invited.
 */
using System.Collections.Generic;
using UnityEngine;

public class KakaoObj : IGroup
{
    UIScrollView m_FriendSV;
    UIWrapContent m_FriendGrid;
    GameObject m_FriendTemplate;
    UIScrollView m_PrizeSV;
    UIGrid m_PrizeGrid;
    GameObject m_PrizeTemplate;
    List<KakaoPrize> m_KakaoPrizeList;

    /// <summary>
    /// Maps each row GameObject to its KakaoFriend wrapper; RefreshRank only fills rows registered
    /// here.
    /// </summary>
    Dictionary<GameObject, KakaoFriend> m_ObjDic = new Dictionary<GameObject, KakaoFriend>();

    /// <summary>
    /// Number of pooled row objects; rows are reused while scrolling rather than created per
    /// friend.
    /// </summary>
    int m_MaxShowCount = 6;
    int m_RequestCount = 10;
    /// <summary>
    /// Auto-request fires once fewer than this many loaded entries lie beyond the row being drawn.
    /// </summary>
    int m_AutoRequestLeft = 5;
    /// <summary>
    /// Keeps a second page request from starting while one is outstanding.
    /// </summary>
    bool m_Requesting = false;
    /// <summary>
    /// Once set by an empty page it is never cleared, so auto-requests stop for the life of this
    /// object.
    /// </summary>
    bool m_NoMoreFriend = false;

    List<KakaoFriendInfo> m_FriendDataList;

    UILabel m_LblInviteCount;

    protected override void Init()
    {
        base.Init();
        m_FriendSV = GetChild<UIScrollView>("KakaoList/UIPanel");
        m_FriendTemplate = GetChild("KakaoList/UIPanel/template");
        m_FriendGrid = GetChild<UIWrapContent>("KakaoList/UIPanel/UIGrid");
        // maxIndex 0 with a negative minIndex makes realIndex run 0, -1, -2 and so on, so
        // Mathf.Abs(realIndex) is the data index; with 25 friends minIndex is -24.
        m_FriendGrid.maxIndex = 0;
        m_FriendGrid.onInitializeItem = RefreshRank;

        m_LblInviteCount = GetChild<UILabel>("KakaoList/lblInvite");

        m_PrizeSV = GetChild<UIScrollView>("KakaoDetail/PrizeItemSV");
        m_PrizeGrid = GetChild<UIGrid>("KakaoDetail/PrizeItemSV/Grid");
        m_PrizeTemplate = GetChild("KakaoDetail/PrizeItemSV/Grid/awardDescTemp");
        m_KakaoPrizeList = new List<KakaoPrize>();
        InitPrizeList();
    }

    protected override void OnShow()
    {
        base.OnShow();
        // A page whose request failed never calls back, so each show may ask again.
        m_Requesting = false;
        AddLogicEventListener(LogicEventType.SuccessInviteKakao);
        AddLogicEventListener(LogicEventType.KakaoSdkFriendList);

        // Holds the manager's list object itself, so pages the manager adds to that list show up
        // here.
        m_FriendDataList = GamePlayer.Instance.GetFriendManager().KakaoFriendList;
        if (m_FriendDataList.Count == 0)
        {
            SimulateDataList();
        }

        RefreshPrizeState();
        SetTotalData();
    }

    protected override void OnHide()
    {
        base.OnHide();
        RemoveLogicEventListener(LogicEventType.SuccessInviteKakao);
        RemoveLogicEventListener(LogicEventType.KakaoSdkFriendList);
        
    }

    public override void OnReceiveLogicEvent(EventPackage package)
    {
        base.OnReceiveLogicEvent(package);
        if (package.EventType == LogicEventType.SuccessInviteKakao)
        {
            // Counts are raised locally at once rather than re-fetched, and the prize labels below
            // read the same monthCnt.
            GamePlayer.Instance.GetFriendManager().m_KakaoData.todayCnt++;
            GamePlayer.Instance.GetFriendManager().m_KakaoData.monthCnt++;
            RefreshPrizeState();
            // The first event argument is the uuid of the invited friend.
            string uuid = (string)package.EventObject[0];
            Debuger.Log("Server back invited uuid : " + uuid);
            RefreshFriendState(uuid);
        }
        else if (package.EventType == LogicEventType.KakaoSdkFriendList)
        {
            // Re-derives the scroll range from the grown list; new rows are built only while the
            // pool is below m_MaxShowCount.
            m_FriendGrid.minIndex = -m_FriendDataList.Count + 1;
            if (m_FriendGrid.transform.childCount < m_MaxShowCount)
            {
                InitComponent();
            }
        }
    }

    void OnCallbackKakaoFriendList(List<KakaoFriendInfo> list)
    {
        m_Requesting = false;
        // A null or empty page marks the end of the friend list, but it is still passed to
        // AddKakaoList.
        if (list == null || list.Count == 0)
        {
            m_NoMoreFriend = true;
        }
        GamePlayer.Instance.GetFriendManager().AddKakaoList(list);
    }

    void RefreshPrizeState()
    {
        for (int i = 0; i < m_KakaoPrizeList.Count; i ++)
        {
            m_KakaoPrizeList[i].Refresh();
        }
    }

    void RefreshFriendState(string uuid)
    {
        // Copies the values so the dictionary is not enumerated directly while rows are updated.
        List<KakaoFriend> temp = new List<KakaoFriend>(m_ObjDic.Values);
        for (int i = 0; i < temp.Count; i ++)
        {
            if (temp[i].m_Data.UUid == uuid)
            {
                temp[i].SetInvited(true);
            }
        }

        if (GamePlayer.Instance.GetFriendManager().m_KakaoData != null)
        {
            m_LblInviteCount.text = UIHelper.GetReplaceText("AlreadyInvite", GamePlayer.Instance.GetFriendManager().m_KakaoData.monthCnt);
        }
    }

    void RefreshRank(GameObject obj, int index, int realIndex)
    {

        Debuger.Log(realIndex + "   ui list count : " + m_FriendDataList.Count);
        // Example: with 20 friends loaded and realIndex -16, 20 - 16 = 4 < 5, so the next page is
        // requested starting at index 20.
        if (!m_Requesting && !m_NoMoreFriend && m_FriendDataList.Count - Mathf.Abs(realIndex) < m_AutoRequestLeft)
        {
            SimulateDataList();
        }
        string number = Mathf.Abs(realIndex).ToString();
        if (m_ObjDic.ContainsKey(obj))
        {
            KakaoFriend friend = m_ObjDic[obj];
            // A row scrolled past the loaded data is refreshed with null data but keeps its
            // number.
            if (Mathf.Abs(realIndex) >= m_FriendDataList.Count)
            {
                friend.RefreshData(null, number);
            }
            else
            {
                friend.RefreshData(m_FriendDataList[Mathf.Abs(realIndex)], number);
            }
        }
    }

    void RemoveChild(int num)
    {
        KakaoFriend obj = null;
        // Gets the row through GetRefreshObj, destroys its GameObject and then unregisters it.
        obj = GetRefreshObj(num);
        NGUITools.Destroy(obj.GetGameObject());

        if (obj != null)
        {
            m_ObjDic.Remove(obj.GetGameObject());
        }
    }

    /// <summary>
    /// Reuses the i-th existing child by renaming, activating and refilling it. Otherwise it clones
    /// a new row from the template, which is parented, filled, positioned, shown and registered
    /// only when i indexes loaded data.
    /// </summary>
    KakaoFriend GetRefreshObj(int i)
    {
        KakaoFriend fr;
        if (m_FriendGrid.transform.childCount > i)
        {
            GameObject go = m_FriendGrid.transform.GetChild(i).gameObject;
            go.name = i.ToString();
            go.SetActive(true);
            fr = m_ObjDic[go];
            fr.RefreshData(m_FriendDataList[i], i.ToString());
        }
        else
        {
            fr = CloneGroup<KakaoFriend>(this, m_FriendTemplate);
            if (i < m_FriendDataList.Count)
            {
                fr.GetGameObject().transform.parent = m_FriendGrid.transform;
                fr.RefreshData(m_FriendDataList[i], i.ToString());
                fr.SetPosition(i);
                fr.Show();
                m_ObjDic.Add(fr.GetGameObject(), fr);
            }
        }
        return fr;
    }

    void SetTotalData()
    {
        Debuger.Log("SetTotalData");
        int count = m_FriendGrid.transform.childCount;
        for (int i = 0; i < count; i++)
        {
            // Stacks the existing rows one unit apart downward before the range is reset and the
            // wrap grid re-sorts them.
            m_FriendGrid.transform.GetChild(i).transform.localPosition = -i * Vector3.up;
        }

        m_FriendGrid.minIndex = -m_FriendDataList.Count + 1;
        InitComponent();

        if (GamePlayer.Instance.GetFriendManager().m_KakaoData != null)
        {
            m_LblInviteCount.text = UIHelper.GetReplaceText("AlreadyInvite", GamePlayer.Instance.GetFriendManager().m_KakaoData.monthCnt);
        }
    }

    /// <summary>
    /// Builds or refreshes a row for each of the first m_MaxShowCount indices that have data, and
    /// removes the rest from the highest index down. Example: with 3 friends, rows 0–2 are filled
    /// and indices 5, 4, 3 are removed.
    /// </summary>
    void InitComponent()
    {
        List<int> nullIndex = new List<int>();
        for (int i = 0; i < m_MaxShowCount; i++)
        {
            if (i < m_FriendDataList.Count)
            {
                GetRefreshObj(i);
            }
            else
            {
                nullIndex.Add(i);
            }
        }
        if (nullIndex.Count > 0)
        {
            for (int j = nullIndex.Count - 1; j >= 0; j--)
            {
                RemoveChild(nullIndex[j]);
            }
            nullIndex.Clear();
        }

        // Re-sorts the wrap content for the current scroll, then snaps the scroll view back to its
        // start.
        m_FriendGrid.SortBasedOnScrollMovement();
        m_FriendSV.ResetPosition();
    }

    void SimulateDataList()
    {
        // The next page starts at the current count, so each page appends after the data already
        // loaded.
        int index = m_FriendDataList.Count;
        m_Requesting = true;
        QTGameSdk.LoadInvitableKakaoFriend(index, m_RequestCount, OnCallbackKakaoFriendList);
    }

    /// <summary>
    /// uuid 调用起接口成功后，给服务端发送uuid，服务端通过uuid记录邀请数量
    /// </summary>
    public void OnCallbackInvite(bool state,string result)
    {
        if (state)
        {
            GamePlayer.Instance.GetFriendManager().RequestSendInviteToKakao(result);
        }
        else
        {
            Debuger.LogError("Kakao Invite error ==> " + result);
        }
    }

    //=================================
    // 任务列表设置
    //=================================
    void InitPrizeList()
    {
        List<InviteDesc> list = DataManager.Instance.InviteDescContainer.GetDataList();
        for (int i = 0; i < list.Count; i++)
        {
            // Adds one reward row per InviteDesc entry, in container order; each is filled once
            // here and later only recoloured.
            GameObject go = CloneTemplate(m_PrizeTemplate);
            KakaoPrize detail = new KakaoPrize();
            detail.InitContainer(go);
            detail.Refresh(list[i]);
            detail.Show();
            m_KakaoPrizeList.Add(detail);
        }
    }

    void RequestServerKakaoFriendList()
    {
        // 平台sdk没有回调时，可以自己向服务器请求一次
        NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqGetKakaoFriend();
    }
}

/// <summary>
/// One reward tier row: its award icons and a description with monthly invite progress.
/// </summary>
public class KakaoPrize : IGroup
{
    UILabel m_LblDesc;
    List<ItemIcon> m_PrizeList;
    GameObject m_PrizeTemplate;

    GameObject m_Back;
    UIGrid m_PrizeGrid;

    public InviteDesc m_Data;

    protected override void Init()
    {
        base.Init();
        m_PrizeList = new List<ItemIcon>();
        m_LblDesc = GetChild<UILabel>("lblDesc");
        m_PrizeTemplate = GetChild("Grid/prizeTemplate");
        m_PrizeGrid = GetChild<UIGrid>("Grid");
        m_Back = GetChild("back");
    }

    public void Refresh(InviteDesc data)
    {
        m_Data = data;
        UIHelper.RefreshItemIconList(m_PrizeList, data.m_award, m_PrizeTemplate);
        m_LblDesc.text = m_Data.m_desc;
        m_PrizeGrid.Reposition();
        // Shows the background only for tiers with an odd id, alternating row shading.
        m_Back.SetActive(data.m_id % 2 == 0 ? false : true);
        for (int i = 0; i < m_PrizeList.Count; i++)
        {
            // Hides the name label on every award icon, so only the icons show.
            m_PrizeList[i].lblName.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Requires Refresh(InviteDesc) to have set m_Data first. Uses a count of 0 when no Kakao data
    /// exists.
    /// </summary>
    public void Refresh()
    {
        int count = 0;
        if (GamePlayer.Instance.GetFriendManager().m_KakaoData != null)
        {
            count = GamePlayer.Instance.GetFriendManager().m_KakaoData.monthCnt;
        }

        m_LblDesc.text = m_Data.m_desc;
        // Appends the count over the required number, green when reached and red otherwise; for
        // example, 3 of 5 shows "(3/5)" in red.
        if (count >= m_Data.m_inviteNum)
        {
            m_LblDesc.text += string.Format("[00ff00]({0}/{1})[-]", count, m_Data.m_inviteNum);
        }
        else
        {
            m_LblDesc.text += string.Format("[ff0000]({0}/{1})[-]", count, m_Data.m_inviteNum);
        }
    }
}
