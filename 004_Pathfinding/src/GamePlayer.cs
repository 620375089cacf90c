/// <summary>
/// Holds the signed-in player's account state in static fields and writes most changes through to
/// PlayerPrefsManager so they survive a restart. The ClientUniqueUserId, PlatformAccount,
/// CurServerId and IsAutoLogin setters touch the cache only when the value changes, while
/// OnlySetServerId and SetLoginType set the field alone. LoadCacheData fills a different subset of
/// fields depending on CommonDefine.SDKEnvironment and derives UserId from them, so it has to run
/// before those values are read. It also holds the one GameChar returned by Instance, which is null
/// until CreateInstance and again after DestroyInstance.
/// </summary>
public class GamePlayer
{
    private static string m_QutangAccount = null;
    private static string m_QutangAccountPwd;
    private static string m_ClientUniqueUserId;
    private static string m_PlatfromAccount;

    public static string UserId; // 远程唯一用户Id
    public static string Token; // Token用户验证，贯穿全程SDK—>服务器—>MCenter

    public static string Session;

    private static int m_CurServerId;
    public static string CurServerName;
    private static LOGIN_TYPE m_PspLoginType;

    private static bool m_IsAutoLogin;

    public static string QutangAccount
    {
        get
        {
            return m_QutangAccount;
        }
    }

    public static string QutangAccountPwd
    {
        get
        {
            return m_QutangAccountPwd;
        }
    }

    public static string ClientUniqueUserId
    {
        get
        {
            return m_ClientUniqueUserId;
        }

        set
        {
            // Assigning the current value does nothing, so the cache is not rewritten. A null
            // value clears the cached guest data instead of storing null.
            if(m_ClientUniqueUserId != value)
            {
                if(value == null)
                {
                    PlayerPrefsManager.Instance.ClearGuest();
                }
                else
                {
                    PlayerPrefsManager.Instance.CacheUniqueUserId(value);
                }
                m_ClientUniqueUserId = value;
            }
        }
    }

    public static string PlatformAccount
    {
        get
        {
            return m_PlatfromAccount;
        }

        set
        {
            if(m_PlatfromAccount != value)
            {
                // A null account is kept in memory only, and whatever account was cached before
                // stays in PlayerPrefs.
                if(value != null)
                {
                    PlayerPrefsManager.Instance.CachePlatformAccount(value);
                }
                m_PlatfromAccount = value;
            }
        }
    }

    public static int CurServerId
    {
        get
        {
            return m_CurServerId;
        }
        set
        {
            // Only a changed id is written to the cache. OnlySetServerId skips this write
            // entirely.
            if(m_CurServerId != value)
            {
                PlayerPrefsManager.Instance.CacheUserServerId(value);
                m_CurServerId = value;
            }
        }
    }

    public static LOGIN_TYPE PspLoginType
    {
        get
        {
            return m_PspLoginType;
        }
    }

    public static bool IsAutoLogin
    {
        get
        {
            return m_IsAutoLogin;
        }

        set
        {
            if(m_IsAutoLogin != value)
            {
                PlayerPrefsManager.Instance.SetAutoLogin(value);
                m_IsAutoLogin = value;
            }
        }
    }

    // 角色单页，分离逻辑视图=私有化方便调用类集成
    private static GameChar m_Instance;
    public static GameChar Instance
    {
        get
        {
            return m_Instance;
        }
    }

    /// <summary>
    /// Each call replaces the current character with a new GameChar, so any state the previous one
    /// held is dropped.
    /// </summary>
    public static void CreateInstance()
    {
        m_Instance = new GameChar();
    }

    public static void DestroyInstance()
    {
        m_Instance = null;
    }

    /// <summary>
    /// Unlike the property setters, this caches both values on every call, even when they are
    /// unchanged.
    /// </summary>
    public static void SetQutangAccountInfo(string account, string pwd)
    {
        m_QutangAccount = account;
        m_QutangAccountPwd = pwd;

        PlayerPrefsManager.Instance.CacheQuaberexAccountInfo(account, pwd);
    }
    
    public static void LoadCacheData()
    {
        // An environment not matched by any branch below leaves every field and UserId as they
        // were.
        if(CommonDefine.SDKEnvironment == SDK_ENVIRONMENT.eSimple) // 简单环境，本地随机ID进入
        {
            m_QutangAccount = PlayerPrefsManager.Instance.GetQuaberexAccount();
            m_QutangAccountPwd = PlayerPrefsManager.Instance.GetQuaberexPassword();
            m_ClientUniqueUserId = PlayerPrefsManager.Instance.GetUniqueUserId();
            // Uses the cached unique id when it is non-empty and falls back to the account
            // otherwise. For example, id "" with account "abc" gives UserId "abc".
            GamePlayer.UserId = string.IsNullOrEmpty(m_ClientUniqueUserId) ? m_QutangAccount : m_ClientUniqueUserId;

            Debuger.Log("GamePlayer loadCacheData: qutangAccount@" + m_QutangAccount
                                                              + " uniqueUserId@" + m_ClientUniqueUserId);
        }
        else if (CommonDefine.SDKEnvironment == SDK_ENVIRONMENT.AsyncLoginCer)
        {
            // This branch also restores the platform account and server id. It writes the fields
            // directly so the setters do not re-cache the values just read.
            m_ClientUniqueUserId = PlayerPrefsManager.Instance.GetUniqueUserId();
            m_PlatfromAccount = PlayerPrefsManager.Instance.GetPlatfromAccount();
            m_CurServerId = PlayerPrefsManager.Instance.GetUserServerId();
            GamePlayer.UserId = m_ClientUniqueUserId;
            Debuger.Log("GamePlayer loadCacheData: " + "uniqueUserId@" + m_ClientUniqueUserId + " platformAccount@" + m_PlatfromAccount + " serverId@" + m_CurServerId);
        }
        else if (CommonDefine.SDKEnvironment == SDK_ENVIRONMENT.ComplexSyncLoginCer || CommonDefine.SDKEnvironment == SDK_ENVIRONMENT.KakaoSyncLoginCer)
        {
            // The sync-login environments restore only the unique id and the auto-login flag. The
            // account, password, platform account and server id keep their current values.
            m_ClientUniqueUserId = PlayerPrefsManager.Instance.GetUniqueUserId();
            m_IsAutoLogin = PlayerPrefsManager.Instance.GetAutoLogin();
            GamePlayer.UserId = m_ClientUniqueUserId;
            Debuger.Log("GamePlayer loadCacheData: " + "uniqueUserId@" + m_ClientUniqueUserId);
        }
    }

    public static void OnlySetServerId( int serverId )
    {
        m_CurServerId = serverId;
    }

    public static void SetLoginType( LOGIN_TYPE loginType )
    {
        m_PspLoginType = loginType;
    }

    public static void ClearUserData()
    {
        // The flag is assigned directly rather than through IsAutoLogin, so the cached auto-login
        // setting stays as it was. ClientUniqueUserId goes through its setter, which clears the
        // cached guest data if an id was set.
        m_IsAutoLogin = false;
        GamePlayer.Token = null;
        GamePlayer.ClientUniqueUserId = null;
        GamePlayer.UserId = null;
    }
}
