using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Stand-in of the game's platform SDK facade (sign-in, social, achievements, store, local
/// notifications). Kakao calls go to QTN3KakaoSdk and payments to QTGoogleBillingSdk, the game's
/// own wrappers. The other sign-in platforms have no service in this build: a sign-in there
/// answers "failed", nothing is ever signed in by this class, and the plain account login of the
/// BASE/Default environments does not use it.
/// </summary>
public static class QTGameSdk
{
    private class LocalNotification
    {
        public string message;
        public DateTime time;
        public int badge;
    }

    private static bool m_IsNotificationRegistered;
    private static List<LocalNotification> m_Notifications = new List<LocalNotification>();
    // Orders handed to the store and not yet closed after the server's check, by product id.
    private static Dictionary<string, string> m_OpenBills = new Dictionary<string, string>();
    private static List<string> m_SubmittedAchievements = new List<string>();
    private static Dictionary<string, long> m_SubmittedScores = new Dictionary<string, long>();
    private static string[] m_RoleData;

    #region sign-in
    /// <summary>
    /// Platform sign-in of the SDK environments. No platform service runs here, so the player stays
    /// signed out.
    /// </summary>
    public static void Login()
    {
        Debuger.LogWarning("QTGameSdk: no platform sign-in service in this build (" + CommonDefine.SDKEnvironment + ")");
    }

    public static void FirstLogin()
    {
        Login();
    }

    public static void LoginByPspType(LOGIN_TYPE loginType, Action<bool> callBack)
    {
        if (loginType == LOGIN_TYPE.Kakao)
        {
            QTN3KakaoSdk.Login(callBack);
            return;
        }
        Debuger.LogWarning("QTGameSdk: no sign-in service for " + loginType);
        if (callBack != null)
        {
            callBack(false);
        }
    }

    public static bool IsLogined()
    {
        return IsLoginedByPsp(GamePlayer.PspLoginType);
    }

    public static bool IsNeedLogin()
    {
        return !IsLogined();
    }

    public static void Loginout()
    {
        LoginoutByPspType(GamePlayer.PspLoginType);
    }

