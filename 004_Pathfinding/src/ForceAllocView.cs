/*
 * Builds a panel that lists every award with a non-zero first value from all chapter descriptions
 * as a clickable prize, and shows, for the selected prize, the queue of player names requesting it
 * plus the local player's own request. On show it asks the fuben manager for spoil data, and the
 * logic events registered here drive UpdateItems. UpdateItems binds each prize to the server item
 * that has the same type and id, or to a zeroed placeholder, and then the detail for the first or
 * the selected prize is refreshed. Clicking a prize goes through ForceAllocPrize.ShowDetail into
 * ShowItemDetailInfo, which stores it in m_SpoilData; the request and allocation buttons act only
 * on that stored prize.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class ForceAllocView : IView
{
    private GameObject m_PrizeTemplate;
    private UIGrid m_PrizeGrid;
    private UIScrollView SVPrizes;
    private List<ForceAllocPrize> m_PrizeList;

    private GameObject m_ChooseBack;
    private GameObject m_LblQueueTemp;
    private UIGrid m_QueueGrid;
    private List<UILabel> m_QueueList;
    private UIScrollView m_SVQueue;
    private UIGrid m_BtnGrid;

    private UILabel m_LblTimeNext;
    private UILabel m_LblMyItem;
    private UILabel m_LblMyItemPos;
    private UIRichGrid m_RichGrid;

    private UIButton m_BtnReq;
    private UIButton m_BtnAlloc;
    private UIButton m_BtnClose;

    private ForceAllocMembers  m_MemberView;

    /// <summary>
    /// Both times come from the same config value, at index 0 and index 1; SetNextTime compares the
    /// server hour with timeFirst to choose which one to display.
    /// </summary>
    private int timeFirst = XmlHelper.GetIntValue(CommonDefine.ForceDefine.m_FubenAllocTime, 0);
    private int timeSecond = XmlHelper.GetIntValue(CommonDefine.ForceDefine.m_FubenAllocTime, 1);
    private GameObject m_RightObj;

    private string m_MyItemName;
    /// <summary>
    /// m_MyItemType, m_MyItemTempId and m_MyItemQueue are rebuilt by UpdateItems; zero in all three
    /// means the player's name is in no prize's request list.
    /// </summary>
    private int m_MyItemType;
    private int m_MyItemTempId;
    private int m_MyItemQueue;
    /// <summary>
    /// The currently selected prize; it stays null until ShowItemDetailInfo accepts a prize that
    /// has server data.
    /// </summary>
    private ForceAllocPrize m_SpoilData;

    protected override void Init()
    {
        base.Init();

        m_Layer = UILayer.Layer1;

        m_PrizeList = new List<ForceAllocPrize>();
        m_QueueList = new List<UILabel>();

        m_PrizeGrid = GetChild<UIGrid>("ItemScrollView/UIGrid");
        SVPrizes = GetChild<UIScrollView>("ItemScrollView"); 

        m_PrizeTemplate = GetChild("ItemScrollView/UIGrid/template");
        m_LblQueueTemp = GetChild("Right/UIScrollView/Grid/template");

        m_QueueGrid = GetChild<UIGrid>("Right/UIScrollView/Grid");
        // Every reposition of the queue grid resets the queue scroll view, so a refilled list is
        // not left scrolled to an old offset.
        m_QueueGrid.onReposition = RepositionQueueGrid;
        m_SVQueue = GetChild<UIScrollView>("Right/UIScrollView");

        m_LblTimeNext = GetChild<UILabel>("Right/lblTimes");
        m_LblMyItem = GetChild<UILabel>("Right/Grid/lblMyItem");
        m_LblMyItemPos = GetChild<UILabel>("Right/Grid/lblMyPos");
        m_RichGrid = GetChild<UIRichGrid>("Right/Grid");

        m_BtnReq = GetChild<UIButton>("Right/btnGrid/btnRequest");
        EventDelegate.Add(m_BtnReq.onClick, OnClickReqGetItem);

        m_BtnAlloc = GetChild<UIButton>("Right/btnGrid/btnAlloc");
        EventDelegate.Add(m_BtnAlloc.onClick, OnOpenAlloc);

        m_BtnClose = GetChild<UIButton>("btnClose");

        m_PrizeGrid.onReposition = OnReposition;

        EventDelegate.Add(m_BtnClose.onClick, OnClickBtnClose);

        // The member sub-view gets this view so it can call back into it.
        m_MemberView = new ForceAllocMembers(GetChild("MemberHall"), this);

        m_ChooseBack = GetChild("ItemScrollView/chooseBack");
        m_RightObj = GetChild("Right");
        m_BtnGrid = GetChild<UIGrid>("Right/btnGrid");

        // Prize entries are built once here from static chapter data; later refreshes only call
        // SetData on the existing entries.
        InitPrizeGrid();
    }

    protected override void OnShow()
    {
        base.OnShow();
        SVPrizes.ResetPosition();

        // The listeners registered below refresh the prize list; OnHide removes them again.
        GamePlayer.Instance.GetForceManager().ForceFubenManager.ReqSpoilData();

        AddLogicEventListener(LogicEventType.Force_MemberList);
        AddLogicEventListener(LogicEventType.ForceFuben_Spolis);
        AddLogicEventListener(LogicEventType.ForceFuben_UpdateSpolis);
        AddLogicEventListener(LogicEventType.ForceFuben_SuccessAssign);

        // The allocation button is active only when CurForceOffice is 1 or 2; the button grid is
        // repositioned afterwards to account for the changed button.
        m_BtnAlloc.gameObject.SetActive(GamePlayer.Instance.GetForceManager().CurForceOffice == 1 || GamePlayer.Instance.GetForceManager().CurForceOffice == 2);

        m_BtnGrid.Reposition();

        SetNextTime();
    }

    public override EscapeState OnEscape()
    {
        // Escape first closes the open member sub-view and returns Wait so this view stays up;
        // only otherwise is this view hidden.
        if (m_MemberView.m_GameObject.activeInHierarchy)
        {
            m_MemberView.OnClickBtnClose();
            return EscapeState.Wait;
        }
        OnClickBtnClose();
        return EscapeState.Hide;
    }

    void SetNextTime()
    {
        // Example: with timeFirst 12 and timeSecond 20, server hour 14 shows "20:00" and hour 9
        // shows "12:00"; any hour from timeFirst on, including hours past timeSecond, shows
        // timeSecond.
        if (CommonHelper.Time2Date(CommonHelper.ServerTimestamp).Hour >= timeFirst)
        {
            m_LblTimeNext.text = string.Format("{0}:00", timeSecond);
        }
        else
        {
            m_LblTimeNext.text = string.Format("{0}:00", timeFirst);
        }
    }

    protected override void OnHide()
    {
        base.OnHide();

        RemoveLogicEventListener(LogicEventType.Force_MemberList);
        RemoveLogicEventListener(LogicEventType.ForceFuben_Spolis);
        RemoveLogicEventListener(LogicEventType.ForceFuben_UpdateSpolis);
        RemoveLogicEventListener(LogicEventType.ForceFuben_SuccessAssign);
    }

    public override void OnReceiveLogicEvent(EventPackage package)
    {
        base.OnReceiveLogicEvent(package);

        if (package.EventType == LogicEventType.Force_MemberList)
        {
            // A member list update only concerns the member sub-view, so the method returns before
            // the spoil branches.
            m_MemberView.UpdateMembers();
            return;
        }

        if (package.EventType == LogicEventType.ForceFuben_Spolis)
        {
            UpdateItems();
            // After a full spoil list arrives, the first prize is selected by default if any prize
            // exists.
            if (m_PrizeList.Count > 0)
            {
                m_PrizeList[0].ShowDetail();
            }
        }
        else if (package.EventType == LogicEventType.ForceFuben_UpdateSpolis)
        {
            UpdateItems();
            // After an update, the previously selected prize is shown again so its queue reflects
            // the new data.
            if(m_SpoilData != null) m_SpoilData.ShowDetail();
        }
        else if (package.EventType == LogicEventType.ForceFuben_SuccessAssign)
        {
            // Decrements the same local assignment count that OnOpenAlloc checks before opening
            // the member view.
            GamePlayer.Instance.GetForceManager().m_ForceFubenAssignNum--;

            m_MemberView.Hide();
            GUIManager.Instance.ShowPopView("ForceFubenSuccessAssign");
        }
    }
    private void OnClickBtnClose()
    {
        Hide();
    }
    public void SetPanelShow(bool show)
    {
        // Toggles the right panel and the prize scroll view together.
        m_RightObj.SetActive(show);
        SVPrizes.gameObject.SetActive(show);
    }
    private void OnClickReqGetItem()
    {
        // m_SpoilData is set by ShowItemDetailInfo; until a prize is selected the click does
        // nothing. Locked chapters only show the needed chapter.
        if (m_SpoilData == null) return;
        // Same chapter test as ForceAllocPrize.SetData: a prize can be requested only once the
        // current max chapter reaches the prize's chapter.
        if (GamePlayer.Instance.GetForceManager().ForceFubenManager.m_CurrentMaxChapter >= m_SpoilData.m_UnionFBChapter)
        {
            // A player already queued for some item gets a popup if it is this same item, or a
            // confirm dialog if it is a different one; only a player with no queue entry sends the
            // request at once.
            if (m_MyItemQueue != 0)
            {
                if (m_SpoilData.m_Type == m_MyItemType && m_SpoilData.m_TempId == m_MyItemTempId)
                { 
                    GUIManager.Instance.ShowPopView("ForceFubenInReqTeam");
                }
                else
                {
                    GUIManager.Instance.ShowConfirmView("ForceFubenSureReqItem", OnSureReq, new object[] { m_SpoilData.m_Type, m_SpoilData.m_TempId }, null, null);
                }
            }
            else
            {
                GamePlayer.Instance.GetForceManager().ForceFubenManager.ReqGetSpoil(m_SpoilData.m_Type, m_SpoilData.m_TempId);
            }
        }
        else
        {
            GUIManager.Instance.ShowPopView("ForceFubenSpoilChapterNeed", m_SpoilData.m_UnionFBChapter);
        }
    }
    private void OnSureReq(params object[] args)
    {
        // The args are the two boxed ints given to ShowConfirmView in OnClickReqGetItem, type
        // first and temp id second; that order must match.
        int type = (int)args[0];
        int tempId = (int)args[1];

        GamePlayer.Instance.GetForceManager().ForceFubenManager.ReqGetSpoil(type, tempId);
    }

    private void OnOpenAlloc()
    {
        if (m_SpoilData == null) return;
        // Opening is refused with a popup when no assignments are left.
        if (GamePlayer.Instance.GetForceManager().m_ForceFubenAssignNum <= 0)
        {
            GUIManager.Instance.ShowPopView("NoForceAssignNum");
            return;
        }
        // The type and id must be set on the member view before Show so it assigns the selected
        // prize.
        m_MemberView.m_TempId = m_SpoilData.m_TempId;
        m_MemberView.m_Type = m_SpoilData.m_Type;

        m_MemberView.Show();
    }

    private void InitPrizeGrid()
    {
        List<UnionFBChapterDesc> ChapterList = DataManager.Instance.UnionFBChapterDescContainer.GetChapters();

        for (int i = 0; i < ChapterList.Count; i++)
        {
            string[] awards = ChapterList[i].m_list;
            // Each m_list entry is an award string; entries whose index-0 value is 0 are skipped,
            // and ForceAllocPrize reads that same index as the temp id.
            for (int j = 0; j < awards.Length; j++)
            {
                if (XmlHelper.GetIntValue(awards[j],0) == 0)
                {
                    continue;
                }

                ForceAllocPrize data = new ForceAllocPrize(CloneTemplate(m_PrizeTemplate), awards[j], this);
                // The chapter is recorded so SetData and OnClickReqGetItem can test whether the
                // prize is unlocked.
                data.m_UnionFBChapter = ChapterList[i].m_chapter;
                data.Show();
                m_PrizeList.Add(data);
            }
        }
        m_PrizeGrid.Reposition();
    }

    private void OnReposition()
    {
        SVPrizes.ResetPosition();
    }

    public void ShowItemDetailInfo(ForceAllocPrize data)
    {
        // Prizes that have no server data yet, because UpdateItems has not run, are ignored and
        // the current selection is kept.
        if (data.m_ServerData == null) return;
        m_SpoilData = data;

        List<string> nameList = data.m_ServerData.reqList;
        // Queue labels are pooled: existing labels are reused, missing ones are cloned, and
        // surplus ones are hidden. Example: 5 labels and 3 names reuses 3 and hides 2; 7 names
        // reuses 5 and clones 2.
        for (int i = 0; i < nameList.Count; i++)
        {
            if (i < m_QueueList.Count)
            {
                m_QueueList[i].text = nameList[i];
                m_QueueList[i].gameObject.SetActive(true);
            }
            else
            {
                UILabel tempLabel = CloneTemplate(m_LblQueueTemp).GetComponent<UILabel>();
                tempLabel.text = nameList[i];
                tempLabel.gameObject.SetActive(true);
                m_QueueList.Add(tempLabel);
            }
        }
        for (int j = nameList.Count; j < m_QueueList.Count; j++)
        {
            m_QueueList[j].gameObject.SetActive(false);
        }

        m_QueueGrid.Reposition();

        // The selection frame is reparented under the selected prize's object, so it follows that
        // entry in the grid.
        m_ChooseBack.transform.parent = m_SpoilData.m_GameObject.transform;
        // 选中框 偏移
        m_ChooseBack.transform.localPosition = new Vector3(16, 0, 0);

        // These labels show the player's own queued item and queue position as found by
        // UpdateItems, not data from the selected prize.
        m_LblMyItem.gameObject.SetActive(m_MyItemType != 0);
        m_LblMyItem.text = UIHelper.GetReplaceText("ForceFubenMyAlloc", UIHelper.GetNameByTypeAndID(m_MyItemType, m_MyItemTempId, true));

        m_LblMyItemPos.gameObject.SetActive(m_MyItemQueue != 0);
        m_LblMyItemPos.text = UIHelper.GetReplaceText("ForceFubenMyQueue", m_MyItemQueue);

        // If the selected prize's myOrder is non-zero, the my-item label is hidden again.
        if (m_SpoilData.m_ServerData.myOrder != 0)
        {
            m_LblMyItem.gameObject.SetActive(false);
        }

        // The rich grid is repositioned after the label visibility changes above.
        m_RichGrid.Reposition();
    }

    private void RepositionQueueGrid()
    {
        m_SVQueue.ResetPosition();
    }

    private void UpdateItems()
    {
        // The reset makes the my-item labels hide once the player's name is no longer in any
        // request list.
        m_MyItemType = 0;
        m_MyItemTempId = 0;
        m_MyItemQueue = 0;

        List<netData.UnionItemData> tempList = GamePlayer.Instance.GetForceManager().ForceFubenManager.UnionItemsData.list;
        // For each prize the server list is searched by type and item id, and the first match
        // wins; a prize with no match gets a placeholder with num and myOrder 0.
        for (int i = 0; i < m_PrizeList.Count; i++)
        {
            netData.UnionItemData data = null;

            for (int j = 0; j < tempList.Count; j++)
            {
                if ((tempList[j].type == m_PrizeList[i].m_Type) && (tempList[j].itemId == m_PrizeList[i].m_TempId))
                {
                    data = tempList[j];
                    break;
                }
            }

            if (data == null)
            {
                data = new netData.UnionItemData();
                data.itemId = m_PrizeList[i].m_TempId;
                data.type = m_PrizeList[i].m_Type;
                data.num = 0;
                data.myOrder = 0;
            }
            m_PrizeList[i].SetData(data);
        }

        // Scans prizes in grid order for the player's name in a request list; it returns at the
        // first hit, so only one queued item is recorded.
        for (int i = 0; i < m_PrizeList.Count; i++)
        {
            List<string> nameList = m_PrizeList[i].m_ServerData.reqList;
            for (int j = 0; j < nameList.Count; j++)
            {
                if (nameList[j] == GamePlayer.Instance.Name)
                {
                    m_MyItemTempId = m_PrizeList[i].m_TempId;
                    m_MyItemType = m_PrizeList[i].m_Type;
                    m_MyItemQueue = m_PrizeList[i].m_ServerData.myOrder;
                    return;
                }
            }
        }
    }

    /// <summary>
    /// One clickable prize entry on a cloned template, holding the configured type, id and chapter
    /// plus the latest server data, which SetData turns into locked or unlocked visuals.
    /// </summary>
    public class ForceAllocPrize
    {
        public GameObject m_GameObject;
        public UnionFBChapterDesc m_Data;

        public int m_UnionFBChapter;

        public int m_Type;
        public int m_TempId;
        public int m_Num;

        public ItemIcon m_Item;
        private UILabel m_LblNum;

        private ForceAllocView m_View;

        private UILabel m_LblQueueNum;
        public netData.UnionItemData m_ServerData;

        private GameObject m_Lock;
        private GameObject m_LblLock;

        public bool m_IsLock;

        public ForceAllocPrize(GameObject go, string award, ForceAllocView view)
        {
            m_View = view;
            m_GameObject = go;

            // Index 1 of the award string is the type and index 0 is the temp id.
            m_Type = XmlHelper.GetIntValue(award, 1);
            m_TempId = XmlHelper.GetIntValue(award, 0);
            m_Item = new ItemIcon(UIHelper.GetChild(go, "prizeTemplate"));
            m_Item.RefreshIcon(m_Type, m_TempId);
            m_Item.Show();

            m_LblNum = m_Item.lblNum;
            m_LblNum.gameObject.SetActive(true);

            // Assigning onClick replaces any click handler already on the object.
            UIEventListener.Get(go).onClick = OnClickSelf;

            m_LblQueueNum = UIHelper.GetChild<UILabel>(go, "lblQueue");

            m_Lock = UIHelper.GetChild(go, "lock");
            m_LblLock = UIHelper.GetChild(go, "prizeTemplate/lblLock");
        }

        public void SetData(netData.UnionItemData data)
        {
            m_ServerData = data;

            m_LblNum.text = data.num.ToString();
            m_LblQueueNum.text = data.reqList.Count.ToString();

            // Unlocked when the current max chapter is at least the prize's chapter; a locked
            // entry hides the count and queue count and shows the lock objects instead.
            if (GamePlayer.Instance.GetForceManager().ForceFubenManager.m_CurrentMaxChapter >= m_UnionFBChapter)
            {
                m_IsLock = false;
                m_Lock.SetActive(false);
                m_LblQueueNum.gameObject.SetActive(true);
                m_LblLock.gameObject.SetActive(false);
                m_Item.lblNum.gameObject.SetActive(true);
            }
            else
            {
                m_IsLock = true;
                m_Lock.SetActive(true);
                m_LblQueueNum.gameObject.SetActive(false);
                m_LblLock.gameObject.SetActive(true);
                m_Item.lblNum.gameObject.SetActive(false);
            }
        }

        public void Show()
        {
            m_GameObject.SetActive(true);
        }

        private void OnClickSelf(GameObject go)
        {
            ShowDetail();
        }

        /// <summary>
        /// Called both by the entry's own click and by the outer view after spoil events.
        /// </summary>
        public void ShowDetail()
        {
            m_View.ShowItemDetailInfo(this);
        }
    }
}
