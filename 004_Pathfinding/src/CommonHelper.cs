/*
 * Collects static client helpers. A server clock, once synced, advances each second from the
 * device's real-time clock. Second-based timestamps are converted into local dates, clock strings
 * and localized duration text. Gzip packing is made byte-stable for MD5 comparison, and numbers,
 * sizes, file names and hashes get formatted. Activity types jump into function guides.
 * SyncTimestamp must run before ServerTimestamp, GetServerHour or GetServerMinute reflect the
 * server; until then the timestamp stays -1.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ICSharpCode.SharpZipLib.GZip;
using System.Globalization;
using DALRIRA;
using System.Security.Cryptography;
using System.Text;
using System.Net;
using System.IO;

/// <summary>
/// 游戏的属性的配置
/// </summary>
public class Attr_Define
{
    /// <summary>
    /// 发送到服务器的属性
    /// </summary>
    public const string EXP = "exp";                 //经验值
    public const string COIN = "coin";               //金币
    public const string HP = "hp";                   //生命值   
    public const string HP_PER = "hpPer";            //生命值加成
    public const string MAX_HP = "maxHp";            //最大生命值
    public const string MAX_HP_PER = "maxHpPer";       //最大生命值加成
    public const string PHY_ATTACK = "phyAttack";        //物理攻击力
    public const string PHY_ATTACK_PER = "phyAttackPer";   //物理攻击力加成
    public const string PHY_DEF = "phyDef";            //物理防御力
    public const string PHY_DEF_PER = "phyDefPer";       //物理防御力加成
    public const string MAGIC_ATTACK = "magicAttack";      //魔法攻击力
    public const string MAGIC_ATTACK_PER = "magicAttackPer"; //魔法攻击力加成
    public const string MAGIC_DEF = "magicDef";         //魔法防御力
    public const string MAGIC_DEF_PER = "magicDefPer";    //法术防御力加成  
    public const string ATT_SPEED = "attSpeed";                 //攻击速度 
    public const string ATT_SPEED_PER = "attSpeedPer";            //攻击速度加成  
    public const string MOVE_SPEED = "moveSpeed";             //移动速度
    public const string MOVE_SPEED_PER = "moveSpeedPer";        //移动速度加成
    public const string ATT_RANGE = "attRange";              //攻击距离
    public const string ATT_RANGE_PER = "attRangePer";         //攻击距离放大
    public const string ATT_AFFECT = "attAffect";             //攻击距离
    public const string BULLET_SPEED = "bulletSpeed";           //子弹飞行速度

    public const string HIT = "hit";             //命中
    public const string DODGE = "dodge";			  //闪避
    public const string CRIT = "crit";             //暴击
    public const string TOUGH = "tough";            //坚韧（减少怪打你的暴击率）
    public const string HURT = "hurt";             //伤害加成
    public const string REDUCE_HURT = "reduceHurt";    //伤害减免

}

/// <summary>
/// 技能的常量，比如说隙斩、真返魂
/// </summary>
public class InnateType
{
    public const int QUNSHANGE = 800001;
    public const int YUANSHE = 800002;
    public const int TUJI = 800003;
    public const int BEIXI = 800004;
    public const int DUNSHOU = 800005;

}

public class CommonHelper
{
    /// <summary>
    /// 当前服务器时间
    /// </summary>
    private static long m_ServerTimestamp = -1;
    /// <summary>
    /// Reads -1 until SyncTimestamp has run; GetServerHour and GetServerMinute check for that
    /// value.
    /// </summary>
    public static long ServerTimestamp
    {
        get
        {
            return m_ServerTimestamp;
        }
    }

    public static void SyncTimestamp(long time)
    {
        m_ServerTimestamp = time;
        // realtimeSinceStartup is unaffected by Time.timeScale; storing it as the base keeps the
        // first tick from adding every second since startup.
        lastSyncTime = Time.realtimeSinceStartup;
        // Registers a repeating real-time timer named UpdateTimestamp with interval 1, so the
        // clock moves forward about once a second after a sync.
        TimerManager.Instance.AddRealTimerRepeat("UpdateTimestamp", 1, UpdateTimestamp);
    }

    static float lastSyncTime = 0; //记录tick 的服务器时间开始于客户端那个时间
    static void UpdateTimestamp()
    {
        // Both values are truncated before subtracting, so the whole seconds added over many ticks
        // sum to floor(now) minus floor(sync time) without drift: 10.7 to 11.2 adds 1, then 11.2
        // to 11.9 adds 0.
        m_ServerTimestamp += ((long)(Time.realtimeSinceStartup))-((long)lastSyncTime);
        lastSyncTime = Time.realtimeSinceStartup;
    }

    /// <summary>
    /// 秒
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    public static string GetTime(long time)
    {
        // The Unix epoch converted to local time; the seconds are added to it as ticks.
        DateTime dateTimeStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)); // 当地时区
        // Appending seven zeros as text multiplies seconds by 10^7, giving 100-nanosecond ticks:
        // 90 becomes 900000000 ticks, which is 90 seconds.
        long lTime = long.Parse(time + "0000000"); // *10000000
        TimeSpan toNow = new TimeSpan(lTime); // 你 东八区的时间
        return dateTimeStart.Add(toNow).ToString("HH:mm:ss");
    }

    public static string GetTimeWithOutSecond(long time)
    {
        DateTime dateTimeStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)); // 当地时区
        // Same conversion as GetTime, formatted without seconds, e.g. 09:05.
        long lTime = long.Parse(time + "0000000"); // *10000000
        TimeSpan toNow = new TimeSpan(lTime); // 你 东八区的时间
        return dateTimeStart.Add(toNow).ToString("HH:mm");
    }

    public static string GetTimeSpan(long time)
    {
        System.TimeSpan t = System.TimeSpan.FromSeconds(time);
        // Durations of a day or more use the localized OpTimeFormat text with days and zero-padded
        // hours, minutes and seconds; shorter ones use TimeSpan's general short format, so 3725 s
        // gives 1:02:05.
        if (t.Days > 0)
        {
            return UIHelper.GetReplaceText("OpTimeFormat"
               , t.Days, t.Hours.ToString("d2"), t.Minutes.ToString("d2"), t.Seconds.ToString("d2"));
        }
        else
        {
            return string.Format("{0:g}", t);
        }
    }

    /// <summary>
    /// 获得time转化为天和小时的格式XX天X小时
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    public static string GetTimeDayAndHours(long time)
    {
        System.TimeSpan t = System.TimeSpan.FromSeconds(time);
        // Minutes and seconds are dropped: 90000 s becomes 1 day and 1 hour.
        return UIHelper.GetReplaceText("RechargeRemainTime"
          , t.Days, t.Hours);
    }

    /// <summary>
    /// 时间戳转换为日期格式
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    public static DateTime Time2Date(long time)
    {
        DateTime dateTimeStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)); // 当地时区
        long lTime = long.Parse(time + "0000000"); // *10000000
        TimeSpan toNow = new TimeSpan(lTime); // 你 东八区的时间
        return dateTimeStart.Add(toNow);
    }
    /// <summary>
    /// 获取当前服务器时间的小时
    /// </summary>
    /// <returns></returns>
    public static int GetServerHour()
    {
        // -1 marks an unsynced clock, so before SyncTimestamp the device's own local hour is
        // returned instead.
        if (m_ServerTimestamp == -1)
        {
            return System.DateTime.Now.Hour;
        }
        DateTime dateTimeStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)); // 当地时区
        long lTime = long.Parse(m_ServerTimestamp + "0000000"); // *10000000
        TimeSpan toNow = new TimeSpan(lTime); // 你 东八区的时间
        DateTime start = dateTimeStart.Add(toNow);
        return start.Hour;
    }

    /// <summary>
    /// 获取当前服务器时间的分
    /// </summary>
    /// <returns></returns>
    public static int GetServerMinute()
    {
        if (m_ServerTimestamp == -1)
        {
            // Same unsynced fallback as GetServerHour, using the device's minute.
            return System.DateTime.Now.Minute;
        }
        DateTime dateTimeStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)); // 当地时区
        long lTime = long.Parse(m_ServerTimestamp + "0000000"); // *10000000
        TimeSpan toNow = new TimeSpan(lTime); // 你 东八区的时间
        DateTime start = dateTimeStart.Add(toNow);
        return start.Minute;
    }

    /// <summary>
    /// 获得一天过去了的总时间，从0点开始
    /// </summary>
    /// <param name="timeStamp"></param>
    /// <returns></returns>
    public static int GetDayTotalSecond(long timeStamp)
    {
        DateTime time = CommonHelper.Time2Date(timeStamp);

        // Seconds since local midnight of the converted date: 13:05:10 gives 46800 + 300 + 10 =
        // 47110.
        return time.Hour * 60 * 60 + time.Minute * 60 + time.Second;
    }


    /// <summary>
    /// 根据服务器发送过来的时间 获取邮件发送时间
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    public static string GetMailTime(long time)
    {
        // Adds seconds to the local epoch directly instead of building ticks; the zh-CN culture
        // fixes the month-day and hour-minute output, separated by two spaces.
        return TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)).AddSeconds(time).ToString("MM-dd  HH:mm", CultureInfo.CreateSpecificCulture("zh-CN"));
    }

    /// <summary>
    /// 把世界坐标系的坐标转换到屏幕坐标系中
    /// </summary>
    /// <param name="world">世界坐标系下的坐标</param>
    public static Vector3 WorldPosToScreenPos(Vector3 world)
    {
        // Projects through UICamera.currentCamera, so that camera must be set when this is called.
        Vector3 vec = UICamera.currentCamera.WorldToScreenPoint(world);

        return vec;
    }

    /// <summary>
    /// 把屏幕坐标系的坐标转换到世界坐标系中
    /// </summary>
    /// <param name="screen">屏幕坐标系下的坐标</param>
    public static Vector3 ScreenPosToWorldPos(Vector3 screen)
    {
        Vector3 vec = UICamera.currentCamera.ScreenToWorldPoint(screen);
        vec.z = 0;//世界坐标的z轴设置为0;
        return vec;
    }

    /// <summary>
    /// 加压byte[]
    /// </summary>
    /// <param name="bytes"></param>
    /// <returns></returns>
    public static byte[] EncryptionBinary(byte[] bytes)
    {
        using (MemoryStream inStream = new MemoryStream())
        {
            using (GZipOutputStream gzipstream = new GZipOutputStream(inStream))
            {
                gzipstream.Write(bytes, 0, bytes.Length);
            }
            // The GZip stream is closed first so its trailer is written into inStream;
            // MemoryStream.ToArray still works after the stream is closed.
            byte[] ret = inStream.ToArray();
            //将修改时间数据清空 因为记录了修改时间数据 导致相同内容的压缩后数据不一致 MD5不一致 带来MD5比较的bug
            for (int i = 4; i < 8; i++)
            {
                ret[i] = 0;
            }
            return ret;
        }
    }

    /// <summary>
    /// 解压缩byte[]
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    public static byte[] UnEncryptionBinary(byte[] data)
    {
        MemoryStream outStream = new MemoryStream();
        GZipInputStream gzipsStream = new GZipInputStream(new MemoryStream(data));
        byte[] bytes = new byte[4096];
        // Reads in 4096-byte chunks until Read returns 0 or less; the output stream grows as
        // needed, so any decompressed size fits.
        while (true)
        {
            int size = gzipsStream.Read(bytes, 0, bytes.Length);
            if (size <= 0)
            {
                break;
            }
            outStream.Write(bytes, 0, size);
        }
        return outStream.ToArray();
    }

    /// <summary>
    /// 根据字符串的大小 转化为中文描述机制
    /// </summary>
    public static string GetChineseNum(string str)
    {
        string tenThousand = DataManager.Instance.LanguageContainer.GetText("TenThousand");
        // Values under 100000 keep the original string; larger ones become whole ten-thousands
        // plus the localized unit, e.g. 123456 gives 12 followed by the TenThousand text.
        long val = XmlHelper.Str2Long(str);
        float ten = 10000;
        if (val < 10 * 10000)
        {
            return str;
        }
        return Mathf.FloorToInt(val / ten) + tenThousand;
    }


    public static string GetChineseNum(long num)
    {
        string tenThousand = DataManager.Instance.LanguageContainer.GetText("TenThousand");

        float ten = 10000;
        // Same rule as the string overload: 99999 prints as is, 100000 becomes 10 with the unit.
        if (num < 10 * 10000)
        {
            return num.ToString();
        }
        return Mathf.FloorToInt(num / ten) + tenThousand;
    }

    /// <summary>
    /// 获取战斗时间
    /// </summary>
    /// <returns></returns>
    public static string GetFightTime(float time)
    {
        // Whole minutes and remaining whole seconds, each padded to two digits: 125.5 gives 02:05.
        int m = (int)(time / 60f);
        int s = (int)(time % 60f);
        return m.ToString("D2") + ":" + s.ToString("D2");
    }

    /// <summary>
    /// 获取战斗时间2位小数
    /// </summary>
    /// <returns></returns>
    public static string GetFightTime2(float time)
    {
        int m = (int)(time / 60f);
        int s = (int)(time % 60f);
        // The fraction left after minutes and seconds is truncated to milliseconds and wrapped in
        // [sub] markup: 125.5 gives 02:05.[sub]500[/sub].
        int subTime = (int)((time - m * 60 - s) * 1000f);

        return m.ToString("D2") + ":" + s.ToString("D2") + ".[sub]" + subTime.ToString("D3") + "[/sub]";
    }

    public static string GetFreeTime(long time)
    {
        // Hours are not wrapped at 24: 90061 gives 25:01:01.
        int hour = (int)(time / 3600);
        int min = (int)((time / 60) % 60);
        int sec = (int)(time % 60);
        return hour.ToString("D2") + ":" + min.ToString("D2") + ":" + sec.ToString("D2");
    }


    //获得本机的IP地址
    public static string GetInterNetworkIP()
    {
        string result = string.Empty;

        string hostName = Dns.GetHostName();
        IPAddress[] iparr = Dns.GetHostAddresses(hostName);
        for (int i = 0; i < iparr.Length; i++)
        {
            //可根据AddressFamily来判断IP地址类型，这里InterNetwork指的是ipv4类型的IP
            if (iparr[i].AddressFamily.ToString() == "InterNetwork")
            {
                result = iparr[i].ToString();
                break;
            }
        }
        return result;
    }

    public static string GetMD5Code(string src)
    {
        MD5 md5 = MD5.Create();
        byte[] data = md5.ComputeHash(Encoding.UTF8.GetBytes(src));
        md5.Clear();
        // Hash of the UTF-8 bytes as 32 lowercase hex digits, with the dashes from BitConverter
        // removed.
        return BitConverter.ToString(data).Replace("-", string.Empty).ToLower();
    }


    public static string GetFileNameWithoutSuffix(string url)
    {
        string[] splits = url.Split('/');
        // Takes the text after the last slash and removes the last dot and what follows:
        // a/b/c.tar.gz gives c.tar; a name with no dot is returned whole.
        string fileName = splits.Length > 1 ? splits[splits.Length - 1] : url;

        string[] fileSplits = fileName.Split('.');
        int removeSuffixLength = fileSplits.Length > 1 ? (fileSplits[fileSplits.Length - 1].Length + 1) : 0;
        return fileName.Substring(0, fileName.Length - removeSuffixLength);
    }

    /// <summary>
    /// 得到当前C#时间的本月所共有的天数
    /// </summary>
    /// <returns></returns>
    public static int GetMonthDays(DateTime dt)
    {
        // The list holds the months returned as 31 days; February checks for a leap year, and
        // every other month gives 30.
        List<int> all30day = new List<int> { 1, 3, 5, 7, 8, 10, 12 };
        if (all30day.Contains(dt.Month))
        {
            return 31;
        }
        if (dt.Month == 2)
        {
            if (DateTime.IsLeapYear(dt.Year))
            {
                return 29;
            }
            else
            {
                return 28;
            }
        }
        return 30;

    }


    /// <param name="hour">heourPoint</param>
    /// <param name="sourceLv"></param>
    /// <param name="targetLv"></param>
    /// <returns></returns>
    public static long GetTrainExp(float hour, int sourceLv, int targetLv)
    {
        long trainExp = 0;
        // Below level 35 a linear formula of level is used, from 35 up a quadratic one; both scale
        // by hour × (1 − 0.035 × hour), so level 10 for 2 hours gives about 2400 × 2 × 0.93 ≈ 4464
        // before rounding up.
        if (sourceLv < 35)
        {
            trainExp = Mathf.CeilToInt((205 * sourceLv + 350) * hour * (1 - hour * 0.035f));
        }
        else
        {
            trainExp = Mathf.CeilToInt((0.0003f * sourceLv * sourceLv - 0.0121f * sourceLv + 0.5154f) * hour * (1 - hour * 0.035f) * 30450);
        }
        long targetTotalExp = 0;
        // Sums per-level exp from targetLv up to sourceLv − 1 as the cap; if targetLv is not below
        // sourceLv the loop is skipped, the cap is 0, and any positive amount returns 0.
        for (int i = targetLv; i < sourceLv; i++)
        {
            targetTotalExp += DataManager.Instance.HeroUpDescContainer.GetHeroUpExp(i);
        }
        if (trainExp > targetTotalExp)
        {
            return targetTotalExp;
        }
        return trainExp;
    }

    /// <summary>
    /// 获取kb的单位转换
    /// </summary>
    /// <param name="kb"></param>
    /// <returns></returns>
    public static string GetSizeText(int kb)
    {
        // 1536 gives 1.5MB; amounts below 1024 stay whole numbers in KB.
        if (kb >= 1024)
        {
            return kb / 1024.0f + "MB";
        }
        else
        {
            return kb + "KB";
        }
    }

    /// <summary>
    /// 复制到粘贴板
    /// </summary>
    /// <param name="text"></param>
    public static void CopyTextClipboard(string text)
    {
        // Copies through an IMGUI TextEditor: content is set, the editor focused, then Copy places
        // the text on the system clipboard.
        TextEditor textEditor = new TextEditor();
        textEditor.content = new GUIContent(text);
        textEditor.OnFocus();
        textEditor.Copy();
    }

    /// <summary>
    /// 对活跃度内容进行新手引导跳转
    /// </summary>
    /// <param name="type"></param>
    public static void ActivenessFunctionSkip(ActivenessType type)
    {
        // Each activity type opens its own guide; BraveTrial passes 0, and types not listed are
        // only logged.
        switch (type)
        {
            case ActivenessType.MoneyTree:  //摇钱树
                FunctionGuide.Instance.GuideMoneyTree();
                break;
            case ActivenessType.BeautyLove:  //美人缘
                FunctionGuide.Instance.GuideBeautyLove();
                break;
            case ActivenessType.EquipIntensify:  //装备升级
                FunctionGuide.Instance.GuideEquipIdentify();
                break;
            case ActivenessType.EquipStrength:  //装备升阶
                FunctionGuide.Instance.GuideEquipStrength();
                break;
            case ActivenessType.EquipInlay:  //宝石镶嵌
                FunctionGuide.Instance.GuideEquipInlay();
                break;
            case ActivenessType.HeroLevelUp:  //武将升级
                FunctionGuide.Instance.GuideHeroLevelUp();
                break;
            case ActivenessType.FightLevel:  //剧情副本
                FunctionGuide.Instance.GuideFightLevel();
                break;
            case ActivenessType.FightArena:  //竞技场
                FunctionGuide.Instance.GuideFightArena();
                break;
            case ActivenessType.BuyHero:  //到访武将
                FunctionGuide.Instance.GuideBuyHero();
                break;
            case ActivenessType.FightWifi:  //WIFI
                FunctionGuide.Instance.GuideWifiPK();
                break;
            case ActivenessType.FightTrial:  //历练
                FunctionGuide.Instance.GuideFightTrail();
                break;
            case ActivenessType.FightFB1:  //副本一
                FunctionGuide.Instance.GuideFightFB1();
                break;
            case ActivenessType.FightFB2:  //副本二
                FunctionGuide.Instance.GuideFightFB2();
                break;
            case ActivenessType.FightFB3:  //副本三
                FunctionGuide.Instance.GuideFightFB3();
                break;
            case ActivenessType.BraveTrial:  //勇者之路
                FunctionGuide.Instance.GuideBraveTrial(0);
                break;
            case ActivenessType.WorldBoss:  //世界BOSS
                FunctionGuide.Instance.GuideWorldBoss();
                break;
            case ActivenessType.EliteLevel:  //精英关
                FunctionGuide.Instance.GuideFightEliteLevel();
                break;
            case ActivenessType.ChiBi:  //赤壁战场
                FunctionGuide.Instance.GuideChiBi();
                break;
            case ActivenessType.FriendPk:  //切磋
                FunctionGuide.Instance.GuideFriendPK();
                break;
            case ActivenessType.EquipCompound://熔炼
                FunctionGuide.Instance.GuideCompound();
                break;
            case ActivenessType.TrainHero:  //武将培养
                FunctionGuide.Instance.GuideTrainHero();
                break;
            case ActivenessType.UseBingFaItem:  //兵法使用
                FunctionGuide.Instance.GuideBingFa();
                break;
            default:
                Debuger.Log("It not exist contentType: " + type);
                break;
        }
    }

    /// <summary>
    /// 获得离线时间
    /// </summary>
    /// <returns></returns>
    public static string GetOnlineDesc(long time)
    {
        string time_State = string.Empty;
        int days = (int)(time / 86400);
        // hour counts total hours, not hours within a day, but it is read only when days is 0, so
        // there it stays under 24.
        int hour = (int)(time / 3600);
        // time / 60 % 60 is already integer division, so the Ceil has no effect: 150 s gives 2,
        // not 3.
        int min = (int)(Mathf.Ceil((float)(time / 60 % 60)));
        // Zero or negative means online; otherwise the largest whole unit wins: 5400 s gives 1
        // hour, 600 s gives 10 minutes.
        if (time <= 0)
        {
            time_State = UIHelper.GetReplaceText("Online");
        }
        else if (days > 0)
        {
            time_State = UIHelper.GetReplaceText("OffLineDay", days);
        }
        else if (hour > 0)
        {
            time_State = UIHelper.GetReplaceText("OffLineHours", hour);
        }
        else
        {
            time_State = UIHelper.GetReplaceText("OffLineMinute", min);
        }
        return time_State;
    }

    /// <summary>
    /// 获得申请时间
    /// </summary>
    /// <returns></returns>
    public static string GetApplyTimeDesc(long time)
    {
        string time_State = string.Empty;
        int days = (int)(time / 86400);
        int hour = (int)(time / 3600);
        int min = (int)(Mathf.Ceil((float)(time / 60 % 60)));
        // Same breakdown as GetOnlineDesc without the online case, so 0 gives the zero-minute
        // text.
        if (days > 0)
        {
            time_State = UIHelper.GetReplaceText("ApplyDay", days);
        }
        else if (hour > 0)
        {
            time_State = UIHelper.GetReplaceText("ApplyHours", hour);
        }
        else
        {
            time_State = UIHelper.GetReplaceText("ApplyMinute", min);
        }
        return time_State;
    }

    public static int GetKuaFuJinJiNum(int playerNum)
    {
        // At least 20, otherwise a quarter of the players truncated: 100 gives 25, 40 gives 20.
        return (int)Mathf.Max(20, playerNum * 0.25f);
    }

    public static void PlaySplashMovie()
    {
        // A sound setting of 1 picks the movie with audio, any other value the silent one; both
        // play full screen on black with controls hidden.
        if (PlayerPrefsManager.Instance.GetSound() == 1)
        {
            Handheld.PlayFullScreenMovie("android_.mp4", Color.black, FullScreenMovieControlMode.Hidden);
        }
        else
        {
            Handheld.PlayFullScreenMovie("android_no.mp4", Color.black, FullScreenMovieControlMode.Hidden);
        }
    }
}
