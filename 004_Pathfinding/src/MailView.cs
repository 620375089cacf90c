/*
 * Runs the mail screen. It builds the mail list from the mail manager's data, shows one mail's
 * text and prize icons, and sends delete and claim requests back to the manager. Which panel is
 * active, list or detail, decides what closing, escaping and claim results do. The manager's
 * _detailMailID carries the opened mail between the detail display, the single claim button and
 * the claim-result refresh. Mail rows and prize icons are reused on each refresh, and spare ones
 * are hidden rather than destroyed.
 */
using System.Collections.Generic;
using UnityEngine;
using netData;

/// <summary>
/// 邮件界面 ui视图层
/// </summary>
public class MailView : IView
{
    #region NGUI UI

    //邮件列表
    private UIGrid mailGrid;
    //邮件模板
    private GameObject template;
    //邮件列表容器
    private GameObject listPanel;
    //邮件内容容器
    private GameObject mailPanel;
    //邮件列表背景
    private GameObject mailListBg;
    //邮件提示
    private GameObject lblWarning;

    #region 邮件内容信息

    //邮件标题
    private UILabel lblTitle;
    //邮件发送者
    private UILabel lblSender;
    //邮件内容
    private UILabel lblContent;
    //邮件发送时间
    private UILabel lblTime;
    #endregion


    //领取按钮
    private GameObject btnMailPanelGet;

    /// <summary>
    /// Scroll view around the prize grid; SetMailDetailInfo resets its position after each fill.
    /// </summary>
    private UIScrollView prizeScroll;

    /// <summary>
    /// Cloned through CloneTemplate only when a mail has more merged awards than itemList already
    /// holds.
    /// </summary>
    private GameObject prizeTemplate;

    /// <summary>
    /// Grid of prize icons; SetMailDetailInfo repositions it after icons are shown or hidden.
    /// </summary>
    private UIGrid prizeGrid;

    /// <summary>
    /// Pool of prize icons kept across mails. Entry i shows the i-th merged award; entries past the
    /// current award count are hidden, never removed.
    /// </summary>
    private List<ItemIcon> itemList = new List<ItemIcon>();

    //领取一键按钮
    private UIButton m_BtnGetAll;
    //删除一键按钮
    private UIButton m_BtnDelAll;
    //邮件列表滚动条
    private UIScrollView m_MailsScrollView;
    //邮件内容滚动条
    private UIScrollView m_ContentScrollView;

    #endregion
    #region INGUI

    /// <summary>
    /// Widget references are resolved once here, and every other method assumes these fields are
    /// set.
    /// </summary>
    protected override void Init()
    {
        base.Init();
        InitNGUI();
    }
    private void InitNGUI()
    {
        // Besides holding the rows, listPanel works as the mode flag: its activeInHierarchy tells
        // OnBtnCloseView and the claim-result handler whether the list or the detail panel is
        // showing.
        listPanel = GetChild("UIPanel");
        lblWarning = GetChild("UIPanel/Lbl_Warning");
        mailPanel = GetChild("MailPanel");
        mailGrid = GetChild<UIGrid>("UIPanel/UIGrid");
        // Row prefab cloned under mailGrid. Each clone must have children named btnDelete,
        // lblSender, lblTitle, lblTime and itemFlag, because rows are filled by Transform.Find on
        // those names.
        template = GetChild("template");

        #region 邮件内容信息初始化
        //邮件发送时间
        lblTime = GetChild<UILabel>("MailPanel/lblTime");
        //邮件发送者
        lblSender = GetChild<UILabel>("MailPanel/lblSender");
        //邮件标题
        lblTitle = GetChild<UILabel>("MailPanel/lblTitle");
        //邮件内容
        lblContent = GetChild<UILabel>("MailPanel/ContentPanel/lblContext");
        // The content panel is also the scroll view that is reset after each detail fill, so long
        // text starts at the top.
        m_ContentScrollView = GetChild<UIScrollView>("MailPanel/ContentPanel");
        #endregion


        //邮件列表背景
        mailListBg = GetChild("mailListBg");

        //关闭按钮
        var t_BtnClose = GetChild<UIButton>("btnClose");
        // OnClickBtn switches on the GameObject name, so this object must keep the name
        // "btnClose".
        UIEventListener.Get(t_BtnClose.gameObject).onClick = OnClickBtn;

        //领取按钮
        var t_BtnMailPanelGet = GetChild<UIButton>("MailPanel/btnGet");
        // Same shared handler; the name "btnGet" routes to claiming the mail shown in the detail
        // panel.
        UIEventListener.Get(t_BtnMailPanelGet.gameObject).onClick = OnClickBtn;
        //物品列表
        prizeScroll = GetChild<UIScrollView>("MailPanel/prizeObj");

        prizeTemplate = GetChild("MailPanel/prizeObj/prizeGrid/prizeTemplate");

        prizeGrid = GetChild<UIGrid>("MailPanel/prizeObj/prizeGrid");
        prizeGrid.repositionNow = true;

        m_BtnDelAll = GetChild<UIButton>("mailListBg/btnDelAll");
        m_BtnGetAll = GetChild<UIButton>("mailListBg/btnGetAll");

        // Both bulk buttons share OnClickAll, which uses UIButton.current to tell them apart.
        EventDelegate.Add(m_BtnDelAll.onClick, OnClickAll);
        EventDelegate.Add(m_BtnGetAll.onClick, OnClickAll);
        m_MailsScrollView = GetChild<UIScrollView>("UIPanel");
        // After every mailGrid.Reposition, which ends each SetMainUIData, the list scroll view
        // jumps back to its start.
        mailGrid.onReposition = RefreshMailsGrid;

        // Same object as the claim button wired above, kept as a GameObject so SetMailDetailInfo
        // can toggle it.
        btnMailPanelGet = GetChild("MailPanel/btnGet");
    }
    
