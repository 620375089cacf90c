/*
 * Drives the force member panel: the member list, the online count, a row selection mark, the
 * action buttons and two popups. UpdateData does nothing while SortMemberList is null. Otherwise
 * it shows the panel, closes both popups and fills pooled rows in list order, counting online
 * members and noting the time value of the member at position 1. It then selects the first row and
 * shows or hides the examine, impeach, dissolve and quit buttons from the player's office and that
 * time. Rows call back into the panel to move the selection or open the ChaterInfo popup. Dissolve
 * needs a typed key in a confirm popup, and impeach and quit go through GUIManager pop views whose
 * callbacks send the request.
 */
using System.Collections.Generic;
using UnityEngine;

public class ForceView_MemberHall {

    // Manager
    private ForceManager m_ForceManager;

    // UI Component
    private GameObject m_objWgt;
    private UIButton m_btnHide;
    private UIScrollView m_svMember;
    private UIGrid m_gridMember;
    private GameObject m_objMemberTemp;
    private UILabel m_lblOnlineNum;
    private UIButton m_btnExamineMember;
    private UIButton m_btnImpeach;
    private UIButton m_btnDissove;
    private UIButton m_btnQuit;
    private UIGrid m_gridButton;
    //解散宗派二次确认
    public GameObject m_objConfirmPop;
    private UIInput m_inputConfirm;
    private UILabel m_lblConfirmTip;
    private UIButton m_btnConfirmDissove;
    private UIButton m_btnHideConfrim;

    //审核标记
    private GameObject m_objTip_Examine;

    public GameObject m_objChapterInfo;
    /// <summary>
    /// Popup offering add friend, view info and private chat for another member; it is positioned
    /// at the clicked head icon.
    /// </summary>
    private ChaterInfo m_ChaterInfo;

    /// <summary>
    /// Row pool; it only grows, and rows past the current member count are hidden with cid -1.
    /// </summary>
    private List<SpecMember> m_MemberList = new List<SpecMember>();
    private ForceView m_parent;

    /// <summary>
    /// Its inventory count decides whether impeachment is offered by item or by gold.
    /// </summary>
    private int m_nInpeachItem = 70087;  //弹劾令牌

    public ForceView_MemberHall( GameObject obj, ForceView parent )
    {
        m_objWgt = obj;
        m_parent = parent;
        m_ForceManager = GamePlayer.Instance.GetForceManager();
        InitUI();
    }

    void InitUI()
    {
        m_svMember = UIHelper.GetChild<UIScrollView>( m_objWgt, "Scroll View" );
        m_gridMember = UIHelper.GetChild<UIGrid>( m_objWgt, "Scroll View/Grid" );
        m_objMemberTemp = UIHelper.GetChild(m_objWgt, "Scroll View/Grid/template");
        m_lblOnlineNum = UIHelper.GetChild<UILabel>( m_objWgt, "Lbl_OnLineNum" );
        m_gridButton = UIHelper.GetChild<UIGrid>( m_objWgt, "GridButton" );
        m_btnExamineMember = UIHelper.GetChild<UIButton>( m_objWgt, "GridButton/Btn_Examine" );
        EventDelegate.Add( m_btnExamineMember.onClick, OnBtnExamineMemberClick );
        m_btnImpeach = UIHelper.GetChild<UIButton>( m_objWgt, "GridButton/Btn_Impeach" );
        EventDelegate.Add( m_btnImpeach.onClick, OnBtnImpeachClick );
        m_btnDissove = UIHelper.GetChild<UIButton>( m_objWgt, "GridButton/Btn_Dissolve" );
        EventDelegate.Add( m_btnDissove.onClick, OnBtnDissoveClick );
        m_btnQuit = UIHelper.GetChild<UIButton>( m_objWgt, "GridButton/Btn_Quit" );
        EventDelegate.Add( m_btnQuit.onClick, OnBtnQuitClick );
        m_btnHide = UIHelper.GetChild<UIButton>( m_objWgt, "Btn_Exit" );
        EventDelegate.Add( m_btnHide.onClick, OnBtnHideClick );

        // The examine mark is a child of the examine button, so hiding the button also hides the
        // mark.
        m_objTip_Examine = UIHelper.GetChild(m_btnExamineMember.gameObject, "Tip");

        m_objChapterInfo = UIHelper.GetChild( m_objWgt, "ChaterInfo" );
        m_ChaterInfo = new ChaterInfo( m_objChapterInfo, this );

        m_objConfirmPop = UIHelper.GetChild( m_objWgt, "ConfirmPop" );
        m_inputConfirm = UIHelper.GetChild<UIInput>( m_objConfirmPop, "InputAccount" );
        m_lblConfirmTip = UIHelper.GetChild<UILabel>( m_objConfirmPop, "Lbl_Desc" );
        m_btnConfirmDissove = UIHelper.GetChild<UIButton>( m_objConfirmPop, "btnOK" );
        EventDelegate.Add( m_btnConfirmDissove.onClick, ConfirmDissoveForce );
        m_btnHideConfrim = UIHelper.GetChild<UIButton>( m_objConfirmPop, "btnClose" );
        EventDelegate.Add( m_btnHideConfrim.onClick, HideConfrimDissolve );
    }

