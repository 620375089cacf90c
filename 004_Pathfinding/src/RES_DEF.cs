/// <summary>
/// Holds string constants naming resource folders and assets for Unity's Resources loading. The
/// RESPATH_ values are folder paths under a Resources root, which ResourcesManager joins to an
/// asset name with a slash. The XML_ values are bare asset names with no folder and no extension.
/// ResourcesManager passes several RESPATH_ folders as the path argument of its typed loaders and
/// uses XML_CLIENT_CONFIG as the asset name in GetClientConfig. Each value must match the asset's
/// path on disk character for character, because Resources.Load returns null when nothing is found
/// at a given path.
/// </summary>
public class RES_DEF {
    ////////////////////////预设体
    public const string RESPATH_CONFIG_DATA = "Config";
    /// <summary>
    /// Shared by GetCharacterPrefab, which returns a new instance, and LoadCharactorPrefab, which
    /// returns the prefab itself without instantiating it.
    /// </summary>
    public const string RESPATH_PREFABS_CHARACTER = "Prefabs/Characters";
    public const string RESPATH_PREFABS = "Prefabs";
    /// <summary>
    /// Shared by GetPrefab, which instantiates, and LoadEffectPrefab, which returns the prefab
    /// unchanged. The UIEffects path below lies inside this folder.
    /// </summary>
    public const string RESPATH_EFFECTS = "Prefabs/Effects";
    public const string RESPATH_UIEFFECTS = "Prefabs/Effects/UIEffects";
    /// <summary>
    /// Read by GetBattleItemPrefab, which returns a new instance on each call.
    /// </summary>
    public const string RESPATH_BATTLE_ITEM = "Prefabs/BItem";
    public const string RESPATH_ROLECARD = "UI/PlayerCard";           //玩家卡牌
    public const string RESPATH_NPCCARD = "UI/NPCCard";               //NPC卡牌
    public const string RESPATH_PLAYER = "Prefabs/Player";
    public const string RESPATH_NPC = "Prefabs/NPC";
    public const string RESPATH_OTHER = "Other";
    /// <summary>
    /// Read by LoadTerrain, which returns the prefab asset and not an instance.
    /// </summary>
    public const string RESPATH_TERRAIN = "Terrains";
    /// <summary>
    /// Read by CreateFashionModel, which returns null for an empty name or a missing prefab instead
    /// of instantiating.
    /// </summary>
    public const string RESPATH_FASHION = "Prefabs/Fashion";

    public const string RESPATH_SCENE = "Scene";

    /// <summary>
    /// Read by LoadAudio, which loads assets from this folder typed as AudioClip.
    /// </summary>
    public const string RESPATH_AUDIO = "Audio";
    /// <summary>
    /// Read by GetUIPrefab, which returns the prefab without instantiating it.
    /// </summary>
    public const string RESPATH_UI_View = "UI/View";
    public const string RESPATH_UI_View3D = "UI/View3D";
    /// <summary>
    /// Read by LoadUIAtlas, which loads entries from this folder as GameObject prefabs rather than
    /// as textures.
    /// </summary>
    public const string RESPATH_UI_ATLAS = "UI/Atlas";
    /// <summary>
    /// This folder and the next three are read as Texture2D through LoadTexture: LoadHeroCard,
    /// LoadBeautyCard, LoadUITexture and LoadHeroSketch each pass one of them as the path.
    /// </summary>
    public const string RESPATH_UI_HEROCARD = "UI/HeroCard";        //武将卡面图
    public const string RESPATH_UI_BEAUTYCARD = "UI/BeautyCard";    //美女卡面图
    public const string RESPATH_UI_TEXTURE = "UI/Texture";
    public const string RESPATH_UI_HEROSKETCH = "UI/HerosSketch";

    public const string ASSET_DATA = "LoadAsset";
    /// <summary>
    /// From here on the XML_ constants are bare asset names. Passed to LoadConfigXML, one would be
    /// combined with the Config folder: XML_SKILLDESC would give the cache key
    /// "Config/SkillConfig".
    /// </summary>
    public const string XML_SKILLDESC = "SkillConfig"; //技能xml路径
    public const string XML_BUFFDESC = "BuffConfig"; //buffxml路径
    public const string XML_BOSSAWARDDESC = "BossAwardConfig";
    public const string XML_RELOGINDESC = "ReloginConfig";

    public const string XML_STRATEGICS = "StrategicsConfig"; //锦囊总xml

    public const string XML_STRATEGICSBASIC = "StrategicBasicConfig"; //普通锦囊xml路径
    public const string XML_STRATEGICSADVANCED = "StrategicAdvancedConfig"; //高级锦囊xml路径

