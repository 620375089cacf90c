/*
 * Holds client-wide settings as static fields: const push notification kinds and ray cast layers,
 * writable environment, SDK and URL values, and the game's definition records. Most strings start
 * empty and most switches false. ParseDefineConfig loads the DefineConfig XML through
 * ResourcesManager and parses it with DefineDesc.Parse. It then copies the first entry of each
 * section into the matching field; until that succeeds those fields stay null.
 */
using DALRIRA;
using UnityEngine;

public class CommonDefine
{
    /// <summary>
    /// Compile-time constants: code that references them has the value built in, so a change takes
    /// effect only after that code is rebuilt.
    /// </summary>
    public const float CITY_UNIT_OFFSET = 2f;
    public const float CITY_DISTANCE = 3f;

    //操作类型1
    public const int PUSH_NOTI_TILI_RECOVERY        = 6;
    /// <summary>
    /// Push notification kinds run from 6 to 9; a new kind needs a value not already used here.
    /// </summary>
    public const int PUSH_NOTI_EXPLORE_FIN          = 7;
    public const int PUSH_NOTI_TRAIN_FIN            = 8;
    public const int PUSH_NOTI_AWAKE                = 9; 

    // Unity layers the city scene ray casts against (22 is named at the call).
    public const int Layer_Target = 20;
    /// <summary>
    /// These are layer indices in Unity's 0 to 31 range, not masks; a ray cast mask is 1 &lt;&lt;
    /// index, e.g. 1 &lt;&lt; 24 for Layer_Npc.
    /// </summary>
    public const int Layer_Npc = 24;
    public const int Layer_OtherRole = 23;
    public const int Layer_Portal = 21;

    //client
    public static SDK_ENVIRONMENT SDKEnvironment = SDK_ENVIRONMENT.None;
    /// <summary>
    /// Both start at None and, like the fields below, are plain writable statics that any code may
    /// reassign.
    /// </summary>
    public static PLATFORM_TYPE Platform = PLATFORM_TYPE.None;

    //生成环境判断
    public static bool SuperEnter = false;                        //高级进入开发环境
    /// <summary>
    /// Version strings, SDK parameters and most URLs below start empty; reading one before it is
    /// assigned gives an empty string, not null.
    /// </summary>
    public static string LocalVersion = string.Empty;           //local配置文件      
    public static string ProtoVersion = string.Empty;           //协议配置      

    //调用cs sdk 接口的用到的参数  PID = source_server 
    public static string Psp = string.Empty;                    //平台号   
    public static string DeviceId = string.Empty;               //deviceId 
    public static string ServerKey = string.Empty;              //服务器Key
    public static string ClientSkey = string.Empty;             //客户端私钥
    public static string AppId = string.Empty;                  //广告的appid
    public static string ObbDownloadKey = string.Empty;         //首次登陆判断时候私用
    public static string CDKey = string.Empty;                  //激活角色的时候需要用到

    /// <summary>
    /// Defaults to true; being static, a change here holds for the rest of the process.
    /// </summary>
    public static bool IsNewGuide = true;                      //是否使用新的新手引导系统

    //外网
    public static string Server_IP = string.Empty;               //appStore充值、抽卡ip配置                 
    /// <summary>
    /// Stays 0 until assigned, alongside Server_IP.
    /// </summary>
    public static int Server_Port = 0;                          //appStore充值、抽卡端口配置

    //外网配置url
    public static string ChannelConfigUrl = string.Empty;       //外网渠道配置
    public static string BackChannelUrl1 = string.Empty;       //备用渠道配置1
    public static string BackChannelUrl2 = string.Empty;       //备用渠道配置2
    public static string VersionConfigUrl = string.Empty;       //configurl
    public static string AppUrl = string.Empty;                 //苹果商店url
    public static string AppInviteDeepLink = string.Empty;      //苹果深度链接
    public static string AppCommentUrl = string.Empty;          //应用评价Url
    public static string ResUrl = string.Empty;                 //资源更新地独享
    public static string ServerListUrl = string.Empty;          //服务器列表
    public static string SugReportUrl = string.Empty;           //建议反馈
    public static string BugReportUrl = string.Empty;           //bug反馈
    public static string AccountServerUrl = string.Empty;       //验证服务器
    public static string SdkLoginUrl = string.Empty;            //sdk登录url
    public static string GiftUrl = string.Empty;                //礼品码查询服务器地址
    public static string NoticeWebUrl = string.Empty;           //公告的url
    public static string NoticeUrl = string.Empty;              //公告服务器
    public static string ActivateUrl = string.Empty;            //cdkey激活服务器
    public static bool IsNeedCDKey = false;                     //是否需要cd
    public static string RegisterUrl = string.Empty;           //渠道玩家注册的地址
    public static bool ScreenTimeOut = true;                   //屏幕是否自动关闭
    public static string AdMobUnitId = string.Empty;           //admob广告ID

    public static int SURPER_SERVER_ID = 99999;

    /// <summary>
    /// Both default to true, so the notice and the push button show unless turned off.
    /// </summary>
    public static bool ShowNotice = true;                      //是否显示游戏公告 
    public static bool IsPushNotification = true;              //是否push 提示按钮

