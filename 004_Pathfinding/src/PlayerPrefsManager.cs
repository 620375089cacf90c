/*
 * Wraps Unity PlayerPrefs behind a lazily created singleton, pairing a fixed string key with a
 * getter and a setter for each stored setting. Getters pass a default to PlayerPrefs, so an absent
 * key yields that default. Flags that are on by default use 1, settings that must report "never
 * chosen" use -1, and two flags take their default from CommonDefine. Booleans are stored as 0/1
 * ints. Only PolishAutoMaterial is also cached in a field, and the pop-suppression list lives only
 * in memory and is never written out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

public class PlayerPrefsManager
{
    /// <summary>
    /// These key strings identify the saved values. Renaming one makes existing saved data
    /// unreachable, since reads under the new key fall back to their defaults.
    /// </summary>
    private const string PREF_KEY_UNIQ_USER_ID  = "UniqueUserId";
    private const string PREF_KEY_QTACCOUNT     = "QuaberexAccount";
    private const string PREF_KEY_QTPASSWORD    = "QuaberexAccountPwd";
    private const string PREF_KEY_PLATFORM_ACCOUNT = "PlatformAccount";
    private const string PREF_KEY_USER_SERVER_ID = "UserServerId";
    private const string PREF_KEY_SOUND = "Sound";
    private const string PREF_KEY_MUSIC = "Music";
    private const string PREF_KEY_FOG = "Fog";
    private const string PREF_KEY_BLOOM = "Bloom";
    private const string PREF_KEY_SAODANG = "SaoDang";
    private const string PREF_KEY_SAODANGID = "SaoDangID";
    private const string PREF_KEY_SAODANGTIME = "SaoDangCurrentTime";
    private const string PREF_KEY_QUALITY = "QualityLevel";
    private const string PREF_KEY_POLISH_AUTO_MATERIAL = "PolishAutoMaterial";

    private const string PREF_KEY_AUTO_FOLLOW = "BattleAutoFollow";
    private const string PREF_KEY_DOUBLE_FOCUS = "BattleDoubleFocus";
    private const string PREF_KEY_FOCUS_EFFECT = "FocusEffet";
    private const string PREF_KEY_VIEW_ZOOM = "BattleViewZoom";
    private const string PREF_KEY_SHOW_PLAYERS = "ShowPlayers";
    private const string PREF_KEY_AUTO_BLACKSCREEN = "AutoBlackScreen";
    private const string PREF_KEY_PUSH_NOTIFI = "PushNotification";
    private const string PREF_KEY_LOGINRECHARGE = "LoginRecharge";  // 登陆充值缓存日期
    private const string PREF_KEY_AGREE_TERMS = "AgreeTerms";

    private const string PREF_KEY_AUTO_LOGIN = "AutoLogin";// 自动登录

    /// <summary>
    /// -1 means the value has not yet been loaded from PlayerPrefs. After the first get or set it
    /// holds 0 or 1, and later reads skip PlayerPrefs. ClearAll and direct PlayerPrefs edits do not
    /// reset it.
    /// </summary>
    private int m_PolishAutoMaterial = -1;
    /// <summary>
    /// Kept only in memory, so suppressed popup types come back whenever a new PlayerPrefsManager
    /// is built, for example in a new app session.
    /// </summary>
    private List<POP_TYPE> m_NotNeedPopTypeList = new List<POP_TYPE>();

    private static PlayerPrefsManager m_Instance = null;
    public static PlayerPrefsManager Instance
    {
        get
        {
            if (m_Instance == null)
                m_Instance = new PlayerPrefsManager();
            return m_Instance;
        }
    }

    public bool PolishAutoMaterial
    {
        // Any stored value other than 1 reads as false, including values written under this key by
        // other code.
        get
        {
            if (m_PolishAutoMaterial == -1)
            {
                m_PolishAutoMaterial = PlayerPrefs.GetInt(PREF_KEY_POLISH_AUTO_MATERIAL, 0);
            }
            return m_PolishAutoMaterial == 1;
        }
        set
        {
            if (value)
                m_PolishAutoMaterial = 1;
            else
                m_PolishAutoMaterial = 0;

            PlayerPrefs.SetInt(PREF_KEY_POLISH_AUTO_MATERIAL, m_PolishAutoMaterial);
        }
    }

    public int GetMusic()
    {
        //开启音乐取1 关闭音乐取0
        return PlayerPrefs.GetInt(PREF_KEY_MUSIC, 1);
    }

    public void SetMusic(int index)
    {
        PlayerPrefs.SetInt(PREF_KEY_MUSIC, index);
    }

    public int GetSound()
    {
        //开启音效取1 关闭音效取0
        return PlayerPrefs.GetInt(PREF_KEY_SOUND, 1);
    }

    public void SetSound(int index)
    {
        PlayerPrefs.SetInt(PREF_KEY_SOUND, index);
    }

    /// <summary>
    /// Returns -1 when nothing was ever saved, so callers can tell "no choice yet" apart from an
    /// explicit 0 or 1. SetFog only ever writes 0 or 1.
    /// </summary>
    public int GetFog()
    {
        return PlayerPrefs.GetInt(PREF_KEY_FOG, -1);
    }

    public void SetFog(bool enabled)
    {
        PlayerPrefs.SetInt(PREF_KEY_FOG, enabled ? 1 : 0);
    }

    public int GetBloom()
    {
        return PlayerPrefs.GetInt(PREF_KEY_BLOOM, -1);
    }

    public void SetBloom(bool enabled)
    {
        PlayerPrefs.SetInt(PREF_KEY_BLOOM, enabled ? 1 : 0);
    }

    /// <summary>
    /// Returns -1 when no level has been saved. SetQualityLevel stores any int unchanged, with no
    /// range check.
    /// </summary>
    public int GetQualityLevel()
    {
        return PlayerPrefs.GetInt(PREF_KEY_QUALITY, -1);
    }

    public void SetQualityLevel(int level)
    {
        PlayerPrefs.SetInt(PREF_KEY_QUALITY, level);
    }

    public string GetUniqueUserId()
    {
        return PlayerPrefs.GetString(PREF_KEY_UNIQ_USER_ID, string.Empty);
    }

    public void CacheUniqueUserId(string userId)
    {
        PlayerPrefs.SetString(PREF_KEY_UNIQ_USER_ID, userId);
    }

    /// <summary>
    /// 获取账号
    /// 与devUserId区别是 这个是登陆后才添加的
    /// </summary>
    public string GetQuaberexAccount()
    {
        // No default is given, so PlayerPrefs returns an empty string when no account was ever
        // cached.
        return PlayerPrefs.GetString(PREF_KEY_QTACCOUNT);
    }

    /// <summary>
    /// 缓存登录账号密码
    /// </summary>
    public void CacheQuaberexAccountInfo(string account, string pwd)
    {
        // Account and password are written under separate keys in the same call. In this class
        // only ClearAll removes them.
        PlayerPrefs.SetString(PREF_KEY_QTACCOUNT, account);
        PlayerPrefs.SetString(PREF_KEY_QTPASSWORD, pwd);
    }

    public string GetQuaberexPassword()
    {
        return PlayerPrefs.GetString(PREF_KEY_QTPASSWORD);
    }

    public string GetPlatfromAccount()
    {
        return PlayerPrefs.GetString(PREF_KEY_PLATFORM_ACCOUNT, string.Empty);
    }

    public void CachePlatformAccount(string platform)
    {
        PlayerPrefs.SetString(PREF_KEY_PLATFORM_ACCOUNT, platform);
    }

    public int GetUserServerId()
    {
        return PlayerPrefs.GetInt(PREF_KEY_USER_SERVER_ID, 0);
    }

    public void CacheUserServerId(int serverId)
    {
        PlayerPrefs.SetInt(PREF_KEY_USER_SERVER_ID, serverId);
    }


    #region 游戏操作设置
    // 自动跟随
    public void SetAutoFollow(bool enabled)
    {
        int autoFollow = enabled ? 1 : 0;
        PlayerPrefs.SetInt(PREF_KEY_AUTO_FOLLOW, autoFollow);
    }
    public bool GetAutoFollow()
    {
        // Defaults to true when never saved; only a stored 1 counts as on.
        return PlayerPrefs.GetInt(PREF_KEY_AUTO_FOLLOW, 1) == 1 ? true : false;
    }

    // 双指跟随
    public void SetDoubleFocus(bool enabled)
    {
        int doubleFocus = enabled ? 1 : 0;
        PlayerPrefs.SetInt(PREF_KEY_DOUBLE_FOCUS, doubleFocus);
    }

    /// <summary>
    /// 预留
    /// </summary>
    public void SetFocusEffect(bool enabled)
    {
        int v = enabled ? 1: 0;
        PlayerPrefs.SetInt(PREF_KEY_FOCUS_EFFECT, v);
    }

    public bool GetDoubleFocus()
    {
        return PlayerPrefs.GetInt(PREF_KEY_DOUBLE_FOCUS, 1) == 1 ? true : false;
    }

    public bool GetFocusEffect()
    {
        return PlayerPrefs.GetInt(PREF_KEY_FOCUS_EFFECT, 1) == 1 ? true : false;
    }

    public void SetViewZoom(float zoomPer)
    {
        // Maps a 0..1 fraction onto a zoom value from 36 to 61: 0 gives 36, 0.5 gives 48.5 and 1
        // gives 61. Fractions outside 0..1 are stored without a check.
        float zoom = 36.0f + 25.0f * zoomPer;

        PlayerPrefs.SetFloat(PREF_KEY_VIEW_ZOOM, zoom);
    }

    public float GetViewZoom()
    {
        return PlayerPrefs.GetFloat(PREF_KEY_VIEW_ZOOM, 36.0f);
    }

    public float GetViewZoomPer()
    {
        float zoom = PlayerPrefs.GetFloat(PREF_KEY_VIEW_ZOOM, 36.0f);

        // Inverse of SetViewZoom: a stored 48.5 gives (48.5 - 36) / 25 = 0.5, and the default of
        // 36 gives 0.
        return (zoom - 36.0f) / 25.0f;
    }

    #endregion


    /// <summary>
    /// Removes only the unique user id. Cached accounts, the server id and all settings stay in
    /// place.
    /// </summary>
    public void ClearGuest()
    {
        PlayerPrefs.DeleteKey(PREF_KEY_UNIQ_USER_ID);
    }

    public int GetSaoDang()
    {
        return PlayerPrefs.GetInt(PREF_KEY_SAODANG, 0);
    }

    public void SetSaoDang(int num)
    {
        PlayerPrefs.SetInt(PREF_KEY_SAODANG, num);
    }

    public int GetSaoDangID()
    {
        return PlayerPrefs.GetInt(PREF_KEY_SAODANGID, 0);
    }

    public void SetSaoDangID(int levelID)
    {
        PlayerPrefs.SetInt(PREF_KEY_SAODANGID, levelID);
    }

    public int GetSaoDangTime()
    {
        return PlayerPrefs.GetInt(PREF_KEY_SAODANGTIME, 0);
    }

    public void SetSaoDangTime(int time)
    {
        PlayerPrefs.SetInt(PREF_KEY_SAODANGTIME, time);
    }

    /// <summary>
    /// PPT_NONE is ignored, and a type already in the list is not added again, so the list holds
    /// each type at most once.
    /// </summary>
    public void SetNotPopState(POP_TYPE popType)
    {
        if (popType == POP_TYPE.PPT_NONE)
            return ;

        if (!m_NotNeedPopTypeList.Contains(popType))
        {
            m_NotNeedPopTypeList.Add(popType);
        }
    }

    /// <summary>
    /// Returns true for every type not suppressed, including PPT_NONE, which can never be added.
    /// </summary>
    public bool IsNeedPop(POP_TYPE popType)
    {
        return !m_NotNeedPopTypeList.Contains(popType);
    }

    public void SaveShowPlayersLevel(int level)
    {
        PlayerPrefs.SetInt(PREF_KEY_SHOW_PLAYERS, level);
    }


    public int GetShowPlayersLevel()
    {
        return PlayerPrefs.GetInt(PREF_KEY_SHOW_PLAYERS, -1);
    }


    //------------------------[PreKey_AutoBlackScreen]-----------------------
    public bool HasSetBlackScreen()
    {
        // Lets callers see whether the player has made a choice, because GetAutoBlackScreen falls
        // back to the CommonDefine default when the key is absent.
        return PlayerPrefs.HasKey(PREF_KEY_AUTO_BLACKSCREEN);
    }

    public void SaveAutoBlackScreen(bool isBlack)
    {
        PlayerPrefs.SetInt(PREF_KEY_AUTO_BLACKSCREEN, isBlack ? 1 : 0);
    }

    public bool GetAutoBlackScreen()
    {
        // The default follows CommonDefine.ScreenTimeOut only until SaveAutoBlackScreen writes a
        // value. After that, the saved value wins even if the define changes.
        int div = (CommonDefine.ScreenTimeOut ? 1 : 0);
        return PlayerPrefs.GetInt(PREF_KEY_AUTO_BLACKSCREEN, div) == 1;
    }


    public void SavePushNotification(bool isPush)
    {
        PlayerPrefs.SetInt(PREF_KEY_PUSH_NOTIFI, isPush ? 1 : 0);
    }

    public bool GetIsPushNotification()
    {
        // Same pattern as the black-screen flag, with CommonDefine.IsPushNotification as the
        // default until a value is saved.
        int div = (CommonDefine.IsPushNotification ? 1 : 0);
        return PlayerPrefs.GetInt(PREF_KEY_PUSH_NOTIFI, div) == 1;
    }

    public void SetLoginRechargeDay(int day)
    {
        PlayerPrefs.SetInt(PREF_KEY_LOGINRECHARGE, day);
    }

    public int GetLoginRechargeDay()
    {
        return PlayerPrefs.GetInt(PREF_KEY_LOGINRECHARGE, 0);
    }

    public bool GetIsAgreeTerms()
    {
        return PlayerPrefs.GetInt(PREF_KEY_AGREE_TERMS, 0) == 1;
    }

    public void AgreeTerms()
    {
        PlayerPrefs.SetInt(PREF_KEY_AGREE_TERMS, 1);
    }

    public void ClearTerms()
    {
        // With the key deleted, GetIsAgreeTerms falls back to its default of 0 and reads false.
        PlayerPrefs.DeleteKey(PREF_KEY_AGREE_TERMS);
    }

    // 本地缓存清除
    public void ClearAll()
    {
        // Removes every key, including account, password and server id, so all getters return
        // their defaults afterwards. The in-memory pop list and an already cached
        // PolishAutoMaterial value are not touched.
        PlayerPrefs.DeleteAll();
    }

    // 自动登录
    public void SetAutoLogin(bool isAutoLogin)
    {
        PlayerPrefs.SetInt(PREF_KEY_AUTO_LOGIN, isAutoLogin ? 1 : 0);
    }

    public bool GetAutoLogin()
    {
        // No default is passed, so PlayerPrefs returns 0 and auto-login reads false until
        // SetAutoLogin(true) runs.
        return PlayerPrefs.GetInt(PREF_KEY_AUTO_LOGIN) == 1 ? true : false;
    }
}