    public void OnCloseChapterInfo()
    {
        m_objChapterInfo.SetActive( false );
    }

    public void UpdateData()
    {
        // Returning here leaves the panel, popups and rows exactly as they were.
        if (m_ForceManager.SortMemberList == null)
        {
            return;
        }
        m_objWgt.SetActive( true );
        // A refresh closes both popups so neither stays open over rows that may now show different
        // members.
        m_ChaterInfo.HideWgt();
        HideConfrimDissolve();

        int Num = m_ForceManager.SortMemberList.Count;
        int OnlineNum = 0;
        // Time value of the last member found at position 1; it stays 0 if none is found, which
        // keeps the impeach button hidden.
        long CurForceOffice = 0;
        for (int i = 0; i < Num; i++)
        {
            if (i >= m_MemberList.Count)
            {
                GameObject objMember = UIHelper.CloneTemplate(m_objMemberTemp);
                SpecMember member = new SpecMember( objMember, this );
                m_MemberList.Add(member);
            }
            m_MemberList[i].UpdateInfo( m_ForceManager.SortMemberList[i] );

            // A time of zero or less counts as online; SpecMember.UpdateInfo uses the same test to
            // tint the icon.
            if (m_ForceManager.SortMemberList[i].memberData.time <= 0)
                OnlineNum++;

            if (m_ForceManager.SortMemberList[i].position == 1)
            {
                CurForceOffice = m_ForceManager.SortMemberList[i].memberData.time;
            }
        }
        for (int i = Num; i < m_MemberList.Count; i++)
        {
            m_MemberList[i].HideItem();
        }

        // After every refresh the first row is selected; skipped when the list is empty.
        if (Num > 0 )
            UpdateSelectMask( m_MemberList[0].m_playerCid );

        m_svMember.ResetPosition();
        m_gridMember.Reposition();
        // Example: 3 online out of 20 shows "3/20".
        m_lblOnlineNum.text = string.Format( "{0}/{1}", OnlineNum, Num );

        // The office table decides whether the player may review applicants; the mark on the
        // button follows CheckSEnableExamineMember and is forced off when the button is hidden.
        if (DataManager.Instance.UnionOfficeDescContainer.GetEnableExamineMember( m_ForceManager.CurForceOffice ) )
        {
            m_btnExamineMember.gameObject.SetActive( true );
            m_objTip_Examine.SetActive( m_ForceManager.CheckSEnableExamineMember() );
        }
        else
        {
            m_btnExamineMember.gameObject.SetActive( false );
            m_objTip_Examine.SetActive( false );
        }

        // 7 * 24 * 3600 = 604800 seconds, seven days. Example: a position-1 time of 700000 shows
        // the impeach button unless the player's own office is 1; a time of 600000 hides it.
        long second = 7 * 24 * 3600;
        if (CurForceOffice >= second && m_ForceManager.CurForceOffice != 1 )
        {
            m_btnImpeach.gameObject.SetActive( true );
        }
        else
        {
            m_btnImpeach.gameObject.SetActive( false );
        }
        // Dissolve and quit are exclusive: offices the table allows to dissolve get no quit
        // button, and all others get quit only.
        if (DataManager.Instance.UnionOfficeDescContainer.GetEnableDissolveForce( m_ForceManager.CurForceOffice ) )
        {
            m_btnDissove.gameObject.SetActive( true );
            m_btnQuit.gameObject.SetActive( false );
        }
        else
        {
            m_btnDissove.gameObject.SetActive( false );
            m_btnQuit.gameObject.SetActive( true );
        }
        // Re-lay out the button grid after toggling so the remaining buttons close up.
        m_gridButton.Reposition();
    }

