/// <summary>
/// Declares a flat table of public const string fields, grouped under feature headings, with no
/// methods, no instance state and no logic. The NET_CS_ and NET_SC_ prefixes split the fields into
/// two sets. Most NET_SC_ values begin with cb, and many sit next to the NET_CS_ value they pair
/// with. Because const fields are implicitly static, callers read them as NetMessageID.NAME. The
/// compiler copies each value into every referencing site, so an edited string takes effect only in
/// code that is rebuilt. The class is declared without a namespace, so it sits in the global
/// namespace.
/// </summary>
public class NetMessageID{
   //心跳
    public  const string NET_CS_HEART_BEATE = "heartbeat"; //心跳协议
    /// <summary>
    /// The reply value is the request value with cb in front and its first letter capitalised, so
    /// heartbeat becomes cbHeartbeat. Many later pairs have this shape but many do not, so each
    /// reply string has to be read from its own constant rather than derived from the request.
    /// </summary>
    public  const string NET_SC_HEART_BEATE = "cbHeartbeat"; //心跳返回协议
    public  const string NET_CS_CHEAT_REPORT = "cheatReport"; //外挂上报
    /// <summary>
    /// Like many SC constants below, cbError has no NET_CS_ partner in this class. The table
    /// therefore cannot be read as a strict one-request, one-reply list.
    /// </summary>
    public  const string NET_SC_ERROR_CODE = "cbError";//弹出错误
    public  const string NET_SC_MARQUEES = "cbMarquees";//公告
    public  const string NET_CS_CHAT = "chat";//聊天
    public  const string NET_SC_CHAT = "cbChat";//聊天返回
    public  const string NET_CS_EQUIP_INFO = "equipInfo";//请求装备数据更新
    public  const string NET_SC_EQUIP_INFO = "cbEquipInfo";//返回装备数据
    public  const string NET_CS_HERO_INFO = "heroInfo";//请求英灵数据更新
    public  const string NET_SC_HERO_INFO = "cbHeroInfo";//返回英灵数据
    public  const string NET_SC_MONEY = "cbMoney";//现金返回
    public  const string NET_SC_GOLD = "cbGold";//元宝返回
    /// <summary>
    /// Two SC values relate to buyTili by spelling: NET_SC_ENERGY is cbTili, and NET_SC_BUYTILI,
    /// much further down, is cbBuyTili. Their constant names share no stem, so a search by constant
    /// name finds only one of them.
    /// </summary>
    public  const string NET_CS_BUY_TILI = "buyTili";//购买体力
    public  const string NET_SC_ENERGY = "cbTili";//体力返回
    public  const string NET_SC_FIGHT_VALUE = "cbFightValue";//战斗力返回
    public  const string NET_CS_GM = "gmTool";//gm
    /// <summary>
    /// filterChat and unfilterChat differ only by the un prefix. Ordinal equality keeps them apart,
    /// but an EndsWith or Contains test on filterChat would match both.
    /// </summary>
    public  const string NET_CS_FILTER_PLAYER = "filterChat";//屏蔽玩家
    public  const string NET_CS_UnFILTER_PLAYER = "unfilterChat";//解除屏蔽玩家
    public  const string NET_SC_REPUTATION = "cbMerit";//名望
    public  const string NET_CS_OPENFUNCTION = "updateFunction";//发送新功能开启请求
    /// <summary>
    /// The reply reverses the word order of its request: updateFunction against cbFuncUpdate.
    /// cbFunc, a few constants later, is a shorter and separate value that is a prefix of
    /// cbFuncUpdate, so only whole-string comparison tells the two apart.
    /// </summary>
    public  const string NET_SC_OPENFUNCTION = "cbFuncUpdate";//返回功能开启/此功能有更新
    public  const string NET_SC_OPEN_ACT_FUNC = "cbOpenActFunc";//开启活动功能
    public  const string NET_SC_CLOSE_ACT_FUNC = "cbCloseActFunc";//关闭活动功能
    public  const string NET_SC_ONOPENFUNCTION = "cbFunc";//返回功能开启/不用更新
    public  const string NET_SC_LV = "cbCharLv";//角色等级
    public  const string NET_CS_RECHARGE = "createRech";//充值订单
    public  const string NET_SC_RECHARGE = "cbCreateRech";//充值订单
    /// <summary>
    /// cbRech, the value of NET_SC_GOLDRECHARGE further down, is a prefix of cbRechSucc here and of
    /// cbRechInfo near the operations group. All three, and cbCreateRech, are separated only by
    /// full equality.
    /// </summary>
    public  const string NET_SC_RECH_SUCC = "cbRechSucc";//充值成功返回
    public  const string NET_SC_IOS_FUNC = "cbIosFunc";//iosSwitch状态
    public  const string NET_CS_BIND_ACCOUNT = "bindAcc";//绑定账户
    public  const string NET_SC_BIND_ACCOUNT = "cbBindAcc";//绑定账户
    public  const string NET_CS_BIND_PSPACC = "bindPspAcc";//绑定平台账户
    public  const string NET_SC_BIND_PSPACC = "cbBindPspAcc";//绑定平台账户

    public  const string NET_SC_USER_ID = "cbUserId";//用户ID
    public  const string NET_SC_QUICK_REG = "cbQuickReg";//快速登陆用的包名


    public  const string NET_SC_QUEUE = "cbQueue";// 排队
    public  const string NET_SC_KICKOUT = "cbKick";// 踢出
    /// <summary>
    /// pspLogin is the only NET_CS_ value among the login-stage constants around it. cbUserId,
    /// cbQuickReg, cbQueue, cbKick, cbCreateChar, cbFBattle, cbEnterGame and cbReLogin are all SC
    /// values with no request of their own in this class.
    /// </summary>
    public  const string NET_CS_LOGIN = "pspLogin"; // 请求登陆

    public  const string NET_SC_ENTER_CREATE_CHAR = "cbCreateChar";//下发角色创建界面

    public  const string NET_SC_FIRST_BATTLE = "cbFBattle"; // 冷启动
    public  const string NET_SC_ENTER_GAME = "cbEnterGame"; // 下发角色进入游戏

    public  const string NET_SC_RELOGIN = "cbReLogin";//下发已经登陆成功

    //创建角色
    public  const string NET_CS_CREATE_CHAR = "createCharacter";//创建角色请求
    /// <summary>
    /// createCharacter is paired with the short value cbCreate, not cbCreateCharacter.
    /// cbCreateChar, which differs by the four trailing letters Char, belongs to
    /// NET_SC_ENTER_CREATE_CHAR, so the two cb values are easy to swap by mistake when wiring
    /// handlers.
    /// </summary>
    public  const string NET_SC_CREATE_SUCCESS = "cbCreate";//创建角色成功
    public  const string NET_CS_RAND_NAME = "randName";//随机名字
    /// <summary>
    /// These replies drop the verb of their request: randName sits with cbName, and selectHero sits
    /// with cbSelect.
    /// </summary>
    public  const string NET_SC_RAND_NAME = "cbName";//返回名字
    public  const string NET_CS_SELECT_HERO = "selectHero";//选择英灵
    public  const string NET_SC_SELECT_HERO = "cbSelect";//返回英灵


    public  const string NET_CS_ASYNC_PSPLOGIN = "pspAsyncLogin";//异步请求pspLogin
    public  const string NET_SC_ASYNC_PSPLOGIN = "cbPspAsyncLogin";//异步请求pspLogin
    /// <summary>
    /// cbPspAsyncOther shares the cbPspAsync stem with cbPspAsyncLogin just above, so any branch on
    /// that prefix rather than the full value would merge the two.
    /// </summary>
    public  const string NET_SC_ASYNC_PSPOTHER = "cbPspAsyncOther";//异步请求Psp信息


    //任务相关
    public  const string NET_CS_ACCEPT_TASK = "acceptTask";//请求接任务
    public  const string NET_CS_FINISH_TASK = "finishTask";//请求交任务
    public  const string NET_CS_CHANGESTATE_TASK = "changeTaskState";//请求前端改变任务状态（触发事件）
    /// <summary>
    /// This is the only cb value in the task group, and it sits beside three requests. The table
    /// does not tie it to any one of them.
    /// </summary>
    public  const string NET_SC_UP_TASKS = "cbUpTasks";//下发接任务

    public  const string NET_CS_AWARD_ACHIEVE = "awardAchievement";          //  请求领取成就   
    public  const string NET_SC_AWARD_ACHIEVE = "cbAchievementAward";    //   下发领取成就结果  
    public  const string NET_SC_UP_ACHIEVE = "cbAchievementUp";              //  下发成就更新