    public const string XML_HERO_CONFIG = "HeroConfig"; //武将表xml路径

    public const string XML_CHAPTERDESC = "ChapterConfig"; //关卡
    public const string XML_LEVELDESC = "LevelConfig"; //关卡关卡表
    public const string XML_TRIALDESC = "TrialConfig"; //关卡挑战表
    public const string XML_SIGNINDESC = "SignInConfig";
    public const string XML_VIEREPUTATION = "VieReputationConfig"; //历练声望

    //城池类
    public const string XML_City_SCENE_CONFIG = "CitySceneConfig";

    public const string XML_MONSTERDESC = "MonsterConfig"; //怪物表

    public const string XML_SUMMONDESC = "SummonConfig"; //召唤物
    public const string XML_SKILLUPDESC = "SkillUpConfig"; //技能升级表
    public const string XML_TASK_CONFIG = "TaskConfig";
    public const string XML_TALK_CONFIG = "TalkConfig";

    public const string XML_NPCDESC = "NpcConfig"; //NPC

    //竞技场//////
    public const string XML_VIEDESC = "VieConfig"; //竞技场配置
    public const string XML_VIESHOPDESC = "VieShopConfig"; //历练商店
    public const string XML_VIEWINSTREAK = "VieWinningStreakConfig";
    //装备
    public const string XML_EQUIPMENTSDESC = "EquipmentsConfig"; //装备表
    public const string XML_HEROUPDESC = "HeroUpConfig"; //武将升级
    public const string XML_HEROTRIALDESC = "HeroTrialConfig"; //英雄试炼
    public const string XML_HEROSTARDESC = "HeroStarConfig"; //武将 升星

    public const string XML_CHAPAWARDDESC = "ChapAwardConfig";
    public const string XML_CHAPSTARDESC = "ChapStarConfig";

    public const string XML_MYSTERY_SHOP_ITEM_DESC = "MysteryShopItemConfig";
    public const string XML_MYSTERY_STORE_DESC = "MysteryStoreConfig";
    public const string XML_MYSTERY_SHOP_DESC = "MysteryShopConfig";

    public const string XML_ITEMDESC = "ItemConfig"; //物品
    public const string XML_LANGUAGE_CONFIG = "LanguageConfig";
    public const string XML_PLYER_CONFIG = "PlayerConfig"; //玩家表
    public const string XML_MOTION_CONFIG = "MotionConfig"; //动作表

    public const string XML_LEVEL_SCENE_CONFIG = "LevelSceneConfig"; //关卡场景表
    public const string XML_LEVEL_HATCH_CONFIG = "LevelHatchConfig"; //刷坐标表

    public const string XML_SOUL_SHOP_CONFIG = "SoulShopConfig"; //灵魂商店配置

    public const string XML_VIP_CONFIG = "VipConfig"; //vip
    public const string XML_TRIALBUFF_CONFIG = "TrialBuffConfig"; //试炼buffconfig
    public const string XML_BEAUTY_CONFIG = "BeautyConfig"; //新增美女配置表
    public const string XML_PATROL_CONFIG = "PatrolConfig"; //月巡配置表
    public const string XML_BEAUTYHALO_CONFIG = "BeautyHaloConfig"; //美女光环配置表
    public const string XML_BEAUTYLV_CONFIG = "BeautyLvConfig"; //美女等级配置表
    public const string XML_BEAUTYDOUBLE_CONFIG = "BeautyDoubleConfig"; //双人情谊光环
    public const string XML_FB_CONFIG = "FBConfig";

    public const string XML_ACTIVENESS_CONFIG = "ActivenessConfig"; //活跃度配置表
    public const string XML_ACTIVENESSAWARD_CONFIG = "ActivenessAwardConfig"; //活跃度奖励表
    public const string XML_GUIDEDETAIL_CONFIG = "GuideDetailConfig"; //引导主表
    public const string XML_GUIDE_CONFIG = "GuideConfig"; //引导细表
    public const string XML_LOADINGTIPS_CONFIG = "LoadingTipsConfig"; //加载时提示表
    public const string XML_FUNCTIONOPEN_CONFIG = "FunctionOpenConfig";

    public const string XML_EXP_CONFIG = "ExpConfig"; //玩家经验配置表
    public const string XML_WAYPOINT_CONFIG = "WayPointConfig"; //玩家寻路配置表
    public const string XML_INNATE_CONFIG = "InnateConfig"; //武将先天配置表

    public const string XML_FUSIONTYPEDESC_CONFIG = "FusionTypeConfig";
    public const string XML_FUSIONG_CONFIG = "FusionConfig";
    public const string XML_INNATEPREVIEW_CONFIG = "InnatePreviewConfig";