    public void OnCloseConfirmPop() {
        m_objConfirmPop.SetActive(false);
    }

    /// <summary>
    /// Refreshes only the examine mark, without rebuilding the list.
    /// </summary>
    public void UpdateTip()
    {
        m_objTip_Examine.SetActive(m_ForceManager.CheckSEnableExamineMember());
    }

    void OnBtnExamineMemberClick()
    {
        m_parent.OnBtnExamineMemberClick();
        AudioManager.Instance.Play2DSound( "Sound_130026" );
    }

    void OnBtnImpeachClick()
    {
        string itemName = DataManager.Instance.ItemDescContainer.GetItemName( m_nInpeachItem );
        // With at least one of the item, the item confirm popup gets args {1, itemName}; otherwise
        // the gold popup gets the configured gold cost and the item name.
        if (GamePlayer.Instance.GetItemManager().GetItemCount( m_nInpeachItem ) > 0)
        {
            GUIManager.Instance.ShowPopView( "ForceImpeachByItem", ComfirmImpeachByItem, null, new object[2] { 1, itemName } );
        }
        else
        {
            GUIManager.Instance.ShowPopView( "ForceImpeachByGold", ComfirmImpeachByGold, null, new object[2] { CommonDefine.ForceDefine.m_ImpeachGold, itemName } );
        }
    }

    /// <summary>
    /// Popup confirm callback; args are ignored and the request carries no parameters.
    /// </summary>
    void ComfirmImpeachByItem( params object[] args )
    {
        m_ForceManager.SendImpeachByItem();
    }

    void ComfirmImpeachByGold( params object[] args )
    {
        m_ForceManager.SendImpeachByGold();
    }

    void OnBtnDissoveClick()
    {
        ShowConfrimDissove();
    }

    //显示解散宗派二次确认
    void ShowConfrimDissove()
    {
        m_objConfirmPop.SetActive( true );
        // The prompt has the confirm key substituted in, and the input is cleared each time so
        // text typed on an earlier open cannot carry over.
        m_lblConfirmTip.text = UIHelper.GetReplaceText( "ForceDissoveConfrim", CommonDefine.ForceDefine.m_ConfirmDissolveKey );
        m_inputConfirm.value = string.Empty;
    }

    public void HideConfrimDissolve()
    {
        m_objConfirmPop.SetActive( false );
    }

    void ConfirmDissoveForce()
    {
        // Exact string comparison; on a mismatch only a failure popup is shown and the confirm
        // popup stays open for another try.
        if (m_inputConfirm.value == CommonDefine.ForceDefine.m_ConfirmDissolveKey)
        {
            m_ForceManager.SendDissoveForce();
        }
        else
        {
            GUIManager.Instance.ShowPopView( "ForceDissoveFail" );
        }
    }

    void OnBtnQuitClick()
    {
        // The current force's name is passed to the pop view as its argument.
        GUIManager.Instance.ShowPopView( "ForceQuit", ConfirmQuitForce, null, m_ForceManager.CurForce.Name );
    }

    void ConfirmQuitForce( params object[] args )
    {
        m_ForceManager.SendQuitForce();
    }

    void OnBtnHideClick()
    {
        AudioManager.Instance.Play2DSound( "Sound_130026" );
        m_objWgt.SetActive( false );
        m_parent.ShowMenu();
    }

