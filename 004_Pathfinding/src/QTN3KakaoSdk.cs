/*
 * Wraps a native Kakao SDK, reached through a Java class on Android, and parses its JSON replies.
 * Each public static request stores a one-shot callback in a static field and calls a static Java
 * method by name. The private instance methods take string replies, parse them, invoke the
 * matching stored callback and clear it. KakaoUserInfo is built from the login reply and kept as
 * UserInfo, while KakaoFriendInfo objects come from friend-list replies. Init must run first: it
 * starts the Android id load, whose handler stores the device id and calls
 * GameMain.Instance.OnInitSDKFinish.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using XUPorterJSON;

/// <summary>
/// One friend entry from a friend-list reply, filled from an already parsed JSON object.
/// </summary>
public class KakaoFriendInfo
{
    private long   m_UserId;
    private string m_UUid;
    private string m_ServiceUserId;
    private bool   m_IsAppRegistered;

    private string m_Nickname;
    private string m_MiniImageUrl;

    private string m_TalkOs;
    private bool   m_IsAllowedMsg;
    private bool   m_IsTalkFriend;

    /// <summary>
    /// Not read from JSON; only callers set it.
    /// </summary>
    private bool m_IsInvited;

    public KakaoFriendInfo(Hashtable json)
    {
        Update(json);
    }

    #region property
    public long UserId
    {
        get
        {
            return m_UserId;
        }
    }

    public string UUid
    {
        get
        {
            return m_UUid;
        }
    }

    public string ServiceUserId
    {
        get
        {
            return m_ServiceUserId;
        }
    }

    public bool IsAppRegistered
    {
        get
        {
            return m_IsAppRegistered;
        }
    }

    public string NickName
    {
        get
        {
            return m_Nickname;
        }
    }

    public string MiniImageUrl
    {
        get
        {
            return m_MiniImageUrl;
        }
    }

    public string TalkOS
    {
        get
        {
            return m_TalkOs;
        }
    }

    public bool IsAllowedMsg
    {
        get
        {
            return m_IsAllowedMsg;
        }
    }

    public bool IsTalkFriend
    {
        get
        {
            return m_IsTalkFriend;
        }
    }

    public bool IsInvited
    {
        get
        {
            return m_IsInvited;
        }

        set
        {
            m_IsInvited = value;
        }
    }
    #endregion

    #region public method
    /// <summary>
    /// Missing keys reset UserId to 0 and the text fields to empty, but the three bool fields keep
    /// their previous values when their keys are absent. userId must parse as a long, or long.Parse
    /// throws.
    /// </summary>
    public void Update(Hashtable msgJson)
    {
        if (msgJson == null)
            return;

        m_UserId = msgJson.ContainsKey("userId") ? long.Parse(msgJson["userId"].ToString()) : 0;
        m_UUid = msgJson.ContainsKey("uuid") ? msgJson["uuid"].ToString() : string.Empty;
        m_ServiceUserId = msgJson.ContainsKey("serviceUserId") ? msgJson["serviceUserId"].ToString() : string.Empty;
        if (msgJson.ContainsKey("isAppRegistered"))
        {
            m_IsAppRegistered = GetBool(msgJson["isAppRegistered"].ToString());
        }

        m_Nickname = msgJson.ContainsKey("profileNickname") ? msgJson["profileNickname"].ToString() : string.Empty;
        m_MiniImageUrl = msgJson.ContainsKey("profileThumbnailImage") ? msgJson["profileThumbnailImage"].ToString() : string.Empty;

        m_TalkOs = msgJson.ContainsKey("talkOs") ? msgJson["talkOs"].ToString() : string.Empty;
        if (msgJson.ContainsKey("isAllowedMsg"))
        {
            m_IsAllowedMsg = GetBool(msgJson["isAllowedMsg"].ToString());
        }

        if (msgJson.ContainsKey("isTalkFriend"))
        {
            m_IsTalkFriend = GetBool(msgJson["isTalkFriend"].ToString());
        }
    }
    #endregion

    #region private method
    /// <summary>
    /// Only the exact text True counts. A boxed bool true, whose ToString is True, passes, while
    /// the string true gives false.
    /// </summary>
    private bool GetBool(string str)
    {
        if (str == "True")
        {
            return true;
        }

        return false;
    }
    #endregion
}

/// <summary>
/// The signed-in user, parsed from the login reply string.
/// </summary>
public class KakaoUserInfo
{
    private long m_UserId;
    private string m_UUid;
    private int m_RemainingInviteCount;
    private int m_RemainingGroupMsgCount;
    private bool m_MsgBlocked;
    private string m_NickName;
    private string m_ProfileImageUrl;
    private string m_MiniImageUrl;

    public KakaoUserInfo(string jsonMessage)
    {
        Update(jsonMessage);
    }

    #region 属性
    public long UserId
    {
        get { return m_UserId; }
    }

    public string UUid
    {
        get { return m_UUid; }
    }

    public int RemainingInvitCount
    {
        get { return m_RemainingInviteCount; }
    }

    public int RemainingGroupMsgCount
    {
        get { return m_RemainingGroupMsgCount; }
    }

    public bool MsgBlocked
    {
        get { return m_MsgBlocked; }
    }

    public string NickName
    {
        get { return m_NickName; }
    }

    public string ProfileImageUrl
    {
        get { return m_ProfileImageUrl; }
    }

    public string MiniImageUrl
    {
        get { return m_MiniImageUrl; }
    }
    #endregion

    /// <summary>
    /// If parsing yields null, every field keeps its previous value. Otherwise, missing keys reset
    /// numbers to 0 and text to empty.
    /// </summary>
    public void Update(string jsonMessage)
    {
        Hashtable msgJson = XUPorterJSON.MiniJsonExtensions.hashtableFromJson(jsonMessage);
        if (msgJson == null)
            return;

        m_UserId = msgJson.ContainsKey("userId") ? long.Parse(msgJson["userId"].ToString()) : 0;
        m_UUid = msgJson.ContainsKey("uuid") ? msgJson["uuid"].ToString() : string.Empty;
        m_RemainingInviteCount = msgJson.ContainsKey("remainingInviteCount") ? int.Parse(msgJson["remainingInviteCount"].ToString()) : 0;
        m_RemainingGroupMsgCount = msgJson.ContainsKey("remainingGroupMsgCount") ? int.Parse(msgJson["remainingGroupMsgCount"].ToString()) : 0;
        // True whenever the key is present with non-empty text; the text is not examined further.
        m_MsgBlocked = (msgJson.ContainsKey("msg_blocked") && !string.IsNullOrEmpty(msgJson["msg_blocked"].ToString())) ? true : false;
        m_NickName = msgJson.ContainsKey("nickname") ? msgJson["nickname"].ToString() : string.Empty;
        m_ProfileImageUrl = msgJson.ContainsKey("profile_image") ? msgJson["profile_image"].ToString() : string.Empty;
        m_MiniImageUrl = msgJson.ContainsKey("thumbnail_image") ? msgJson["thumbnail_image"].ToString() : string.Empty;
    }
}

public class QTN3KakaoSdk : MonoBehaviour
{
    /// <summary>
    /// Sent to the Java side together with the friend uuid on each invite.
    /// </summary>
    private const string INVITE_MSG_TEMPLATE = "2064";

    private static KakaoUserInfo m_UserInfo;
    private static string m_DeviceId = string.Empty;
    /// <summary>
    /// Only one request of each kind can be pending. A new call replaces an unanswered callback,
    /// and the replaced callback is never invoked.
    /// </summary>
    private static System.Action<bool> m_KakaoLoginCallBack;
    private static System.Action<long> m_KakaoUnlinkCallBack;
    private static System.Action<List<KakaoFriendInfo>> m_KakaoInvitableFrinedCallBack;
    private static System.Action<List<KakaoFriendInfo>> m_KakaoRegisteredFrinedCallBack;
    private static System.Action<bool, string> m_KakaoSendInviteCallBack;

    public static KakaoUserInfo UserInfo
    {
        get { return m_UserInfo; }
    }

    /// <summary>
    /// sdk初始化
    /// </summary>
    public static void Init()
    {
        // The handler unsubscribes itself, so a later Init subscribes again without stacking
        // handlers.
        AndroidNativeUtility.OnAndroidIdLoaded += OnAndroidIdLoaded;
        AndroidNativeUtility.Instance.LoadAndroidId();
        CallKakaoApi("init");
    }

    private static void OnAndroidIdLoaded(string id)
    {
        AndroidNativeUtility.OnAndroidIdLoaded -= OnAndroidIdLoaded;
        m_DeviceId = id;
        CommonDefine.DeviceId = id;

        //open immersive mode...
        ImmersiveMode.Instance.EnableImmersiveMode();

        //通知游戏主线程，sdk初始化完成...
        GameMain.Instance.OnInitSDKFinish(true);
    }

    /// <summary>
    /// sdk登录接口
    /// </summary>
    public static void Login(System.Action<bool> callBack)
    {
        m_KakaoLoginCallBack = callBack;
        CallKakaoApi("login");
    }

    /// <summary>
    /// 登出
    /// </summary>
    public static void Loginout()
    {
        CallKakaoApi("loginout");
    }

    /// <summary>
    /// 解除kakao用户登录相关token接口
    /// </summary>
    public static void Unlink(System.Action<long> callBack)
    {
        m_KakaoUnlinkCallBack = callBack;
        CallKakaoApi("unlink");
    }

    /// <summary>
    /// 获取可邀请好友列表
    /// </summary>
    /// <param name="offset">偏移</param>
    /// <param name="count">一次返回的最大数量</param>
    /// <param name="callBack">回调</param>
    public static void GetInvitableFriends(int offset, int count, System.Action<List<KakaoFriendInfo>> callBack)
    {
        m_KakaoInvitableFrinedCallBack = callBack;
        CallKakaoApi("getInvitableFriends", offset, count);
    }

    /// <summary>
    /// 获取已注册好友列表
    /// </summary>
    /// <param name="offset">偏移</param>
    /// <param name="count">一次返回的最大数量</param>
    /// <param name="callBack">回调</param>
    public static void GetRegisterFriends(int offset, int count, System.Action<List<KakaoFriendInfo>> callBack)
    {
        m_KakaoRegisteredFrinedCallBack = callBack;
        CallKakaoApi("getRegisteredFriends", offset, count);
    }

    /// <summary>
    /// 邀请好友
    /// </summary>
    /// <param name="friendUuid"></param>
    public static void SendInviteFriend(string friendUuid, System.Action<bool, string> callBack)
    {
        m_KakaoSendInviteCallBack = callBack;
        CallKakaoApi("sendInviteFriend", friendUuid, INVITE_MSG_TEMPLATE);
    }

    /// <summary>
    /// 获取kakao id - 取自登录返回的用户信息
    /// </summary>
    /// <returns></returns>
    public static string GetKakaoUserId()
    {
        if (m_UserInfo != null)
        {
            return m_UserInfo.UserId.ToString();
        }
        return string.Empty;
    }

    /// <summary>
    /// 获取kakao token - 由sdk返回
    /// </summary>
    /// <returns></returns>
    public static string GetKakaoToken()
    {
        return GetSdkData("getToken");
    }

    /// <summary>
    /// 获取手机的deviceid
    /// </summary>
    public static string GetDeviceId()
    {
        return m_DeviceId;
    }

    private void OnLoginFailed(string message)
    {
        Debug.LogWarning("OnLoginFailed: " + message);
        if (!string.IsNullOrEmpty(message))
        {
            Hashtable msgJson = XUPorterJSON.MiniJsonExtensions.hashtableFromJson(message);
            if (msgJson != null)
            {
                // errorCode must be numeric, or int.Parse throws before the callback runs.
                int errorCode = msgJson.ContainsKey("errorCode") ? int.Parse(msgJson["errorCode"].ToString()) : 0;
                string errorMsg = msgJson.ContainsKey("errorMsg") ? msgJson["errorMsg"].ToString() : string.Empty;
                Debug.Log("Kakao login failed. errorCode@" + errorCode + " errorMsg@" + errorMsg);
            }
        }

        // The callback fires with false even if the message could not be parsed. It is then
        // cleared, so a later reply cannot invoke it a second time.
        if (m_KakaoLoginCallBack != null)
        {
            m_KakaoLoginCallBack(false);
            m_KakaoLoginCallBack = null;
        }
    }

    private void OnLoginSucc(string message)
    {
        // An empty reply returns without touching UserInfo or invoking the callback, which stays
        // pending.
        if (string.IsNullOrEmpty(message)) return;
        m_UserInfo = new KakaoUserInfo(message);

        if (m_KakaoLoginCallBack != null)
        {
            m_KakaoLoginCallBack(true);
            m_KakaoLoginCallBack = null;
        }
    }

    private void OnLoginout(string message)
    {
        Debug.Log("Kakao player loginout!");
        // Signing out clears the stored game token.
        GamePlayer.Token = null;
    }

    private void onUnlinkFailed(string message)
    {
        Debug.Log("Kakao unlink failed: " + message);
        // Unlike the success path, failure neither invokes nor clears m_KakaoUnlinkCallBack.
        GUIManager.Instance.ShowPopView("UnlinkGameFailed");
    }

    private void OnUnlinkSucc(string message)
    {
        if (string.IsNullOrEmpty(message))
        {
            Debug.LogError("Kakao unlinkSucc param is null");
            return;
        }

        // The reply must be the user id as plain digits; any other text makes long.Parse throw.
        long userId = long.Parse(message);
        if (m_KakaoUnlinkCallBack != null)
        {
            m_KakaoUnlinkCallBack(userId);
            m_KakaoUnlinkCallBack = null;
        }
    }

    private void getInvitableFriendsFailed(string message)
    {
        Debug.Log("Kakao getInvitableFriendsFaile: " + message);
        // On failure, the pending callback is neither invoked nor cleared.
        GUIManager.Instance.ShowPopView("GetFriendFialed");
    }

    private void getInvitableFriendsSucc(string message)
    {
        if (string.IsNullOrEmpty(message))
        {
            Debug.LogError("Kakao getInvitableFriendsSucc param is null.");
            return;
        }

        // A null list means the reply did not parse, and the callback stays pending; an empty list
        // is still passed to it.
        List<KakaoFriendInfo> friendList = FromJson(message);
        if(friendList != null && m_KakaoInvitableFrinedCallBack != null)
        {
            m_KakaoInvitableFrinedCallBack(friendList);
            m_KakaoInvitableFrinedCallBack = null;
        }
    }

    private void getRegisteredFriendsFailed(string message)
    {
        Debug.Log("Kakao getRegisteredFriendsFailed: " + message);
        GUIManager.Instance.ShowPopView("GetFriendFialed");
    }

    private void getRegisteredFriendsSucc(string message)
    {
        if (string.IsNullOrEmpty(message))
        {
            Debug.LogError("Kakao getRegisteredFriendsSucc param is null.");
            return;
        }

        List<KakaoFriendInfo> friendList = FromJson(message);
        if (friendList != null && m_KakaoRegisteredFrinedCallBack != null)
        {
            m_KakaoRegisteredFrinedCallBack(friendList);
            m_KakaoRegisteredFrinedCallBack = null;
        }
    }

    private List<KakaoFriendInfo> FromJson(string message)
    {
        Hashtable friendJson = XUPorterJSON.MiniJsonExtensions.hashtableFromJson(message);
        if (friendJson == null)
            return null;

        Debug.Log("kakaofriend: " + message);
        // count, not the array length, bounds the loop. With count 3, the first three entries of
        // friendsList are read, and entries that are not JSON objects are skipped.
        int count = friendJson.ContainsKey("count") ? int.Parse(friendJson["count"].ToString()) : 0;
        List<KakaoFriendInfo> friendList = new List<KakaoFriendInfo>();
        if (count > 0 && friendJson.ContainsKey("friendsList"))
        {
            ArrayList fList = friendJson["friendsList"] as ArrayList;

            for (int i = 0; i < count; ++i)
            {
                Hashtable item = fList[i] as Hashtable;
                if (item != null)
                {
                    KakaoFriendInfo friendInfo = new KakaoFriendInfo(item);
                    friendList.Add(friendInfo);
                }
            }
        }
        return friendList;
    }

    private void sendInviteFriendFailed(string message)
    {
        Debug.Log("sendInviteFriendFailed: " + message);
        if (m_KakaoSendInviteCallBack != null)
        {
            // The failure message is passed to the callback as its second argument.
            m_KakaoSendInviteCallBack(false, message);
            m_KakaoSendInviteCallBack = null;
        }
    }

    private void sendInviteFriendSucc(string uuid)
    {
        // An empty uuid leaves the callback pending.
        if (!string.IsNullOrEmpty(uuid) && m_KakaoSendInviteCallBack != null)
        {
            m_KakaoSendInviteCallBack(true, uuid);
            m_KakaoSendInviteCallBack = null;
        }
    }

    private static void CallKakaoApi(string apiName , params object[] args)
    {
        // A new AndroidJavaClass is created and disposed on every call, and args are passed on as
        // the Java method's parameters.
        using (AndroidJavaClass jc = new AndroidJavaClass("com.qt.kakao.unity3d.KakaoSdk"))
        {
            jc.CallStatic(apiName, args);
        }
    }

    private static string GetSdkData(string apiName , params object[] args)
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.qt.kakao.unity3d.KakaoSdk"))
        {
            // Same lookup as CallKakaoApi, but returns the Java method's string result.
            string result = jc.CallStatic<string>(apiName, args);
            return result;
        }
    }
}