    //场景相关
    public  const string NET_CS_ENTER_SCENE = "enterScene";//消息ID（CS：客户端发送给服务器，SC：服务器发送给客户端）
    public  const string NET_SC_ENTER_SCENE = "cbEnterScene";//消息ID
    public  const string NET_CS_EXIT_SCENE = "exitScene";//消息ID
    public  const string NET_SC_PLAYER_ENTER = "cbPlayerEnter"; // 有角色进入
    public  const string NET_SC_PLAYER_EXIT = "cbPlayerExit"; // 有角色离开
    public  const string NET_SC_SCENEPLAYERS = "cbScenePlayers"; // 场景里玩家列表
    public  const string NET_SC_PLAYERAUTO = "cbPlayerAuto"; // 通知前端自动寻路
    //消息ID（CS：客户端发送给服务器，SC：服务器发送给客户端）
    public  const string NET_CS_MOVE_SCENE = "moveScene";//请求移动;
    /// <summary>
    /// moveScene and cbPlayerMove share no stem, so a text search for moveScene finds no SC value
    /// to go with it.
    /// </summary>
    public  const string NET_SC_PLAYER_MOVE = "cbPlayerMove";//通知角色移动
    public  const string NET_SC_SCENENPCS = "cbNpcList";//场景里Npc列表
    public  const string NET_SC_SCENENPCS_STATE = "cbNpcState";
    public  const string NET_SC_SCENE_PLAYER_STATE = "cbPlayerState";
    //PVP相关
    public  const string NET_CS_PVP_GETDATA = "enterPvp";          //  进入pvp界面 
    public  const string NET_SC_PVP_GETDATA = "cbVie";     // 进入pvp 
    public  const string NET_CS_PVP_ADDTIME = "buyVieCount";                //  购买挑战次数
    public  const string NET_SC_PVP_ADDTIME = "cbBuyVieCount";          // 购买挑战次数返回
    public  const string NET_CS_PVP_CHANGEITEM = "buyVieShop";              //  兑换物品
    public  const string NET_SC_PVP_CHANGEITEM = "cbVieShop";            // 兑换物品返回
    public  const string NET_CS_PVP_PVPUP = "progressPvp";              //  pvp进度
    public  const string NET_SC_PVP_PVPUP = "cbProgress";            // pvp进度返回
    public  const string NET_CS_SET_PVP_TEAM = "setPvpTeam";    //设置竞技场英灵
    public  const string NET_SC_SET_PVP_TEAM = "cbSetPvpTeam";   //返回竞技场英灵设置

    //新手引导
    public  const string NET_CS_GUIDEFINISH = "updateGuide"; //请求更新引导
    public  const string NET_SC_GUIDEFINISH = "cbGuideUpdate"; //返回引导
    public  const string NET_CS_GUIDETRIGGER = "openGuide"; //请求触发引导
    /// <summary>
    /// cbGuide is a prefix of cbGuideUpdate, the NET_SC_GUIDEFINISH value two constants up. The
    /// constant names do not follow the values here either: the FINISH names carry update and the
    /// TRIGGER names carry open.
    /// </summary>
    public  const string NET_SC_GUIDETRIGGER = "cbGuide"; //触发引导
    public  const string NET_SC_OTHERPLAYERLEVELUP = "cbOtherLv"; //某个角色升级

    //充值相关
    public  const string NET_CS_FIRST_RECHARGE = "firstRech"; //请求首充
    public  const string NET_SC_FIRST_RECHARGE = "cbFirstRech"; //返回首充
    public  const string NET_SC_GOLDRECHARGE = "cbRech";  //下发元宝充值推送
    public  const string NET_CS_GETVIPAWARD = "vipAward";  //请求领取vip奖励
    public  const string NET_SC_GETVIPAWARD = "cdVipAward";  //返回领取vip奖励
    public  const string NET_SC_BUYTILI = "cbBuyTili";  //返回购买体力成功
    public  const string NET_SC_TOTALLEVELNUM = "cbPveRareCnt";
    public  const string NET_CS_SCENEPLAYERINFO = "sceneCharInfo";//请求玩家场景详细信息
    public  const string NET_SC_SCENEPLAYERINFO = "cbSceneCharInfo";//返回玩家场景转变详细信息

    /// <summary>
    /// cbUpHero, the NET_SC_UP_HERO value below, is a prefix of cbUpHeros here, so those two can
    /// only be separated by full-string comparison. The same goes for cbUpEquips and cbUpItems
    /// against any shorter cbUp value.
    /// </summary>
    public  const string NET_SC_HEROS_UPDATE = "cbUpHeros";  //接受英灵更新信息
    public  const string NET_SC_EQUIPS_UPDATE = "cbUpEquips";  //接受装备更新信息
    public  const string NET_SC_ITEMS_UPDATE = "cbUpItems";  //接受物品更新信息

    //英灵界面相关
    public  const string NET_CS_SET_PVE_TEAM = "setTeam"; //设置玩家关卡队伍
    /// <summary>
    /// The SC name omits PVE even though it sits with NET_CS_SET_PVE_TEAM. Matching constant names
    /// by their suffix would therefore not pair these two.
    /// </summary>
    public  const string NET_SC_SET_TEAM = "cbSetTeam";  //设置玩家关卡队伍
    public  const string NET_CS_UP_HERO = "upHero"; //英灵升级请求
    public  const string NET_SC_UP_HERO = "cbUpHero";  //英灵升级
    public  const string NET_SC_HERO_LV = "cbHeroLv"; //英灵进阶
    public  const string NET_CS_STAR_HERO = "starHero"; //英灵升阶请求
    public  const string NET_SC_STAR_HERO = "cbStarHero"; //英灵升星
    public  const string NET_CS_COMB_HERO = "combHero"; //融合英灵
    public  const string NET_SC_COMB_HERO = "cbHeroComb"; //融合英灵
    public  const string NET_CS_EQUIP_HERO = "equipHero"; //装备英灵
    /// <summary>
    /// cbHeroEquip is also the value of NET_SC_HERO_EQUIP in the equipment group below. Because
    /// both are constants with equal strings, a switch listing both as case labels is rejected by
    /// the compiler as a duplicate case. Adding both as keys to a Dictionary throws on the second
    /// Add. Either name can stand for the other wherever the string is compared.
    /// </summary>
    public  const string NET_SC_EQUIP_HERO = "cbHeroEquip"; //装备英灵
    public  const string NET_CS_UNLOAD_EQUIP = "unloadEquip"; //卸载装备
    public  const string NET_SC_UNLOAD_EQUIP = "cbUnloadEquip"; //卸载装备

    public  const string NET_CS_ACTIVE_SKILL = "activeSkill";  //激活技能
    public  const string NET_SC_ACTIVE_SKILL = "cbActiveSkill";  //激活技能

    public  const string NET_CS_UP_SKILL = "upSkill"; //技能请求
    /// <summary>
    /// One request, upSkill, stands beside two SC values that differ only in their final letter, F
    /// or S. They are distinct keys despite the shared stem, and only the final character separates
    /// them.
    /// </summary>
    public  const string NET_SC_UP_SKILL_F = "cbUpSkillF"; //技能升级
    public  const string NET_SC_UP_SKILL_S = "cbUpSkillS"; //技能升级

    public  const string NET_CS_RESET_SKILL = "resetSkill";  //技能
    public  const string NET_SC_RESET_SKILL = "cbResetSkill";  //技能

    public  const string NET_CS_ACTIVE_INNATE = "activeInnate"; //先天激活
    /// <summary>
    /// The reply shortens active to Act, unlike cbActiveSkill a few constants above. This reply
    /// string cannot be built by putting cb in front of the request.
    /// </summary>
    public  const string NET_SC_ACTIVE_INNATE = "cbActInnate";  //先天激活

    public  const string NET_CS_UP_INNATE = "upInnate"; //先天升级
    public  const string NET_SC_UP_INNATE = "cbUpInnate"; //先天升级

    public  const string NET_CS_RESET_INNATE = "resetInnate"; //先天重置
    public  const string NET_SC_RESET_INNATE = "cbResetInnate"; //先天重置

    public  const string NET_CS_PACK_INNATE = "packInnate";
    public  const string NET_SC_PACK_INNATE = "cbPackInnate";

    public  const string NET_CS_OFF_INNATE = "offInnate"; //先天下阵
    public  const string NET_SC_OFF_INNATE = "cbOffInnate";  //先天下阵

    public  const string NET_CS_INHERIT_HERO = "inheritHero"; //请求传承
    public  const string NET_SC_INHERIT_HERO = "cbInheritHero"; //给与传承结果

    /// <summary>
    /// The constant name and its value spell the word differently. Compiled references hold only
    /// the value, so renaming the constant is a source-only change, while editing the string
    /// changes what every rebuilt caller uses.
    /// </summary>
    public  const string NET_CS_HERO_AWAKEN = "awokeHero"; //请求英灵觉醒
    public  const string NET_SC_HERO_AWAKEN = "cbAwokeHero"; //下发英灵觉醒结果

    public  const string NET_CS_OP_TALENT = "opTalent"; //请求操作天赋
    public  const string NET_SC_OP_TALENT = "cbOpTalent"; //下发操作天赋结果

    public  const string NET_CS_RESET_TALENT = "resetTalent"; //请求重置天赋
    public  const string NET_SC_RESET_TALENT = "cbResetTalent"; //下发重置天赋结果

    public  const string NET_CS_BUY_HEROS = "buyHeros"; //英魂招唤1/10
    public  const string NET_SC_BUY_HEROS = "cbBuyHeros"; //英魂招唤1/10返回

    public  const string NET_SC_HERO_SOULS = "cbHeroSoul";  //英灵碎片返回
    public  const string NET_SC_HERO_FREE_TIME = "cbHeroFreeTime"; //英灵免费时间返回
    public  const string NET_SC_FREE_HERO = "cbFreeHero";       //送英灵返回
    public  const string NET_CS_FREE_HERO = "freeHero";       //送英灵

    //聊天
    public  const string NET_CS_SEND_MARQUEES = "sendMarquees";//发送跑马灯
    /// <summary>
    /// sendMarquees is paired with the short cbSucc rather than a marquee-specific name, and it
    /// shares no stem with cbMarquees at the top of the class. cbSucc is also the tail of
    /// cbRechSucc, which matters only for suffix matching.
    /// </summary>
    public  const string NET_SC_SEND_MARQUEES = "cbSucc";//发送跑马灯结果

    //装备     
    public  const string NET_CS_INTENSIFY_EQUIP = "intensifyEquip";//强化装备  
    public  const string NET_CS_IDENTIFY_EQUIP = "identifyEquip";
    public  const string NET_CS_INLAY_EQUIP = "inlayEquip";//镶嵌装备宝石  
    public  const string NET_CS_REMOVE_EQUIP_GEM = "removeEquipGem";//摘除装备宝石  
    public  const string NET_CS_WEAR_EQUIP = "wearEquip";  //穿戴装备  
    /// <summary>
    /// This is the only SC value listed after the five equipment requests above it, and its string
    /// is the one NET_SC_EQUIP_HERO already holds. The compile-time and dictionary rules noted
    /// there apply to this name as well.
    /// </summary>
    public  const string NET_SC_HERO_EQUIP = "cbHeroEquip"; //穿戴装备返回


