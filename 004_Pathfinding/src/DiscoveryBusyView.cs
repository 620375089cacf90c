/*
 * Shows the in-progress discovery screen for the area last clicked in the discovery manager: its
 * title, terrain, stars, countdown, event cards and log lines. OnShow takes the area model and
 * calls RefreshUI, which starts a one-step-per-tick countdown timer. Event-update events re-sort
 * the model's events and rebuild both lists while the view is shown. Event cards and log labels
 * are cloned from templates once and reused by index. The left and right buttons step the centred
 * card, and their enabled state is recomputed each time centring finishes. The finish button asks
 * the manager to end the discovery, with a confirmation first if any event is still unfinished.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 发现
/// </summary>
public class DiscoveryBusyView : IView
{
    //界面遮罩
    private GameObject m_Mask;
    //礼品选择面板
    private DiscoveryOpenGift m_GiftPanel;
    //界面顶部UI
    public DiscoverAreaModel m_DisingModel;

    private UILabel m_LblAreaName;
    private UISprite m_SpTerrain;
    private List<UISprite> m_StarList;
    private UILabel m_LblState;
    private UILabel m_LblTimeLeft;

    //事件列表

    private GameObject m_EventTemplate;
    private List<DiscoveryEventObject> m_EventList;
    //事件滑动列表
    private UIScrollView m_EventScrollView;

    private UIGrid m_EventGrid;
    private UIButton m_BtnFinish;

    private GameObject m_GOTip;
    private GameObject m_GOTipBottom;
    //日志列表
    private List<UILabel> m_LogList;
    private GameObject m_LogTemplate;
    private UIScrollView m_LogScroll;
    private UIRichGrid m_LogGrid;
    //关闭按钮
    private UIButton m_BtnClose;
    //左按钮
    private UIButton m_BtnLeft;
    //右按钮
    private UIButton m_BtnRight;

    private UISprite m_SpLeft;
    private UISprite m_SpRight;

    private UICenterOnChild m_CenterOn;
    //当前居中的Index
    private int m_CenterIndex;
    //倒计时时间
    private int m_CdTime;
    /// <summary>
    /// Suffix after the "discovering" text; CdCount cycles it through ".", "..", "..." and back on
    /// each tick.
    /// </summary>
    private string pointStr = ".";
    protected override void Init()
    {
        base.Init();
        
        m_LogList = new List<UILabel>();
        // Lists must exist before RefreshUI runs, since both refresh methods grow them by index.
        m_Layer = UILayer.Layer3;
        m_EventList = new List<DiscoveryEventObject>();
        m_StarList = new List<UISprite>();

        m_Mask = GetChild("BusyPanel/mask");
        UIEventListener.Get(m_Mask).onClick = OnClickMask;

        m_GiftPanel = new DiscoveryOpenGift(GetChild("BusyPanel/GiftChoosePanel"));
        m_LblAreaName = GetChild<UILabel>("BusyPanel/top/lblTitle");
        m_SpTerrain = GetChild<UISprite>("BusyPanel/top/terrainIcon");
        m_LblTimeLeft = GetChild<UILabel>("BusyPanel/top/lblTime");
        m_EventTemplate = GetChild("BusyPanel/mid/Panel/Grid/event");
        m_EventScrollView = GetChild<UIScrollView>("BusyPanel/mid/Panel");
        m_LogTemplate = GetChild("BusyPanel/bottom/LogPanel/Grid/logTemplate");
        m_EventGrid = GetChild<UIGrid>("BusyPanel/mid/Panel/Grid");
        m_BtnFinish = GetChild<UIButton>("BusyPanel/bottom/btnGetAward");
        EventDelegate.Add(m_BtnFinish.onClick, OnFinishDiscovery);
        m_GOTip = GetChild("BusyPanel/mid/Label");
        m_GOTipBottom = GetChild("BusyPanel/bottom/Label");


        m_LogGrid = GetChild<UIRichGrid>("BusyPanel/bottom/LogPanel/Grid");
        m_LogScroll = GetChild<UIScrollView>("BusyPanel/bottom/LogPanel");
        m_LogGrid.onReposition = ReposLogGrid;

        m_LblState = GetChild<UILabel>("BusyPanel/top/lblState");
        m_BtnClose = GetChild<UIButton>("BusyPanel/btnClose");
        EventDelegate.Add(m_BtnClose.onClick, OnClickClose);

        m_CenterOn = GetChild<UICenterOnChild>("BusyPanel/mid/Panel/Grid");
        m_BtnLeft = GetChild<UIButton>("BusyPanel/mid/btnLeft");
        m_BtnRight = GetChild<UIButton>("BusyPanel/mid/btnRight");
        m_SpLeft = m_BtnLeft.gameObject.GetComponent<UISprite>();
        m_SpRight = m_BtnRight.gameObject.GetComponent<UISprite>();
        EventDelegate.Add(m_BtnLeft.onClick, OnClickLeft);
        EventDelegate.Add(m_BtnRight.onClick, OnClickRight);

        m_CenterOn.onFinished = FinishCenterOn;

        // Collects the five star sprites star1 to star5 in order, so index i matches star i+1 when
        // RefreshUI fills them.
        for (int i = 0; i < 5; i++)
        {
            m_StarList.Add(GetChild<UISprite>("BusyPanel/top/starGrid/star" + (i + 1)));
        }

        // The finish event is registered once here and never removed, so the view can close itself
        // even while hidden. Event updates are registered only between OnShow and OnHide.
        AddLogicEventListener(LogicEventType.Discovery_FinishDiscovery);
    }

    public override EscapeState OnEscape()
    {
        Hide();
        return EscapeState.Hide;
    }

    public override void OnReceiveLogicEvent(EventPackage package)
    {
        base.OnReceiveLogicEvent(package);
        // This event is raised by DiscoveryEventObject.OnOpenBox, which passes the clicked card
        // itself as the first payload object.
        if (package.EventType == LogicEventType.Discovery_OpenGiftBoxView)
        {
            var eventObj = package.EventObject[0] as DiscoveryEventObject;
            m_GiftPanel.Show(eventObj);
        }
        else if (package.EventType == LogicEventType.Discovery_EventUpdate)
        {
            // The model is sorted before both lists are refilled, so card order follows the
            // model's sort after each update.
            m_DisingModel.SortEventList();
            RefreshEventList();
            RefreshLogList();
        }
        else if (package.EventType == LogicEventType.Discovery_FinishDiscovery)
        {
            Hide();
        }
    }

    protected override void OnShow()
    {

        base.OnShow();
        // The model is fetched on every show, so reopening the view for another area rebinds it to
        // that area's data.
        m_DisingModel = GamePlayer.Instance.GetDiscoveryManager().m_ClickArea.m_ModelData;
        RefreshUI();
        // The listener is added after RefreshUI, so the first fill comes from the direct call and
        // not from an event.
        AddLogicEventListener(LogicEventType.Discovery_EventUpdate);
    }

    protected override void OnHide()
    {
        base.OnHide();
        RemoveLogicEventListener(LogicEventType.Discovery_EventUpdate);
        // Destroying the shared timer key stops CdCount from writing to labels after the view
        // closes; OnDestroy does the same.
        TimerManager.Instance.Destroy("DiscoveryBusy_CdTime");
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        RemoveLogicEventListener(LogicEventType.Discovery_EventUpdate);
        TimerManager.Instance.Destroy("DiscoveryBusy_CdTime");
    }

    private void FinishCenterOn()
    {
        // Example with 5 visible cards: centring index 0 disables left; indices 0 to 2 keep right
        // enabled; at indices 3 and 4, right turns black and off. Fewer than 3 cards always
        // disable right.
        m_CenterIndex = CheckCenterObjIndex(m_CenterOn.centeredObject);
        if (m_CenterIndex == 0)
        {
            m_SpLeft.color = Color.black;
            m_BtnLeft.collider.enabled = false;
        }
        else
        {
            m_SpLeft.color = Color.white;
            m_BtnLeft.collider.enabled = true;
        }
        if (m_EventList.Count < 3)
        {
            m_SpRight.color = Color.black;
            m_SpRight.collider.enabled = false;
        }
        else if (m_CenterIndex < m_EventList.Count - 2)
        {
            m_SpRight.color = Color.white;
            m_SpRight.collider.enabled = true;
        }
        else
        {
            m_SpRight.color = Color.black;
            m_SpRight.collider.enabled = false;
        }
    }

    public void RefreshUI()
    {
        // Builds the title as "name(Lv.n)" from the area config.
        m_LblAreaName.text = string.Format("{0}(Lv.{1})", m_DisingModel.m_AreaDesc.m_mapName, m_DisingModel.m_AreaDesc.m_lv);
        m_SpTerrain.spriteName = m_DisingModel.m_AreaDesc.m_terrainPicture;
        int star = m_DisingModel.m_AreaDesc.m_star;
        for (int i = 0; i < m_StarList.Count; i++)
        {
            // Example: star = 3 fills star sprites 0 to 2 and leaves 3 and 4 empty. Values above 5
            // fill all five.
            if (i < star)
            {
                m_StarList[i].spriteName = "iconStar_full";
            }
            else
            {
                m_StarList[i].spriteName = "iconStar_empty";
            }
        }
        // Example: an end stamp of 1000 and a server time of 940 give 60, which ticks down through
        // CdCount. An end stamp at or before now goes straight to the finished state.
        m_CdTime = m_DisingModel.m_OverTimeStamp - (int)CommonHelper.ServerTimestamp;
        if (m_CdTime > 0)
        {
            m_LblTimeLeft.text = UIHelper.GetReplaceText("TimeLeft", CommonHelper.GetFreeTime(m_CdTime));
            TimerManager.Instance.AddRealTimerRepeat("DiscoveryBusy_CdTime", 1, CdCount);
            // The finish button stays hidden while time remains. CdCount shows it again when the
            // count reaches zero.
            m_BtnFinish.gameObject.SetActive(false);
            m_LblState.text = UIHelper.GetReplaceText("Discoverying") + pointStr;
        }
        else
        {
            m_LblTimeLeft.text = string.Empty;
            m_BtnFinish.gameObject.SetActive(true);
            m_LblState.text = UIHelper.GetReplaceText("DiscoveryFinish");
        }

        RefreshEventList();
        RefreshLogList();
    }

    void ReposLogGrid()
    {
        m_LogScroll.ResetPosition();
        // After each log reposition, the scroll snaps back, and once there are more than four
        // lines it is dragged to the far end so the newest lines show.
        if (m_DisingModel.AreaLogsList.Count > 4)
        {
            m_LogScroll.SetDragAmount(0, 1, false);
        }
    }

    private void RefreshEventList()
    {
        var list = m_DisingModel.m_EventDataList;

        // Shows the empty-list tip only when the model has no events.
        m_GOTip.SetActive(list.Count > 0 ? false : true);

        if (list.Count > 0)
        {
            // Reuses pooled cards by index and clones the template only past the pool's end.
            // Example: 5 pooled cards and 3 events refill cards 0 to 2 and hide cards 3 and 4.
            for (int i = 0; i < list.Count; i++)
            {
                if (i < m_EventList.Count)
                {
                    m_EventList[i].SetEventData(list[i]);
                    m_EventList[i].Show();
                }
                else
                {
                    var go = UIHelper.CloneTemplate(m_EventTemplate);
                    var obj = new DiscoveryEventObject(go);
                    obj.SetEventData(list[i]);
                    obj.Show();
                    m_EventList.Add(obj);
                }
            }
            for (int i = list.Count; i < m_EventList.Count; i++)
            {
                m_EventList[i].Hide();
            }
            m_EventGrid.Reposition();
        }
        else
        {
            for (int i = 0; i < m_EventList.Count; i++)
            {
                m_EventList[i].Hide();
            }
            m_EventGrid.Reposition();
        }
        // The scroll is reset after every rebuild, so the centred position and index come from the
        // next centring pass.
        m_EventScrollView.ResetPosition();
    }

    //左滑一档
    private void OnClickLeft()
    {
        if (m_CenterIndex > 0)
        {
            // Only moves to the neighbour if it is active, so hidden pooled cards past the list's
            // end are never centred.
            if (m_EventList[m_CenterIndex - 1].m_GameObject.activeInHierarchy)
            {
                m_CenterOn.CenterOn(m_EventList[m_CenterIndex - 1].m_GameObject.transform);
            }
        }

    }
    //右滑一档
    private void OnClickRight()
    {
        // Example with 5 cards: from index 2 the target 3 passes (3 < 4); from index 3 the target
        // 4 fails. The last card is never centred by this button.
        if (m_CenterIndex >= 0 && m_CenterIndex + 1 < m_EventList.Count - 1)
        {
            if (m_EventList[m_CenterIndex + 1].m_GameObject.activeInHierarchy)
            {
                m_CenterOn.CenterOn(m_EventList[m_CenterIndex + 1].m_GameObject.transform);
            }

        }
    }

    /// <summary>
    /// Scans in pool order and gives up with -1 at the first inactive card. Hidden cards always sit
    /// after the active ones, so only active cards can match.
    /// </summary>
    private int CheckCenterObjIndex(GameObject go)
    {
        for (int i = 0; i < m_EventList.Count; i++)
        {
            if (!m_EventList[i].m_GameObject.activeInHierarchy)
            {
                return -1;
            }
            if (m_EventList[i].m_GameObject == go)
            {
                return i;
            }
        }
        return -1;
    }

    private void RefreshLogList()
    {
        var list = m_DisingModel.AreaLogsList;

        // Shows the empty-log tip only when the model has no log lines.
        m_GOTipBottom.SetActive(list.Count > 0 ? false : true);

        // Log labels are pooled by index like the event cards. Surplus labels are deactivated, and
        // the grid reposition triggers ReposLogGrid.
        for (int i = 0; i < list.Count; i++)
        {
            if (i < m_LogList.Count)
            {
                m_LogList[i].text = list[i].m_Content;
                m_LogList[i].gameObject.SetActive(true);
            }
            else
            {
                var go = UIHelper.CloneTemplate(m_LogTemplate);
                var logLable = go.GetComponent<UILabel>();
                m_LogList.Add(logLable);
                logLable.text = list[i].m_Content;
                logLable.gameObject.SetActive(true);
            }
        }
        for (int i = list.Count; i < m_LogList.Count; i++)
        {
            m_LogList[i].gameObject.SetActive(false);
        }
        m_LogGrid.Reposition();
    }

    private void OnClickClose()
    {
        Hide();
    }

    private void CdCount()
    {
        // Each tick subtracts one and redraws the countdown and the animated dots.
        m_CdTime--;
        if (m_CdTime > 0)
        {
            if (pointStr == ".")
            {
                pointStr = "..";
            }
            else if (pointStr == "..")
            {
                pointStr = "...";
            }
            else if (pointStr == "...")
            {
                pointStr = ".";
            }
            m_LblTimeLeft.text = UIHelper.GetReplaceText("TimeLeft", CommonHelper.GetFreeTime(m_CdTime));
            m_LblState.text = UIHelper.GetReplaceText("Discoverying") + pointStr;
        }
        else
        {
            m_LblTimeLeft.text = string.Empty;
            m_LblState.text = UIHelper.GetReplaceText("DiscoveryFinish");
            // When the count reaches zero, the view switches to the finished state, stops its own
            // repeating timer and reveals the finish button.
            TimerManager.Instance.Destroy("DiscoveryBusy_CdTime");
            m_BtnFinish.gameObject.SetActive(true);
        }
    }

    //完成探索
    private void OnFinishDiscovery()
    {
        // Unfinished events are given up if the player confirms, and OnSureGetAward then sends the
        // same finish request with the area id.
        if (m_DisingModel.IsHaveUnFinishEvent())
        {
            GUIManager.Instance.ShowConfirmView("DiscoveryGiveUpEvent", OnSureGetAward, null, null);
        }
        else
        {
            GamePlayer.Instance.GetDiscoveryManager().ReqFinishDiscovery(m_DisingModel.m_AreaDesc.m_id);
        }
    }

    private void OnSureGetAward(params object[] args)
    {
        GamePlayer.Instance.GetDiscoveryManager().ReqFinishDiscovery(m_DisingModel.m_AreaDesc.m_id);
    }

    private void OnClickMask(GameObject go)
    {
    }
}