    /// <summary>
    /// Marks by cid, not by index. Hidden rows carry -1, so they match only when selectID is -1.
    /// </summary>
    void UpdateSelectMask( int selectID )
    {
        for (int i = 0; i < m_MemberList.Count; i++)
        {
            if (m_MemberList[i].m_playerCid == selectID)
            {
                m_MemberList[i].ShowSelectMask(true);
            }
            else
            {
                m_MemberList[i].ShowSelectMask(false);
            }
        }
    }

    /// <summary>
    /// Forwards to the ChaterInfo popup; SpecMember calls this because ChaterInfo is held privately
    /// by the panel.
    /// </summary>
    public void ShowChaterInfo( int cid, string name, Vector3 pos )
    {
        m_ChaterInfo.UpdateInfo( cid, name, pos );
    }

    //------------------------------------------------------------
    private class SpecMember
    {
        private GameObject m_objItem;
        private UIButton m_btnPlayer;
        private UIButton m_btnChat;
        private UILabel m_lblContribution;
        private UILabel m_lblTime;
        private UISprite m_sprOffice;
        private UISprite m_sprIcon;
        private UILabel m_lblName;
        private UILabel m_lblFightValue;
        private GameObject m_objSelctMask;

        private ForceView_MemberHall m_parent;

        /// <summary>
        /// Public so the panel can match rows for selection; -1 while the row is hidden.
        /// </summary>
        public int m_playerCid;
        private string m_playerName;

        public SpecMember( GameObject obj, ForceView_MemberHall parent )
        {
            m_objItem = obj;
            m_parent = parent;
            m_btnPlayer = m_objItem.GetComponent<UIButton>();
            EventDelegate.Add( m_btnPlayer.onClick, OnBtnMemberClick );
            m_lblContribution = UIHelper.GetChild<UILabel>( m_objItem, "Lbl_Contribution" );
            m_lblTime = UIHelper.GetChild<UILabel>( m_objItem, "Lbl_Time" );
            m_sprOffice = UIHelper.GetChild<UISprite>( m_objItem, "Spr_Office" );
            m_sprIcon = UIHelper.GetChild<UISprite>( m_objItem, "Icon/headIcon" );
            m_lblName = UIHelper.GetChild<UILabel>( m_objItem, "Icon/lblName" );
            m_lblFightValue = UIHelper.GetChild<UILabel>( m_objItem, "Icon/fightValue/lblFightNum" );
            m_objSelctMask = UIHelper.GetChild( m_objItem, "selectMask" );
            m_btnChat = UIHelper.GetChild<UIButton>( m_objItem, "Icon/headIcon/Sprite" );
            EventDelegate.Add( m_btnChat.onClick, OnBtnChatClick );
        }

        /// <summary>
        /// Moves the selection locally before requesting the member's details.
        /// </summary>
        void OnBtnMemberClick()
        {
            m_parent.UpdateSelectMask( m_playerCid );
            GamePlayer.Instance.GetForceManager().SendReqMemberInfo( m_playerCid );
        }

        public void UpdateInfo( netData.UnionMemberNetData data )
        {
            m_playerCid = data.memberData.cid;
            m_playerName = data.memberData.name;
            m_objItem.SetActive( true );
            m_lblContribution.text = data.tContribution.ToString();
            m_lblTime.text = CommonHelper.GetOnlineDesc( data.memberData.time );
            UIHelper.GetForceOfficeSprite( m_sprOffice, data.position );
            // The head sprite is looked up through the member's playerId, while the row's identity
            // is memberData.cid.
            UIHelper.SetPlayerHeadSprite( m_sprIcon, DataManager.Instance.PlayerDescContainer.GetMiniHead( data.memberData.playerId ) );

            // Positive time means the member is not counted online, so the icon is tinted black;
            // otherwise it is white.
            if (data.memberData.time > 0)
            {
                m_sprIcon.color = Color.black;
            }
            else
            {
                m_sprIcon.color = Color.white;
            }
            m_lblName.text = data.memberData.name;
            m_lblFightValue.text = data.memberData.fightValue.ToString();
        }

        public void HideItem()
        {
            m_playerCid = -1;
            m_objItem.SetActive( false );
        }