    //洗练相关
    public  const string NET_CS_WASH_EQUIP = "washEquip"; //装备洗练
    /// <summary>
    /// washEquip is not a case-sensitive suffix of setWashEquip or resetWashEquip, because their W
    /// is upper case. With OrdinalIgnoreCase, though, EndsWith washEquip matches all three wash
    /// values.
    /// </summary>
    public  const string NET_CS_SET_WASH_EQUIP = "setWashEquip"; //设置装备洗练
    public  const string NET_CS_RESET_WASH_EQUIP = "resetWashEquip"; //重置装备洗练



    //装备详情
    public  const string NET_CS_EQUIPDETAIL = "getEquip";//查看装备详情
    /// <summary>
    /// cbEquip is a prefix of cbEquipInfo near the top and of cbEquipAdv and cbEquipAdvSave further
    /// down. This short value is safe to dispatch only by exact equality.
    /// </summary>
    public  const string NET_SC_EQUIPDETAIL = "cbEquip";//查看装备详情返回


    //装备升级相关
    public  const string NET_CS_REFINE_EQUIP = "refineEquip"; //装备升级
    public  const string NET_SC_REFINE_EQUIP = "cbRefineEquip"; //装备升级 

    /// <summary>
    /// gemEquipFusion and the later gemFusion (NET_CS_GEM_FUSION) are different values, and
    /// gemFusion is not a prefix of gemEquipFusion. The same holds for their cb replies, so the two
    /// fusion pairs never collide under any of these comparisons.
    /// </summary>
    public  const string NET_CS_EQUIP_GEM_FUSION = "gemEquipFusion"; //宝石装备融合
    public  const string NET_SC_EQUIP_GEM_FUSION = "cbGemEquipFusion"; //宝石装备融合

    //战斗相关
    public  const string NET_CS_START_PVE = "startPve"; //请求开始pve战斗
    public  const string NET_SC_START_PVE = "cbStarPve";//pve战斗结果
    /// <summary>
    /// The PVE and PVP battle requests mirror each other, startPve and overPve against startPvp and
    /// overPvp. Typing a Pve constant where a Pvp one was meant still names a valid constant, so
    /// the compiler gives no warning.
    /// </summary>
    public  const string NET_CS_OVER_PVE = "overPve"; //结束pve战斗
    public  const string NET_SC_OVER_PVE = "cbOverPve";//结束战斗结果
    public  const string NET_CS_START_PVP = "startPvp"; //请求开始pvp战斗
    public  const string NET_SC_START_PVP = "cbStarPvp";//pvp战斗结果
    public  const string NET_CS_OVER_PVP = "overPvp"; //结束pvp战斗
    public  const string NET_SC_OVER_PVP = "cbOverPvp";//结束pvp战斗结果

    public  const string NET_CS_FRIEND_PK = "friendPk"; //请求战斗
    /// <summary>
    /// The replies shorten FriendPk to Fpk, so cbStartFpk and cbOverFpk share no stem with friendPk
    /// and overFriendPk.
    /// </summary>
    public  const string NET_SC_FRIEND_PK = "cbStartFpk"; //请求战斗结果
    public  const string NET_CS_OVER_FRIEND_PK = "overFriendPk"; //战斗结束结果
    public  const string NET_SC_OVER_FRIEND_PK = "cbOverFpk"; //战斗结束结果

    public  const string NET_SC_KILLBOSSINFO = "cbKillBossInfo"; //击杀Boss广播

    public  const string NET_CS_GETBOSSLIST = "getBossList"; //请求世界Boss信息列表
    public  const string NET_SC_GETBOSSLIST = "cbGetBossList"; //返回世界Boss信息列表

    public  const string NET_CS_ENTER_BOSS = "enterBoss";  //进入Boss界面
    public  const string NET_SC_ENTER_BOSS = "cbEnterBoss";  //下发Boss界面

    public  const string NET_CS_FIGHT_BOSS = "fightBoss"; //开始Boss战
    /// <summary>
    /// By spelling, cbHurtBoss is the cb form of hurtBoss, the NET_CS_HURT_BOSS value two constants
    /// down, not of fightBoss, which this constant follows. Go by the value, not the position, when
    /// pairing the boss constants.
    /// </summary>
    public  const string NET_SC_HURT_BOSS = "cbHurtBoss"; //开始Boss战返回

    public  const string NET_CS_HURT_BOSS = "hurtBoss"; //Boss伤害
    public  const string NET_CS_REVIVE_BOSS = "reviveBoss"; //Boss复活

    public  const string NET_SC_REVIVE_BOSS = "cbReviveBoss"; //Boss复活

    public  const string NET_CS_INSPIRE_BOSS = "inspireBoss"; //Boss鼓舞

    public  const string NET_SC_INSPIRE_BOSS = "cbInspireBoss"; //Boss鼓舞

    public  const string NET_SC_INSPIRE_BOSS_OTHER = "cbOtherInspire"; //接受其他队伍的Boss鼓舞广播

    /// <summary>
    /// cbWorshiperPlayer is also the value of NET_SC_WORSHIP_PLAYER in the worship constants below.
    /// As with the other shared value, a switch cannot list both names as case labels, and a
    /// Dictionary cannot hold both as separate keys.
    /// </summary>
    public  const string NET_SC_INSPIRE_BOSS_PLAYER = "cbWorshiperPlayer"; //接受被鼓舞玩家ID

    public  const string NET_SC_OVER_BOSS = "cbOverBossFight";//返回Boss战斗结果

    public  const string NET_CS_OVER_BOSS = "overBossFight";      //终止Boss战斗
    public  const string NET_SC_ENTER_WORSHIP = "cbEnterWorship"; //进入拜访
    public  const string NET_CS_ENTER_WORSHIP = "enterWorship"; //请求进入拜访
    /// <summary>
    /// This has the same string as NET_SC_INSPIRE_BOSS_PLAYER above, so the two names are
    /// interchangeable on every comparison by value.
    /// </summary>
    public  const string NET_SC_WORSHIP_PLAYER = "cbWorshiperPlayer"; //拜访玩家信息
    public  const string NET_CS_WORSHIP = "worship"; //请求拜访
    public  const string NET_SC_WORSHIP = "cbWorship"; //请求拜访返回
    public  const string NET_CS_BUY_WORSHIP_CNT = "buyWorshipCnt"; //请求购买拜访坑位上限
    /// <summary>
    /// The reply drops Cnt and adds Suc. buyMoneyCnt and cbBuyMoneySuc in the money group have the
    /// same shape, so these two pairs can be checked against each other.
    /// </summary>
    public  const string NET_SC_BUY_WORSHIP_CNT_SUC = "cbBuyWorshipSuc"; //请求购买拜访坑位上限返回
    public  const string NET_CS_ENTER_WIFI = "enterWifi"; //进入局域网
    public  const string NET_SC_ENTER_WIFI = "cbEnterWifi"; //进入局域网
    /// <summary>
    /// cbJoinWifi and cbCloseWifi have no request of their own in this group. enterWifi and
    /// exitWifi are the only client values here.
    /// </summary>
    public  const string NET_SC_JOIN_WIFI = "cbJoinWifi"; //加入局域网
    public  const string NET_SC_CLOSE_WIFI = "cbCloseWifi"; //关闭局域网
    public  const string NET_CS_EXIT_WIFI = "exitWifi"; //退出局域网
    public  const string NET_SC_EXIT_WIFI = "cbExitWifi"; //退出局域网

    public  const string NET_CS_STARTFIGHTWIFI = "wifiFight"; //开始对战
    public  const string NET_SC_STARTFIGHTWIFI = "cbWifiFight"; //开始对战

    public  const string NET_CS_OVERWIFIPK = "overWifiPk"; //结束对战
    public  const string NET_SC_OVERWIFIPK = "cbOverWifiPk"; //请求结束对战

    public  const string NET_CS_CHAPTERSTAR_AWARD = "awardPveStar"; //章节星级领奖
    public  const string NET_SC_CHAPTERSTAR_AWARD = "cbStarAward"; //返回章节星级领奖
    public  const string NET_CS_SAODANG = "sweepPve"; //请求扫荡
    public  const string NET_SC_SAODANG = "cbSweep"; //返回扫荡

    //英灵试炼
    public  const string NET_CS_Trial = "trial"; //进入试炼界面
    public  const string NET_SC_Trial = "cbTrial"; //进入试炼界面

    public  const string NET_CS_StartTrial = "startTrial"; //开始试炼
    public  const string NET_CS_SetTrialTeam = "setHeroTrial"; //设置试炼英灵

    public  const string NET_CS_UPDATE_TRIAL = "updateTrial"; //更新试炼挂机时间

    public  const string NET_CS_OVER_TRIAL = "overTrial"; //结束试炼挂机时间
    public  const string NET_CS_SeckKillTrial = "seckillTrial"; //秒杀试炼

    public  const string NET_CS_CHECK_TRIAL_AWARD = "checkTrialAward"; //请求下发单个试炼获得
    public  const string NET_SC_CHECK_TRIAL_AWARD = "cbCheckTrialAward"; //下发单个试炼获得