    public static void LoginoutByPspType(LOGIN_TYPE loginType)
    {
        if (loginType == LOGIN_TYPE.Kakao)
        {
            QTN3KakaoSdk.Loginout();
        }
        if (loginType == LOGIN_TYPE.Google)
        {
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GoogleLogout);
        }
        else if (loginType == LOGIN_TYPE.Facebook)
        {
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.FaceBookLogout);
        }
    }

    /// <summary>
    /// The callback gets the unlinked platform user id; only Kakao accounts can be unlinked.
    /// </summary>
    public static void UnlinkGame(LOGIN_TYPE loginType, Action<long> callBack)
    {
        if (loginType == LOGIN_TYPE.Kakao)
        {
            QTN3KakaoSdk.Unlink(callBack);
            return;
        }
        Debuger.LogWarning("QTGameSdk: " + loginType + " has no linked platform account");
    }

    public static string GetUserId(LOGIN_TYPE loginType)
    {
        return loginType == LOGIN_TYPE.Kakao ? QTN3KakaoSdk.GetKakaoUserId() : string.Empty;
    }

    public static string GetToken(LOGIN_TYPE loginType)
    {
        return loginType == LOGIN_TYPE.Kakao && IsLoginedByPsp(loginType) ? QTN3KakaoSdk.GetKakaoToken() : string.Empty;
    }

    public static string GetToken()
    {
        return GetToken(GamePlayer.PspLoginType);
    }

    public static string GetPlatfromAccount()
    {
        return GetUserId(GamePlayer.PspLoginType);
    }

    public static string GetPlatfromPlayerId()
    {
        return GetUserId(GamePlayer.PspLoginType);
    }

    /// <summary>
    /// Tells the SDK which game user is playing (after the server's cbUserId).
    /// </summary>
    public static void SetUserId()
    {
        Debuger.Log("QTGameSdk.SetUserId: " + GamePlayer.UserId);
    }

    /// <summary>
    /// Reports the role to the platform; type 0 new role, 1 entering with a role, 2 level up.
    /// </summary>
    public static void SetRoleDataByType(string roleId, string roleName, string roleLevel, string serverId, string serverName, string vip, int type)
    {
        m_RoleData = new string[] { roleId, roleName, roleLevel, serverId, serverName, vip, type.ToString() };
        Debuger.Log("QTGameSdk.SetRoleDataByType: " + string.Join(",", m_RoleData));
    }

    public static void ShowUserCenter()
    {
        Debuger.LogWarning("QTGameSdk: no platform user center in this build");
    }

    private static bool IsLoginedByPsp(LOGIN_TYPE loginType)
    {
        return loginType == LOGIN_TYPE.Kakao && !string.IsNullOrEmpty(QTN3KakaoSdk.GetKakaoUserId());
    }
    #endregion

    #region social
    /// <summary>
    /// This build offers sharing: the share buttons show, and ShareTexture takes the picture.
    /// </summary>
    public static bool NeedShowShare()
    {
        return true;
    }

    public static void SendInvite(PLATFORM_TYPE platform)
    {
        Debuger.LogWarning("QTGameSdk: no " + platform + " session to invite from");
    }

    public static void LoadSocialFriend(PLATFORM_TYPE platform)
    {
        Debuger.LogWarning("QTGameSdk: no " + platform + " session to load friends from");
    }

    public static void LoadFacebookFriendHead(List<string> accountIds)
    {
        Debuger.Log("QTGameSdk: no Facebook session, " + accountIds.Count + " friend heads keep the default icon");
    }

    public static void LoadPlatformFriendHead(List<string> accountIds)
    {
        Debuger.Log("QTGameSdk: no platform session, " + accountIds.Count + " friend heads keep the default icon");
    }

    public static void LoadInvitableKakaoFriend(int offset, int count, Action<List<KakaoFriendInfo>> callBack)
    {
        QTN3KakaoSdk.GetInvitableFriends(offset, count, callBack);
    }

    public static void SendInviteFriend(string friendUuid, Action<bool, string> callBack)
    {
        QTN3KakaoSdk.SendInviteFriend(friendUuid, callBack);
    }

    /// <summary>
    /// Takes the picture to share and does nothing more: this build has no social platform to post it to.
    /// </summary>
    public static void ShareTexture(PLATFORM_TYPE platform, Texture2D texture, string title, string desc)
    {
        Debuger.Log("QTGameSdk: share to " + platform + " \"" + title + "\" (" + texture.width + "x" + texture.height + ")");
    }

    public static void CopyText2Clipboard(string text)
    {
        CommonHelper.CopyTextClipboard(text);
    }
    #endregion

    #region achievements and leaderboards
    public static bool NeedShowAchievements()
    {
        return CommonDefine.Platform == PLATFORM_TYPE.Google || CommonDefine.Platform == PLATFORM_TYPE.GameCenter;
    }

    public static bool NeedShowLeaderboader()
    {
        return NeedShowAchievements();
    }

    public static void ShowAchievements()
    {
        Debuger.Log("QTGameSdk: " + m_SubmittedAchievements.Count + " achievements submitted, no platform board to show");
    }

    public static void ShowLeaderboader()
    {
        Debuger.Log("QTGameSdk: " + m_SubmittedScores.Count + " scores submitted, no platform board to show");
    }

    /// <summary>
    /// The Android build reports the Google code, the others the iOS one.
    /// </summary>
    public static void SubmitAchievement(string iosCode, string googleCode)
    {
        string code = PlatformCode(iosCode, googleCode);
        if (!string.IsNullOrEmpty(code) && !m_SubmittedAchievements.Contains(code))
        {
            m_SubmittedAchievements.Add(code);
        }
    }

    public static void SubmitLeaderboaderById(long score, string iosCode, string googleCode)
    {
        string code = PlatformCode(iosCode, googleCode);
        if (!string.IsNullOrEmpty(code))
        {
            m_SubmittedScores[code] = score;
        }
    }

    private static string PlatformCode(string iosCode, string googleCode)
    {
#if UNITY_ANDROID
        return googleCode;
#else
        return iosCode;
#endif
    }
    #endregion

    #region billing
    public static bool IsBillingInit()
    {
        return QTGoogleBillingSdk.isInited;
    }

    /// <summary>
    /// Hands the order to the store; the store's answer goes to the server for checking.
    /// </summary>
    public static void Pay(RechargeDesc desc, int count, string orderId, string developerPayload)
    {
        m_OpenBills[desc.m_codeKakao1] = orderId;
        Debuger.Log("QTGameSdk.Pay: " + desc.m_codeKakao1 + " x" + count + " order " + orderId);
        QTGoogleBillingSdk.purchase(desc.m_codeKakao1, developerPayload);
    }

    /// <summary>
    /// The store reported a finished purchase; it stays open until the server has checked it.
    /// </summary>
    public static void OnPayFinished()
    {
        Debuger.Log("QTGameSdk.OnPayFinished: " + m_OpenBills.Count + " bills wait for the server");
    }

    public static void ClosePayBill(string productId)
    {
        if (productId != null && m_OpenBills.Remove(productId))
        {
            Debuger.Log("QTGameSdk.ClosePayBill: " + productId);
        }
    }
    #endregion

    #region local notifications
    public static void RegisterLocalNotification()
    {
        m_IsNotificationRegistered = true;
        m_Notifications.Clear();
    }

    public static void PushLocalNotificationMsg(string message, DateTime time)
    {
        PushLocalNotificationMsg(message, time, 1);
    }

    public static void PushLocalNotificationMsg(string message, DateTime time, int badge)
    {
        if (!m_IsNotificationRegistered)
        {
            Debuger.LogWarning("QTGameSdk: local notifications are not registered");
            return;
        }
        LocalNotification notification = new LocalNotification();
        notification.message = message;
        notification.time = time;
        notification.badge = badge;
        m_Notifications.Add(notification);
    }

    public static void ClearLocalNotificationMsg()
    {
        m_Notifications.Clear();
    }
    #endregion
}