    /// <summary>
    /// Defaults to false, so the terms screen stays off unless set.
    /// </summary>
    public static bool NeedUserTermsAuth = false;              //是否弹出条款界面
    public static string UserTermsUrl = "http://forum.example/game/8";// 用户条款connets
    public static string UserInfoRuleUrl = "http://forum.example/game/6";// 用户个人信息connets
    public static string ForumUrl = "http://forum.example/game";// 官方论坛

    public static string GMEmial = "support@mail.example";


    /// <summary>
    /// This and every definition field below stay null until ParseDefineConfig succeeds; reading
    /// one earlier gives null.
    /// </summary>
    public static DALRIRA.DefineDesc.Setting SettingDefine = null;                             //设置相关游戏定义

    public static DALRIRA.DefineDesc.Fight FightDefine = null;                                 //战斗相关

    public static DALRIRA.DefineDesc.Chat ChatDefine = null;                                   //聊天相关

    public static DALRIRA.DefineDesc.Fuben FuBenDefine = null;                                 //关卡相关
    
    public static DALRIRA.DefineDesc.FightValuePara FightValuePara = null;                     //unit:wei

    public static DALRIRA.DefineDesc.ChiBi ChiBiDefine = null;									//赤壁相关

    public static DALRIRA.DefineDesc.FirstRecharge FirstRecharge = null;                      //首充双倍相关

    public static DALRIRA.DefineDesc.Raffle RaffleDefine = null;									//抽奖相关

    public static DALRIRA.DefineDesc.Force ForceDefine = null;                                  //势力武将技能相关

    public static DALRIRA.DefineDesc.Talent TalentDefine = null;                                  //天赋相关

    public static DALRIRA.DefineDesc.Fusion FusionDefine = null;                                  //吞噬相关

    public static DALRIRA.DefineDesc.KuaFu KuaFuDefine = null;                                  //跨服武道会

    public static DALRIRA.DefineDesc.Equip EquipDefine = null;                                  //装备

    public static DALRIRA.DefineDesc.Awoke AwokeDefine = null;                                  //觉醒

    public static DALRIRA.DefineDesc.UnionWar UnionWarDefine = null;                                  //联盟战

    public static DALRIRA.DefineDesc.PurchasePara PurchaseParaDefine = null;                                  //支付参数

    public static DALRIRA.DefineDesc.WorldBoss WorldBossDefine = null;                  //世界Boss

    public static DALRIRA.DefineDesc.GemstoneCompose GemstoneDefine = null;                 //宝石合成

    public static DALRIRA.DefineDesc.KakaoFriend KakaoFriendDefine = null;             //kakao好友关系

    /// <summary>
    /// Evaluates to (10000, 10000, 10000), far from normal positions, and serves as the no-point
    /// marker.
    /// </summary>
    public static Vector3 INVALID_POINT = Vector3.one * 10000f;//一个无效的点

    /// <summary>
    /// Starts at 2; as a writable static it can be changed at run time to pick another texture.
    /// </summary>
    public static int LoadingTexIndex = 2; //loading 界面的贴图，体验服的不一定与线上一致

    /// <summary>
    /// Starts as Guest until a binding button sets another login type.
    /// </summary>
    public static LOGIN_TYPE CurBindingPspType = LOGIN_TYPE.Guest;      //当前点击了绑定按钮的登陆平台类型

    public static bool ParseDefineConfig()
    {
        // Reads the DefineConfig XML text through ResourcesManager.
        string xmlText = ResourcesManager.Instance.LoadConfigXML("DefineConfig");
        DefineDesc[] array = DefineDesc.Parse(xmlText);
        // A null or empty parse result skips every assignment, logs an error and returns false,
        // leaving earlier values in place.
        if (array != null && array.Length > 0)
        {
            // Only the first record and the first element of each section are used; a present but
            // empty section array makes its indexing throw instead of returning false.
            SettingDefine = array[0].m_SettingArray[0];
            FightDefine = array[0].m_FightArray[0];
            ChatDefine = array[0].m_ChatArray[0];
            FuBenDefine = array[0].m_FubenArray[0];
            FightValuePara = array[0].m_FightValueParaArray[0];
            ChiBiDefine = array[0].m_ChiBiArray[0];
            FirstRecharge = array[0].m_FirstRechargeArray[0];
            RaffleDefine = array[0].m_RaffleArray[0];
            ForceDefine = array[0].m_ForceArray[0];
            UnionWarDefine = array[0].m_UnionWarArray[0];
            TalentDefine = array[0].m_TalentArray[0];
            FusionDefine = array[0].m_FusionArray[0];
            KuaFuDefine = array[0].m_KuaFuArray[0];
            EquipDefine = array[0].m_EquipArray[0];
            AwokeDefine = array[0].m_AwokeArray[0];
            PurchaseParaDefine = array[0].m_PurchaseParaArray[0];
            WorldBossDefine = array[0].m_WorldBossArray[0];
            GemstoneDefine = array[0].m_GemstoneComposeArray[0];
            KakaoFriendDefine = array[0].m_KakaoFriendArray[0];
            // Reached only after all nineteen fields are assigned.
            return true;
        }
        Debuger.LogError("DefineDesc parse error.");
        return false;
    }
}