    //副本
    public  const string NET_CS_ENTER_FB = "enterFB"; //进入副本主界面
    public  const string NET_SC_ENTER_FB = "cbFBInfo"; //下发副本主界面
    public  const string NET_CS_REQ_FuBenData = "fuben"; //请求副本列表
    public  const string NET_SC_REQ_FuBenData = "cbFuben"; //下发副本列表
    public  const string NET_CS_REQ_FB = "sendReqFB"; //请求进入副本
    public  const string NET_SC_REQ_FB = "cbSendFB"; //返回副本队伍
    public  const string NET_CS_FUBEN_INVITEFRIEND = "addFriendFB"; //自动匹配好友ID
    public  const string NET_SC_FRIEND_FB = "cbFriendFB"; //自动匹配好友结果
    public  const string NET_SC_FB_REQ = "cbFBReq"; //被匹配好友接受
    public  const string NET_CS_LEAVE_FUBEN_TEAM_2 = "leaveFBTeam2"; //队伍2离开
    public  const string NET_SC_LEAVE_FUBEN_TEAM_2 = "cbLeaveFB2"; //队伍2离开成功
    public  const string NET_SC_KICKED_FUBEN_TEAM_2 = "cbKickedTeam2"; //被踢出队伍2
    /// <summary>
    /// The team 3 strings are the team 2 strings with the final 2 changed to 3. For example,
    /// leaveFBTeam2 becomes leaveFBTeam3, and the same holds for the leave, kick, add, change and
    /// delete constants. It does not hold for team setup: setFBTeam2 and cbSetFBTeam2 have
    /// selectHeroFB3 and cbSelectHeroFB3 as their team 3 counterparts.
    /// </summary>
    public  const string NET_CS_LEAVE_FUBEN_TEAM_3 = "leaveFBTeam3"; //队伍3离开
    public  const string NET_SC_LEAVE_FUBEN_TEAM_3 = "cbLeaveFB3"; //队伍3离开成功
    public  const string NET_SC_KICKED_FUBEN_TEAM_3 = "cbKickedTeam3"; //被踢出队伍3
    public  const string NET_SC_LEAVE_FUBEN_SUCC = "cbLeaveSucc"; //副本离开广播

    public  const string NET_CS_ADD_TEAM2 = "addFBTeam2"; //加入队伍2
    public  const string NET_SC_ADD_TEAM2 = "cbAddTeam2"; //加入队伍2
    public  const string NET_SC_CHANGETEAM2 = "cbChangeTeam2"; //队伍2改变

    public  const string NET_CS_ADD_TEAM3 = "addFBTeam3"; //加入队伍3
    public  const string NET_SC_ADD_TEAM3 = "cbAddTeam3"; //加入队伍3
    public  const string NET_SC_CHANGETEAM3 = "cbChangeTeam3"; //队伍3改变

    public  const string NET_CS_SETTEAM_FB2 = "setFBTeam2"; //设置队伍2英灵

    public  const string NET_SC_SETTEAM_FB2 = "cbSetFBTeam2"; //给予队伍2英灵设置结果
    /// <summary>
    /// rankMoneyFB begins with rankMoney, the NET_CS_MONEYRANK value in the ranking group, and
    /// cbRankMoneyFB begins with cbRankMoney. Prefix matching would treat these two rankings as
    /// one.
    /// </summary>
    public  const string NET_CS_FUBEN_MONEYRANK = "rankMoneyFB"; //金币副本排名
    public  const string NET_SC_FUBEN_MONEYRANK = "cbRankMoneyFB"; //金币副本排名列表

    public  const string NET_CS_FUBEN2_DELETETEAM = "delTeamFB2"; //删除副本2
    public  const string NET_SC_FUBEN2_DELETETEAM = "cbDelFBTeam2"; //请求副本2删除结果

    public  const string NET_CS_FUBEN3_DELETETEAM = "delTeamFB3"; //删除副本3
    public  const string NET_SC_FUBEN3_DELETETEAM = "cbDelFBTeam3"; //请求副本3删除结果
    public  const string NET_CS_REFRESH_FB3 = "refFB3"; //刷新随机副本

    public  const string NET_SC_REFRESH_FB3 = "cbFB3"; //返回刷新随机副本结果
    public  const string NET_CS_StartFB = "startFB"; //副本开始战斗
    /// <summary>
    /// The three over values differ only in their trailing digit 1, 2 or 3. A wrong constant here
    /// still compiles and still yields a well-formed string.
    /// </summary>
    public  const string NET_CS_OVER_FB1 = "overFB1"; //一阶段副本结束战斗
    public  const string NET_CS_OVER_FB2 = "overFB2"; //二阶段副本结束战斗
    public  const string NET_CS_OVER_FB3 = "overFB3"; //三阶段副本结束战斗

    public  const string NET_CS_SETTEAM_FB3 = "selectHeroFB3"; //副本3设置英灵

    public  const string NET_SC_SETTEAM_FB3 = "cbSelectHeroFB3"; //副本3返回英灵设置结果

    //赤壁之战
    public  const string NET_CS_JOIN_CHIBI = "joinChibi"; //报名赤壁之战
    public  const string NET_SC_JOIN_CHIBI = "cbJoinChibi"; //赤壁之战报名结果
    public  const string NET_CS_CHIBI_INFO = "chibiInfo"; //请求赤壁之战所有角色信息
    public  const string NET_SC_CHIBI_INFO = "cbChibiInfo"; //返回赤壁之战所有角色信息
    public  const string NET_CS_ENTER_CHIBI = "enterChibi"; //进入赤壁之战
    public  const string NET_SC_ENTER_CHIBI = "cbChibi"; //返回赤壁之战界面
    public  const string NET_CS_SET_CHIBI_TEAM = "setChibiTeam"; //阵容设置
    public  const string NET_SC_SET_CHIBI_TEAM = "cbSetChibiTeam"; //阵容设置
    public  const string NET_CS_SERACH_CHIBI = "searchChibi"; //寻找新对手
    /// <summary>
    /// Three SC values sit under the single searchChibi request: cbSearchChibi, cbSearchNo and
    /// cbSearchVictory. All three start with cbSearch, so only the full string tells them apart.
    /// </summary>
    public  const string NET_SC_SERACH_CHIBI = "cbSearchChibi"; //要切换对手状态
    public  const string NET_SC_SERACH_CHIBI_Null = "cbSearchNo"; //新对手为空
    public  const string NET_SC_SERACH_CHIBI_Victory = "cbSearchVictory"; //切换新对手
    public  const string NET_CS_START_CHIBI_FIGHT = "startChibiFight"; //请求开始战斗
    public  const string NET_SC_START_CHIBI_FIGHT = "cbStartChibiFight"; //返回开始战斗
    public  const string NET_CS_OVER_CHIBI_FIGHT = "overChibiFight"; //请求结束战斗
    /// <summary>
    /// overChibiFight is paired with cbOverChibi, which drops Fight, while startChibiFight keeps it
    /// in cbStartChibiFight. The start and over replies therefore do not follow one rule.
    /// </summary>
    public  const string NET_SC_OVER_CHIBI_FIGHT = "cbOverChibi"; //返回战斗结果
    public  const string NET_CS_INSPIRE_CHIBI = "inspireChibi"; //请求鼓舞
    public  const string NET_SC_INSPIRE_CHIBI = "cbInspireChibi"; //请求鼓舞返回
    public  const string NET_SC_STREAK_CHIBI = "cbStreakChibi"; //连胜广播

    //好友
    public  const string NET_CS_GET_FRIENDLIST = "enterFriend"; //请求好友界面
    public  const string NET_SC_GET_FRIENDLIST = "cbFriend"; //下发好友界面
    public  const string NET_CS_SERACH_PlAYER = "strangerInfo"; //查看陌生人
    public  const string NET_SC_SERACH_PLAYER = "cbStrangerInfo"; //返回陌生人信息

    public  const string NET_CS_SERACH_FRIEND = "friendInfo"; //查看好友
    /// <summary>
    /// friendInfo is paired with cbPlayerInfo rather than a Friend value. cbPlayerInfo and
    /// cbPlayerHerosInfo below both begin with cbPlayer, but neither is a prefix of the other.
    /// </summary>
    public  const string NET_SC_PLAYER_INFO = "cbPlayerInfo"; //返回好友信息

    public  const string NET_CS_REQ_ADDFRIEND = "sendRequest"; //请求添加好友
    public  const string NET_CS_REQ_DELETEFRIEND = "deleteFriend"; //请求删除好友

    /// <summary>
    /// One SC value, cbFriendUp, is listed after the add and delete requests. The agree and refuse
    /// requests that follow have no cb value beside them.
    /// </summary>
    public  const string NET_SC_REPLY_FRIENDOPERATION = "cbFriendUp"; //返回（添加好友、删除好友）操作结果
    public  const string NET_CS_REQ_AGREEFRIEND = "agreeRequest"; //请求同意好友请求
    public  const string NET_CS_REQ_REFUSEFRIEND = "refuseRequest"; //请求拒绝好友请求

    public  const string NET_CS_REQ_PLAYERHEROLIST = "playerHerosInfo"; //请求查看玩家英灵列表
    public  const string NET_SC_REQ_PLAYERHEROLIST = "cbPlayerHerosInfo"; //返回玩家英灵列表

    //邮件
    public  const string NET_CS_REQ_MAILSLIST = "enterMail"; //进入邮件界面
    public  const string NET_SC_GET_MAILSLIST = "cbMail"; //下发邮件界面

    public  const string NET_CS_REQ_MAILDETAIL = "mailSpecificInfo"; //打开邮件，请求邮件详情
    public  const string NET_CS_REQ_DELETEMAIL = "deleteMail"; //请求删除邮件
    public  const string NET_CS_REQ_GETMAILITEM = "getGameReward"; //请求领取邮件物品