    public override void OnReceiveLogicEvent(EventPackage package)
    {
        base.OnReceiveLogicEvent(package);
        if (package.EventType == LogicEventType.Mails_InitMailsList)
        {
            InitMailsList();
        }
        else if (package.EventType == LogicEventType.Mails_OpenUI)
        {
            SetMainUIData(GamePlayer.Instance.GetMailManager().GetMailsListData());
        }
        else if (package.EventType == LogicEventType.Mails_DetailInfo)
        {
            // EventObject[0] must be a boxed long, or the cast throws. The id is stored before
            // display so that a later claim or claim result targets this mail.
            var t_MailId = (long)package.EventObject[0];
            GamePlayer.Instance.GetMailManager()._detailMailID = t_MailId;
            SetMailDetailInfo(t_MailId);
        }
        else if (package.EventType == LogicEventType.Mails_DeleteMail)
        {
            SetMainUIData(GamePlayer.Instance.GetMailManager().GetMailsListData());
        }
        else if (package.EventType == LogicEventType.Mails_GetItems)
        {
            // A claim result re-renders whichever panel is visible: the list if it is active,
            // otherwise the detail of the stored mail, so the get button and icons follow the new
            // attachment state.
            if (listPanel.activeInHierarchy)
            {
                SetMainUIData(GamePlayer.Instance.GetMailManager().GetMailsListData());
            }
            else
            {
                SetMailDetailInfo(GamePlayer.Instance.GetMailManager()._detailMailID);
            }
        }
        else if (package.EventType == LogicEventType.Mails_PushMails)
        {
            SetMainUIData(GamePlayer.Instance.GetMailManager().GetMailsListData());
        }
    }

    /// <summary>
    /// A first escape from the detail panel goes back to the list and returns Wait. An escape from
    /// the list hides the view and returns Hide.
    /// </summary>
    public override EscapeState OnEscape()
    {
        var t_IsHide = OnBtnCloseView();
        return t_IsHide ? EscapeState.Hide : EscapeState.Wait;
    }

    protected override void OnShow()
    {
        base.OnShow();
        // These listeners exist only while the view is shown, and OnHide removes the same four.
        AddLogicEventListener(LogicEventType.Mails_DetailInfo);
        AddLogicEventListener(LogicEventType.Mails_DeleteMail);
        AddLogicEventListener(LogicEventType.Mails_GetItems);
        AddLogicEventListener(LogicEventType.Mails_PushMails);
    }


    protected override void OnHide()
    {
        base.OnHide();
        RemoveLogicEventListener(LogicEventType.Mails_DetailInfo);
        RemoveLogicEventListener(LogicEventType.Mails_DeleteMail);
        RemoveLogicEventListener(LogicEventType.Mails_GetItems);
        RemoveLogicEventListener(LogicEventType.Mails_PushMails);
    }

    private void RefreshMailsGrid()
    {
        m_MailsScrollView.ResetPosition();
    }

