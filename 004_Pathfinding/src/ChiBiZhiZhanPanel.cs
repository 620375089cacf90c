/*
 * Shows a two-camp battle panel built from ChiBiManager.ChiBiData: two ranking columns with score
 * labels, a public and a personal message feed, the player's own stats, a battle clock, and a
 * match button with a cooldown and an optional auto-match countdown. OnShow requests alignment
 * data at once and again every 5 seconds, and each ChiBi_AlignmentUpdate event runs InitData to
 * redraw every section from the shared ChiBiData. Update runs the button cooldown and the clock
 * each frame, and a separate 1 second timer runs the auto-match countdown. OnHide destroys both
 * timers and removes the listeners OnShow added.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using netData;


/// <summary>
/// Widget references are bound once in Init, while widget contents are rebuilt on each alignment
/// update through InitData.
/// </summary>
public class ChiBiZhiZhanPanel : IView
{

    /// <summary>
    /// Pools up to 15 labels cloned from the LabelMsg template under one message container and
    /// fills them with formatted strings; the same class serves the public feed and the personal
    /// feed, selected by the bPublic argument of UpdateInfo.
    /// </summary>
    private class MessageWgt : ChiBiZhiZhanPanel
    {
        private GameObject m_objWgt;

        private UIScrollView m_scrollView;

        private UIRichGrid2 m_grid;

        /// <summary>
        /// Labels are cloned on demand and kept for reuse; labels past the current message count
        /// are hidden, not removed.
        /// </summary>
        private List<UILabel> m_lblMessageList = new List<UILabel>();

        private GameObject m_objMessage;


        public MessageWgt(GameObject obj)
        {
            m_objWgt = obj;
            m_scrollView = UIHelper.GetChild<UIScrollView>(m_objWgt, "ScrollView");
            m_grid = UIHelper.GetChild<UIRichGrid2>(m_objWgt, "ScrollView/Grid");
            m_objMessage = UIHelper.GetChild(m_objWgt, "ScrollView/Grid/LabelMsg");
        }

        public void UpdateInfo(List<string> msgList, bool bPublic)
        {
            // Caps the display at the first 15 entries: 20 messages show indices 0 to 14, and a
            // later call with 8 messages hides labels 8 to 14.
            int shownCount = (msgList.Count > 15) ? 15 : msgList.Count;
            for (int i = 0; i < shownCount; i++)
            {
                if (m_lblMessageList.Count <= i)
                {
                    GameObject go = CloneTemplate(m_objMessage);
                    UILabel label = go.GetComponent<UILabel>();
                    m_lblMessageList.Add(label);
                }
                m_lblMessageList[i].gameObject.SetActive(true);
                string messageText = string.Empty;
                if (bPublic)
                {
                    messageText = TransferPublicMessage(msgList[i]);
                }
                else
                {
                    messageText = TranferSelfMessage(msgList[i]);
                }
                m_lblMessageList[i].text = messageText;
            }
            for (int j = shownCount; j < m_lblMessageList.Count; j++)
            {
                m_lblMessageList[j].gameObject.SetActive(false);
            }
            // Grid reposition and scroll reset run after the show and hide passes so the layout
            // reflects the final set of active labels.
            m_grid.repositionNow = true;
            m_scrollView.ResetPosition();
        }

        /// <summary>
        /// Reads fields by index: 0 is the text key, 1 the time, 2 the camp (1 selects the ShuCamp
        /// text, any other value WeiCamp), 3 a string used as the second format argument; later
        /// fields depend on the key. A key not listed leaves the body empty, and it is still
        /// wrapped with the time below.
        /// </summary>
        private string TransferPublicMessage(string message)
        {
            string chatText = string.Empty;
            string strValue = XmlHelper.GetStrValue(message, 0);
            long time = XmlHelper.Str2Long(XmlHelper.GetStrValue(message, 1));
            int intValue = XmlHelper.GetIntValue(message, 2);
            string campName = string.Empty;
            if (intValue == 1)
            {
                campName = UIHelper.GetReplaceText("ShuCamp");
            }
            else
            {
                campName = UIHelper.GetReplaceText("WeiCamp");
            }
            string strValue2 = XmlHelper.GetStrValue(message, 3);
            string content = string.Empty;
            string key = strValue;
            switch (key)
            {
                // CbBattle7, CbBattle8 and CbBattle15 read the same layout: field 4 as an int and
                // field 5 as an item id list, giving four format arguments.
                case "CbBattle7":
                case "CbBattle8":
                    {
                        int intValue3 = XmlHelper.GetIntValue(message, 4);
                        content = GetItemNameByItemList(XmlHelper.GetStrValue(message, 5));
                        chatText = UIHelper.GetReplaceText(strValue, new object[]
						{
							campName, 
							strValue2, 
							intValue3, 
							content
						});
                        break;
                    }
                // CbBattle9 through CbBattle14 share one layout: field 4 string, field 5 int,
                // field 6 item id list, giving five format arguments.
                case "CbBattle9":
                case "CbBattle10":
                    {
                        string strValue3 = XmlHelper.GetStrValue(message, 4);
                        int intValue4 = XmlHelper.GetIntValue(message, 5);
                        content = GetItemNameByItemList(XmlHelper.GetStrValue(message, 6));
                        chatText = UIHelper.GetReplaceText(strValue, new object[]
						{
							campName, 
							strValue2, 
							strValue3, 
							intValue4, 
							content
						});
                        break;
                    }
                case "CbBattle11":
                case "CbBattle12":
                case "CbBattle13":
                case "CbBattle14":
                    {
                        string strValue4 = XmlHelper.GetStrValue(message, 4);
                        int intValue5 = XmlHelper.GetIntValue(message, 5);
                        content = GetItemNameByItemList(XmlHelper.GetStrValue(message, 6));
                        chatText = UIHelper.GetReplaceText(strValue, new object[]
						{
							campName, 
							strValue2, 
							strValue4, 
							intValue5, 
							content
						});
                        break;
                    }
                case "CbBattle15":
                    {
                        int intValue6 = XmlHelper.GetIntValue(message, 4);
                        content = GetItemNameByItemList(XmlHelper.GetStrValue(message, 5));
                        chatText = UIHelper.GetReplaceText(strValue, new object[]
						{
							campName, 
							strValue2, 
							intValue6, 
							content
						});
                        break;
                    }
            }
            // Every message, matched or not, is wrapped by SystemChatContent with the formatted
            // time from field 1.
            chatText = UIHelper.GetReplaceText("SystemChatContent", new object[]
			{
				CommonHelper.GetTime(time), 
				chatText
			});
            return chatText;
        }

        /// <summary>
        /// Turns an id list into colored item names joined by the localized "or" text; for ids a
        /// and b that both exist, the result is nameA, then the "or" text, then nameB. Ids with no
        /// ItemDesc add nothing.
        /// </summary>
        private string GetItemNameByItemList(string itemStr)
        {
            int[] itemIds = XmlHelper.Str2IntArray(itemStr);
            string itemNames = string.Empty;
            for (int i = 0; i < itemIds.Length; i++)
            {
                ItemDesc itemData = DataManager.Instance.ItemDescContainer.GetItemData(itemIds[i]);
                if (itemData != null)
                {
                    string itemName = UIHelper.GetColorString(itemData.m_name, itemData.m_color);
                    if (i == 0)
                    {
                        itemNames = itemName;
                    }
                    else
                    {
                        itemNames = itemNames + UIHelper.GetReplaceText("or") + itemName;
                    }
                }
            }
            return itemNames;
        }

        /// <summary>
        /// Uses the same key and time fields as the public variant but has no camp at index 2, so
        /// per-key fields start at index 2; only CbBattle6 reads a camp, from field 2, with 1
        /// meaning Shu and any other value Wei. Keys not listed leave the body empty.
        /// </summary>
        private string TranferSelfMessage(string message)
        {
            string chatText = string.Empty;
            string strValue = XmlHelper.GetStrValue(message, 0);
            long time = XmlHelper.Str2Long(XmlHelper.GetStrValue(message, 1));
            string key = strValue;
            switch (key)
            {
                case "CbBattle1":
                case "CbBattle2":
                    {
                        string strValue2 = XmlHelper.GetStrValue(message, 2);
                        int intValue = XmlHelper.GetIntValue(message, 3);
                        chatText = UIHelper.GetReplaceText(strValue, new object[]
						{
							strValue2, 
							intValue
						});
                        break;
                    }
                case "CbBattle4":
                    {
                        string strValue3 = XmlHelper.GetStrValue(message, 2);
                        chatText = UIHelper.GetReplaceText(strValue, new object[]
						{
							strValue3
						});
                        break;
                    }
                case "CbBattle5":
                    {
                        int intValue2 = XmlHelper.GetIntValue(message, 2);
                        chatText = UIHelper.GetReplaceText(strValue, new object[]
						{
							intValue2
						});
                        break;
                    }
                case "CbBattle6":
                    {
                        string campName = string.Empty;
                        int intValue3 = XmlHelper.GetIntValue(message, 2);
                        string strValue4 = XmlHelper.GetStrValue(message, 3);
                        int intValue4 = XmlHelper.GetIntValue(message, 4);
                        string content = GetItemNameByItemList(XmlHelper.GetStrValue(message, 5));
                        if (intValue3 == 1)
                        {
                            campName = UIHelper.GetReplaceText("ShuCamp");
                        }
                        else
                        {
                            campName = UIHelper.GetReplaceText("WeiCamp");
                        }
                        chatText = UIHelper.GetReplaceText(strValue, new object[]
						{
							campName, 
							strValue4, 
							intValue4, 
							content
						});
                        break;
                    }
            }
            chatText = UIHelper.GetReplaceText("SystemChatContent", new object[]
			{
				CommonHelper.GetTime(time), 
				chatText
			});
            return chatText;
        }
    }

    /// <summary>
    /// Binds one ranking row cloned from the PlayerItem template; rows are reused, so InitData
    /// reactivates the row and HideWgt hides spare rows.
    /// </summary>
    public class PlayerItem
    {
        private GameObject m_objWgt;
        private UILabel m_lblRank;
        private UILabel m_lblName;
        private UILabel m_lblScore;
        private UISprite m_sprHeadIcon;
        private UILabel m_lblKillNums;
        private UISprite m_sprRank;

        public PlayerItem(GameObject obj)
        {
            m_objWgt = obj;
            m_lblRank = UIHelper.GetChild<UILabel>(m_objWgt, "Lbl_Rank");
            m_lblName = UIHelper.GetChild<UILabel>(m_objWgt, "Lbl_Name");
            m_lblScore = UIHelper.GetChild<UILabel>(m_objWgt, "Lbl_Score");
            m_sprHeadIcon = UIHelper.GetChild<UISprite>(m_objWgt, "Spr_Icon");
            m_lblKillNums = UIHelper.GetChild<UILabel>(m_objWgt, "Spr_Icon/Lbl_KillNum");
            m_sprRank = UIHelper.GetChild<UISprite>(m_objWgt, "Spr_Icon/Spr_Rank");
            UIEventListener.Get(m_objWgt).onClick = OnBtnItemClick;
        }

        /// <summary>
        /// rank drives both the Ranking label and the crown: ranks 1 to 3 show the sprite from
        /// GetCrownIconByRank, and any higher rank hides it. The head icon is the mini head
        /// registered for data.playerId.
        /// </summary>
        public void InitData(CharInfoData data, int rank, int score, int streak)
        {
            m_objWgt.SetActive(true);
            m_lblRank.text = UIHelper.GetReplaceText("Ranking", new object[]
			{
				rank
			});
            m_lblName.text = data.name;
            m_lblScore.text = UIHelper.GetReplaceText("Score", new object[]
			{
				score
			});
            m_lblKillNums.text = streak.ToString();
            string miniHead = DataManager.Instance.PlayerDescContainer.GetMiniHead(data.playerId);
            UIHelper.SetPlayerHeadSprite(m_sprHeadIcon, miniHead);
            if (rank <= 3)
            {
                m_sprRank.gameObject.SetActive(true);
                m_sprRank.spriteName = UIHelper.GetCrownIconByRank(rank);
            }
            else
            {
                m_sprRank.gameObject.SetActive(false);
            }
        }

        private void OnBtnItemClick(GameObject obj)
        {
        }

        public void HideWgt()
        {
            m_objWgt.SetActive(false);
        }
    }

    private UILabel m_lblLeftSideScore;

    private TweenDecimal m_tdLeftScore;

    private TweenScale m_tcLeftScore;

    private UIGrid m_gridLeft;

    private UIScrollView m_scrollViewLeft;

    private UILabel m_lblRightSideScore;

    private TweenDecimal m_tdRightScore;

    private TweenScale m_tcRightScore;

    private UIGrid m_gridRight;

    private UIScrollView m_scrollViewRight;

    private GameObject m_objPlayerItem;

    private GameObject m_objSelfSide_Wei;

    private GameObject m_objSelfSide_Shu;

    private UILabel m_lblSelfRank;

    private UILabel m_lblSelfWin;

    private UILabel m_lblSelfLose;

    private UILabel m_lblSelfKillContinue;

    private UILabel m_lblSelfScore;

    private UILabel m_lblTime;

    private UIToggle m_togAll;

    private UIToggle m_togSelf;

    private GameObject m_objPublicMesg;

    private MessageWgt m_PublicMessage;

    private GameObject m_objSelfMesg;

    private MessageWgt m_SelfMessage;

    private UIButton m_btnExit;

    private UIButton m_btnFight;

    private UILabel m_labelFight;

    private UIButton m_btnArray;

    private UILabel m_lblMatchingCD;

    private UILabel m_lblGroup;

    /// <summary>
    /// Holds the score most recently applied to the left label's tween.
    /// </summary>
    private int m_nCacheLeftNum;

    private int m_nCacheRightNum;

    /// <summary>
    /// Maps each cloned row GameObject to its binder; rows are looked up through the grid's child
    /// index, so child order must match creation order.
    /// </summary>
    private Dictionary<GameObject, PlayerItem> m_dicLeftPlayers = new Dictionary<GameObject, PlayerItem>();

    private Dictionary<GameObject, PlayerItem> m_dicRightPlayers = new Dictionary<GameObject, PlayerItem>();

    /// <summary>
    /// Cleared in OnHide and set after the first toggle selection, so the switch sound plays only
    /// on later selections.
    /// </summary>
    private bool m_bPlayerSound;

    private ChiBiManager m_ChiBiManager;

    /// <summary>
    /// True for the first alignment update after OnShow, so scores are written directly; the 5
    /// second repeat clears it, so later updates animate through TweenDecimal.
    /// </summary>
    private bool m_bInit;

	private GameObject m_ObjAutoFight;
	private UIToggle m_togAutoFight;
	/// <summary>
	/// Seconds left before auto mode sends a match request; CheckAutoFight lowers it by 1 on each 1
	/// second tick.
	/// </summary>
	private float autoFightTime;

    protected override sealed void Init()
    {
        m_Layer = UILayer.Default;
        m_IsStack = true;
        NeedUpdate = true;
        // The manager is cached once here and every later data read goes through it.
        m_ChiBiManager = GamePlayer.Instance.GetChiBiManager();
        WidgetInit();
    }

    private void WidgetInit()
    {
        m_objPlayerItem = GetChild("PlayerItem");
        m_lblLeftSideScore = this.GetChild<UILabel>("LeftSide/Lbl_Score");
        m_tdLeftScore = m_lblLeftSideScore.GetComponent<TweenDecimal>();
        m_tcLeftScore = m_lblLeftSideScore.GetComponent<TweenScale>();
        m_scrollViewLeft = this.GetChild<UIScrollView>("LeftSide/ScrollView");
        m_gridLeft = this.GetChild<UIGrid>("LeftSide/ScrollView/Players");
        m_lblRightSideScore = this.GetChild<UILabel>("RightSide/Lbl_Score");
        m_tdRightScore = m_lblRightSideScore.GetComponent<TweenDecimal>();
        m_tcRightScore = m_lblRightSideScore.GetComponent<TweenScale>();
        m_scrollViewRight = this.GetChild<UIScrollView>("RightSide/ScrollView");
        m_gridRight = this.GetChild<UIGrid>("RightSide/ScrollView/Players");
        m_objSelfSide_Wei = GetChild("SelfInfo/Grid/Side/Lbl_Wei");
        m_objSelfSide_Shu = GetChild("SelfInfo/Grid/Side/Lbl_Shu");
        m_lblSelfRank = this.GetChild<UILabel>("SelfInfo/Grid/Rank/Lbl_Rank");
        m_lblSelfWin = this.GetChild<UILabel>("SelfInfo/Grid/Win/Lbl_Win");
        m_lblSelfLose = this.GetChild<UILabel>("SelfInfo/Grid/Lose/Lbl_Lose");
        m_lblSelfKillContinue = this.GetChild<UILabel>("SelfInfo/Grid/KillContinue/Lbl_KillContinue");
        m_lblSelfScore = this.GetChild<UILabel>("SelfInfo/Grid/Score/Lbl_Score");
        m_lblTime = this.GetChild<UILabel>("PublicInfo/Lbl_Time");
        m_lblGroup = this.GetChild<UILabel>("PublicInfo/Lbl_Group");
        m_objPublicMesg = GetChild("PublicInfo/Msg1Content");
        // Both feeds use MessageWgt over different containers; OnMesgTog decides which container
        // is visible.
        m_PublicMessage = new MessageWgt(m_objPublicMesg);
        m_objSelfMesg = GetChild("PublicInfo/Msg2Content");
        m_SelfMessage = new MessageWgt(m_objSelfMesg);
        m_togAll = this.GetChild<UIToggle>("PublicInfo/GridTog/Tog_All");
        m_togSelf = this.GetChild<UIToggle>("PublicInfo/GridTog/Tog_Self");
        // Both toggles share one handler, which tells them apart by GameObject name.
        EventDelegate.Add(m_togAll.onChange, OnMesgTog);
        EventDelegate.Add(m_togSelf.onChange, OnMesgTog);
        m_btnExit = this.GetChild<UIButton>("Background/Btn_Close");
        EventDelegate.Add(m_btnExit.onClick, OnBtnExitClick);
        m_btnArray = this.GetChild<UIButton>("Btns/Btn_Team");
        EventDelegate.Add(m_btnArray.onClick, OnBtnArrayClick);
        m_btnFight = this.GetChild<UIButton>("Btns/Btn_Join");
        EventDelegate.Add(m_btnFight.onClick, OnBtnFightClick);
        m_labelFight = this.GetChild<UILabel>("Btns/Btn_Join/Label");
        m_lblMatchingCD = this.GetChild<UILabel>("Btns/Btn_Join/Lbl_CD");
        // AutoBtn is read both as a GameObject for the click listener and as a UIToggle for its
        // checked state.
        m_ObjAutoFight = GetChild("AutoBtn");
        m_togAutoFight = this.GetChild<UIToggle>("AutoBtn");
        UIEventListener.Get(m_ObjAutoFight).onClick += AutoFight;
    }

    protected sealed override void OnShow()
    {
        // When the activity function is closed the panel hides, and no data request, repeat timer
        // or logic listeners are set up.
        if (!GamePlayer.Instance.GetActFunctionManager().IsOpen(ActFunctionManager.FUNCTIONTYPE.CHIBIZHIZHAN))
        {
            Hide();
        }
        else
        {
            // Set before the first EnterAlignMent so the update it produces writes scores without
            // a tween.
            m_bInit = true;
            m_ChiBiManager.EnterAlignMent();
            // Requests fresh alignment every 5 real-time seconds through UpdateAlignment; OnHide
            // destroys the timer by this same name.
            TimerManager.Instance.AddRealTimerRepeat("ChiBiZhiZhanPanel", 5f, UpdateAlignment);
            m_ChiBiManager.ShowStreakInfo();
            AddLogicEventListener(LogicEventType.ChiBi_AlignmentUpdate);
            AddLogicEventListener(LogicEventType.ChiBi_ScoreChange);
            AddLogicEventListener(LogicEventType.ChiBi_Relogin);
            AddLogicEventListener(LogicEventType.ChiBiZhiZhan_Close);
            AddLogicEventListener(LogicEventType.ChiBi_Tip);
        }
		// Restores the toggle from the manager's IsAuto and starts the countdown at the remaining
		// matching wait, but never below 5 seconds: a wait of 12.3 gives 12.3, and a wait already
		// over, which is negative, gives 5.
		m_togAutoFight.value = GamePlayer.Instance.GetChiBiManager().IsAuto;
		float num_1 = this.m_ChiBiManager.GetEnableStartMatchingTime() - Time.realtimeSinceStartup;
		this.autoFightTime = Mathf.Max(num_1, 5f);
		TimerManager.Instance.AddRealTimerRepeat("ChibiAutoFight", 1f, new TimerManager.TimerManagerHandler(this.CheckAutoFight));
    }

    private void UpdateAlignment()
    {
        // Clearing m_bInit here makes every alignment update after the first one animate its
        // scores.
        m_bInit = false;
        m_ChiBiManager.EnterAlignMent();
    }

    sealed protected override void OnHide()
    {
        m_bPlayerSound = false;
        // Resets the feed choice to the public tab for the next show.
        m_togAll.value = true;
        TimerManager.Instance.Destroy("ChiBiZhiZhanPanel");
		TimerManager.Instance.Destroy("ChibiAutoFight");
        RemoveLogicEventListener(LogicEventType.ChiBi_AlignmentUpdate);
        RemoveLogicEventListener(LogicEventType.ChiBi_ScoreChange);
        RemoveLogicEventListener(LogicEventType.ChiBi_Relogin);
        RemoveLogicEventListener(LogicEventType.ChiBiZhiZhan_Close);
        RemoveLogicEventListener(LogicEventType.ChiBi_Tip);
    }

    public sealed override void OnReceiveLogicEvent(EventPackage package)
    {
        // Redraws only when ChiBiData exists, because InitData and its helpers read it without
        // null checks.
        if (package.EventType == LogicEventType.ChiBi_AlignmentUpdate)
        {
            if (m_ChiBiManager.ChiBiData != null)
            {
                InitData();
            }
        }
        else if (package.EventType == LogicEventType.ChiBi_ScoreChange)
        {
            // A score change does not redraw directly; it asks the manager for alignment data
            // again.
            m_ChiBiManager.EnterAlignMent();
        }
        else if (package.EventType == LogicEventType.ChiBi_Relogin)
        {
            if (!GamePlayer.Instance.GetActFunctionManager().IsOpen(ActFunctionManager.FUNCTIONTYPE.CHIBIZHIZHAN))
            {
                Hide();
            }
        }
        else if (package.EventType == LogicEventType.ChiBiZhiZhan_Close)
        {
            Hide();
        }
        else if (package.EventType == LogicEventType.ChiBi_Tip)
        {
            m_ChiBiManager.ShowStreakInfo();
        }
    }

    public sealed override void Update()
    {
        // A value of 0 means no matching wait is set, so the button is enabled and the countdown
        // text cleared. Otherwise the value is a realtimeSinceStartup moment: with an enable time
        // of 105.4 and a current time of 100, sinceEnable is -5.4, the label shows 5 (truncated
        // toward zero) and the button stays disabled.
        float enableStartMatchingTime = m_ChiBiManager.GetEnableStartMatchingTime();
        if (enableStartMatchingTime != 0f)
        {
            float sinceEnable = Time.realtimeSinceStartup - enableStartMatchingTime;
            if (sinceEnable < 0f)
            {
                // isEnabled is written only when its value actually changes.
                if (m_btnFight.isEnabled)
                {
                    m_btnFight.isEnabled = false;
                }
                int secondsLeft = (int)(0f - sinceEnable);
                m_lblMatchingCD.text = UIHelper.GetReplaceText("CDTime", new object[]
				{
					secondsLeft
				});
            }
            else
            {
                if (!m_btnFight.isEnabled)
                {
                    m_btnFight.isEnabled = true;
                }
                m_lblMatchingCD.text = string.Empty;
            }
        }
        else
        {
            if (!m_btnFight.isEnabled)
            {
                m_btnFight.isEnabled = true;
            }
            m_lblMatchingCD.text = string.Empty;
        }
        ActFunctionManager.FunctionDetails funcD = GamePlayer.Instance.GetActFunctionManager().GetFunctionDeatils(ActFunctionManager.FUNCTIONTYPE.CHIBIZHIZHAN);
        if (funcD != null && funcD.isOpen)
        {
            // locTime is in seconds like realtimeSinceStartup, while coldTime and endTime are in
            // milliseconds, hence the factor of 1000. While the cooldown is still positive, the
            // time label is left unchanged.
            float elapsedSeconds = Time.realtimeSinceStartup - funcD.locTime;
            float cooldownLeftMs = funcD.coldTime - elapsedSeconds * 1000f;
            if (cooldownLeftMs <= 0)
            {
                // Times are in milliseconds. After the cooldown (cooldownLeftMs <= 0), the time left is
                // endTime - coldTime minus the overrun past the cooldown. For example, endTime -
                // coldTime = 600000 and 30000 ms past the cooldown gives 570000, shown as "09:30".
                float timeLeftMs = Mathf.Max(0f, (funcD.endTime - funcD.coldTime) + cooldownLeftMs);
                m_lblTime.text = ((int)Mathf.Max(0f, timeLeftMs / 60000f)).ToString("00") + ":" +
                                 ((int)Mathf.Max(0f, timeLeftMs % 60000f / 1000f)).ToString("00");
                m_lblTime.color = Color.green;
            }
        }
        else
        {
            // When the activity has no details or is closed, the panel hides itself from this
            // per-frame check.
            GUIManager.Instance.HideView<ChiBiZhiZhanPanel>();
        }
    }

    /// <summary>
    /// Redraws every section from ChiBiData; its only caller is the alignment update event, after a
    /// null check.
    /// </summary>
    private void InitData()
    {
        UpdateLeftSide();
        UpdateRightSide();
        UpdatePublicInfo();
        UpdateSelfInfo();
        ShowScoreTween();
    }

	/// <summary>
	/// Auto mode requires VIP level 5 or higher, and the toggle's value at click time is copied
	/// into the manager's IsAuto. Below level 5 the toggle is forced off and a popup is shown with
	/// 5 as its argument.
	/// </summary>
	private void AutoFight(GameObject go)
	{
		if (GamePlayer.Instance.Vip >= 5)
		{
			GamePlayer.Instance.GetChiBiManager().IsAuto = this.m_togAutoFight.value;
		}
		else
		{
			this.m_togAutoFight.value = false;
			GUIManager.Instance.ShowPopView("VipLevelRestrict", new object[]
			{
				5
			});
		}
	}

	/// <summary>
	/// Runs once per second from the ChibiAutoFight timer. In auto mode the count drops by 1 per
	/// tick and the button label shows its truncated value: starting from 5 it shows 4, 3, 2, 1, 0,
	/// and the request is sent on the tick that reaches 0. The count then restarts from the
	/// remaining matching wait, with a minimum of 5 seconds.
	/// </summary>
	private void CheckAutoFight()
	{
		ActFunctionManager.FunctionDetails functionDeatils = GamePlayer.Instance.GetActFunctionManager().GetFunctionDeatils(ActFunctionManager.FUNCTIONTYPE.CHIBIZHIZHAN);
		if (functionDeatils != null && functionDeatils.isOpen)
		{
			if (GamePlayer.Instance.GetChiBiManager().IsAuto)
			{
				this.autoFightTime -= 1f;
				this.m_labelFight.text = 
                    DataManager.Instance.LanguageContainer.GetText("StartFight") 
                    + "(" + ((int)this.autoFightTime).ToString() + ")";
				if (this.autoFightTime <= 0f)
				{
					GamePlayer.Instance.GetChiBiManager().StartReqvMatch();
					float num_1 = this.m_ChiBiManager.GetEnableStartMatchingTime() - Time.realtimeSinceStartup;
					this.autoFightTime = Mathf.Max(num_1, 5f);
				}
			}
			else
			{
				// Outside auto mode the count keeps being reset, so turning auto on starts a full
				// countdown.
				float num_2 = this.m_ChiBiManager.GetEnableStartMatchingTime() - Time.realtimeSinceStartup;
				this.autoFightTime = Mathf.Max(num_2, 5f);
				this.m_labelFight.text = DataManager.Instance.LanguageContainer.GetText("StartFight");
			}
		}
	}

    /// <summary>
    /// The left label shows rightScore and the right label shows leftScore, so the label holding
    /// the higher score plays its scale forward while the other reverses; on a tie the right label
    /// plays forward.
    /// </summary>
    private void ShowScoreTween()
    {
        int rightScore = m_ChiBiManager.ChiBiData.rightScore;
        int leftScore = m_ChiBiManager.ChiBiData.leftScore;
        if (rightScore > leftScore)
        {
            m_tcLeftScore.PlayForward();
            m_tcRightScore.PlayReverse();
        }
        else
        {
            m_tcLeftScore.PlayReverse();
            m_tcRightScore.PlayForward();
        }
    }







    /// <summary>
    /// Fills the left column from ChiBiData.rightRank and rightScore. On the first update after
    /// showing, the score text is set directly; on later updates TweenDecimal animates it. Rows are
    /// cloned only when the list outgrows the pool and are named with five-digit zero padding, such
    /// as 00002 and 00010, so that their names follow index order. Surplus rows are hidden, then
    /// the grid is repositioned and the scroll view reset.
    /// </summary>
    private void UpdateLeftSide()
    {
        m_nCacheLeftNum = m_ChiBiManager.ChiBiData.rightScore;
        if (m_bInit)
        {
            m_lblLeftSideScore.text = m_ChiBiManager.ChiBiData.rightScore.ToString();
        }
        else
        {
            TweenDecimal.Begin(m_tdLeftScore.gameObject, 0f, 1f, m_nCacheLeftNum, m_ChiBiManager.ChiBiData.rightScore, 0, false, false);
        }
        // An empty rank list creates nothing and hides every pooled row in the loop below.
        int count = m_ChiBiManager.ChiBiData.rightRank.Count;
        for (int i = 0; i < count; i++)
        {
            if (i >= m_dicLeftPlayers.Count)
            {
                GameObject go = CloneTemplate(m_objPlayerItem);
                go.transform.parent = m_gridLeft.transform;
                go.name = i.ToString("00000");
                go.GetComponent<UIDragScrollView>().scrollView = m_scrollViewLeft;
                PlayerItem playerItem = new PlayerItem(go);
                m_dicLeftPlayers.Add(go, playerItem);
            }
            if (i < m_dicLeftPlayers.Count)
            {
                // The row is taken by child index and then used as the dictionary key, which
                // relies on the children staying in creation order.
                GameObject row = m_gridLeft.transform.GetChild(i).gameObject;
                row.name = i.ToString("00000");
                ScoreRankData scoreRankData = m_ChiBiManager.ChiBiData.rightRank[i];
                m_dicLeftPlayers[row].InitData(scoreRankData.charInfo, scoreRankData.rank, scoreRankData.score, scoreRankData.streakCnt);
            }
        }
        for (int j = count; j < m_dicLeftPlayers.Count; j++)
        {
            m_dicLeftPlayers[m_gridLeft.transform.GetChild(j).gameObject].HideWgt();
        }
        m_gridLeft.Reposition();
        m_scrollViewLeft.ResetPosition();
    }

    /// <summary>
    /// Does for the right column what UpdateLeftSide does for the left, reading leftRank and
    /// leftScore; its TweenDecimal.Begin call passes 1 as the second argument where the left passes
    /// 0.
    /// </summary>
    private void UpdateRightSide()
    {
        m_nCacheRightNum = m_ChiBiManager.ChiBiData.leftScore;
        if (m_bInit)
        {
            m_lblRightSideScore.text = m_ChiBiManager.ChiBiData.leftScore.ToString();
        }
        else
        {
            TweenDecimal.Begin(m_tdRightScore.gameObject, 1f, 1f, m_nCacheRightNum, m_ChiBiManager.ChiBiData.leftScore, 0, false, false);
        }
        int count = m_ChiBiManager.ChiBiData.leftRank.Count;
        for (int i = 0; i < count; i++)
        {
            if (i >= m_dicRightPlayers.Count)
            {
                GameObject go = CloneTemplate(m_objPlayerItem);
                go.transform.parent = m_gridRight.transform;
                go.GetComponent<UIDragScrollView>().scrollView = m_scrollViewRight;
                go.name = i.ToString("00000");
                PlayerItem playerItem = new PlayerItem(go);
                m_dicRightPlayers.Add(go, playerItem);
            }
            if (i < m_dicRightPlayers.Count)
            {
                GameObject row = m_gridRight.transform.GetChild(i).gameObject;
                row.name = i.ToString("00000");
                ScoreRankData scoreRankData = m_ChiBiManager.ChiBiData.leftRank[i];
                m_dicRightPlayers[row].InitData(scoreRankData.charInfo, scoreRankData.rank, scoreRankData.score, scoreRankData.streakCnt);
            }
        }
        for (int j = count; j < m_dicRightPlayers.Count; j++)
        {
            m_dicRightPlayers[m_gridRight.transform.GetChild(j).gameObject].HideWgt();
        }
        m_gridRight.Reposition();
        m_scrollViewRight.ResetPosition();
    }

    /// <summary>
    /// The public feed formats chibiMsgList with the public layout, and the personal feed formats
    /// myMsgList with the personal layout.
    /// </summary>
    private void UpdatePublicInfo()
    {
        m_PublicMessage.UpdateInfo(m_ChiBiManager.ChiBiData.chibiMsgList, true);
        m_SelfMessage.UpdateInfo(m_ChiBiManager.ChiBiData.myMsgList, false);
    }

    /// <summary>
    /// A myCamp of 1 shows the Shu marker and 2 shows the Wei marker; any other value hides both.
    /// The group text is looked up from the integral description table by ChiBiData.group.
    /// </summary>
    public void UpdateSelfInfo()
    {
        m_lblSelfRank.text = m_ChiBiManager.ChiBiData.myRank.ToString();
        m_lblSelfWin.text = m_ChiBiManager.ChiBiData.winCnt.ToString();
        m_lblSelfLose.text = m_ChiBiManager.ChiBiData.loseCnt.ToString();
        m_lblSelfKillContinue.text = m_ChiBiManager.ChiBiData.streakCnt.ToString();
        m_objSelfSide_Shu.SetActive(m_ChiBiManager.ChiBiData.myCamp == 1);
        m_objSelfSide_Wei.SetActive(m_ChiBiManager.ChiBiData.myCamp == 2);
        m_lblSelfScore.text = m_ChiBiManager.ChiBiData.score.ToString();
        m_lblGroup.text = DataManager.Instance.ChiBiBattleIntegralDescContainer.GetGroupDesc(m_ChiBiManager.ChiBiData.group);
    }

    private void OnBtnArrayClick()
    {
        GUIManager.Instance.ShowView<ChibiZhiZhanArrayPanel>();
    }

    /// <summary>
    /// Sends a match request directly; while a matching wait is running, Update keeps this button
    /// disabled.
    /// </summary>
    private void OnBtnFightClick()
    {
        GamePlayer.Instance.GetChiBiManager().StartReqvMatch();
    }

    /// <summary>
    /// onChange also fires for the toggle being turned off; returning on false means only the newly
    /// selected toggle switches the feeds and plays the sound.
    /// </summary>
    private void OnMesgTog()
    {
        if (!UIToggle.current.value)
        {
            return;
        }
        if (m_bPlayerSound)
        {
            AudioManager.Instance.Play2DSound("Sound_130026");
        }
        m_bPlayerSound = true;
        string name = UIToggle.current.name;
        if (name == "Tog_All")
        {
            m_objPublicMesg.SetActive(true);
            m_objSelfMesg.SetActive(false);
        }
        else if (name == "Tog_Self")
        {
            m_objPublicMesg.SetActive(false);
            m_objSelfMesg.SetActive(true);
        }
    }

    private void OnBtnExitClick()
    {
        GUIManager.Instance.HideView<ChiBiZhiZhanPanel>();
    }
}