    /// <summary>
    /// cbMail, the value paired with enterMail, is a prefix of cbMailUp. This result value is
    /// separated from it only by the trailing Up.
    /// </summary>
    public  const string NET_SC_REQ_OPERATIONMAIL = "cbMailUp"; //下发邮件操作结果
    public  const string NET_CS_REQ_RELOGINAWARD = "reLoginAward"; //请求回归领取接口
    /// <summary>
    /// The request begins with re, but the cb value starts at Login. cbReLogin near the top is a
    /// different value, and neither is a prefix of the other.
    /// </summary>
    public  const string NET_SC_REQ_RELOGINAWARD = "cbLoginAward"; //下发回归领取接口

    //排行榜

    public  const string NET_CS_FIGHTVALUERANK = "rankFight"; //请求战斗力排行
    public  const string NET_SC_FIGHTVALUERANK = "cbRankFight"; //战斗力返回结果

    public  const string NET_CS_MONEYRANK = "rankMoney"; //请求金币排行
    public  const string NET_SC_MONEYRANK = "cbRankMoney"; //金币排行返回

    public  const string NET_CS_LEVELSTARRANK = "rankPve"; //请求关卡星数
    public  const string NET_SC_LEVELSTARRANK = "cbRankPve"; //关卡星数返回

    public  const string NET_CS_EQUIPTRANK = "rankEquip"; //请求装备排行
    public  const string NET_SC_EQUIPTRANK = "cbRankEquip"; //装备排行返回

    public  const string NET_CS_HERORANK = "rankHero"; //请求英灵排行
    public  const string NET_SC_HERORANK = "cbRankHero"; //英灵排行返回

    public  const string NET_CS_PVPRANK = "rankPvp"; //请求Pvp排行
    public  const string NET_SC_PVPRANK = "cbRankPvp"; //Pvp排行返回

    public  const string NET_CS_LVRANK = "rankLv"; //请求角色排行
    public  const string NET_SC_LVRANK = "cbRankLv"; //角色排行返回

    //每日统计

    public  const string NET_CS_STANDARDPRIZEBACK = "cbAward"; //根据规则发奖

    public  const string NET_CS_CHAR_INFO = "charInfo"; //请求角色属性界面
    public  const string NET_SC_CHAR_INFO = "cbCharInfo"; //返回角色界面

    public  const string NET_CS_RECOMMENDFRIEND = "pushFriendList"; //请求推荐好友
    public  const string NET_SC_RECOMMENDFRIEND = "cbPushFrineds"; //返回推荐好友结果

    public  const string NET_CS_PLAYERPVPTEAM = "charPvpInfo"; //查看玩家Pvp英灵列表
    public  const string NET_SC_PLAYERPVPTEAM = "cbCharPvpInfo"; //返回列表结果

    public  const string NET_CS_INVITE = "kakaoReqSuss"; //kakao邀请成功

    public  const string NET_SC_INVITE = "cbKakaoReqSuss"; //kakao邀请成功返回

    public  const string NET_CS_GETKAKAOLIST = "kakaoFriend"; //拉取kakao好友列表

    public  const string NET_SC_GETKAKAOLIST = "cbKakaoFriend"; //拉取kakao好友列表返回

    public  const string NET_CS_UNLINKGAME = "unlinkGame"; //角色断开kakao连接

    //主界面通用
    public  const string NET_CS_CHAPTER_AWARD = "chapterAward"; //领取每日精彩活动
    public  const string NET_SC_CHAPTER_AWARD = "cbChapAward"; //每日精彩活动返回

    //新功能玩法添加因用来转换，瞬间弹出红V检测，服务器下发
    public  const string NET_CS_SOUL_EXCHANGE = "soulExchange"; //碎片兑换
    public  const string NET_SC_SOUL_EXCHANGE = "cbSoulEx"; //碎片兑换返回

    public  const string NET_CS_DECOMPOSE_SOUL = "decomposeSoul"; //不用不需要的碎片
    public  const string NET_SC_DECOMPOSE_SOUL = "cbDecompSoul"; //请求后端操作成功接口并把操作结果同步到前端

    //每日签到
    public  const string NET_CS_DAYSIGN = "signInAward"; //请求领取每日签到
    public  const string NET_CS_FILLSIGN = "fillSignIn"; //补签
    public  const string NET_SC_DAYSIGN = "cbSignInAward"; //下发领取每日签到结果

    public  const string NET_CS_BINDINVITECODE = "invited"; //绑定邀请码
    public  const string NET_SC_BINDINVITECODE = "cbInvited"; //绑定邀请码返回

    public  const string NET_CS_ACTIVE_BEAUTY = "activeBeauty"; //请求角色激活美女
    public  const string NET_SC_ACTIVE_BEAUTY = "cbBeauty"; //角色激活美女回应
    public  const string NET_CS_INSPIRE_BEAUTY = "inspireBeauty"; //请求美女鼓舞值使用
    /// <summary>
    /// cbInspire is a prefix of cbInspireBoss and cbInspireChibi from the boss and Chibi groups. No
    /// value in the class is more exposed to prefix matching.
    /// </summary>
    public  const string NET_SC_INSPIRE_BEAUTY = "cbInspire"; //美女鼓舞值返回

    public  const string NET_CS_LOVE_BEAUTY = "loveBeauty"; //羁绊进阶
    public  const string NET_SC_LOVE_BEAUTY = "cbLoveBeauty"; //羁绊进阶返回

    public  const string NET_CS_BREAK_BEAUTY = "breakBeauty"; //选美进阶
    public  const string NET_SC_BREAK_BEAUTY = "cbBreakBeauty"; //选美进阶返回

    //购买金币
    public  const string NET_CS_BUY_MONEY = "buyMoney"; //购买金币

    public  const string NET_SC_BUY_MONEY = "cbBuyMoney"; //购买金币返回

    public  const string NET_CS_BUY_MONEY_CNT = "buyMoneyCnt"; //购买金币次数
    /// <summary>
    /// buyMoney is a prefix of buyMoneyCnt, and the two replies are cbBuyMoney and cbBuyMoneySuc,
    /// so both the requests and the replies have to be matched in full.
    /// </summary>
    public  const string NET_SC_BUY_MONEY_CNT = "cbBuyMoneySuc"; //购买金币次数返回

    //活动

    public  const string NET_CS_ENTER_ACTIVE = "enterActive"; //进入活动界面

    /// <summary>
    /// cbActive is a prefix of both cbActiveAward and cbActiveUp below, and also of cbActiveSkill
    /// in the hero group.
    /// </summary>
    public  const string NET_SC_ENTER_ACTIVE = "cbActive"; //活动界面下发

    public  const string NET_CS_AWARD_ACTIVE = "awardActive"; //领取活动奖励

    public  const string NET_SC_AWARD_ACTIVE = "cbActiveAward"; //下发领取活动奖励结果

    public  const string NET_SC_ACTIVE_UP = "cbActiveUp"; //活动开启情况更新

    public  const string NET_CS_GEM_FUSION = "gemFusion"; //宝石融合
    public  const string NET_SC_GEM_FUSION = "cbGemFusion"; //宝石融合返回
    public  const string NET_CS_ITEM_FUSION = "itemFusion"; //物品融合
    public  const string NET_SC_ITEM_FUSION = "cbItemFusion"; //物品融合返回

    public  const string NET_CS_ADVANCED_EQUIP = "advancedEquip"; //装备高级洗练
    public  const string NET_SC_ADVANCED_EQUIP = "cbEquipAdv"; //装备高级洗练返回
    //装备高级词条保存 
    public  const string NET_CS_SAVE_EQUIP = "advSaveEquip"; //装备高级词条保存
    /// <summary>
    /// cbEquipAdv is a prefix of cbEquipAdvSave, and both start with cbEquip, which is itself the
    /// NET_SC_EQUIPDETAIL value. These three equipment replies nest inside one another.
    /// </summary>
    public  const string NET_SC_SAVE_EQUIP = "cbEquipAdvSave"; //装备高级词条保存
    //称号
    public  const string NET_CS_WEAR_TITLE = "wearTitle"; //穿戴称号
    public  const string NET_SC_WEAR_TITLE = "cbWearTitle"; //穿戴称号返回

    public  const string NET_CS_UNLOAD_TITLE = "takeoffTitle"; //卸下称号
    /// <summary>
    /// The request spells takeoff in lower case, while the reply capitalises TakeOff. A
    /// case-sensitive search for TakeOff finds only the reply.
    /// </summary>
    public  const string NET_SC_UNLOAD_TITLE = "cbTakeOffTitle"; //卸下称号返回

    public  const string NET_SC_ADD_TITLE = "cbAddTitle"; //称号添加

    public  const string NET_SC_DEL_TITLE = "cbDelTitle"; //称号删除

    //角色升级
    public  const string NET_CS_LVUP = "upCharLv"; //角色升级

    public  const string NET_SC_LVUP = "cbUpCharLv"; //角色升级返回


    //英灵挑战副本
    public  const string NET_CS_HEROTRIALINFO = "heroFubenInfo"; //请求英灵挑战副本信息
    public  const string NET_SC_HEROTRIALINFO = "cbHeroFubenInfo"; //返回英灵挑战副本信息
    /// <summary>
    /// heroFuben is a prefix of heroFubenInfo, the info request just above. The start and info
    /// requests are distinct only under exact comparison.
    /// </summary>
    public  const string NET_CS_STARTHEROTRIAL = "heroFuben"; //开始战斗
    public  const string NET_CS_OVERTHEROTRIAL = "overHeroFuben"; //结束战斗
    public  const string NET_CS_KILLHEROTRIAL = "seckillHeroFB"; //秒杀

    /// <summary>
    /// useItem is a prefix of useItemByKey, the other item-use request. Both are listed beside the
    /// single cbUseItem value.
    /// </summary>
    public  const string NET_CS_USE_ITEM_TEMPID = "useItem"; //使用物品
    public  const string NET_CS_USE_ITEM_UID = "useItemByKey"; //使用物品
    public  const string NET_SC_USE_ITEM = "cbUseItem"; //使用物品
    public  const string NET_SC_USE_BAOZHU = "cbBaozu"; //使用宝箱