    /// <summary>
    /// Delete-all collects every mail whose mailAttach is not 1, and get-all collects those equal
    /// to 1. For example, values [1, 2, 0] give get-all the first id and delete-all the other two.
    /// An empty selection shows the "NoMails" popup instead of a confirm dialog.
    /// </summary>
    private void OnClickAll()
    {
        var t_IdList = new List<long>();
        var t_Mails = GamePlayer.Instance.GetMailManager().GetMailsListData();
        if (UIButton.current == m_BtnDelAll)
        {
            for (var i = 0; i < t_Mails.Count; i++)
            {
                if (t_Mails[i].mailAttach != 1)
                {
                    t_IdList.Add(t_Mails[i].id);
                }
            }
            if (t_IdList.Count > 0)
            {
                // The id list travels as the single args element to OnSureDeleteAll.
                GUIManager.Instance.ShowConfirmView("SureDeleteAllMails", OnSureDeleteAll, new object[] { t_IdList }, null, null);
            }
            else
            {
                GUIManager.Instance.ShowPopView("NoMails");
            }
        }
        else if (UIButton.current == m_BtnGetAll)
        {
            for (var i = 0; i < t_Mails.Count; i++)
            {
                if (t_Mails[i].mailAttach == 1)
                {
                    t_IdList.Add(t_Mails[i].id);
                }
            }
            if (t_IdList.Count > 0)
            {
                GUIManager.Instance.ShowConfirmView("SureGetAllMails", OnSureGetAll, new object[] { t_IdList }, null, null);
            }
            else
            {
                GUIManager.Instance.ShowPopView("NoMails");
            }
        }
    }

    private void OnSureDeleteAll(params object[] args)
    {
        // Reads back the id list that OnClickAll packed as the first confirm argument.
        var t_MailIds = args[0] as List<long>;
        GamePlayer.Instance.GetMailManager().ReqDeleteMail(t_MailIds);
    }

    private void OnSureGetAll(params object[] args)
    {
        var t_MailIds = args[0] as List<long>;
        GamePlayer.Instance.GetMailManager().ReqGetMailItem(t_MailIds);
    }

    #endregion

    #region 按钮事件

    private void OnClickBtn(GameObject go)
    {
        var t_BtnName = go.name;
        switch (t_BtnName)
        {
            case "btnClose":
                OnBtnCloseView();
                break;
            case "btnGet":
                var t_MailMgr = GamePlayer.Instance.GetMailManager();
                var t_ItemId = new List<long>();
                // The claim uses the id stored when the detail panel was filled, not anything read
                // from the button.
                t_ItemId.Add(GamePlayer.Instance.GetMailManager()._detailMailID);//领取单封邮件物品
                t_MailMgr.ReqGetMailItem(t_ItemId);
                break;
        }
    }


    /// <summary>
    /// Returns true when the list was showing and the view was hidden. Otherwise it leaves the
    /// detail panel by re-rendering the list from fresh manager data and returns false.
    /// </summary>
    private bool OnBtnCloseView()
    {
        if (listPanel.activeInHierarchy)
        {
            Hide();
            return true;
        }
        SetMainUIData(GamePlayer.Instance.GetMailManager().GetMailsListData());
        return false;
    }
    #endregion


    #region 列表

    /// <summary>
    /// Pre-creates one wired row per MailsDic key. SetMainUIData then finds these rows as grid
    /// children and reuses them, so it only fills them in.
    /// </summary>
    private void InitMailsList()
    {
        var t_MailCount = GamePlayer.Instance.GetMailManager().MailsDic.Keys.Count;
        for (var i = 0; i < t_MailCount; i++)
        {
            var t_Mail = NGUITools.AddChild(mailGrid.gameObject, template);
            UIEventListener.Get(t_Mail).onClick = OnClickMail;
            UIEventListener.Get(t_Mail.transform.Find("btnDelete").gameObject).onClick = OnClickMailListBtn;
        }
        SetMainUIData(GamePlayer.Instance.GetMailManager().GetMailsListData());
    }