        public void ShowSelectMask(bool bShow)
        {
            m_objSelctMask.SetActive( bShow );
        }

        void OnBtnChatClick()
        {
            //如果不是自己则弹出菜单：私聊，加为好友，查看信息
            if (m_playerCid != GamePlayer.Instance.Cid)
            {
                // Passes the head button's world position so the popup opens beside the clicked
                // member; clicks on the player's own row do nothing.
                m_parent.ShowChaterInfo( m_playerCid, m_playerName, m_btnChat.transform.position );
            }
        }
    }

    private class ChaterInfo
    {
        private GameObject m_objWgt;
        private ForceView_MemberHall m_parent;

        private UIButton m_btnAddFriend;
        private UIButton m_btnLookInfo;
        private UIButton m_btnChat;
        private UIButton m_btnHide;

        /// <summary>
        /// Zero until UpdateInfo first runs; each action hides the popup and then returns without a
        /// request while this is 0.
        /// </summary>
        private int m_nCurCid;
        private string m_nCurName;

        public ChaterInfo( GameObject obj, ForceView_MemberHall parent )
        {
            m_objWgt = obj;
            m_parent = parent;
            m_btnAddFriend = UIHelper.GetChild<UIButton>( m_objWgt, "BtnAddFriend" );
            EventDelegate.Add( m_btnAddFriend.onClick, OnBtnAddFriendClick );
            m_btnLookInfo = UIHelper.GetChild<UIButton>( m_objWgt, "BtnLookArray" );
            EventDelegate.Add( m_btnLookInfo.onClick, OnBtnLookInfoClick );
            m_btnChat = UIHelper.GetChild<UIButton>( m_objWgt, "BtnSendMsg" );
            EventDelegate.Add( m_btnChat.onClick, OnBtnChatClick );
            m_btnHide = UIHelper.GetChild<UIButton>( m_objWgt, "Close" );
            EventDelegate.Add( m_btnHide.onClick, HideWgt );
        }

        public void UpdateInfo( int playerCid, string playerName, Vector3 pos )
        {
            m_nCurCid = playerCid;
            m_nCurName = playerName;
            m_objWgt.SetActive( true );
            m_objWgt.transform.position = pos;

            FriendManager manager = GamePlayer.Instance.GetFriendManager();
            // 更新好友按钮状态
            if (manager.ServerFriendList.ContainsKey( m_nCurCid ))
            {
                // Black marks an existing friend; the button stays clickable and then shows the
                // AlreadyFriend popup instead of sending a request.
                UIHelper.SetButtonColor( m_btnAddFriend, Color.black );
            }
            else
            {
                UIHelper.SetButtonColor( m_btnAddFriend, Color.white );
            }
        }

        void OnBtnAddFriendClick()
        {
            HideWgt();
            if (m_nCurCid == 0)
            {
                return;
            }
            if (GamePlayer.Instance.GetFriendManager().ServerFriendList.ContainsKey( m_nCurCid ))
            {
                GUIManager.Instance.ShowPopView("AlreadyFriend" );
            }
            else
            {
                FriendManager manager = GamePlayer.Instance.GetFriendManager();
                List<int> lstCid = new List<int>();
                lstCid.Add( m_nCurCid );
                // Sent as a one-element list.
                manager.ReqAddFriends( lstCid);
            }
        }

        void OnBtnLookInfoClick()
        {
            HideWgt();
            if (m_nCurCid == 0)
            {
                return;
            }
            NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().SendReqCharInfo( m_nCurCid );
        }

        void OnBtnChatClick()
        {
            HideWgt();
            if (m_nCurCid == 0)
            {
                return;
            }
            // Reaches the owning ForceView through the panel and clears its m_bNeedResetView flag
            // before the chat event is sent.
            m_parent.m_parent.m_bNeedResetView = false;
            // The event carries the member's cid and name as its two arguments.
            LogicEventDispatcher.Instance.SendLogicEventForce<ChatView>(LogicEventType.Private_Chat,new object[] { m_nCurCid, m_nCurName });
        }

        public void HideWgt()
        {
            m_objWgt.SetActive( false );
        }
    }
}