    //各类商店
    public  const string NET_CS_SHOP_BUY = "shopBuy"; //请求商店购买
    public  const string NET_SC_SHOP_BUY_SUC = "cbShopBuySuc"; //商店购买成功
    public  const string NET_SC_SHOP_SERVER_NUM = "cbShopServerNum"; //商店物品购买人数
    public  const string NET_SC_SHOP_DELETE = "cbDeleteShop"; //下发商店物品刷新

    public  const string NET_CS_SHOP_GET = "shopGet"; //请求正常超市界面
    /// <summary>
    /// shopGet is paired with cbShops, and shopBuy with cbShopBuySuc. The shop replies share no
    /// fixed rule with their requests.
    /// </summary>
    public  const string NET_SC_SHOP_GET = "cbShops"; //下发正常商店界面

    //神秘商店
    public  const string NET_CS_SPECIAL_SHOP_GET = "mysteryShop"; //请求神秘商店列表
    public  const string NET_SC_SPECIAL_SHOP_GET = "cbMystery"; //下发神秘商店列表

    public  const string NET_CS_SPECIAL_SHOP_BUY = "buyMysteryShop"; //请求购买神秘执行
    public  const string NET_SC_SPECIAL_SHOP_BUY = "cbMysteryBuySuc"; //下发神秘商店购买结果

    public  const string NET_CS_SPECIAL_SHOP_RESET = "reSetMShop"; //请求重置神秘执行
 

    //运营活动
    public  const string NET_CS_GET_OPERATE = "operateGet"; //请求运营活动数据
    public  const string NET_SC_GET_OPERATE = "cbOperates"; //下发运营活动数据下发
    /// <summary>
    /// cbAddOperate and cbDeleteOperate have no request constant in this group, and neither do
    /// cbOperateFinish and cbUpOperateData below. operateGet and operateAward are the only client
    /// values here.
    /// </summary>
    public  const string NET_SC_ADD_OPERATE = "cbAddOperate"; //激活一条运营活动数据
    public  const string NET_SC_DELETE_OPERATE = "cbDeleteOperate"; //结束一条运营活动数据

    public  const string NET_CS_OPERAET_AWARD = "operateAward"; //请求领取运营活动奖励
    public  const string NET_SC_OPERATE_AWARD_SUC = "cbOpAdwardSuc"; //下发领取运营活动奖励

    public  const string NET_SC_OPERATE_FINISHCONDITION = "cbOperateFinish"; //领取激活数据奖励成功

    public  const string NET_SC_UP_OPERATEDATA = "cbUpOperateData"; //更新数据正在进行的活动数据

    public  const string NET_CS_RECH_INFO = "rechInfo"; //请求注入活动信息
    public  const string NET_SC_RECH_INFO = "cbRechInfo"; //请求返回注入信息


    public  const string NET_CS_OPENTRAIN = "openTrain"; //请求开启训练位置
    public  const string NET_SC_OPENTRAIN = "cbOpenTrain"; //返回开启训练位置

    public  const string NET_SC_TRAINEXP = "cbTrainExp"; //下发闲置经验
    //训练
    public  const string NET_CS_STARTTRAIN = "trainingHero"; //英灵开始训练
    /// <summary>
    /// overTrain differs from overTrial in the trial group by one final letter, n against l. A slip
    /// between them still yields a valid value.
    /// </summary>
    public  const string NET_CS_ENDTRAIN = "overTrain"; //结束训练
    public  const string NET_SC_TRAINFEEDBACK = "cbTraining"; //返回训练的文字

    public  const string NET_CS_SETOFFICAL = "setOfficial"; //请求设置玩家官衔

    public  const string NET_SC_SETOFFICAL = "cbOfficial"; //返回玩家官衔设置结果
    //夺宝奇兵
    public  const string NET_CS_RAIDERS = "raiders";//请求夺宝奇兵
    public  const string NET_SC_RAIDERS = "cbRaiders";//返回
    
    public  const string NET_CS_READY_RAIDERS = "readyRaiders";//X关操作
    public  const string NET_SC_READY_RAIDERS = "cbReadyRaiders";//返回
    
    public  const string NET_CS_START_RAIDERS = "startRaiders";//快速掷骰子开始
    public  const string NET_SC_START_RAIDERS = "cbStartRaiders";//快速掷骰子开始

    public  const string NET_CS_OVER_RAIDERS = "overRaiders";//快速掷骰子结束结果反馈
    public  const string NET_SC_OVER_RAIDERS = "cbOverRaiders";//返回

    public  const string NET_CS_DEF_RAIDERS = "defRaiders";//防守队伍
    public  const string NET_SC_DEF_RAIDERS = "cbDefRaiders";//返回

    public  const string NET_CS_BUY_RAIDERS = "buyRaidersCount";//购买掷骰子次数
    public  const string NET_SC_BUY_RAIDERS = "cbBuyRaidersCount";//返回
    
    public  const string NET_CS_RAIDERS_FUSION = "raidersFusion";//解锁宝箱积分兑换礼箱
    public  const string NET_SC_RAIDERS_FUSION = "cbRaidersFusion";  
    
    /// <summary>
    /// enemyRaiders is a prefix of enemyRaidersItems, and cbEnemyRaiders is a prefix of
    /// cbEnemyRaidersItems. Case-sensitive Contains on enemyRaiders matches enemyRaidersItems but
    /// not startEnemyRaiders, whose E is upper case; only exact equality keeps all three requests
    /// apart in every comparison mode.
    /// </summary>
    public  const string NET_CS_RAIDERS_ENEMY = "enemyRaiders";//第二天请求对方队伍信息
    public  const string NET_SC_RAIDERS_ENEMY = "cbEnemyRaiders";//第二天请求对方队伍信息返回
    
    public  const string NET_CS_RAIDERS_ENEMY_ITEM = "enemyRaidersItems";//获得对手物品列表
    public  const string NET_SC_RAIDERS_ENEMY_ITEM = "cbEnemyRaidersItems";//返回
    
    public  const string NET_CS_RAIDERS_ENEMY_FIGHT = "startEnemyRaiders";//开始夺对手宝战斗
    
    public  const string NET_CS_RAIDERS_TEAM = "setRaidersTeam";//设置团队
    public  const string NET_SC_RAIDERS_TEAM = "cbSetRaidersTeam";//返回
    
    public  const string NET_CS_USEBOOK = "strategicUp";//战略升级
    public  const string NET_SC_USEBOOK = "cbStrategicUp";//返回
    
    public  const string NET_CS_MINUSFATIGUE = "fatigue";//疲劳消除
    public  const string NET_SC_CBFATIGUE = "cbFatigue";//返回
    
    public  const string NET_CS_ARMYUP = "armyUp";//兵力购买
    public  const string NET_SC_ARMYUP = "cbArmyUp";//返回
    //地图探索

    public  const string NET_CS_DISCOVERY_GETTERRAINS = "exploreRef"; //请求打开地图探索
    public  const string NET_SC_DISCOVERY_GETTERRAINS = "cbExploreRef"; //返回打开地图探索

    public  const string NET_CS_DISCOVERY_STARTDIS = "exploreStart"; //请求发起探索
    public  const string NET_SC_DISCOVERY_STARTDIS = "cbExploreStart"; //返回发起探索

    public  const string NET_SC_DISCOVERY_EVENTUPDATE = "cbExploreEvent"; //更新当前探索的事件

    public  const string NET_CS_DISCOVERY_OPENBOX = "exploreBoxEvent"; //打开宝箱

    /// <summary>
    /// The constant is named FINISHEVENT, but its value is exploreAward, and its neighbour
    /// NET_SC_DISCOVERY_FINISHEVENT holds cbExploreFinish. The two FINISHEVENT names share a stem
    /// while their strings do not.
    /// </summary>
    public  const string NET_CS_DISCOVERY_FINISHEVENT = "exploreAward"; //完成时间，下发奖励

    public  const string NET_SC_DISCOVERY_FINISHEVENT = "cbExploreFinish"; //完成时间

    public  const string NET_CS_DISCOVERY_FINISHTASK = "exploreTaskEvent"; //完成任务事件

    public  const string NET_CS_DISCOVERY_STARTFIGHT = "exploreBattelEvent"; //开始战斗事件

    /// <summary>
    /// overExploreBattle puts over first, while the other exploration requests start with explore.
    /// A prefix test on explore does not cover this value.
    /// </summary>
    public  const string NET_CS_DISCOVERY_OVERFIGHT = "overExploreBattle"; //结束战斗事件

    //公会相关
    //创建公会
    public  const string NET_CS_CREATE_UNION = "createUnion"; //请求创建公会
    public  const string NET_SC_CREATE_UNION = "cbCreateUnion"; //请求返回创建公会

    public  const string NET_CS_ENTER_UNION = "enterUnion"; //请求进入公会
    public  const string NET_SC_ENTER_UNION = "cbEnterUnion"; //返回公会信息

    public  const string NET_CS_UNION_LIST = "unionList"; //请求公会列表
    public  const string NET_SC_UNION_LIST = "cbUnionList"; //返回公会列表

    public  const string NET_CS_EXAMINE_UNION = "examineUnion"; //审核公会请求
    public  const string NET_SC_EXAMINE_UNION = "cbExamineUnion"; //返回审核公会请求结果

    public  const string NET_SC_JOIN_UNION = "cbJoinUnion"; //加入公会

    public  const string NET_CS_UNION_MEMBER = "unionMember"; //请求会员列表
    public  const string NET_SC_UNION_MEMBER = "cbUnionMember"; //返回会员列表