    /// <summary>
    /// 设置显示数据
    /// </summary>
    /// <param name="dataList"></param>
    private void SetMainUIData(List<MailBasicData> dataList)
    {
        // Every call switches to list mode, which is also how the other methods leave the detail
        // panel.
        listPanel.SetActive(true);
        mailListBg.SetActive(true);
        mailPanel.SetActive(false);

        var t_MailCount = dataList.Count;
        // With hideInactive off, GetChildList also returns rows hidden by an earlier call, so they
        // can be reused. It is switched back on at the end so Reposition lays out only the active
        // rows.
        mailGrid.hideInactive = false;
        var t_MailGoList = mailGrid.GetChildList();
        var t_MailGoListCount = t_MailGoList.Count;

        if (t_MailCount == 0)
        {
            lblWarning.SetActive(true);
        }
        else
        {
            lblWarning.SetActive(false);
        }
        for (var i = 0; i < t_MailCount; i++)
        {
            GameObject t_MailGo = null;
            // Existing rows are reused by index and new ones are cloned and wired. For example, 3
            // rows and 5 mails means indices 3 and 4 get new clones.
            if (i < t_MailGoListCount)
            {
                t_MailGo = t_MailGoList[i].gameObject;
            }
            else
            {
                t_MailGo = NGUITools.AddChild(mailGrid.gameObject, template);
                UIEventListener.Get(t_MailGo).onClick = OnClickMail;
                UIEventListener.Get(t_MailGo.transform.Find("btnDelete").gameObject).onClick = OnClickMailListBtn;
            }
            t_MailGo.SetActive(true);
            // The row name holds the mail id as a decimal string; OnClickMail and
            // OnClickMailListBtn parse it back with long.Parse.
            t_MailGo.name = dataList[i].id.ToString();
            t_MailGo.transform.Find("lblSender").GetComponent<UILabel>().text = dataList[i].sender;
            t_MailGo.transform.Find("lblTitle").GetComponent<UILabel>().text = dataList[i].mailTitle;
            //邮件显示发送时间
            t_MailGo.transform.Find("lblTime").GetComponent<UILabel>().text = CommonHelper.GetMailTime(dataList[i].mailTime);
            //附件按钮状态
            if (dataList[i].mailAttach == 1)
            {
                // mailAttach 1 hides the delete button and shows icon_baoxiang3. Value 2 shows
                // both the delete button and icon_baoxiang1. Any other value shows the delete
                // button with no flag.
                t_MailGo.transform.Find("btnDelete").gameObject.SetActive(false);
                t_MailGo.transform.Find("itemFlag").gameObject.SetActive(true);
                t_MailGo.transform.Find("itemFlag").gameObject.GetComponent<UISprite>().spriteName = "icon_baoxiang3";
            }
            else if (dataList[i].mailAttach == 2)
            {
                t_MailGo.transform.Find("btnDelete").gameObject.SetActive(true);
                t_MailGo.transform.Find("itemFlag").gameObject.SetActive(true);
                t_MailGo.transform.Find("itemFlag").gameObject.GetComponent<UISprite>().spriteName = "icon_baoxiang1";
            }
            else
            {
                t_MailGo.transform.Find("btnDelete").gameObject.SetActive(true);
                t_MailGo.transform.Find("itemFlag").gameObject.SetActive(false);
            }
            
            //邮件设置未打开或已经打开
            if (dataList[i].mailRead == 0)
            {
                // mailRead 0 passes false, which gives the manager's colorReaded; any other value
                // gives white.
                SetMailReadState(t_MailGo, false);
            }
            else
            {
                SetMailReadState(t_MailGo, true);
            }
        }

        //隐藏多余的
        t_MailGoList = mailGrid.GetChildList();
        // The list is re-read because clones were added above. With 5 rows and 2 mails, rows 2 to
        // 4 are hidden.
        t_MailGoListCount = t_MailGoList.Count;
        
        for (var i = t_MailCount; i < t_MailGoListCount; i++)
        {
            t_MailGoList[i].gameObject.SetActive(false);
        }
        mailGrid.hideInactive = true;
        mailGrid.Reposition();
    }


    /// <summary>
    /// 设置邮件已读、未读
    /// </summary>
    /// <param name="isRead"></param>
    private void SetMailReadState(GameObject go, bool isRead)
    {
        // Only the three text labels change colour; the flag and button keep theirs.
        if (!isRead)
        {
            go.transform.Find("lblSender").GetComponent<UILabel>().color = GamePlayer.Instance.GetMailManager().colorReaded;
            go.transform.Find("lblTitle").GetComponent<UILabel>().color = GamePlayer.Instance.GetMailManager().colorReaded;
            go.transform.Find("lblTime").GetComponent<UILabel>().color = GamePlayer.Instance.GetMailManager().colorReaded;
        }
        else
        {
            go.transform.Find("lblSender").GetComponent<UILabel>().color = Color.white;
            go.transform.Find("lblTitle").GetComponent<UILabel>().color = Color.white;
            go.transform.Find("lblTime").GetComponent<UILabel>().color = Color.white;
        }
    }
    #endregion

    #region 列表里面点击了一封邮件
    /// <summary>
    /// Mail的点击事件分两个状态
    /// 1.Item:未读，弹出请求详细信息
    /// 2.Item:已读，弹出详细信息
    /// </summary>
    /// <param name="go"></param>
    private void OnClickMail(GameObject go)
    {
        //处理Item请求详细
        var t_MailId = long.Parse(go.name);
        // The indexer throws KeyNotFoundException if the parsed id is not in MailsDic.
        var t_Mail = GamePlayer.Instance.GetMailManager().MailsDic[t_MailId];
        //未请求过的需要请求
        if (t_Mail.mailRead == 0)
        {
            var t_MailMgr = GamePlayer.Instance.GetMailManager();
            // Unread mails are not shown here. The detail panel opens when the Mails_DetailInfo
            // event arrives with this id.
            t_MailMgr.ReqMailDetailInfo(t_MailId);
        }
        else//处理Item详细打开
        {
            SetMailDetailInfo(t_MailId);
        }
    }

