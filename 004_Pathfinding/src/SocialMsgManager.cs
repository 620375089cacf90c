/*
 * Holds client-side social state in a lazily created singleton: a capped chat history with dirty
 * flags, a marquee queue, and a list of Wifi player records keyed by cid. Incoming chat goes
 * through AddChatMsg, which drops the oldest message at the cap, sets flags by channel and
 * function type, and raises logic events. AddMarquees splits '#'-separated strings and, by show
 * type, sends the text to the marquee queue, to chat or to the maintenance view. Readers take the
 * queue head with GetMarquees and report each pass through FinishMarquee until its count runs out.
 * Clear resets every part.
 */
using System;
using System.Collections.Generic;
using static CommonDefine;
using netData;
using UnityEngine;

/// <summary>
/// 社交消息管理
/// </summary>
public class SocialMsgManager
{
    #region instance
    private static SocialMsgManager m_Instance = null;
    /// <summary>
    /// Created on first access. Clear empties its contents rather than replacing the instance.
    /// </summary>
    public static SocialMsgManager Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new SocialMsgManager();
            }
            return m_Instance;
        }
    }
    #endregion

    // ChatMsg
    private List<ChatData> m_ChatMsgList = new List<ChatData>();
    public List<ChatData> ChatMsgList { get { return m_ChatMsgList; } }
    /// <summary>
    /// Latest message from channel 4, set by AddForceChatMsg and cleared by Clear.
    /// </summary>
    private ChatData m_ForceCurMsg;
    public ChatData ForceCurMsg { get { return m_ForceCurMsg; } }
    /// <summary>
    /// The dirty flags are set as messages arrive; only ClearChatDirty or Clear resets them.
    /// </summary>
    private bool m_IsChatDirty;
    public bool IsChatDirty { get { return m_IsChatDirty; } }
    private bool m_IsChatForceDirty;
    public bool IsChatForceDirty { get { return m_IsChatForceDirty; } }
    private bool m_IsChatPrivateDirty;
    public bool IsChatPrivateDirty { get { return m_IsChatPrivateDirty; } }
    private bool m_IsChatFBDirty;
    public bool IsChatFBDirty { get { return m_IsChatFBDirty; } }

    // Marquee
    private List<MarqueeInfo> m_MarqueesList = new List<MarqueeInfo>();

    // Wifi
    private List<WifiPlayerData> m_WifiData = null;
    /// <summary>
    /// Null until InitWifiData or AddWifiData runs, so readers must handle null.
    /// </summary>
    public List<WifiPlayerData> WifiCacheData { get { return m_WifiData; } }

    /// <summary>
    /// Appends a batch, dropping the oldest entry whenever the list is at
    /// ChatDefine.m_MaxChatMsgCount. For example, with a cap of 100 and 100 stored, adding 3 drops
    /// the 3 oldest. Unlike AddChatMsg it raises no ChatMsg_Update event and always marks private
    /// chat dirty. Null or empty input does nothing.
    /// </summary>
    public void InitChatMsg(List<ChatData> chatList)
    {
        if (chatList != null && chatList.Count > 0)
        {
            for (int i = 0; i < chatList.Count; i++)
            {
                if (m_ChatMsgList.Count >= ChatDefine.m_MaxChatMsgCount)
                {
                    m_ChatMsgList.RemoveAt(0);
                }
                m_ChatMsgList.Add(chatList[i]);

                m_IsChatDirty = true;
                m_IsChatPrivateDirty = true;
            }
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.MainUITipsUpdate);
        }
    }

    public void AddChatMsg(ChatData chatData)
    {
        // Returns before touching the list when there is no player, since the team check below
        // reads the player's Cid.
        if (GamePlayer.Instance == null)
        {
            return;
        }

        if (m_ChatMsgList.Count >= ChatDefine.m_MaxChatMsgCount)
        {
            m_ChatMsgList.RemoveAt(0);
        }
        m_ChatMsgList.Add(chatData);
        m_IsChatDirty = true;

        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.ChatMsg_Update, chatData);

        ChatFunctionType eType = (ChatFunctionType)chatData.functionType;
        // Team messages set the FB flag only when another player sent them.
        if (eType == ChatFunctionType.FBTeam && chatData.cid != GamePlayer.Instance.Cid)
        {
            m_IsChatFBDirty = true;
        }

        // Channel 4 also becomes the force message and raises its own event; channel 5 only sets
        // the private flag.
        if (chatData.channel == 4)
        {
            AddForceChatMsg(chatData);
            m_IsChatForceDirty = true;
        }
        else if (chatData.channel == 5)
        {
            m_IsChatPrivateDirty = true;
        }
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.MainUITipsUpdate);
    }

    public void AddForceChatMsg(ChatData data)
    {
        m_ForceCurMsg = data;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.ForceChatMsg_Update, data);
    }

    public void ClearChatDirty()
    {
        m_IsChatDirty = false;
        m_IsChatForceDirty = false;
        m_IsChatFBDirty = false;
        m_IsChatPrivateDirty = false;
    }

    /// <summary>
    /// Index 0 is the text key and indexes 1–4 hold display settings. Anything after index 4
    /// becomes a format argument; for example, 7 fields give 2 arguments from indexes 5 and 6. If
    /// looking up the key gives an empty text, the result is an empty string.
    /// </summary>
    private string GetMarquessStr(string[] strArray)
    {
        string resultStr = strArray[0];
        if (string.IsNullOrEmpty(UIHelper.GetReplaceText(resultStr)))
        {
            return string.Empty;
        }

        if (strArray.Length > 5)
        {
            object[] arr = new object[strArray.Length - 5];
            for (int i = 0; i < arr.Length; i++)
            {
                arr[i] = strArray[i + 5];
            }
            // For this key only, the last argument is turned from an attribute value into its
            // display name before formatting.
            if (strArray[0] == "Marquees41")
            {
                // 将洗练属性类型转换为字符串
                arr[arr.Length - 1] = UIHelper.GetEquipAttrNameByType(UIHelper.GetAttrType(XmlHelper.GetStrValue((string)arr[arr.Length - 1], 0)));
            }
            resultStr = UIHelper.GetReplaceText(strArray[0], arr);
        }
        else
        {
            resultStr = UIHelper.GetReplaceText(strArray[0]);
        }

        return resultStr;
    }

    public void AddMarquees(string msg)
    {
        // Needs at least 5 fields (key, show type, front flag, times, speed); shorter messages are
        // logged and dropped.
        string[] strArray = msg.Split('#');
        if (strArray.Length < 5)
        {
            Debuger.Log("Marquees msg format error: " + msg);
            return;
        }

        string resultStr = GetMarquessStr(strArray);

        int showType = XmlHelper.Str2Int(strArray[1]); // 显示类型,0-biu,1-mq,2-chat,3-UpdateNotice
        // Types 0 and 1 queue a marquee and types 0 and 2 post to chat, so type 0 does both.
        if (showType == 0 || showType == 1)
        {
            MarqueeInfo info = new MarqueeInfo();
            info.message = resultStr;
            int isFront = XmlHelper.Str2Int(strArray[2]); // 前插
            info.times = XmlHelper.Str2Int(strArray[3]);
            info.speed = Mathf.Max(XmlHelper.Str2Int(strArray[4]), 1);
            // A non-zero front flag puts the entry at the head so it plays next. With an empty
            // queue both branches give the same result.
            if (isFront == 0|| m_MarqueesList.Count == 0)
            {
                m_MarqueesList.Add(info);
            }
            else
            {
                m_MarqueesList.Insert(0, info);
            }

            // The marquee view is notified only in the GameCity state; otherwise the entry just
            // waits in the queue.
            if (GameMain.Instance.IsGameState<GameCity>())
            {
                LogicEventDispatcher.Instance.SendLogicEventForce<MarqueesView>(LogicEventType.Marquees_Update);
            }
        }
        if (showType == 0 || showType == 2)
        {
            ChatData chatData = new ChatData();
            chatData.channel = 1; // 世界
            chatData.msgType = 1;
            chatData.atTime = CommonHelper.ServerTimestamp;
            // The text is stored as UTF-8 bytes and sent through AddChatMsg, so it gets the same
            // cap, flags and events as other chat.
            chatData.msg = System.Text.Encoding.UTF8.GetBytes(resultStr);
            this.AddChatMsg(chatData);
        }
        if (showType == 3)
        {
            // maintaintext
            LogicEventDispatcher.Instance.SendLogicEventForce<MaintainView>(LogicEventType.MaintainUpdate, resultStr);
        }
    }

    /// <summary>
    /// Called once per finished pass. The entry leaves the queue when its count reaches zero, so
    /// times 3 gives three passes and a starting count of 0 or less gives one.
    /// </summary>
    public void FinishMarquee(MarqueeInfo marqueeInfo)
    {
        if (marqueeInfo == null)
        {
            return;
        }

        marqueeInfo.times--;
        if (marqueeInfo.times <= 0)
        {
            m_MarqueesList.Remove(marqueeInfo);
        }
    }

    /// <summary>
    /// Returns the head without removing it; only FinishMarquee removes entries.
    /// </summary>
    public MarqueeInfo GetMarquees()
    {
        if (m_MarqueesList.Count == 0)
        {
            return null;
        }
        return m_MarqueesList[0];
    }

    public void InitWifiData(WifiData wifiData)
    {
        // Keeps a reference to the given list instead of copying it.
        m_WifiData = wifiData.playerList;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.WifiPlayer_Updata);
    }

    /// <summary>
    /// Skips a player whose cid is already present and logs a warning. The event fires only when a
    /// player is actually added.
    /// </summary>
    public void AddWifiData(WifiPlayerData playerData)
    {
        if (m_WifiData == null)
        {
            m_WifiData = new List<WifiPlayerData>();
        }

        for (int i = 0; i < m_WifiData.Count; i++)
        {
            if (m_WifiData[i].cid == playerData.cid)
            {
                Debuger.LogWarning("WifiPlayer is repeated...");
                return;
            }
        }

        m_WifiData.Add(playerData);
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.WifiPlayer_Updata);
    }

    /// <summary>
    /// Removes the first entry with that cid. The update event fires even when none matched.
    /// </summary>
    public void DeleteWifiData(int cid)
    {
        if (m_WifiData == null)
        {
            return;
        }

        for (int i = 0; i < m_WifiData.Count; i++)
        {
            if (m_WifiData[i].cid == cid)
            {
                m_WifiData.RemoveAt(i);
                break;
            }
        }

        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.WifiPlayer_Updata);
    }

    /// <summary>
    /// Empties the list without raising WifiPlayer_Updata; a list that existed stays non-null.
    /// </summary>
    public void CleaWifiData()
    {
        if (m_WifiData != null)
        {
            m_WifiData.Clear();
        }
    }

    public void Clear()
    {
        m_ChatMsgList.Clear();
        m_MarqueesList.Clear();

        m_IsChatDirty = false;
        m_IsChatForceDirty = false;
        m_IsChatFBDirty = false;
        m_IsChatPrivateDirty = false;

        if (m_WifiData != null)
        {
            m_WifiData.Clear();
        }
        m_ForceCurMsg = null;
    }

}

/// <summary>
/// Queue entry holding the message text, the plays left, which FinishMarquee counts down, and the
/// scroll speed, which AddMarquees keeps at 1 or more.
/// </summary>
public class MarqueeInfo
{
    public string message;
    public int times;
    public int speed = 1;
}