    public  const string NET_CS_UNION_NOTICE = "unionNotice"; //公会公告
    public  const string NET_SC_UNION_NOTICE = "cbUnionNotice"; //公会公告

    public  const string NET_CS_UNION_EXAMINE_LIST = "examineList"; //公会招募名单
    public  const string NET_SC_UNION_EXAMINE_LIST = "cbExamineList"; //公会招募名单

    public  const string NET_CS_UNION_EXAMINE_MEMBER = "examineMember"; //审核角色
    public  const string NET_SC_UNION_EXAMINE_MEMBER = "cbExamineMember"; //审核角色

    public  const string NET_CS_UP_UNION = "upUnion"; //升级公会
    public  const string NET_SC_UP_UNION = "cbUpUnion"; //升级公会

    public  const string NET_CS_DONATE_UNION = "donateUnion"; //捐献
    public  const string NET_SC_DONATE_UNION = "cbDonateUnion"; //请求返回捐献

    public  const string NET_CS_SALARY_UNION = "salaryUnion"; //领取俸禄
    public  const string NET_SC_SALARY_UNION = "cbSalaryUnion"; //领取俸禄

    public  const string NET_CS_WORSHIP_UNION = "worshipUnion"; //供奉
    /// <summary>
    /// cbWorship, from the worship constants above, is a prefix of cbWorshipUnion. The union
    /// offering reply and the plain worship reply are told apart only by full equality.
    /// </summary>
    public  const string NET_SC_WORSHIP_UNION = "cbWorshipUnion"; //供奉广播

    public  const string NET_CS_CLEAR_WORSHIP_UNION = "clearWorshipUnion"; //清楚供奉
    public  const string NET_SC_CLEAR_WORSHIP_UNION = "cbClearWorshipUnion"; //清楚供奉

    public  const string NET_CS_QUIT_UNION = "quitUnion"; //退出公会
    public  const string NET_SC_QUIT_UNION = "cbQuitUnion"; //退出公会

    public  const string NET_CS_DISBAND_UNION = "disbandUnion"; //解散公会
    public  const string NET_SC_DISBAND_UNION = "cbDisbandUnion"; //解散公会广播

    public  const string NET_CS_IMPEACH_UNION = "impeachUnion"; //弹劾
    public  const string NET_SC_IMPEACH_UNION = "cbImpeachUnion"; //弹劾

    public  const string NET_CS_KICK_UNION = "kickUnion"; //踢出
    public  const string NET_SC_KICK_UNION = "cbKickUnion"; //踢出

    public  const string NET_CS_DEMISE_UNION = "demiseUnion"; //禅让
    public  const string NET_SC_DEMISE_UNION = "cbDemiseUnion"; //禅让

    public  const string NET_CS_MINISTER_UNION = "ministerUnion"; //任命
    public  const string NET_SC_MINISTER_UNION = "cbMinisterUnion"; //任命
    /// <summary>
    /// cbMinister is a prefix of cbMinisterUnion just above it. The two SC values in this
    /// appointment pair must be compared in full.
    /// </summary>
    public  const string NET_SC_BE_MINISTER_UNION = "cbMinister"; //返回求贤令

    public  const string NET_CS_MEMBER_INFO_UNION = "memberInfoUnion"; //请求公会成员信息（排行榜中点击玩家名字）
    public  const string NET_SC_MEMBER_INFO_UNION = "cbMemberInfoUnion"; //下发公会成员信息（排行榜中点击玩家名字）

    public  const string NET_CS_SHOP_UNION = "buyShopUnion"; //请求购买公会军机处
    public  const string NET_SC_SHOP_UNION = "cbBuyShopUnion"; //请求购买公会军机处

    /// <summary>
    /// cbUnionShopNum and cbShopServerNum from the shop group both end in Num and both contain
    /// Shop, but they share no prefix.
    /// </summary>
    public  const string NET_SC_SHOP_UNION_NUM = "cbUnionShopNum"; //返回公会军机处物品购买人数

    public  const string NET_SC_UNION_CONTRIBUTION = "cbUnionCon"; //服务器下发自己的公会贡献值

    public  const string NET_CS_UNION_EVENT_LIST = "unionEventList"; //请求上一周事件
    public  const string NET_SC_UNION_EVENT_LIST = "cbUnionEventList"; //返回上一周事件

    public  const string NET_SC_UNION_EXAMINE_NOTIFY = "cbUnionExamineNotify"; //公会审核弹出框

    public  const string NET_CS_UNION_FAITH = "unionFaith"; //公会信仰
    public  const string NET_SC_UNION_FAITH = "cbUnionFaith"; //公会信仰

    public  const string NET_CS_UNION_OPEN_BOSS = "openUnionBoss"; //打开公会Boss面板
    public  const string NET_SC_UNION_OPEN_BOSS = "cbOpenUnionBoss"; //打开公会Boss面板

    public  const string NET_CS_UNION_BOSS_INFO = "unionBossInfo"; //公会Boss信息
    public  const string NET_SC_UNION_BOSS_INFO = "cbUnionBossInfo"; //公会Boss信息

    public  const string NET_CS_UNION_BOSS_FIGHT = "fightUnionBoss"; //发起Boss战斗
    public  const string NET_CS_UNION_BOSS_OVER = "overUnionBossFight"; //结束Boss战
    /// <summary>
    /// The union-boss strings insert Union into the world-boss ones: hurtBoss becomes
    /// hurtUnionBoss, and cbHurtBoss becomes cbHurtUnionBoss. That keeps the two sets distinct
    /// under exact comparison while leaving them close enough to confuse in a text search.
    /// </summary>
    public  const string NET_CS_UNION_BOSS_HURT = "hurtUnionBoss"; //使boss对自己同归于尽
    public  const string NET_SC_UNION_BOSS_HURT = "cbHurtUnionBoss"; //使boss对自己同归于尽返回

    public  const string NET_CS_UNION_BOSS_INSPIRE = "unionBossWorship"; //公会鼓舞boss
    public  const string NET_SC_UNION_BOSS_INSPIRE = "cbUnionBossWorship"; //公会成员鼓舞boss

    public  const string NET_SC_UNION_BOSS_DEAD = "cbOverUnionBoss"; //公会Boss战结束

    public  const string NET_CS_JUMP_STORE = "judgeApp"; //跳转商店请求
    //主界面新年活动
    public  const string NET_CS_NEWYEAR_YCJC = "festivalDrill"; //演出即战斗
    public  const string NET_SC_NEWYEAR_YCJC = "cbFestivalDrill"; //演出即战斗
    public  const string NET_CS_NEWYEARR_YCJC_OVERFIGHT = "overFdFight"; //演出即战斗结束战斗
    public  const string NET_CS_NEWYEARR_YCJC_FIGHT = "fdFight"; //演出即战斗
    /// <summary>
    /// cbFestival is a prefix of cbFestivalDrill a few constants above. The fdFight request is the
    /// tail of overFdFight, so suffix matching on fdFight would match both.
    /// </summary>
    public  const string NET_SC_FESTIVAL = "cbFestival"; //新年相关

    public  const string NET_CS_GETFESTIVALAWARD = "activityExch"; //领取活动奖励
    public  const string NET_SC_GETFESTIVALAWARD = "cbActivityExch"; //反馈领取活动奖励
    //黑市
    public  const string NET_SC_BLACKSHOP = "cbBlackShop";//黑市开启
    public  const string NET_CS_BLACKSHOP = "blackShop";//购买黑市物品


    //跨服

    public  const string NET_CS_KUAFUFIGHTLIST = "getKuafuPvp"; //获取跨服一玩家列表
    public  const string NET_SC_CBKUAFUFIGHTLIST = "cbGetKuafuPvp"; //返回获取跨服一玩家列表
    public  const string NET_CS_KUAFULASTWEEKRANK = "kuafuLastWeek"; //获取上周跨服排行榜列表
    public  const string NET_SC_CBKUAFULASTWEEKRANK = "cbKuafuLastWeek"; //返回上周跨服排行榜列表
    /// <summary>
    /// The this-week request keeps Pvp, as kuafuPvpWeek, but its reply drops it, as cbKuafuWeek.
    /// The last-week pair keeps the same words on both sides.
    /// </summary>
    public  const string NET_CS_KUAFUTHISWEEKRANK = "kuafuPvpWeek"; //获取本周跨服排行榜列表
    public  const string NET_SC_CBKUAFUTHISWEEKRANK = "cbKuafuWeek"; //返回本周跨服排行榜列表

    public  const string NET_CS_KUAFUADJUSTPOS = "setKuafuTeam"; //请求调整位置
    public  const string NET_SC_CBKUAFUADJUSTPOS = "cbSetKuafuTeam"; //请求调整位置结果
    public  const string NET_CS_KUAFUSTARTFIGHT = "startKuafuPvp"; //请求开始战斗
    public  const string NET_CS_OVERKUAFUFIGHT = "overKuafuPvp"; //结束战斗
    /// <summary>
    /// cbGetKuafuAward and cbLastKuafuAward end in the same KuafuAward. Their constant names,
    /// KUAFUCANGETPRIZE and KUAFUGETPRIZE, differ only by CAN.
    /// </summary>
    public  const string NET_SC_KUAFUCANGETPRIZE = "cbGetKuafuAward"; //通知前端是否可以领取跨服奖励
    public  const string NET_CS_KUAFUGETPRIZE = "lastKuafuAward"; //领取跨服奖励
    public  const string NET_SC_KUAFUGETPRIZE = "cbLastKuafuAward"; // 返回领取跨服奖励结果
    public  const string NET_SC_KUAFUPERMISSION = "cbKuafuPvp"; //跨服开启

    public  const string NET_CS_KUAFUPLAYERINFO = "kfPvpCharInfo"; //查看别人跨服信息
    public  const string NET_SC_KUAFUPLAYERINFO = "cbKfPvpCharInfo"; //返回别人跨服信息

