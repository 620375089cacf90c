/*
 * Runs the chat window. Channel tabs filter the shared SocialMsgManager message list into a pool
 * of reusable message rows (GroupMsg), and a side panel of chatter rows (GroupRoleInfo) is filled
 * either from message senders or from online friends. Text, face, item-share and audio sends first
 * pass the send-interval check; all but audio also pass the private-target check. They then go to
 * CommonNetLogic.SendChatMsg with the current channel and the selected player id. Incoming
 * ChatMsg_Update events append or recycle rows through AddChatMsg while the window is shown. The
 * chatter panel, the info popup and the private channel all share one selection, held in
 * m_SelectPlayerId and m_SelectPlayer. RefreshSelect must run before that id changes, because it
 * reads the old id to clear the old highlight.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Text;
using netData;

/// <summary>
/// Chat window built on IView; Init wires the widgets once, OnShow and OnHide bracket event
/// listening, and the per-frame Update drives audio playback progress.
/// </summary>
public class ChatView:IView
{
    #region 分组二

    /// <summary>
    /// One row in the chatter side panel, cloned from the GroupRole template and reused for
    /// different players. m_IsFriend decides what clicking the row does: friends go straight to
    /// private chat, other players get the info popup or become the selected target.
    /// </summary>
    private class GroupRoleInfo
    {
        private UILabel m_LabName;
        private UISprite m_IconRole;
        private UISprite m_SpriteVip;
        private GameObject m_GroupObj;
        private GameObject m_ObjSelected;
        private ChatView m_View;
        /// <summary>
        /// Public so that GetRoleInfo can find a row by player id; the value stays set while the
        /// row is hidden, so hidden rows are still found and reused for the same player.
        /// </summary>
        public int m_Cid;
        public string m_RoleName;
        private bool m_IsFriend;

        /// <summary>
        /// Fetches the child widgets by path once; the head icon's click and the right-hand button
        /// are bound to this row instance, so they act on whatever player the row holds at the time
        /// of the click.
        /// </summary>
        public GroupRoleInfo(ChatView view, GameObject group)
        {
            m_View = view;
            m_GroupObj = group;
            m_LabName = UIHelper.GetChild<UILabel>(group, "LabelName");
            m_IconRole = UIHelper.GetChild<UISprite>(group, "Icon");
            m_SpriteVip = UIHelper.GetChild<UISprite>(group, "SpriteVip");
            m_ObjSelected = UIHelper.GetChild(group, "Select");
            GameObject headObj = UIHelper.GetChild(group, "Icon");
            UIEventListener.Get(headObj).onClick = OnClickHead;
            UIButton btnSelect = UIHelper.GetChild<UIButton>(group, "BtnRight");
            EventDelegate.Add(btnSelect.onClick,OnSelectRight);
        }

        /// <summary>
        /// Rebinds the row to a player. The VIP sprite name is built from the level, so vip 3 gives
        /// "V3".
        /// </summary>
        public void Update(int cid, string roleName, int tempId, int vip, bool isFriend)
        {
            m_Cid = cid;
            m_RoleName = roleName;
            m_LabName.text = roleName;
            UIHelper.SetPlayerHeadSprite(m_IconRole, DataManager.Instance.PlayerDescContainer.GetMiniHead(tempId));
            m_SpriteVip.spriteName = string.Format("V{0}", vip);
            // If the head sprite name is not found in the atlas the sprite is invalid, so it falls
            // back to the "none" sprite rather than drawing nothing.
            if (!m_IconRole.isValid)
                m_IconRole.spriteName = "none";
            m_IsFriend = isFriend;
        }

        /// <summary>
        /// A non-friend opens the info popup at the head icon's world position; a friend opens
        /// private chat with that player.
        /// </summary>
        private void OnClickHead(GameObject obj)
        {
            if (!m_IsFriend)
            {
                m_View.ShowChaterInfo(m_Cid, m_IconRole.transform.position);
            }
            else
            {
                m_View.PrivateChat(m_Cid, m_RoleName); 
            }
        }

        /// <summary>
        /// For non-friends the result depends on the channel: in the private channel the
        /// conversation target is switched and the list reloaded, and elsewhere the player is only
        /// selected as target.
        /// </summary>
        private void OnSelectRight()
        {
            if (m_IsFriend)
            {
                m_View.PrivateChat(m_Cid,m_RoleName);
            }
            else
            {
                if(m_View.m_CurChannel == ChannelType.Private)
                {
                    m_View.ChangePrivateChater(m_Cid, m_RoleName);
                }
                else
                {
                    m_View.SelectChater(m_Cid, m_RoleName);
                }              
            }
           
        }

        /// <summary>
        /// Shows or hides the selection highlight; RefreshSelect in the view is the caller that
        /// keeps a single highlighted row.
        /// </summary>
        public void Select(bool select)
        {
            m_ObjSelected.SetActive(select);
        }

        public void Show()
        {
            m_GroupObj.SetActive(true);
        }

        public void Hide()
        {
            m_GroupObj.SetActive(false);
        }
    }

    #endregion

    private UIGrid m_GridChannel;
    /// <summary>
    /// Channel toggles found under TabGrid. Each toggle's name is the numeric channel value, which
    /// is how OnTabChannel and SelectChanel map between tabs and ChannelType.
    /// </summary>
    private List<UIToggle> m_TabChannel;
    /// <summary>
    /// The tab named "4", matching ChannelType.Group; OnShow hides it when the player has no force.
    /// </summary>
    private UIToggle m_TabForce;
    private UIToggle m_ToggleMsgTypeChange;
    private UIInput m_InputMsg;
    private GameObject m_GroupRoleTemp;
    private UIGrid m_GridRoleInfo;
    private UIScrollView m_ScrollViewChater;
    /// <summary>
    /// Pool of chatter rows, capped at m_MaxRoleCount. Index 0 is the row next in line to be
    /// recycled.
    /// </summary>
    private List<GroupRoleInfo> m_ChaterList = new List<GroupRoleInfo>();
    private GameObject m_GroupChaterInfo;
    private UIButton m_BtnAdd;
    private GameObject m_MsgTemp;
    private UIRichGrid m_GridMsg;
    private UIScrollView m_ScorllViewMsg;
    /// <summary>
    /// Pool of message rows in display-binding order; rows are shown or hidden rather than
    /// destroyed.
    /// </summary>
    private List<GroupMsg> m_MsgList = new List<GroupMsg>();
    /// <summary>
    /// World acts as "show every channel" when filtering; any other value shows only messages with
    /// that channel number.
    /// </summary>
    private ChannelType m_CurChannel = ChannelType.World;
    private ChatMsgType m_CurMsgType = ChatMsgType.Text;
    /// <summary>
    /// True only between a successful StartRecord on press and the matching release.
    /// </summary>
    private bool m_CanRecord = false;
    /// <summary>
    /// The row whose audio is playing; it receives progress updates from Update.
    /// </summary>
    private GroupMsg m_CurGroupMsg = null;
    /// <summary>
    /// Time.time at which playback started; 0 means nothing is playing.
    /// </summary>
    private float m_PlayRecordTme = 0f;
    private float m_RecordLength = 0f;
    /// <summary>
    /// Starts at -100 so that the first send right after startup is more than the interval past the
    /// last one.
    /// </summary>
    private float m_LastChatTime = -100F;

    private bool m_IsGMMode;

    private GameObject m_PrivateChatTips;
    private UILabel m_LabelPrivateChat;
    private GameObject m_RecordTip;
    /// <summary>
    /// 0 and the empty string mean no target is selected. The name alone decides whether a private
    /// message may be sent.
    /// </summary>
    private int m_SelectPlayerId = 0;
    private string m_SelectPlayer = String.Empty;
    private ChatShareGroup m_ChatShareGroup;
    private ChatFaceGroup m_ChatFaceGroup;

    protected override void Init()
    {
        // Set first thing, since the per-frame Update below is what advances audio playback
        // progress.
        NeedUpdate = true;
        m_ToggleMsgTypeChange = GetChild<UIToggle>("ToggleMsgType");
        // The toggle's onChange handler also runs when its value is set from code, so any code
        // that flips a toggle here reaches its handler.
        EventDelegate.Add(m_ToggleMsgTypeChange.onChange, OnChangeMsgType);
        m_InputMsg = GetChild<UIInput>("InputChat");
        // Submit on the input field and the Send button share one handler, so Enter and the button
        // act the same.
        EventDelegate.Add(m_InputMsg.onSubmit, OnSendTextMsgHandler);
        UIButton btnSend = GetChild<UIButton>("BtnSend");
        EventDelegate.Add(btnSend.onClick, OnSendTextMsgHandler);
        UIButton btnClose = GetChild<UIButton>("BtnClose");
        EventDelegate.Add(btnClose.onClick, OnCloseView);
        UIEventTrigger trigger = GetChild<UIEventTrigger>("BtnAudio");
        // Press starts recording and release sends it, so holding the button is what records.
        EventDelegate.Add(trigger.onPress, OnStartRecordAudioMsg);
        EventDelegate.Add(trigger.onRelease, OnSendAudioMsg);
        //分享物品
        UIButton btnBag = GetChild<UIButton>("SharePanel/BtnBag");
        EventDelegate.Add(btnBag.onClick, OnShowBagShareHandler);
        UIButton btnHero = GetChild<UIButton>("SharePanel/BtnHero");
        EventDelegate.Add(btnHero.onClick, OnShowHeroShareHandler);
        //聊天对象
        m_ToggleAll = GetChild<UIToggle>("ChaterTab/ToggleAll");
        EventDelegate.Add(m_ToggleAll.onChange, OnToggleAllHandler);
        m_ToggleFriend = GetChild<UIToggle>("ChaterTab/ToggleFriend");
        EventDelegate.Add(m_ToggleFriend.onChange, OnToggleFriendHandler);
        m_GridChannel = GetChild<UIGrid>("TabGrid");
        int count = m_GridChannel.transform.childCount;
        m_TabChannel = new List<UIToggle>();
        // Only children that carry a UIToggle become channel tabs, so other children in the grid
        // are ignored.
        for (int i = 0; i < count; i++)
        {
            UIToggle toggle = m_GridChannel.transform.GetChild(i).GetComponent<UIToggle>();
            if (toggle != null)
            {
                m_TabChannel.Add(toggle);
                EventDelegate.Add(toggle.onChange, OnTabChannel);
            }
        }
        m_TabForce = UIHelper.GetChild<UIToggle>(m_GridChannel.gameObject,"4");
        m_MsgTemp = GetChild("MsgPanel/UIGrid/GroupMsg");
        m_ScorllViewMsg = GetChild<UIScrollView>("MsgPanel");
        m_GridMsg = GetChild<UIRichGrid>("MsgPanel/UIGrid");
        // Both grids sort by SortByTime, which reads the row object names that are set to message
        // times.
        m_GridMsg.onCustomSort = SortByTime;
        m_GroupRoleTemp = GetChild("ChaterPanel/UIGrid/GroupRole");
        m_GridRoleInfo = GetChild<UIGrid>("ChaterPanel/UIGrid");
        m_GridRoleInfo.onCustomSort = SortByTime;
        m_ScrollViewChater = GetChild<UIScrollView>("ChaterPanel");
        m_GroupChaterInfo = GetChild("ChaterInfo");
        UIButton btnCloseInfo = GetChild<UIButton>("ChaterInfo/Close");
        EventDelegate.Add(btnCloseInfo.onClick, OnHideChaterInfo);
        m_BtnAdd = GetChild<UIButton>("ChaterInfo/BtnAddFriend");
        EventDelegate.Add(m_BtnAdd.onClick, OnAddFriend);
        UIButton btnLook = GetChild<UIButton>("ChaterInfo/BtnLookArray");
        EventDelegate.Add(btnLook.onClick, OnLookArray);
        UIButton btnPrivate = GetChild<UIButton>("ChaterInfo/BtnSendMsg");
        EventDelegate.Add(btnPrivate.onClick, OnPrivateChat);
        UIButton btnShield = GetChild<UIButton>("ChaterInfo/BtnShieldPlayer");
        EventDelegate.Add(btnShield.onClick,OnShieldPlayer);
        m_PrivateChatTips = GetChild("PrivateChatTips");
        m_LabelPrivateChat = GetChild<UILabel>("PrivateChatTips/Label");
        m_RecordTip = GetChild("GroupRecordTip");
        //初始化INSTANCE
        m_UIGameObj.AddComponent<MicrophoneRecorder>();
        // shareGroupObj and chatFaceGroup are also checked by OnEscape, so they must be set here
        // before Escape can reach the view.
        shareGroupObj = GetChild("SharePanel/SharePopGroup");
        m_ChatShareGroup = new ChatShareGroup(shareGroupObj,this);
        m_LabFriendTips = GetChild("LabFriendTips");
        chatFaceGroup = GetChild("FaceGroup");
        m_ChatFaceGroup = new ChatFaceGroup(chatFaceGroup,this);
        UIButton btnFace = GetChild<UIButton>("BtnFace");
        EventDelegate.Add(btnFace.onClick,ShowFaceGroup);
    }

    /// <summary>
    /// Sorts rows by object name, largest first, and uses the instance id to break ties so the
    /// order is stable for equal times. The comparison is on text, so it follows numeric order only
    /// when the times have the same number of digits: "120" comes before "105", but "99" comes
    /// before "100".
    /// </summary>
    public static int SortByTime(Transform a, Transform b)
    {
        if (a.name == b.name)
        {
            return a.GetInstanceID().CompareTo(b.GetInstanceID());
        }
        else
        {
            return string.Compare(b.name, a.name);
        }
    }

    protected override void OnShow()
    {
        // The force tab only makes sense for a player in a force; a CurForceUid of 0 hides it.
        if (GamePlayer.Instance.GetForceManager().CurForceUid != 0)
        {
            m_TabForce.gameObject.SetActive(true);
        }
        else
        {
            m_TabForce.gameObject.SetActive(false);
        }
        // Repositioning after the tab is shown or hidden closes or opens the gap it leaves in the
        // grid.
        m_GridChannel.Reposition();
        m_GridRoleInfo.Reposition();
        // Listening starts before the list is rebuilt, so a message that arrives while the view is
        // showing goes through AddChatMsg.
        AddLogicEventListener(LogicEventType.ChatMsg_Update);
        UpdateMsgList();
        m_ScorllViewMsg.ResetPosition();
    }

    protected override void OnHide()
    {
        RemoveLogicEventListener(LogicEventType.ChatMsg_Update);
        m_IsGMMode = false;
        // Setting these toggles runs their handlers, so the next opening starts in All mode on the
        // first tab in grid order.
        m_ToggleAll.value = true;
        m_TabChannel[0].value = true;
        // Clears the chat target and its highlight so a later opening does not send to the last
        // private target.
        UnSelectChater();
        SocialMsgManager.Instance.ClearChatDirty();
        // Stops any clip still playing and restores music muted by recording or playback.
        MicrophoneRecorder.Instance.StopClip();
        AudioManager.Instance.MuteMusic(false);
    }

    /// <summary>
    /// Closes the innermost open layer first, in order: info popup, face panel, share panel. Each
    /// returns Wait so Escape only closes that layer; only when none is open does the window itself
    /// hide.
    /// </summary>
    public override EscapeState OnEscape()
    {
        if (m_GroupChaterInfo.activeInHierarchy)
        {
            OnHideChaterInfo();
            return EscapeState.Wait;
        }
        if (chatFaceGroup.activeInHierarchy)
        {
            chatFaceGroup.SetActive(false);
            return EscapeState.Wait;
        }
        if (shareGroupObj.activeInHierarchy)
        {
            shareGroupObj.SetActive(false);
            return EscapeState.Wait;
        }
        OnCloseView();
        return EscapeState.Hide;
    }

    public override void OnReceiveLogicEvent(EventPackage package)
    {
        if (package.EventType == LogicEventType.ChatMsg_Update)
        {
            // The first event object is expected to be a ChatData; a null result from the cast is
            // ignored by AddChatMsg.
            AddChatMsg(package.EventObject[0] as ChatData);
        }
        //点击私聊
        else if (package.EventType == LogicEventType.Private_Chat)
        {
            // EventObject[0] holds the player id and EventObject[1] the name, here and for
            // Friend_Chat below.
            PrivateChat((int)package.EventObject[0],package.EventObject[1].ToString());
        }
        //活动
        else if (package.EventType == LogicEventType.ChatView_Force)
        {
            // Clearing startsActive on the first tab stops it from taking the active state when
            // the tabs start, which would override the channel chosen here.
            m_TabChannel[0].startsActive = false;
            SelectChanel(ChannelType.Group);
        }
        else if (package.EventType == LogicEventType.Friend_Chat)
        {
            // The mode is set before the toggle is flipped, so OnToggleFriendHandler finds Friend
            // already current, skips UnSelectChater, and the selection made by PrivateChat stays
            // in place.
            m_CurChaterType = ChaterType.Friend;
            m_ToggleAll.startsActive = false;
            m_ToggleFriend.value = true;
            PrivateChat((int)package.EventObject[0], package.EventObject[1].ToString());
        }
        // Runs after every event type, so the message grid is re-laid out whatever changed.
        m_GridMsg.repositionNow = true;
    }

    private void OnCloseView()
    {
        Hide();
    }

    private void OnAddFriend()
    {
        // The popup closes even when no player is selected; the request itself needs a non-zero
        // id.
        OnHideChaterInfo();
        if (m_SelectPlayerId == 0) return;
        FriendManager manager = GamePlayer.Instance.GetFriendManager();
        List<int> players = new List<int>();
        players.Add(m_SelectPlayerId);
        // The friend manager takes a list, so the single selected id is wrapped in a one-element
        // list.
        manager.ReqAddFriends(players);
    }

    private void OnLookArray()
    {
        OnHideChaterInfo();
        if (m_SelectPlayerId == 0) return;
        NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().SendReqCharInfo(m_SelectPlayerId);
    }

    private void PrivateChat(int cid,string name)
    {
        // RefreshSelect runs before the id is assigned because it reads the old id to clear the
        // old highlight.
        RefreshSelect(cid);
        m_SelectPlayerId = cid;
        m_SelectPlayer = name;
        m_TabChannel[0].startsActive = false;
        OnPrivateChat();
    }

    /// <summary>
    /// If the channel is already private, the list is reloaded for the new target. Otherwise
    /// selecting the private tab fires OnTabChannel, which sets the channel and reloads.
    /// </summary>
    private void OnPrivateChat()
    {
        OnHideChaterInfo();
        //当前频道已为私聊,进行刷新
        if (m_CurChannel == ChannelType.Private)
        {
            UpdateMsgList();
        }
        else
        {
            SelectChanel(ChannelType.Private);
        }
    }

    private void OnShieldPlayer()
    {
        OnHideChaterInfo();
        if (m_SelectPlayerId == 0) return;
        // Hides the popup and then asks the server to filter chat from the selected player;
        // nothing is sent when no player is selected.
        NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().FilterChat(m_SelectPlayerId);
    }

    /// <summary>
    /// Finds the tab whose name equals the channel's number, for example "5" for Private, and turns
    /// it on; its onChange then runs OnTabChannel. If no tab has that name, nothing changes.
    /// </summary>
    private void SelectChanel(ChannelType channelType)
    {
        if (m_TabChannel == null)
        {
            return;
        }
        for (int i = 0; i < m_TabChannel.Count; i++)
        {
            if (m_TabChannel[i].name == ((int)channelType).ToString())
            {
                m_TabChannel[i].value = true;
                break;
            }
        }
    }

    private void OnChangeMsgType()
    {
        // The toggle on means text messages and off means audio messages; the type chosen here
        // goes with text, face and audio sends.
        if (UIToggle.current.value)
        {
            m_CurMsgType = ChatMsgType.Text;
        }
        else
        {
            m_CurMsgType = ChatMsgType.Audio;
        }
    }

    private void OnTabChannel()
    {
        // Each tab switch fires once for the tab turning off and once for the one turning on; only
        // the one turning on acts, so the list is rebuilt once.
        if (UIToggle.current.value)
        {
            // The tab name is read as the channel number, so tab "4" selects Group.
            int value = XmlHelper.Str2Int(UIToggle.current.name);
            m_CurChannel = (ChannelType)value;
            UpdateMsgList();
        }
    }

    private void ShowPrivateChannelTips(string roleName)
    {
        // Fills the "PrivateChatTips" text with the target's name and shows the banner above the
        // private conversation.
        m_LabelPrivateChat.text = UIHelper.GetReplaceText("PrivateChatTips", roleName);
        m_PrivateChatTips.SetActive(true);
    }

    //检查发言时间限制
    private bool CheckChatTimeLimit()
    {
        // Elapsed seconds since the last accepted send. With an interval of 10, a last send at 100
        // and a current time of 103.2, the elapsed time is 3.2, the remaining 6.8 is rounded up to
        // 7, and the float message shows the interval and 7.
        float timeLimit = Time.time - m_LastChatTime;
        if (timeLimit < CommonDefine.ChatDefine.m_MaxChatInterval)
        {
            int reLeftMins = Mathf.CeilToInt(CommonDefine.ChatDefine.m_MaxChatInterval - timeLimit);
            GUIManager.Instance.ShowFloatView("ChatTimeLimit", CommonDefine.ChatDefine.m_MaxChatInterval, reLeftMins);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Only the private channel needs a target, and it is judged by the name, so an id set without
    /// a name still blocks sending.
    /// </summary>
    private bool CheckPrivateLimit()
    {
        if (m_CurChannel == ChannelType.Private && string.IsNullOrEmpty(m_SelectPlayer))
        {
            GUIManager.Instance.ShowFloatView("PrivateChatNoPlayer");
            return false;
        }
        return true;
    }

    private void OnSendTextMsgHandler()
    {
        // The interval check comes first; when either check fails the method returns early and the
        // typed text stays in the input.
        if (!CheckChatTimeLimit()) 
            return;
        if (!CheckPrivateLimit())
            return;
       
        if (!String.IsNullOrEmpty(m_InputMsg.value))
        {
            // NGUI symbol codes are stripped before word filtering, so typed text cannot carry
            // colour or link markup into other players' rows.
            string reStr = NGUIText.StripSymbols(m_InputMsg.value);
            DataManager.Instance.FilterWordContainer.ReplaceWord(ref reStr);
            // The timestamp is taken only when a message actually goes out, so an empty submit
            // does not restart the interval.
            m_LastChatTime = Time.time;
            byte[] cmd = Encoding.UTF8.GetBytes(reStr);
            NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().SendChatMsg((int)m_CurChannel, (int)m_CurMsgType, cmd, m_SelectPlayerId);
        }
        else
        {
            GUIManager.Instance.ShowFloatView("ChatMsgNull");
        }
        // The input clears after a send and after an empty submit.
        m_InputMsg.value = string.Empty;
    }

    /// <summary>
    /// Sends the face placeholder text as an ordinary message; GroupMsg later turns it back into a
    /// face sprite through FaceDescContainer.GetIconName.
    /// </summary>
    public void SendChatFace(string faceReplaceText)
    {
        if (!CheckChatTimeLimit())
            return;
        if (!CheckPrivateLimit())
            return;
        m_LastChatTime = Time.time;
        byte[] cmd = Encoding.UTF8.GetBytes(faceReplaceText);
        NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().SendChatMsg((int)m_CurChannel, (int)m_CurMsgType, cmd, m_SelectPlayerId);
    }

    /// <summary>
    /// The item name is wrapped in a colour code for its quality, and the item uid goes in a
    /// separate argument next to the text.
    /// </summary>
    public void SendEquipShare(string equipName, long equipUid,int equipQulity)
    {
        if (!CheckChatTimeLimit())
            return;
        if (!CheckPrivateLimit())
            return;
        m_LastChatTime = Time.time;
        string shareText = UIHelper.GetColorCodeText(equipName, equipQulity);
        byte[] cmd = Encoding.UTF8.GetBytes(shareText);
        NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().SendChatMsg((int)m_CurChannel, 3,equipUid,cmd, m_SelectPlayerId);
    }

    /// <summary>
    /// Same path as SendEquipShare, with the hero's name, quality and uid.
    /// </summary>
    public void SendHeroShare(string heroName, long heroUid,int heroQulity)
    {
        if (!CheckChatTimeLimit())
            return;
        if (!CheckPrivateLimit())
            return;
        m_LastChatTime = Time.time;
        string shareText = UIHelper.GetColorCodeText(heroName, heroQulity);
        byte[] cmd = Encoding.UTF8.GetBytes(shareText);
        NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().SendChatMsg((int)m_CurChannel, 2, heroUid, cmd, m_SelectPlayerId);
    }

    private void OnStartRecordAudioMsg()
    {
        Debuger.Log("StartRecord...");
        // Recording start checks only the interval; the private-target check is not applied to
        // audio.
        if (!CheckChatTimeLimit())
            return;
        // Music is muted before recording starts and unmuted again if the microphone cannot start,
        // so a failure does not leave music muted.
        AudioManager.Instance.MuteMusic(true);
        m_CanRecord = MicrophoneRecorder.Instance.StartRecord();
        if (!m_CanRecord)
        {
            AudioManager.Instance.MuteMusic(false);
            GUIManager.Instance.ShowFloatView("AudioError");
            return;
        }
        m_RecordTip.SetActive(true);
    }

    private void OnSendAudioMsg()
    {
        // A release that follows a press blocked by the interval check or a failed start sends
        // nothing.
        if (!m_CanRecord) return;
        Debuger.Log("StopRecord and send");
        m_CanRecord = false;
        m_RecordTip.SetActive(false);
        AudioManager.Instance.MuteMusic(false);
        float recordLength = MicrophoneRecorder.Instance.StopRecord();
        // Clips shorter than 0.5 seconds are dropped with a notice; the recording is still stopped
        // and music restored above.
        if (recordLength < 0.5f)
        {
            GUIManager.Instance.ShowFloatView("ChatAudioShort");
            return;
        }
        byte[] audioCmd = MicrophoneRecorder.Instance.GetRecordData();
        // The timestamp and the send happen only when there is audio data, so an empty recording
        // does not use up the interval.
        if (audioCmd != null && audioCmd.Length > 0)
        {
            m_LastChatTime = Time.time;
            NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().SendChatMsg((int)m_CurChannel, (int)m_CurMsgType, audioCmd, m_SelectPlayerId);
        }
    }

    /// <summary>
    /// Remembers the row and the clip length returned by the recorder. The start time is set only
    /// for a positive length, so Update stays idle when playback fails.
    /// </summary>
    public void PlayAudio(GroupMsg groupMsg)
    {
        m_CurGroupMsg = groupMsg;
        AudioManager.Instance.MuteMusic(true);
        m_RecordLength = MicrophoneRecorder.Instance.PlayClipData(groupMsg.m_ChatData.msg);
        if (m_RecordLength > 0f)
        {
            m_PlayRecordTme = Time.time;
        }
    }

    public override void Update()
    {
        // Any zero value means no playback is being tracked, and the frame does nothing.
        if (m_PlayRecordTme == 0f || m_RecordLength == 0f || m_CurGroupMsg == null)
            return;
        // Example: a 4 s clip started at time 10. At time 11 the fill is (11-10)/4 = 0.25; at 14
        // or later the fill is set to 1, the clip stops, music returns, and the start time is
        // reset to 0 so later frames return early.
        if (m_RecordLength <= Time.time - m_PlayRecordTme)
        {
            m_PlayRecordTme = 0f;
            m_CurGroupMsg.UpdateAudioProgress(1f);
            MicrophoneRecorder.Instance.StopClip();
            AudioManager.Instance.MuteMusic(false);
        }
        else
        {
           m_CurGroupMsg.UpdateAudioProgress((Time.time - m_PlayRecordTme) / m_RecordLength);
        }
    }

    private void UpdateMsgList()
    {
        //私聊频道
        if (m_CurChannel == ChannelType.Private && !string.IsNullOrEmpty(m_SelectPlayer))
        {
            ShowPrivateChannelTips(m_SelectPlayer);
        }
        else
        {
            m_PrivateChatTips.SetActive(false);
        }
        //消息列表
        int showIndex = 0;
        // Rebuilds from the full shared list. World keeps every message; any other channel keeps
        // only messages with that channel number. Private messages are not further filtered by
        // target.
        for (int i = 0; i < SocialMsgManager.Instance.ChatMsgList.Count; i++)
        {
            ChatData data = SocialMsgManager.Instance.ChatMsgList[i];
            if (data == null)
            {
                continue;
            }
            if (m_CurChannel != ChannelType.World && data.channel != (int)m_CurChannel)
            {
                continue;
            }
           
            // Rows are reused by position and cloned only when the pool runs short. With 3
            // matching messages and 5 rows, rows 0 to 2 are shown and rebound, and rows 3 and 4
            // are hidden.
            if (showIndex >= m_MsgList.Count)
            {
                GameObject msgGroup = CloneTemplate(m_MsgTemp);
                GroupMsg groupMsg = new GroupMsg(this,msgGroup);
                m_MsgList.Add(groupMsg);
            }
            m_MsgList[showIndex].Show();
            m_MsgList[showIndex].Update(data);
            ++showIndex;
        }
        for (int i = showIndex; i < m_MsgList.Count; i++)
        {
            m_MsgList[i].Hide();
        }
        m_GridMsg.repositionNow = true;
    }

    /// <summary>
    /// Handles one live message. The chatter panel is updated before the channel filter, so senders
    /// on other channels still appear there, but only in All mode.
    /// </summary>
    private void AddChatMsg(ChatData chatData)
    {
        if (chatData == null)
            return;
        if (m_CurChaterType == ChaterType.All)
        {
            SetChaterShow(chatData);
        }
        if (m_CurChannel != ChannelType.World && chatData.channel != (int)m_CurChannel)
        {
            return;
        }
        // Once the cap is reached a hidden row, or else the oldest row, is recycled rather than a
        // new one cloned, so the message list never holds more than m_MaxChatMsgCount rows.
        if (m_MsgList.Count >= CommonDefine.ChatDefine.m_MaxChatMsgCount)
        {
            // A hidden row is reused first. Otherwise index 0 is the oldest row because new rows
            // are always appended. Moving it to the end keeps that order for the next recycle.
            int recycleIndex = m_MsgList.FindIndex(g => !g.IsShown);
            if (recycleIndex < 0) recycleIndex = 0;
            GroupMsg showGroup = m_MsgList[recycleIndex];
            m_MsgList.RemoveAt(recycleIndex);
            showGroup.Show();
            m_MsgList.Add(showGroup);
            showGroup.Update(chatData);
        }
        else
        {
            // Below the cap a fresh row is cloned from the template; it is added last, so index 0
            // stays the oldest row for later recycling.
            GameObject msgGroup = CloneTemplate(m_MsgTemp);
            GroupMsg groupMsg = new GroupMsg(this, msgGroup);
            groupMsg.Show();
            m_MsgList.Add(groupMsg);
            groupMsg.Update(chatData);
        }
        // The role grid is repositioned because SetChaterShow may have added or rebound a chatter
        // row.
        m_GridRoleInfo.Reposition();
        m_GridMsg.repositionNow = true;
    }

    /// <summary>
    /// Adds the sender to the chatter panel, skipping system messages (cid 0) and the player's own
    /// messages.
    /// </summary>
    private void SetChaterShow(ChatData chatData)
    {
        if (chatData.cid == 0)//系统消息
            return;
        if (chatData.cid == GamePlayer.Instance.Cid)//自己消息
            return;
        // A player who already has a row, shown or hidden, keeps that row; it is not moved in the
        // recycle order.
        GroupRoleInfo info = GetRoleInfo(chatData.cid);
        if (info == null)
        {
            // At the cap the row at index 0 is taken over and moved to the end. With a cap of 2
            // and senders A, B, C, C takes A's row and the list becomes B, C.
            if (m_ChaterList.Count >= CommonDefine.ChatDefine.m_MaxRoleCount)
            {
                info = m_ChaterList[0];
                m_ChaterList.RemoveAt(0);
                m_ChaterList.Add(info);
            }
            else
            {
                GameObject roleObj = CloneTemplate(m_GroupRoleTemp);
                // The row object is named by the message time only when it is created, and
                // SortByTime orders the role grid by that name.
                roleObj.name = chatData.atTime.ToString();
                info = new GroupRoleInfo(this,roleObj);
                m_ChaterList.Add(info);
            }
        }
        info.Show();
        info.Update(chatData.cid, chatData.name, chatData.playerId, chatData.vip,false);
        m_GridRoleInfo.Reposition();
    }

    /// <summary>
    /// Same reuse and recycle rules as SetChaterShow, for an online friend; the row is marked as a
    /// friend, and id 0 is skipped.
    /// </summary>
    private void SetFriendChater(FriendData friendData)
    {
        if (friendData == null)
            return;
        if (friendData.id == 0)
            return;
        GroupRoleInfo info = GetRoleInfo(friendData.id);
        if (info == null)
        {
            if (m_ChaterList.Count >= CommonDefine.ChatDefine.m_MaxRoleCount)
            {
                info = m_ChaterList[0];
                m_ChaterList.RemoveAt(0);
                m_ChaterList.Add(info);
            }
            else
            {
                GameObject roleObj = CloneTemplate(m_GroupRoleTemp);
                info = new GroupRoleInfo(this, roleObj);
                m_ChaterList.Add(info);
            }
        }
        info.Show();
        info.Update(friendData.id, friendData.name, friendData.playerId, friendData.vip,true);
        m_GridRoleInfo.Reposition();
    }

    /// <summary>
    /// Rows are only hidden and keep their ids, so GetRoleInfo can still find them and rebind them
    /// to the same player.
    /// </summary>
    private void HideAllRole()
    {
        for (int i = 0; i < m_ChaterList.Count;i++ )
        {
            m_ChaterList[i].Hide();
        }
    }

    /// <summary>
    /// Linear search that returns the first row with the id, hidden rows included, or null when
    /// none matches.
    /// </summary>
    private GroupRoleInfo GetRoleInfo(int cid)
    {
        for (int i = 0; i < m_ChaterList.Count; i++)
        {
            if (m_ChaterList[i].m_Cid == cid)
            {
                return m_ChaterList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Opens the info popup for a non-friend. RefreshSelect runs before the id changes so the old
    /// highlight is cleared.
    /// </summary>
    public void ShowChaterInfo(int cid,Vector3 pos)
    {
        RefreshSelect(cid);
        m_SelectPlayerId = cid;
        GroupRoleInfo roleInfo = GetRoleInfo(m_SelectPlayerId);
        // The name is taken from the player's row; if no row has the id, m_SelectPlayer keeps its
        // previous value.
        if (roleInfo != null)
        {
            m_SelectPlayer = roleInfo.m_RoleName;
        }
        // The add-friend button is disabled when the player is already a friend.
        m_BtnAdd.isEnabled = !GamePlayer.Instance.GetFriendManager().IsFriend(m_SelectPlayerId);
        m_GroupChaterInfo.transform.position = pos;
        m_GroupChaterInfo.SetActive(true);
    }

    /// <summary>
    /// Used while in the private channel: choosing the current target again does nothing, while a
    /// new target reloads the list and the banner.
    /// </summary>
    public void ChangePrivateChater(int cid, string name)
    {
        if (m_SelectPlayerId != cid)
        {
            RefreshSelect(cid);
            m_SelectPlayerId = cid;
            m_SelectPlayer = name;
            UpdateMsgList();
        }
    }

    /// <summary>
    /// Sets the target without reloading anything; the next send goes to this player.
    /// </summary>
    public void SelectChater(int cid, string name)
    {
        RefreshSelect(cid);
        m_SelectPlayerId = cid;
        m_SelectPlayer = name;
    }

    private void UnSelectChater()
    {
        // RefreshSelect(0) clears the current highlight; cid 0 is never given a row by
        // SetChaterShow or SetFriendChater, so nothing else is highlighted.
        RefreshSelect(0);
        m_SelectPlayerId = 0;
        m_SelectPlayer = string.Empty;
        m_PrivateChatTips.SetActive(false);
    }

    private void OnHideChaterInfo()
    {
        m_GroupChaterInfo.SetActive(false);
    }
 
    /// <summary>
    /// Must be called while m_SelectPlayerId still holds the old id. Example: with 7 selected and 9
    /// clicked, row 7 is unhighlighted and row 9 is highlighted. With the same id, the current row
    /// is only highlighted again.
    /// </summary>
    private void RefreshSelect(int curId)
    {
        if (m_SelectPlayerId != curId)
        {
            GroupRoleInfo lastInfo = GetRoleInfo(m_SelectPlayerId);
            if (lastInfo != null)
            {
                lastInfo.Select(false);
            }
        }
        GroupRoleInfo curInfo = GetRoleInfo(curId);
        if (curInfo != null)
        {
            curInfo.Select(true);
        }
    }
    
    #region 分流分享物品

    /// <summary>
    /// Share popup root, closed by OnEscape when it is open.
    /// </summary>
    private GameObject shareGroupObj;
    /// <summary>
    /// Face panel root, closed by OnEscape when it is open.
    /// </summary>
    private GameObject chatFaceGroup;
    private void OnShowBagShareHandler()
    {
        m_ChatShareGroup.ShowBageShare();
    }

    private void OnShowHeroShareHandler()
    {
        m_ChatShareGroup.ShowHeroShare();
    }

    private void ShowFaceGroup()
    {
        m_ChatFaceGroup.ShowChatFaceGroup();
    }

    #endregion

    #region 分组 聊天对象 聊天对象改变
    /// <summary>
    /// All fills the panel with message senders and lets new messages add to it; Friend fills it
    /// with online friends, and AddChatMsg leaves it alone.
    /// </summary>
    private ChaterType m_CurChaterType = ChaterType.All;

    private UIToggle m_ToggleAll;
    private UIToggle m_ToggleFriend;

    private GameObject m_LabFriendTips;

    private void OnToggleAllHandler()
    {
        // Only the toggle turning on acts. Changing mode clears the target; re-entering the same
        // mode keeps it and just rebuilds the panel.
        if (UIToggle.current.value)
        {
            if (m_CurChaterType != ChaterType.All)
            {
                m_CurChaterType = ChaterType.All;
                UnSelectChater();
            }
            ShowChaterCurChannel();
            m_ScrollViewChater.ResetPosition();
        }
    }

    /// <summary>
    /// 展示当前聊天消息中用户
    /// </summary>
    private void ShowChaterCurChannel()
    {
        // Every row is hidden, then every entry of the shared list is replayed through
        // SetChaterShow, whatever the current channel. Later senders push earlier ones out when
        // the cap is reached.
        HideAllRole();
        for (int i = 0; i < SocialMsgManager.Instance.ChatMsgList.Count; i++)
        {
            ChatData data = SocialMsgManager.Instance.ChatMsgList[i];
            if (data == null)
                continue;
            SetChaterShow(data);
        }
        m_GridRoleInfo.Reposition();
        // The "no online friends" tip belongs only to Friend mode, so it is hidden here.
        m_LabFriendTips.SetActive(false);
    }

    private void OnToggleFriendHandler()
    {
        // Same rules as OnToggleAllHandler, for Friend mode.
        if (UIToggle.current.value)
        {
            if (m_CurChaterType != ChaterType.Friend)
            {
                m_CurChaterType = ChaterType.Friend;
                UnSelectChater();
            }
            ShowFriendChater();
            m_ScrollViewChater.ResetPosition();
        }
    }

    private void ShowFriendChater()
    {
        // Only online friends get rows. The tip shows when none are online, and RefreshSelect puts
        // the highlight back on the selected player's row if it is still listed.
        HideAllRole();
        bool showTip = false;
        Dictionary<int, FriendData> friendDic = GamePlayer.Instance.GetFriendManager().ServerFriendList;
        foreach (FriendData data in friendDic.Values)
        {
            if (data == null) continue;
            if (!data.isOnline) continue;
            showTip = true;
            SetFriendChater(data);
        }
        RefreshSelect(m_SelectPlayerId);
        m_GridRoleInfo.Reposition();
        m_LabFriendTips.SetActive(!showTip);
    }

    /// <summary>
    /// The two chatter panel modes, switched by the All and Friend toggles.
    /// </summary>
    private enum ChaterType
    {
        All,
        Friend
    }

    #endregion
    #region 分组三

    /// <summary>
    /// One message row, reused for different messages. Text and face messages show labels or a face
    /// sprite; audio messages show a bar whose foreground sprite is both the play button and the
    /// progress fill. Clicking links in the text label triggers the message's function.
    /// </summary>
    public class GroupMsg
    {
        private UILabel m_LabChannelText;
        public UILabel m_LabelText;
        private GameObject m_AudioMsg;
        private UILabel m_LabelAudio;
        private UISprite m_SpriteAudio;
        public ChatData m_ChatData;
        private GameObject m_GroupObj;
        private ChatView m_ChatView;

        private UILabel m_LabelFace;
        private UISprite m_SpriteChatFace;
        private GameObject m_FaceMsg;

        /// <summary>
        /// Looks up child widgets by path once; the text label's click and the audio button are
        /// bound to this row, so they act on whatever ChatData the row holds.
        /// </summary>
        public GroupMsg(ChatView view,GameObject group)
        {
            m_ChatView = view;
            m_GroupObj = group;
            m_LabChannelText = UIHelper.GetChild<UILabel>(group, "LabelChannelText");
            m_LabelText = UIHelper.GetChild<UILabel>(group, "LabelText");
            m_AudioMsg = UIHelper.GetChild(group, "AudioMsg");
            m_SpriteAudio = UIHelper.GetChild<UISprite>(group, "AudioMsg/Foreground");
            m_LabelAudio = UIHelper.GetChild<UILabel>(group, "AudioMsg/LabelAudio");

            m_LabelFace = UIHelper.GetChild<UILabel>(group, "FaceGroup/LabelFace");
            m_SpriteChatFace = UIHelper.GetChild<UISprite>(group, "FaceGroup/ChatFace");
            m_FaceMsg = UIHelper.GetChild(group, "FaceGroup");
           
            UIEventListener listener = UIEventListener.Get(m_LabelText.gameObject);
            listener.onClick = OnClickFunction;
            UIButton btn = m_SpriteAudio.GetComponent<UIButton>();
            EventDelegate.Add(btn.onClick, OnPlayAudio);
        }

        public void Update(ChatData chatData)
        {
            m_ChatData = chatData;
            // The row object is named by the message time so the message grid's SortByTime can
            // order it.
            m_GroupObj.name = chatData.atTime.ToString();
            // The face part is hidden first because a reused row may have shown a face for its
            // previous message.
            m_FaceMsg.SetActive(false);
            // Only Text uses the text layout; any other message type gets the audio layout.
            if (chatData.msgType == (int)ChatMsgType.Text)
            {
                m_AudioMsg.SetActive(false);
                m_LabelText.gameObject.SetActive(true);
                m_LabChannelText.gameObject.SetActive(true);
                SetTextMsgShow();
            }
            else
            {
                m_AudioMsg.SetActive(true);
                m_LabelText.gameObject.SetActive(false);
                m_LabChannelText.gameObject.SetActive(false);
                SetAudioMsgShow();
            }
        }

        private void SetTextMsgShow()
        {
            // A message whose text matches a face is shown as a face and skips the text layout.
            string content = ProcessTextMsg();
            if (SetFaceMsgShow(content))
            {
                return;
            }
            if (m_ChatData.channel == (int)ChannelType.System)
            {
                m_LabChannelText.text = UIHelper.GetReplaceText("SystemChat");
                m_LabelText.text = UIHelper.GetReplaceText("SystemChatContent", CommonHelper.GetTime(m_ChatData.atTime), content);
            }
            else if (m_ChatData.channel == (int)ChannelType.World)
            {
                m_LabChannelText.text = UIHelper.GetReplaceText("WorldChat");
                m_LabelText.text = UIHelper.GetReplaceText("ChatContent", m_ChatData.name, CommonHelper.GetTime(m_ChatData.atTime), content);
            }
            else if (m_ChatData.channel == (int)ChannelType.Group)
            {
                m_LabChannelText.text = UIHelper.GetReplaceText("GroupChat");
                m_LabelText.text = UIHelper.GetReplaceText("ChatContent", m_ChatData.name, CommonHelper.GetTime(m_ChatData.atTime), content);
            }
            else if (m_ChatData.channel == (int)ChannelType.Private)
            {
                m_LabChannelText.text = UIHelper.GetReplaceText("PrivateChat");
                // Direction is decided by comparing the sender's name with the player's own: own
                // messages show the recipient's name, others show the sender's.
                if (m_ChatData.name == GamePlayer.Instance.Name) //私发出去的
                {
                    m_LabelText.text = UIHelper.GetReplaceText("PrivateChatToPlayer", m_ChatData.toName, CommonHelper.GetTime(m_ChatData.atTime), content);
                }
                else   //对方发来的
                {
                    m_LabelText.text = UIHelper.GetReplaceText("PrivateChatToMe", m_ChatData.name, CommonHelper.GetTime(m_ChatData.atTime), content);
                }
            }
        }
        
        /// <summary>
        /// Decodes the UTF-8 payload and, by function type, rewrites it. FBTeam and UnionFB run the
        /// text through UIHelper.GetReplaceText with the extra values. Hero and Equip wrap the name
        /// in an underlined [url] link inside 【】, which is what OnClickFunction later finds with
        /// GetUrlAtPosition. Other types are returned as decoded.
        /// </summary>
        private string ProcessTextMsg()
        {
            string content = Encoding.UTF8.GetString(m_ChatData.msg);
            ChatFunctionType funType = (ChatFunctionType)m_ChatData.functionType;
            if (funType == ChatFunctionType.FBTeam)
            {
                string fbName = DataManager.Instance.FBDescContainer.GetFBName((int)m_ChatData.functionValue);
                content = UIHelper.GetReplaceText(content, m_ChatData.name, fbName,m_ChatData.functionType);
            }
            else if (funType == ChatFunctionType.Hero)
            {
                string heroName = content;
                content = string.Format("【[url={0}][u]{1}[/u][/url]】", m_ChatData.functionType, heroName);
            }
            else if (funType == ChatFunctionType.Equip)
            {
                string equipName = content;
                content = string.Format("【[url={0}][u]{1}[/u][/url]】", m_ChatData.functionType, equipName);
            }
            else if (funType == ChatFunctionType.UnionFB)
            {
                content = UIHelper.GetReplaceText(content, m_ChatData.name, m_ChatData.functionType);
            }
            return content;
        }

        /// <summary>
        /// Returns true only when the text maps to a face name and that sprite exists in the atlas.
        /// If the sprite is missing it returns false, the face part stays hidden from Update, and
        /// the text layout is used.
        /// </summary>
        private bool SetFaceMsgShow(string message)
        {
            string faceName = DataManager.Instance.FaceDescContainer.GetIconName(message);
            if (!string.IsNullOrEmpty(faceName))
            {
                m_SpriteChatFace.spriteName = faceName;
                if (!m_SpriteChatFace.isValid) return false;
                m_FaceMsg.SetActive(true);
                m_LabelText.gameObject.SetActive(false);
                m_LabChannelText.gameObject.SetActive(false);
                // The header reuses the audio templates with empty content, so a face row shows
                // channel, sender and time next to the sprite.
                if (m_ChatData.channel == (int)ChannelType.System)
                {
                    m_LabelFace.text = UIHelper.GetReplaceText("AudioSystemChat", CommonHelper.GetTime(m_ChatData.atTime), string.Empty);
                }
                else if (m_ChatData.channel == (int)ChannelType.World)
                {
                    m_LabelFace.text = UIHelper.GetReplaceText("AudioWorldChat", m_ChatData.name, CommonHelper.GetTime(m_ChatData.atTime), string.Empty);
                }
                else if (m_ChatData.channel == (int)ChannelType.Group)
                {
                    m_LabelFace.text = UIHelper.GetReplaceText("AudioGroupChat", m_ChatData.name, CommonHelper.GetTime(m_ChatData.atTime), string.Empty);
                }
                else if (m_ChatData.channel == (int)ChannelType.Private)
                {
                    if (m_ChatData.name == GamePlayer.Instance.Name) //私发出去的
                    {
                        m_LabelFace.text = UIHelper.GetReplaceText("AudioPrivateChatToPlayer", m_ChatData.toName, CommonHelper.GetTime(m_ChatData.atTime), string.Empty);
                    }
                    else   //对方发来的
                    {
                        m_LabelFace.text = UIHelper.GetReplaceText("AudioPrivateChatToMe", m_ChatData.name, CommonHelper.GetTime(m_ChatData.atTime), string.Empty);
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Audio rows show only a header line (channel, sender and time) with empty content;
        /// direction in the private channel is chosen the same way as for text.
        /// </summary>
        private void SetAudioMsgShow()
        {
            if (m_ChatData.channel == (int)ChannelType.System)
            {
                m_LabelAudio.text = UIHelper.GetReplaceText("AudioSystemChat", CommonHelper.GetTime(m_ChatData.atTime), string.Empty);
            }
            else if (m_ChatData.channel == (int)ChannelType.World)
            {
                m_LabelAudio.text = UIHelper.GetReplaceText("AudioWorldChat", m_ChatData.name, CommonHelper.GetTime(m_ChatData.atTime), string.Empty);
            }
            else if (m_ChatData.channel == (int)ChannelType.Group)
            {
                m_LabelAudio.text = UIHelper.GetReplaceText("AudioGroupChat",m_ChatData.name, CommonHelper.GetTime(m_ChatData.atTime), string.Empty);
            }
            else if (m_ChatData.channel == (int)ChannelType.Private)
            {
                if (m_ChatData.name == GamePlayer.Instance.Name) //私发出去的
                {
                    m_LabelAudio.text = UIHelper.GetReplaceText("AudioPrivateChatToPlayer", m_ChatData.toName, CommonHelper.GetTime(m_ChatData.atTime), string.Empty);
                }
                else   //对方发来的
                {
                   m_LabelAudio.text = UIHelper.GetReplaceText("AudioPrivateChatToMe", m_ChatData.name, CommonHelper.GetTime(m_ChatData.atTime), string.Empty);
                }
            }
        }

        /// <summary>
        /// Playback is handed to the view, which tracks one playing row at a time.
        /// </summary>
        private void OnPlayAudio()
        {
            m_ChatView.PlayAudio(this);
        }
       
        /// <summary>
        /// Sets the fill of the audio bar; Update passes values from 0 to 1.
        /// </summary>
        public void UpdateAudioProgress(float progress)
        {
            m_SpriteAudio.fillAmount = progress;
        }

        private void OnClickFunction(GameObject go)
        {
            // Plain messages ignore clicks, and clicks that do not land on a link do nothing.
            if (m_ChatData.functionType == (int)ChatFunctionType.None)
                return;
            string url = m_LabelText.GetUrlAtPosition(UICamera.lastWorldPosition);
            if (string.IsNullOrEmpty(url))
            {
                return;
            }

            //组队
            if (m_ChatData.functionType == (int)ChatFunctionType.FBTeam)
            {
                // The team copy's type picks which join request goes out; other types send
                // nothing.
                int type = DataManager.Instance.FBDescContainer.GetFBType((int)m_ChatData.functionValue);
                if (type == (int)AppDefine.TeamFBType.TeamFb2)
                {
                    NetLogicManager.Instance.GetNetLogic<FightNetLogic>().ReqAddTeam2(m_ChatData.cid);
                }
                else if (type == (int)AppDefine.TeamFBType.TeamFb3)
                {
                    NetLogicManager.Instance.GetNetLogic<FightNetLogic>().ReqAddTeam3(m_ChatData.cid);
                }
                return;
            }
            //请求装备信息
            if (m_ChatData.functionType == (int)ChatFunctionType.Equip)
            {
                // Asks the server for the shared item's details, identified by the sender and the
                // function value.
                NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqEquipInfo(m_ChatData.cid,m_ChatData.functionValue);
                return;
            }
            //请求侠客信息
            if (m_ChatData.functionType == (int)ChatFunctionType.Hero)
            {
                NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqHeroInfo(m_ChatData.cid, m_ChatData.functionValue);
                return;
            }

            //公会副本请求进入
            if (m_ChatData.functionType == (int)ChatFunctionType.UnionFB)
            {
                // Sends a join request for the union copy through the force manager, using the
                // sender's id.
                GamePlayer.Instance.GetForceManager().ForceFubenManager.FubenJoinRequest(m_ChatData.cid);
                return;
            }
        }
   
        public void Show()
        {
            m_GroupObj.SetActive(true);
        }

        public void Hide()
        {
            m_GroupObj.SetActive(false);
        }

        /// <summary>
        /// Reads the row's own active flag, not its hierarchy state; AddChatMsg uses it to reuse
        /// hidden rows first.
        /// </summary>
        public bool IsShown
        {
            get { return m_GroupObj.activeSelf; }
        }
    }

    #endregion

    #region 聊天枚举

    /// <summary>
    /// Numeric values shared by the tab names and ChatData.channel. World also acts as the "show
    /// all" filter.
    /// </summary>
    public enum ChannelType
    {
        System  = 1,        // 系统
        World   = 2,        // 世界
        Group   = 4,        // 组队
        Private = 5,        // 私聊
    }

    /// <summary>
    /// Type sent with each message; GroupMsg.Update treats any value other than Text as audio.
    /// </summary>
    private enum ChatMsgType
    {
        Text = 1,
        Audio = 2,
    }

    #endregion
}