    public const string XML_TITLE_CONFIG = "TitleConfig"; //称号
    public const string XML_BUYHERO_CONFIG = "BuyHeroConfig"; //为武将付费
    public const string XML_DEFINE_CONFIG = "DefineConfig"; //定义表 填写


    public const string XML_PLAYERBUFF_CONFIG = "PlayerBuffConfig"; //玩家buff配置表


    public const string XML_CHIBIBATTLEINSPIRE_CONFIG = "ChiBiBattleInspireConfig"; //赤壁大戦 鼓舞
    public const string XML_HeroInherit_CONFIG = "HeroInheritConfig";
    public const string XML_ERRORCODE_CONFIG = "ErrorCodeConfig"; //错误码

    public const string XML_Recharge_CONFIG = "RechargeConfig"; //充值
    public const string XML_OFFICESYSTEM_CONFIG = "OfficeSystemConfig";

    public const string XML_DUOBAODESC = "DuobaoConfig"; // 夺宝配置表

    public const string XML_VIEDAILY_CONFIG = "VieDailyConfig"; //竞技场每日任务配置

    public const string XML_EXPLORE = "ExploreConfig"; //探索 表

    public const string XML_UNION_BASE_CONFIF = "UnionBaseConfig";
    public const string XML_UNION_OFFICE_CONFIF = "UnionOfficeConfig";
    public const string XML_UNION_SHOP_CONFIF = "UnionShopConfig";

    //奇遇
    public const string XML_RANDOMEVENT_CONFIG = "RandomeventConfig";
    public const string XML_RANDOMEVENTSPECIAL_CONFIG = "RandomeventSpecialConfig";
    public const string XML_TALENT_CONFIG = "TalentConfig";
    public const string XML_ATTR_UP_CONFIG = "AttrUpConfig";
    public const string XML_ACTIVITYCONFIG = "ActivityConfig";
    public const string XML_REFINECONFIG = "RefineConfig";

    public const string XML_CENTERVIEWEEK_CONFIG = "CenterVieWeekConfig";
    public const string XML_FASHION_CONFIG = "FashionConfig";
    public const string XML_BEAUTYLVBREAK_CONFIG = "BeautyLvBreakConfig";
    public const string XML_CENTERVIEREPUTATION_CONFIG = "CenterVieReputationConfig";

    // 帮派相关
    public const string XML_UNIONFB_CONFIG = "UnionFBConfig";
    public const string XML_UNIONFBCHAPTER_CONFIG = "UnionFBChapterConfig";

    //推送通知
    public const string XML_PUSHNOTICE_CONFIG = "PushNoticeConfig";
    public const string XML_FACE_CONFIG = "FaceConfig";

    /// <summary>
    /// Like UserTerms1 and UserTerms2, this name has no Config suffix, and lookups need the exact
    /// string shown.
    /// </summary>
    public const string XML_FILTERWORD_CONFIG = "FilterWord"; //过滤词

    //觉醒相关
    public const string XML_HEROAWOKE_CONFIG = "HeroAwokeConfig";

    public const string XML_UNIONWAR_RANKAWARD_CONFIG = "UnionWarRankAwardConfig";
    public const string XML_CHIBIBATTLE_INTEGRALAWARD_CONFIG = "ChiBiBattleIntegralConfig";
    public const string XML_CHIBIBATTLE_WINSTREAKAWARD_CONFIG = "ChiBiBattleWinStreakConfig";
    public const string XML_CHIBIBATTLE_ENDSTREAKAWARD_CONFIG = "EndWinStreakConfig";
    public const string XML_SHARE_CONFIG = "ShareConfig";
    public const string XML_CHIBIBATTLE_ACHIEVEMENT_CONFIG = "AchievementConfig";
    public const string XML_RANKLIST_CONFIG = "RankingListConfig";

    public const string XML_VERSIONDIFFERENCE_CONSTANT_CONFIG = "VersionDifferenceConstantConfig"; //大版本配置

    //用户协议
    public const string XML_USERTERMS1 = "UserTerms1";
    public const string XML_USERTERMS2 = "UserTerms2";

    public const string XML_INVITECONFIG = "InviteConfig"; // 七日活动！！

    /// <summary>
    /// Read by GetClientConfig through LoadInternalAsset with an empty path. It is therefore loaded
    /// from the Resources root, not the Config folder, and its bytes are decrypted before being
    /// decoded as UTF-8.
    /// </summary>
    public const string XML_CLIENT_CONFIG = "ClientConfig"; // 客户端配置

    /// <summary>
    /// Equals the name of Unity's TextAsset type and is not a folder or an asset name.
    /// </summary>
    public const string TEXT_TYPE = "TextAsset";
}