    //时装
    public  const string NET_SC_FASHION_WEAR = "cbWearFashion";  //返回相关英灵穿戴时装
    public  const string NET_SC_FASHION_UNLOAD = "cbUnloadFashion";  //返回相关英灵卸下穿戴时装
    public  const string NET_SC_FASHION_UPDATE = "cbUpFashion";  //更新玩家时装
    public  const string NET_SC_FASHION_OTHER_WEAR = "cbOthWearAv";  //返回非相关英灵穿戴时装
    public  const string NET_SC_FASHION_OTHER_UNLOAD = "cbOthUnAv";  //返回与相关英灵卸下穿戴时装

    //公会副本通用协议
    public  const string NET_CS_FORCEFUBEN_ENTERPVE = "unionPveEnter";      //进入公会副本界面
    public  const string NET_SC_FORCEFUBEN_ENTERPVE = "cbUnionPveTeam";     //返回进入公会副本界面
    public  const string NET_CS_FORCEFUBEN_CHANGECHAPTER = "selUnionChap";     //选择切换章节
    public  const string NET_SC_FORCEFUBEN_CHANGECHAPTER = "cbSelUnionChap";     //返回选择切换章节
    public  const string NET_CS_FORCEFUBEN_FIGHT = "openUnionPve";      //发起公会副本
    public  const string NET_CS_FORCEFUBEN_JOIN = "unionPveJoin";      //请求加入公会副本任务
    public  const string NET_CS_FORCEFUBEN_INVITE = "unionPveReq";      //邀请玩家加入
    public  const string NET_SC_FORCEFUBEN_INVITE = "cbUnionPveReq";   //返回邀请玩家加入
    public  const string NET_CS_FORCEFUBEN_KICKMEMBER = "unionPveKick";      //踢出成员
    public  const string NET_SC_FORCEFUBEN_FIGHTNUM = "cbUnionPveCnt";   //下发今日可挑战次数
    public  const string NET_CS_FORCEFUBEN_LEAVE = "unionPveLeave";      //玩家自己请求离开
    public  const string NET_SC_FORCEFUBEN_LEAVE = "cbUnionPveLeave";      //离开通知
    public  const string NET_SC_FORCEFUBEN_OVER = "cbOverUnionPve";      //公会副本结束通知
    public  const string NET_CS_FORCEFUBEN_EXIT = "unionPveExit";      //请求退出
    public  const string NET_SC_FORCEFUBEN_EXIT = "cbUnionPveExit";      //退出通知
    public  const string NET_CS_FORCEFUBEN_STARTFIGHT = "battleUnionPve";      //发起进入战斗
    public  const string NET_CS_FORCEFUBEN_OVER_BOSS = "unionPveBossOver";      //发起boss战结束
    /// <summary>
    /// cbOverUnBossFight differs from cbOverBossFight, the world-boss result, only by the inserted
    /// Un. An exact comparison is needed to keep the union and world boss results apart.
    /// </summary>
    public  const string NET_SC_FORCEFUBEN_OVER_BOSS = "cbOverUnBossFight";      //反馈boss战结束
    public  const string NET_CS_FORCEFUBEN_OVER_NORMAL = "unionPveMonOver";      //发起小怪战结束
    public  const string NET_SC_FORCEFUBEN_OVER_NORMAL = "cbOverUnPveFight";      //反馈小怪战结束
    public  const string NET_CS_FORCEFUBEN_RESET = "reUnionChapter";      //请求重置章节信息（领取完奖励后）
    public  const string NET_SC_FORCEFUBEN_DATAUPDATE = "cbUnionChapter";     //更新副本进度
/// <summary>
/// hurtUnionPveBoss differs from hurtUnionBoss only by the inserted Pve. cbHurtUnionPve and
/// cbHurtUnionBoss share the cbHurtUnion stem, but neither is a prefix of the other.
/// </summary>
public  const string NET_CS_UNION_FB_BOSS_HURT  =  "hurtUnionPveBoss"; // boss伤害
public  const string NET_SC_UNION_FB_BOSS_HURT = "cbHurtUnionPve"; // boss伤害结果

    public  const string NET_CS_UNION_SELF_HP = "updateHerosHp";   //发送自己的血量信息
    public  const string NET_SC_UNION_INFO_UPDATE = "cbTeamCharInfo";   //发送改变的队伍c2t信息
    public  const string NET_CS_FORCEFUBEN_SPOILS = "unionItems";      //玩家自己拉取战利品
    public  const string NET_SC_FORCEFUBEN_SPOILS = "cbUnionItems";     //玩家自己拉取战利品结果
    /// <summary>
    /// The request and allot pairs use the singular UnionItem, while the pull pair uses the plural
    /// UnionItems. An EndsWith test on UnionItem matches reqUnionItem and allotUnionItem but not
    /// unionItems.
    /// </summary>
    public  const string NET_CS_FORCEFUBEN_REQSPOIL = "reqUnionItem";      //玩家想领取物品
    public  const string NET_SC_FORCEFUBEN_REQSPOIL = "cbReqUnionItem";      //玩家想领取物品结果
    public  const string NET_CS_FORCEFUBEN_SPOIL_ASSIGN = "allotUnionItem";      //会长分配物品
    public  const string NET_SC_FORCEFUBEN_SPOIL_ASSIGN = "cbAllotUnionItem";      //会长分配物品结果

    /// <summary>
    /// Every request in this group starts with unionRvR, and every reply is cb plus that request
    /// with its first letter capitalised, as in unionRvRJoin and cbUnionRvRJoin. unionRvRJoin is
    /// also a prefix of unionRvRJoinHero.
    /// </summary>
    public  const string NET_CS_UNIONBATTLE_JOIN = "unionRvRJoin";      //报名公会战
    public  const string NET_SC_UNIONBATTLE_JOIN = "cbUnionRvRJoin";      //报名结果反馈
    public  const string NET_CS_UNIONBATTLE_ENROLLTEAM = "unionRvREnrollTeam";      //派遣队伍
    public  const string NET_SC_UNIONBATTLE_ENROLLTEAM = "cbUnionRvREnrollTeam";      //派遣队伍结果反馈
    public  const string NET_CS_UNIONBATTLE_GETTEAM = "unionRvRGetTeam";      //请求特定位置队伍信息
    public  const string NET_SC_UNIONBATTLE_GETTEAM = "cbUnionRvRGetTeam";      //反馈特定位置队伍信息
    /// <summary>
    /// unionRvRGetTeam, just above, is a prefix of unionRvRGetTeams here, and the same holds for
    /// their cb replies. The single-team and all-teams messages differ only by the trailing s.
    /// </summary>
    public  const string NET_CS_UNIONBATTLE_ALLTEAM = "unionRvRGetTeams";      //请求公会派出队伍
    public  const string NET_SC_UNIONBATTLE_ALLTEAM = "cbUnionRvRGetTeams";      //反馈公会派出队伍
    public  const string NET_CS_UNIONBATTLE_SHOWHEROS = "unionRvRShowHeros";      //请求已上阵和可上阵队伍
    public  const string NET_SC_UNIONBATTLE_SHOWHEROS = "cbUnionRvRShowHeros";      //请求反馈队伍
    public  const string NET_CS_UNIONBATTLE_GETHERO = "unionRvRGetHeros";      //请求玩家能上阵和已上阵英灵
    public  const string NET_SC_UNIONBATTLE_GETHERO = "cbUnionRvRGetHeros";      //请求下发玩家能上阵和已上阵英灵
    public  const string NET_CS_UNIONBATTLE_JOINHERO = "unionRvRJoinHero";      //请求上下阵队伍
    public  const string NET_SC_UNIONBATTLE_JOINHERO = "cbUnionRvRJoinHero";      //请求上下阵队伍反馈
    //Facebook 通用消息
    public  const string NET_CS_BIND_FACEBOOK = "bindFaceBook";      //绑定facebook
    public  const string NET_SC_BIND_FACEBOOK = "cbBindFaceBook";      //绑定facebook
    public  const string NET_SC_BIND_FACEBOOK_FAIL = "cbBindFaceBookFail";       //绑定失败
    public  const string NET_CS_FACEBOOK_FRIENDS = "faceBookFriend";      //拉取facebook好友列表
    public  const string NET_SC_FACEBOOK_FRIENDS = "cbFaceBookFriend";      //返回拉取facebook好友
    public  const string NET_CS_FACEBOOK_SHARE_SUCCESS = "shareFaceBook";      //分享成功
    public  const string NET_CS_FACEBOOK_INVITE_SUCCESS = "inviteFacebook";      //邀请成功

    //平台好友
    public  const string NET_CS_PLATFORM_FRIENDS = "pspFriend";
    public  const string NET_SC_PLATFORM_FRIENDS = "cbPspFriend";

    //充值
    public  const string NET_CS_GOOGLE_BILLING = "payGoogleSucc";
    public  const string NET_SC_GOOGLE_BILLING = "cbPayGoogle";
    public  const string NET_CS_IOS_BILLING = "payAppleSucc";
    public  const string NET_SC_IOS_BILLING = "cbPayApple";
    /// <summary>
    /// Unlike the two pay requests above it, this value has no Succ suffix. Its reply is cb plus
    /// the request with the first letter capitalised.
    /// </summary>
    public  const string NET_CS_ONE_BILLING = "payOneStore";
    public  const string NET_SC_ONE_BILLING = "cbPayOneStore";
    /// <summary>
    /// The pay requests follow no single suffix rule: this one and the first two end in Succ, while
    /// the third does not. Each value has to be copied exactly wherever it is compared.
    /// </summary>
    public  const string NET_CS_CULTURELAND_BILLING = "payCultureLandSucc";
}