    private void OnClickMailListBtn(GameObject go)
    {
        var t_BtnName = go.name;
        switch (t_BtnName)
        {
            case "btnDelete":
                // The row's name, which is the parent of the delete button, supplies the id passed
                // on to DeleteMail when the popup confirms.
                GUIManager.Instance.ShowPopView("DeleteMail", DeleteMail, new object[] { long.Parse(go.transform.parent.name) });
                break;
        }
    }

    private void DeleteMail(params object[] args)
    {
        // Unboxes the id packed by OnClickMailListBtn and sends it as a one-element list.
        var t_MailId = (long)args[0];
        var t_mailMgr = GamePlayer.Instance.GetMailManager();
        var t_idList = new List<long>();
        t_idList.Add(t_MailId);
        t_mailMgr.ReqDeleteMail(t_idList);
    }
    #endregion


    #region 邮件详细信息
    /// <summary>
    /// 设置邮件详细信息
    /// </summary>
    /// <param name="mailID"></param>
    private void SetMailDetailInfo(long mailID)
    {
        // Fills the detail panel from the manager's data, shows one icon per merged award, toggles
        // the get button, then switches to detail mode and resets layout. It also stores mailID as
        // the current detail mail.
        var t_MailInfo = GamePlayer.Instance.GetMailManager().GetMailData(mailID);
        var t_PrizeData = t_MailInfo.awardList;
        GamePlayer.Instance.GetMailManager()._detailMailID = mailID;
        lblSender.text = t_MailInfo.sender;				//邮件发送者
        lblTime.text = CommonHelper.GetMailTime(t_MailInfo.mailTime);  //发送时间
        lblTitle.text = t_MailInfo.mailTitle;             //邮件标题
        lblContent.text = t_MailInfo.mailText;            //邮件内容
        lblContent.ResizeCollider();//下面的奖品大小和内容有关，所以上面一定要调整收集器
        //合并奖励
        t_PrizeData = UIHelper.GetMergeAwardList(t_PrizeData);
        //往UI上设置数据
        for (var i = 0; i < t_PrizeData.Count; i++)
        {
            // Icons are reused by index. For example, 2 pooled icons and 4 awards clone two more;
            // 4 pooled and 1 award hide the last three.
            if (i < itemList.Count)
            {
                RefreshIcon(itemList[i], t_PrizeData[i], t_MailInfo.mailAttach);
                itemList[i].Show();
            }
            else
            {
                var t_GO = CloneTemplate(prizeTemplate);
                var t_Item = new ItemIcon(t_GO);
                RefreshIcon(t_Item, t_PrizeData[i], t_MailInfo.mailAttach);
                t_Item.Show();
                itemList.Add(t_Item);
            }
        }
        for (var i = t_PrizeData.Count; i < itemList.Count; i++)
        {
            itemList[i].Hide();
        }
        // The get button appears only when mailAttach is 1, matching the get-all selection rule.
        if (t_MailInfo.mailAttach == 1)
        {
            btnMailPanelGet.SetActive(true);
        }
        else
        {
            btnMailPanelGet.SetActive(false);
        }
        //隐藏主界面
        listPanel.SetActive(false);
        mailListBg.SetActive(false);
        mailPanel.SetActive(true);
        // Layout is reset only after the panel is active and the icon set is final, so the grid
        // and scroll views measure the current content.
        prizeGrid.Reposition();
        prizeScroll.ResetPosition();
        //设置邮件内容Scroll
        m_ContentScrollView.ResetPosition();
    }



    /// <summary>
    /// For award type 20, tempID is swapped for the id that FashionDescContainer returns for the
    /// current player before the icon reads it. Other types pass through unchanged.
    /// </summary>
    private void RefreshIcon(ItemIcon item, AwardData data, int mailAttach)
    {
        if (data.type == 20) //是时装
        {
            var t_FashionId = DataManager.Instance.FashionDescContainer.GetTempIdByTypeAndPlayerId(GamePlayer.Instance.PlayerId,
                data.tempID);
            data.tempID = t_FashionId;
        }
        item.RefreshIcon(data);
    }
    #endregion
}
