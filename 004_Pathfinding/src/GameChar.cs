/*
 * Holds the logged-in player's client-side state: scalar values such as level, experience,
 * currencies, energy and hero-soul counts, plus one instance of each feature manager. Init fills
 * all of it from a netData.CharInitData snapshot. It creates each manager only when its field is
 * still null, so a repeat call reuses the existing instances. It then starts a one-second
 * repeating timer that counts down the two recruit cooldowns. After that, server updates arrive
 * through the Set methods, most of which overwrite a field and then raise a LogicEventDispatcher
 * event so listeners can refresh; values such as remaining practice times or energy recovery time
 * are computed on demand from VIP and experience table lookups.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameChar
{
	public int MaxPracticeFreeTime = 10;

	public int MaxBuyMoneyFreeTime = 3;

	#region 玩家系统数据定义
	private int m_Uid;  // 玩家账号 自定义
	private int m_Cid; // 角色id

	private string m_Name;  // 角色名字
	private int m_Lv;   // 角色等级
	/// <summary>
	/// Written only in Init, from the snapshot's pveFightValue; unlike m_FightPveValue it is never
	/// recomputed from the current hero team.
	/// </summary>
	private int m_lastFightValue;
	private long m_Exp;  // 角色经验
	/// <summary>
	/// Never received from the server directly: Init and SetLv both look it up from
	/// ExpDescContainer for the current level, so it changes only when those run.
	/// </summary>
	private long m_MaxExp;//当前等级的经验上限
	private int m_Vip;  // vip等级
	private int m_GroupId;// 阵营
	private long m_Coin;  // 铜钱
	private long m_Gold; // 元宝
	private int m_Energy;  // 角色当前体力

	private int m_GreenHeroSoul;  // 绿色武将魂的数量
	private int m_BlueHeroSoul;   // 蓝色武将魂的数量
	private int m_PurpleHeroSoul; // 紫色武将魂的数量
	private int m_OrangeHeroSoul; // 橙色武将魂的数量

	//关于招募武将免费倒计时

	//普通招募
	private float m_BuyHeroFreeTime;

	//初始化、服务器同步时刻赋值
	private float m_LastSyncFreeTime;

	//十次免费招募
	private float m_BuyHeroTenTimesFreeTime;

	//初始化、服务器同步时刻赋值
	private float m_LastSyncTenTimesFreeTime;

	//招募武将的剩余次数
	public int m_BuyHeroRemainTime;

	/// <summary>
	/// Init derives this from the table's base free count plus moneyCnt minus moneyShakeCnt;
	/// afterwards only SetMoneyFreeTime replaces it.
	/// </summary>
	private int m_BuyMoneyFreeTime;
	/// <summary>
	/// Seeded from the snapshot's moneyCnt, which is also added into the free-count formula in
	/// Init.
	/// </summary>
	private int m_BuyMoneyTime;
	private int m_SceneId;
	private int m_Reputation;
	//战力值
	private int m_FightPveValue;
	/// <summary>
	/// Init sets neither this nor m_FightPveValue, so both stay 0 until SetPvpFightValue or
	/// SetPveFightValue copies the team value from HeroManager.
	/// </summary>
	private int m_FightPvpValue;
	/// <summary>
	/// Seeded from the snapshot's pvpRank in Init, then replaced through the public setter.
	/// </summary>
	private int m_PvpGroup;
	/// <summary>
	/// Loaded in Init and then only raised locally by AddSoulExchangeTimes, without any event.
	/// </summary>
	private int m_SoulStoneExchangeTimes;

	//玩家性别Id
	private int m_PlayerId;

	//本人当前所临幸美女Id
	private int m_BeautyId;

	//玩家数据发生变化时记录变化前的数据，方便界面做变化显示
	private long m_PreExp;
	/// <summary>
	/// Init sets both this and m_PreExp equal to the loaded values; SetLv does not touch them, so
	/// callers must write them through the setters before a change if they want a before/after
	/// delta.
	/// </summary>
	private int m_PreLv;

	/// <summary>
	/// Replaced wholesale by the snapshot's times object in Init; the public setter can swap it
	/// later.
	/// </summary>
	private netData.TimesData m_PlayerTimes;

	//宠幸剩余次数
	private int m_PracticeFreeTime;

	/// <summary>
	/// SetLv resets this to false on every call; nothing in this class ever sets it true.
	/// </summary>
	public bool m_bNeedShowLevelUp;
	public int m_nCacheLv;

	private bool m_haveMail;
	private bool m_haveFriend;

	//城市场景的UI图标显示是否需要刷新
	public bool IsDailyDirty;

	//玩家当前总活跃度
	private int m_TotalActiveness;

	//登陆奖励
	public netData.LoginAwardData m_loginAwardData;
	/// <summary>
	/// 玩家首次选中的纳英武将
	/// </summary>
	public int m_nFirstSelectHeroId;

	/// <summary>
	/// Filled from the snapshot's worshipCnt and worshipBuyCnt in Init; being public, other code
	/// updates them directly.
	/// </summary>
	public int m_nMoBaiNum;
	public int m_nMoBaiBuyNum;

	//充值元宝数 包括绑定元宝
	private long m_nGoldRech;

	//是否获取首充
	private bool m_bIfGetFirstRechargeAward;

	//是否点击过展示首充的icon
	private bool m_bIfClickFirstRechargeAwardIcon;

	/// <summary>
	/// 领取过的VIP礼包
	/// </summary>
	private List<int> m_vipAwardList;

	// 标记
	private string m_InviteCode;
	/// <summary>
	/// Seeded from canKuafuPvp in Init; m_KuaFuRange below is not loaded by Init and only changes
	/// through its setter.
	/// </summary>
	private bool m_CanKuaFu;
	private int m_KuaFuRange;

	/// <summary>
	/// Copied from the snapshot's facebook field in Init and writable through FacebookId.
	/// </summary>
	private string m_FacebookId;

	//是否抽奖弹出
	public bool m_bPassRaffleShow;
	#endregion

	//场景人物管理器
	private CitySceneManager m_SceneManager;

	//玩家道具管理器
	private ItemManager m_ItemManager;

	//玩家装备管理器
	private EquipManager m_EquipManager;

	/// <summary>
	/// Every manager field stays null until the first Init, which creates it; a later Init keeps
	/// the same instance, so the getters below return null before login.
	/// </summary>
	private BackpackManager m_BackpackManager;

	//玩家武将管理器
	private HeroManager m_HeroManager;

	//玩家PVE关卡管理器
	private PVELevelManager m_PveLevelManager;

	//玩家任务管理器
	private TaskManager m_TaskManager;

	//玩家成就管理器
	private AchieveManager m_AchieveManager;

	//玩家美女管理器
	private BeautyManager m_BeautyManager;

	//玩家活跃度管理器
	private ActivenessManager m_ActivenessManager;

	//玩家新手指导管理器
	private GuideManager m_GuideManager;

	//玩家试练管理器
	private TrialManager m_TrialManager;

	private FunctionManager m_FunctionManager;

	private ActFunctionManager m_ActFunctionManager;

	private MoveGuideManager m_MoveGuideManager;

	private PvpManager m_PvpManager;

	private FriendManager m_FriendManager;

	private FuBenManager m_FuBenManager;

	private MailManager m_MailManager;

	private RankManager m_RankManager; //排行榜管理器

	private MapManager m_MapManager;

	private BraveTrialManager m_BraveTrialManager;

	private WorldBossManager m_WorldBossManager;

	private ChiBiManager m_ChiBiManager;

	private GiftManager m_GiftManager;

	private TitleManager m_TitleManager;

	private OpActivityManager m_OpActivityManager;

	private TrainManager m_TrainManager;

	private RoyalManager m_RoyalManager;

	private SnatchManager m_SnatchManager;

	private BingFaManager m_BingFaManager;

	private DiscoveryManager m_DiscoveryManager;

	private RoyalWorldManager m_RoyalWorldManager;

	private ForceManager m_ForceManager;

	private TalentManager m_TalentManager;

	private FestivalManager m_FestivalManager;

	private KuaFuManager m_KuaFuManager;

	private FashionManager m_FashionManager;

	private FusionManager m_FusionManager;

	#region 普通属性

	public int Uid
	{
		get
		{
			return m_Uid;
		}
	}

	public int Cid
	{
		get
		{
			return m_Cid;
		}
	}

	public string Name
	{
		get
		{
			return m_Name;
		}
	}

	public int Lv
	{
		get
		{
			return m_Lv;
		}
	}

	public int LastFightValue
	{
		get
		{
			return m_lastFightValue;
		}
	}

	public long Exp
	{
		get
		{
			return m_Exp;
		}
	}

	public long MaxExp
	{
		get
		{
			return m_MaxExp;
		}
	}

	/// <summary>
	/// Writing through this setter changes only the field; the VipChange event, SDK reports and
	/// fatigue recalculation happen only in SetPlayerGoldRech.
	/// </summary>
	public int Vip
	{
		get
		{
			return m_Vip;
		}
		set
		{
			m_Vip = value;
		}
	}

	public int GroupId
	{
		get
		{
			return m_GroupId;
		}
	}

	public long Coin
	{
		get
		{
			return m_Coin;
		}
	}

	public long Gold
	{
		get
		{
			return m_Gold;
		}
	}

	public int Energy
	{
		get
		{
			return m_Energy;
		}
	}

	public int GreenHeroSoul
	{
		get
		{
			return m_GreenHeroSoul;
		}
	}

	public int BlueHeroSoul
	{
		get
		{
			return m_BlueHeroSoul;
		}
	}

	public int PurpleHeroSoul
	{
		get
		{
			return m_PurpleHeroSoul;
		}
	}

	public int OrangeHeroSoul
	{
		get
		{
			return m_OrangeHeroSoul;
		}
	}

	/// <summary>
	/// Counts down in seconds, because SubHeroFreeTime subtracts deltas of
	/// Time.realtimeSinceStartup. It can end slightly below zero, since it is checked for &gt; 0
	/// before the last subtraction.
	/// </summary>
	public float BuyHeroFreeTime
	{
		get
		{
			return m_BuyHeroFreeTime;
		}
	}

	public float BuyHeroTenTimesFreeTime
	{
		get
		{
			return m_BuyHeroTenTimesFreeTime;
		}
	}

	/// <summary>
	/// Same value as the public field m_BuyHeroRemainTime, which can also be written directly
	/// without the change event that SetHeroBuyRemainTime sends.
	/// </summary>
	public int BuyHeroRemainTime
	{
		get
		{
			return m_BuyHeroRemainTime;
		}
	}

	/// <summary>
	/// Returns the same field as GetBuyMoneyFreeTimes.
	/// </summary>
	public int BuyMoneyFreeTime
	{
		get
		{
			return m_BuyMoneyFreeTime;
		}
	}

	public int BuyMoneyTime
	{
		get
		{
			return m_BuyMoneyTime;
		}
	}

	public int SceneId
	{
		get
		{
			return m_SceneId;
		}
	}

	public int Reputation
	{
		get
		{
			return m_Reputation;
		}
	}

	public int FightPveValue
	{
		get
		{
			return m_FightPveValue;
		}
	}

	public int FightPvpValue
	{
		get
		{
			return m_FightPvpValue;
		}
	}

	public int PvpGroup
	{
		get
		{
			return m_PvpGroup;
		}
		set
		{
			m_PvpGroup = value;
		}
	}

	//武将碎片与碎片数相同时，碎片自动兑换成指定品质随机一个大将
	public int SoulStoneExchangeTimes
	{
		get
		{
			return m_SoulStoneExchangeTimes;
		}
	}

	//玩家性别
	public int PlayerId
	{
		get
		{
			return m_PlayerId;
		}
	}

	//当前临幸的美女
	public int BeautyId
	{
		get
		{
			return m_BeautyId;
		}
	}

	public long PreExp
	{
		get
		{
			return m_PreExp;
		}
		set
		{
			m_PreExp = value;
		}
	}

	public int PreLv
	{
		get
		{
			return m_PreLv;
		}
		set
		{
			m_PreLv = value;
		}
	}

	public netData.TimesData PlayerTimes
	{
		get
		{
			return m_PlayerTimes;
		}
		set
		{
			m_PlayerTimes = value;
		}
	}

	public int PracticeFreeTime
	{
		get
		{
			return m_PracticeFreeTime;
		}
	}

	public bool HaveMail
	{
		get
		{
			return m_haveMail;
		}
		set
		{
			m_haveMail = value;
		}
	}

	public bool HaveFriend
	{
		get
		{
			return m_haveFriend;
		}
		set
		{
			m_haveFriend = value;
		}
	}

	public int TotalActiveness
	{
		get
		{
			return m_TotalActiveness;
		}
	}

	public long GoldRech
	{
		get
		{
			return m_nGoldRech;
		}
	}

	public bool IfGetFirstRechargeAward
	{
		get
		{
			return m_bIfGetFirstRechargeAward;
		}
	}

	public bool IfClickFirstRechargeAwardIcon
	{
		get
		{
			return m_bIfClickFirstRechargeAwardIcon;
		}
	}

	/// <summary>
	/// Returns the live list that Init built, not a copy, so adding to it changes what this object
	/// reports.
	/// </summary>
	public List<int> VipAwardList
	{
		get
		{
			return m_vipAwardList;
		}
	}

	public string InviteCode
	{
		get
		{
			return m_InviteCode;
		}
	}

	public bool CanKuaFu
	{
		get
		{
			return m_CanKuaFu;
		}
		set
		{
			m_CanKuaFu = value;
		}
	}

	public int KuaFuRange
	{
		get
		{
			return m_KuaFuRange;
		}
		set
		{
			m_KuaFuRange = value;
		}
	}

	public string FacebookId
	{
		get { return m_FacebookId; }
		set { m_FacebookId = value; }
	}

	#endregion

	#region 管理器相关
	/// <summary>
	/// 道具管理器
	/// </summary>
	/// <returns></returns>
	public ItemManager GetItemManager()
	{
		return m_ItemManager;
	}

	public EquipManager GetEquipManager()
	{
		return m_EquipManager;
	}

	public BackpackManager GetBackpackManager()
	{
		return m_BackpackManager;
	}
	/// <summary>
	/// 武将管理器
	/// </summary>
	/// <returns></returns>
	public HeroManager GetHeroManager()
	{
		return m_HeroManager;
	}

	/// <summary>
	/// 任务管理器
	/// </summary>
	/// <returns></returns>
	public TaskManager GetTaskManager()
	{
		return m_TaskManager;
	}

	/// <summary>
	/// 成就管理器
	/// </summary>
	/// <returns></returns>
	public AchieveManager GetAchieveManager()
	{
		return m_AchieveManager;
	}

	public CitySceneManager GetSceneManager()
	{
		return m_SceneManager;
	}

	/// <summary>
	/// //美女管理器
	/// </summary>
	/// <returns></returns>
	public BeautyManager GetBeautyManager()
	{
		return m_BeautyManager;
	}

	/// <summary>
	/// PVE关卡管理器
	/// </summary>
	/// <returns></returns>
	public PVELevelManager GetPveLevelManager()
	{
		return m_PveLevelManager;
	}

	/// <summary>
	/// //活跃度管理器
	/// </summary>
	/// <returns></returns>
	public ActivenessManager GetActivenessManager()
	{
		return m_ActivenessManager;
	}

	/// <summary>
	/// //新手指导管理器
	/// </summary>
	/// <returns></returns>
	public GuideManager GetGuideManager()
	{
		// Stays null when CommonDefine.IsNewGuide is false, because Init only builds the guide
		// manager under that flag; callers must allow for null.
		return m_GuideManager;
	}

	/// <summary>
	/// 试练管理器
	/// </summary>
	/// <returns></returns>
	public TrialManager GetTrialManager()
	{
		return m_TrialManager;
	}

	public FunctionManager GetFunctionManager()
	{
		return m_FunctionManager;
	}

	public ActFunctionManager GetActFunctionManager()
	{
		return m_ActFunctionManager;
	}

	public MoveGuideManager GetMoveGuideManager()
	{
		return m_MoveGuideManager;
	}

	public PvpManager GetPvpManager()
	{
		return m_PvpManager;
	}

	public FriendManager GetFriendManager()
	{
		return m_FriendManager;
	}

	public FuBenManager GetFuBenManager()
	{
		return m_FuBenManager;
	}

	public MailManager GetMailManager()
	{
		return m_MailManager;
	}

	public RankManager GetRankManager()
	{
		return m_RankManager;
	}

	public WorldBossManager GetWorldBossManager()
	{
		return m_WorldBossManager;
	}

	public ChiBiManager GetChiBiManager()
	{
		return m_ChiBiManager;
	}

	public TitleManager GetTitleManager()
	{
		return m_TitleManager;
	}

	public BraveTrialManager GetBraveTrialManager()
	{
		return m_BraveTrialManager;
	}

	public GiftManager GetGiftManager()
	{
		return m_GiftManager;
	}

	public OpActivityManager GetOpActivityManager()
	{
		return m_OpActivityManager;
	}

	public TrainManager GetTrainManager()
	{
		return m_TrainManager;
	}

	public RoyalManager GetRoyalManager()
	{
		return m_RoyalManager;
	}

	public SnatchManager GetSnatchManager()
	{
		return m_SnatchManager;
	}

	public BingFaManager GetBingFaManager()
	{
		return m_BingFaManager;
	}

	public DiscoveryManager GetDiscoveryManager()
	{
		return m_DiscoveryManager;
	}

	public RoyalWorldManager GetRoyalWorldManager()
	{
		return m_RoyalWorldManager;
	}

	public ForceManager GetForceManager()
	{
		return m_ForceManager;
	}

	public TalentManager GetTalentManager()
	{
		return m_TalentManager;
	}

	public FestivalManager GetFestivalManager()
	{
		return m_FestivalManager;
	}

	public KuaFuManager GetKuaFuManager()
	{
		return m_KuaFuManager;
	}

	public FashionManager GetFashionManager()
	{
		return m_FashionManager;
	}

	public FusionManager GetFusionManager()
	{
		return m_FusionManager;
	}

	#endregion

	#region 角色总初始化
	//玩家数据初始化
	public void Init(netData.CharInitData initData)
	{
		// The platform account goes into static GamePlayer state first. Scalars are copied next,
		// and PreLv and PreExp are set equal to the loaded level and experience, so the first
		// later change shows a delta from the login state.
		GamePlayer.PlatformAccount = initData.pspUserName;
		m_Uid = initData.uid;
		m_Cid = initData.cid;
		m_Name = initData.name;
		m_Lv = initData.lv;
		m_lastFightValue = initData.pveFightValue;//lastplay battle,not the battle values of current hero team
		PreLv = m_Lv;
		m_Exp = initData.exp;
		PreExp = m_Exp;

		m_Vip = initData.vip;
		m_GroupId = initData.groupId;
		m_Coin = initData.money;
		m_Gold = initData.gold;
		m_Energy = initData.tili;
		m_GreenHeroSoul = initData.greenSoul;
		m_BlueHeroSoul = initData.blueSoul;
		m_PurpleHeroSoul = initData.purpleSoul;
		m_OrangeHeroSoul = initData.orangeSoul;
		m_SceneId = initData.sceneId;
		m_Reputation = initData.merit;
		m_PlayerId = initData.playerId;

		m_loginAwardData = initData.loginAward;

		m_BuyHeroFreeTime = initData.heroFreeTime;
		m_BuyHeroTenTimesFreeTime = initData.hero10FreeTime;
		m_BuyHeroRemainTime = initData.heroBuyCnt;

		m_SoulStoneExchangeTimes = initData.soulExchCnt;

		m_haveMail = initData.haveMail;

		m_haveFriend = initData.haveFriend;

		m_BeautyId = initData.beautyId;

		m_PracticeFreeTime = initData.beautyFreeCnt;

		// Worked example: a table base of 3, moneyCnt 2 and moneyShakeCnt 4 give 3 + 2 - 4 = 1;
		// the result is not clamped, so it can go negative.
		m_BuyMoneyFreeTime = VersionDifferenceConstantManager.Instance.GetMonetTree_FreeTimes() + initData.moneyCnt - initData.moneyShakeCnt;
		m_BuyMoneyTime = initData.moneyCnt;

		m_nFirstSelectHeroId = initData.selectHero;

		m_PvpGroup = initData.pvpRank;

		m_nMoBaiNum = initData.worshipCnt;
		m_nMoBaiBuyNum = initData.worshipBuyCnt;

		m_nGoldRech = initData.goldRech;

		m_bIfGetFirstRechargeAward = initData.firstRechAward;

		// A fresh list is built on every Init, replacing any earlier one; List.AddRange throws
		// ArgumentNullException if vipAwardList is null.
		m_vipAwardList = new List<int>();
		m_vipAwardList.AddRange(initData.vipAwardList);

		//玩家的次数信息
		m_PlayerTimes = initData.times;

		m_InviteCode = initData.reqCode;
		m_CanKuaFu = initData.canKuafuPvp;

		m_FacebookId = initData.facebook;

		#region 模块管理器初始化

		// From here each manager is constructed only if its field is null. On a repeat Init the
		// same objects are reused, and only those that get an Init or setter call below receive
		// the new snapshot; the rest keep their earlier state.
		if (m_RoyalWorldManager == null)
		{
			m_RoyalWorldManager = new RoyalWorldManager();
		}

		if (m_TitleManager == null)
		{
			m_TitleManager = new TitleManager();
		}
		m_TitleManager.Init(initData.title);

		if (m_TalentManager == null)
		{
			m_TalentManager = new TalentManager();
		}

		if (m_BackpackManager == null)
		{
			m_BackpackManager = new BackpackManager();
		}

		if (m_FashionManager == null)
		{
			m_FashionManager = new FashionManager();
		}
		m_FashionManager.Init(initData.fashionList, initData.fashionEquip);


		if (m_ItemManager == null)
		{
			m_ItemManager = new ItemManager();
		}
		m_ItemManager.Init(initData.itemList);



		if (m_EquipManager == null)
		{
			m_EquipManager = new EquipManager();
		}
		m_EquipManager.Init(initData.equipList);

		if (m_HeroManager == null)
		{
			m_HeroManager = new HeroManager();
		}
		m_HeroManager.Init(initData.heroList);
		// Team data is applied after Init(heroList), so the hero list is loaded first.
		m_HeroManager.InitTeamData(initData.team);

		//新手指导
		if (m_GuideManager == null && CommonDefine.IsNewGuide)
		{
			// The guide data is passed only through the constructor, so on a repeat Init an
			// existing GuideManager does not receive the new initData.guide.
			m_GuideManager = new GuideManager(initData.guide);
		}

		if (m_FunctionManager == null)
		{
			m_FunctionManager = new FunctionManager();
		}
		m_FunctionManager.Init(initData.function);

		if (m_ActFunctionManager == null)
		{
			m_ActFunctionManager = new ActFunctionManager();
		}
		m_ActFunctionManager.Init(initData.actFunc);

		if (m_PveLevelManager == null)
		{
			m_PveLevelManager = new PVELevelManager();
		}
		m_PveLevelManager.Init(initData.pve);

		if (m_TaskManager == null)
		{
			m_TaskManager = new TaskManager();
		}
		m_TaskManager.Init(initData.taskList);


		if (m_SceneManager == null)
		{
			m_SceneManager = new CitySceneManager();
		}
		Vector3 bornPos = new Vector3(initData.pos.x, initData.pos.y, initData.pos.z);
		m_SceneManager.SetBornPosition(bornPos);

		if (m_BeautyManager == null)
		{
			m_BeautyManager = new BeautyManager();
		}
		m_BeautyManager.Init(initData.beautyList);

		if (m_ActivenessManager == null)
		{
			m_ActivenessManager = new ActivenessManager();
		}
		m_ActivenessManager.Init(initData.active);

		if (m_TrialManager == null)
		{
			m_TrialManager = new TrialManager();
		}

		if (m_MoveGuideManager == null)
		{
			m_MoveGuideManager = new MoveGuideManager();
		}

		if (m_PvpManager == null)
		{
			m_PvpManager = new PvpManager();
		}

		if (m_FriendManager == null)
		{
			m_FriendManager = new FriendManager();
		}
		// The friend list is not part of the snapshot; this manager asks the server for it
		// instead.
		m_FriendManager.ReqFriendsListFromServer();

		if (m_FuBenManager == null)
		{
			m_FuBenManager = new FuBenManager();
		}

		if (m_MailManager == null)
		{
			m_MailManager = new MailManager();
		}

		if (m_RankManager == null)
		{
			m_RankManager = new RankManager();
		}


		if (m_BraveTrialManager == null)
		{
			m_BraveTrialManager = new BraveTrialManager();
		}
		m_BraveTrialManager.Init();

		if (m_WorldBossManager == null)
		{
			m_WorldBossManager = new WorldBossManager();
		}
		// The last killer is assigned straight into a public field rather than through an Init
		// method.
		m_WorldBossManager.m_lastKiller = initData.weekBossKiller;

		if (m_ChiBiManager == null)
		{
			m_ChiBiManager = new ChiBiManager();
		}
		m_ChiBiManager.Init(initData.isJoinChibi);

		if (m_GiftManager == null)
		{
			m_GiftManager = new GiftManager();
		}

		if (m_OpActivityManager == null)
		{
			m_OpActivityManager = new OpActivityManager();
		}
		// The award flag is applied before the login activity list.
		m_OpActivityManager.SetDirty(initData.hasOpAward);
		m_OpActivityManager.InitLoginOpActivity(initData.loginOperateList);

		if (m_TrainManager == null)
		{
			m_TrainManager = new TrainManager();
		}
		m_TrainManager.Init(initData.trainingList);

		if (m_RoyalManager == null)
		{
			m_RoyalManager = new RoyalManager();
		}
		m_RoyalManager.Init(initData.officialList);

		if (m_BingFaManager == null)
		{
			m_BingFaManager = new BingFaManager();
		}
		m_BingFaManager.Init(initData.strategic);

		if (m_DiscoveryManager == null)
		{
			m_DiscoveryManager = new DiscoveryManager();
		}
		m_DiscoveryManager.Init(initData.explore);

		if (m_SnatchManager == null)
		{
			m_SnatchManager = new SnatchManager();
		}
		m_SnatchManager.Init();
		if (m_ForceManager == null)
		{
			m_ForceManager = new ForceManager();
		}
		m_ForceManager.Init(initData.unionId, initData.unionExamineList, initData.unionQuit, initData.unionName);

		if (m_FestivalManager == null)
		{
			m_FestivalManager = new FestivalManager();
		}

		if (m_KuaFuManager == null)
		{
			m_KuaFuManager = new KuaFuManager();
		}

		if (m_FusionManager == null)
		{
			m_FusionManager = new FusionManager();
		}
		m_FusionManager.Init();

		if (m_AchieveManager == null)
		{
			m_AchieveManager = new AchieveManager();
		}
		m_AchieveManager.Init(initData.achieve);
		// chatList is the only snapshot collection null-checked here; a null chat list simply
		// skips seeding the chat messages.
		if (initData.chatList != null)
		{
			SocialMsgManager.Instance.InitChatMsg(initData.chatList);
		}
		#endregion

		// Computed after the managers are set up, from the level copied earlier in this method.
		m_MaxExp = DataManager.Instance.ExpDescContainer.GetMaxExp(m_Lv);

		//刷新装备筛选
		m_EquipManager.RefreshEquipSort();

		// Runs after the heroes, team and level are all loaded, so the team check sees the current
		// level.
		m_HeroManager.JudgeTeamAvailableOperation();

		//武将招募免费倒计时
		m_LastSyncFreeTime = Time.realtimeSinceStartup;
		// Both sync stamps are reset to now, so the first timer tick subtracts only the time
		// elapsed since this Init from the server-given cooldowns.
		m_LastSyncTenTimesFreeTime = Time.realtimeSinceStartup;
		TimerManager.Instance.AddRealTimerRepeat("SubHeroFreeTime", 1f, SubHeroFreeTime);

		IOSFunctionManager.Instance.Update(initData.iosFunc);

		// Sent last, so listeners that react to the relogin see fully loaded state.
		LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Game_ReLogin);
	}
	#endregion

	#region 玩家等级相关
	public void SetLv(netData.CharLvData data)
	{
		m_bNeedShowLevelUp = false;
		// The side effects in this block (effect, discovery refresh, SDK reports) run only when
		// the level actually changes. The field is updated first, so m_Lv holds the new level
		// inside the block.
		if (m_Lv != data.lv)
		{
			// The team check below runs for levels of 20 or more, or for any multiple of 5: a new
			// level of 15 or 23 triggers it, but 17 does not.
			m_Lv = data.lv;
			//不发升级动画只发特效
			if (data.lv >= 20 || data.lv % 5 == 0)
			{
				//刷新等级上阵
				m_HeroManager.JudgeTeamAvailableOperation();
			}
			//遍历Scene场景中的特效并播放
			m_SceneManager.PlayLevelUpEffect(Cid);
			m_DiscoveryManager.RefreshAreasState();
			// Reports the new level together with the current VIP to the SDKs, only on an actual
			// level change.
			QTGameSdk.SetRoleDataByType(m_Cid.ToString(), m_Name, data.lv.ToString(), GamePlayer.CurServerId.ToString(),
				GamePlayer.CurServerName, m_Vip.ToString(), 2);
			QTAnalyticsSdk.LogAchievedLevel(data.lv);
			QTIGAWGameSdk.LogPlayerLevel(data.lv);
		}
		// This repeat assignment covers the unchanged-level path; experience is overwritten on
		// every call either way.
		m_Lv = data.lv;
		m_Exp = data.exp;

		//更新当前的最大经验值
		m_MaxExp = DataManager.Instance.ExpDescContainer.GetMaxExp(data.lv);
		// Sent on every call, even when the level did not change. The level-up event itself comes
		// only from SetLvUp.
		LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GamePlayer_ExpChange);
	}

	public void SetLvUp()
	{
		// Changes no state; it only broadcasts GamePlayer_LvUp, so the caller decides when a
		// level-up should be announced.
		LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GamePlayer_LvUp);
	}
	#endregion

	public void SetSceneId(int id)
	{
		m_SceneId = id;
	}

	/// <summary>
	/// 金钱操作
	/// </summary>
	/// <param name="gold"></param>
	#region 金钱操作
	public void SetGold(int gold)
	{
		// Takes an int, although the field and the Gold property are long.
		m_Gold = gold;
		LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GamePlayer_GoldChange);
	}

	public void SetCoin(long coin)
	{
		m_Coin = coin;
		LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GamePlayer_CoinChange);
	}

	public void SetReputation(int rep)
	{
		m_Reputation = rep;
		LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GamePlayer_Reputation);
	}
	#endregion

	#region 体力操作
	/// <summary>
	/// Overwrites energy with the server value without checking it against GetEnergyUpperLimit.
	/// </summary>
	public void SetEnery(int enery)
	{
		m_Energy = enery;
		LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GamePlayer_EneryChange);
	}
	#endregion

	#region 英魂操作

	public void SetHeroSoul(int type, int soul)
	{
		// Type codes 11 to 14 select the green, blue, purple and orange counts. Any other code
		// changes no field and leaves gotNum at 0, yet the change event below still fires.
		int gotNum = 0;
		string colorName = string.Empty;
		if (type == 11)
		{
			gotNum = soul - m_GreenHeroSoul;
			colorName = string.Format("[00ff00]{0}[-]", DataManager.Instance.LanguageContainer.GetText("GreenHeroSoul"));
			m_GreenHeroSoul = soul;
		}
		else if (type == 12)
		{
			gotNum = soul - m_BlueHeroSoul;
			colorName = string.Format("[00ffff]{0}[-]", DataManager.Instance.LanguageContainer.GetText("BlueHeroSoul"));
			m_BlueHeroSoul = soul;
		}
		else if (type == 13)
		{
			gotNum = soul - m_PurpleHeroSoul;
			colorName = string.Format("[ff00ff]{0}[-]", DataManager.Instance.LanguageContainer.GetText("PurpleHeroSoul"));
			m_PurpleHeroSoul = soul;
		}
		else if (type == 14)
		{
			gotNum = soul - m_OrangeHeroSoul;
			colorName = string.Format("[ffc800]{0}[-]", DataManager.Instance.LanguageContainer.GetText("OrangeHeroSoul"));
			m_OrangeHeroSoul = soul;
		}
		LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GamePlayer_HeroSoulChange);
		// Feedback appears only on a gain: green at 30 set to 45 gives gotNum 15, which plays the
		// sound and shows 15 with the color-tagged name. A drop gives a negative gotNum and stays
		// silent.
		if (gotNum > 0)
		{
			AudioManager.Instance.Play2DSound("Sound_130026");
			GUIManager.Instance.ShowFloatView("DecomposeSucceed", gotNum, colorName);
		}
	}
	#endregion

	#region 招募武将使用
	//招募武将免费倒计时
	private void SubHeroFreeTime()
	{
		// Called every second by the repeating timer. Each countdown subtracts the real time since
		// its own last sync and then moves the sync stamp, e.g. 300 with 1.02 s elapsed becomes
		// 298.98. Once a countdown reaches 0 or below, its stamp stops moving, which is why the
		// setters below reset it.
		if (m_BuyHeroFreeTime > 0f)
		{
			m_BuyHeroFreeTime -= (Time.realtimeSinceStartup - m_LastSyncFreeTime);
			m_LastSyncFreeTime = Time.realtimeSinceStartup;
		}

		if (m_BuyHeroTenTimesFreeTime > 0f)
		{
			m_BuyHeroTenTimesFreeTime -= (Time.realtimeSinceStartup - m_LastSyncTenTimesFreeTime);
			m_LastSyncTenTimesFreeTime = Time.realtimeSinceStartup;
		}
	}

	public void SetHeroFreeTime(int onceFreeTime)
	{
		// The sync stamp must be reset together with the value; otherwise the next tick would
		// subtract all the time since the countdown last ran. The event's bool is true for this
		// single-recruit countdown and false for the ten-times one.
		m_BuyHeroFreeTime = onceFreeTime;
		m_LastSyncFreeTime = Time.realtimeSinceStartup;
		LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GamePlayer_HeroFreeTimeChange, true);
	}

	public void SetHeroTenTimesFreeTime(int tenFreeTimes)
	{
		m_BuyHeroTenTimesFreeTime = tenFreeTimes;
		m_LastSyncTenTimesFreeTime = Time.realtimeSinceStartup;
		LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GamePlayer_HeroFreeTimeChange, false);
	}

	//招募武将次数
	public void SetHeroBuyRemainTime(int time)
	{
		m_BuyHeroRemainTime = time;
		LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GamePlayer_HeroRemainTimeChange);
	}
	#endregion

	#region 点金相关

	/// <summary>
	/// Neither this nor SetMoneyFreeTime raises an event, so views must re-read the values
	/// themselves.
	/// </summary>
	public void SetMoneyBuyRemainTime(int time)
	{
		m_BuyMoneyTime = time;
	}

	public void SetMoneyFreeTime(int time)
	{
		m_BuyMoneyFreeTime = time;
	}
	#endregion

	#region 战力值
	/// <summary>
	/// 设置pve战力值
	/// </summary>
	public void SetPveFightValue()
	{
		// Copies the value HeroManager has already computed; HeroManager is null before the first
		// Init, so this must run after it.
		m_FightPveValue = GetHeroManager().TeamPveFightValue;
		LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GamePlayer_FightValueChange);
	}

	public void SetPvpFightValue()
	{
		m_FightPvpValue = GetHeroManager().TeamPvpFightValue;
		LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GamePlayer_FightValueChange);
	}
	#endregion

	/// <summary>
	/// 武将碎片兑换次数
	/// </summary>
	public void AddSoulExchangeTimes()
	{
		// A purely local increment with no event; the next Init replaces it with the server's
		// soulExchCnt.
		m_SoulStoneExchangeTimes++;
	}

	#region 美女相关
	public void SetBeautyId(int id)
	{
		m_BeautyId = id;
		LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Beauty_Update);
	}

	public void SetPracticeFreeTimes(int freeTime)
	{
		// GetPracticeLeftFreeTimes subtracts this value from the VIP maximum, so the value passed
		// here is treated as a count already used.
		m_PracticeFreeTime = freeTime;
	}
	#endregion

	#region 活跃度

	public void SetTotalActiveness(int activeness)
	{
		m_TotalActiveness = activeness;
		LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GamePlayer_ActivenessChange);
	}
	#endregion

	public Beauty GetBeauty()
	{
		// Looks up the beauty whose id is stored in m_BeautyId in BeautyManager.
		return m_BeautyManager.GetBeauty(m_BeautyId);
	}

	public PlayerDesc GetPlayerDesc()
	{
		return DataManager.Instance.PlayerDescContainer.GetData(m_PlayerId);
	}

	/// <summary>
	/// 获取角色当前能够携带的最大体力值
	/// </summary>
	/// <returns></returns>
	public int GetEnergyUpperLimit()
	{
		// The cap depends only on the VIP level, so it changes when SetPlayerGoldRech raises the
		// VIP.
		return DataManager.Instance.VipDescContainer.GetMaxTili(m_Vip);
	}

	/// <summary>
	/// 获取当前剩余宠幸次数
	/// </summary>
	/// <returns></returns>
	public int GetPracticeLeftFreeTimes()
	{
		// Example: a VIP maximum of 5 with m_PracticeFreeTime 2 gives 3. The result is not clamped
		// and goes negative if the field exceeds the maximum.
		return DataManager.Instance.VipDescContainer.GetMaxLoveTimes(m_Vip) - m_PracticeFreeTime;
	}

	/// <summary>
	/// 点金免费剩余次数
	/// </summary>
	/// <returns></returns>
	public int GetBuyMoneyFreeTimes()
	{
		// Returns the stored count as set by Init or SetMoneyFreeTime, without recomputing it.
		return m_BuyMoneyFreeTime;
	}

	/// <summary>
	/// 根据vip等级依据vip表获取
	/// </summary>
	/// <returns></returns>
	public int GetBuyMoneyMaxTime()
	{
		// Unlike the free count, the maximum is looked up from the VIP table on every call.
		return DataManager.Instance.VipDescContainer.GetMaxBuyMoneyTreeTime(m_Vip);
	}

	/// <summary>
	/// 玩家当前拥有的武将灵魂
	/// </summary>
	/// <param name="type"></param>
	/// <returns></returns>
	public int GetHeroSoul(ICON_TYPE type)
	{
		// Any ICON_TYPE other than the four soul types returns 0 rather than failing.
		if (type == ICON_TYPE.GreenHeroSoul)
		{
			return m_GreenHeroSoul;
		}
		else if (type == ICON_TYPE.BlueHeroSoul)
		{
			return m_BlueHeroSoul;
		}
		else if (type == ICON_TYPE.PurpleHeroSoul)
		{
			return m_PurpleHeroSoul;
		}
		else if (type == ICON_TYPE.OrangeHeroSoul)
		{
			return m_OrangeHeroSoul;
		}
		return 0;
	}

	#region 充值

	public void SetPlayerGoldRech(int goldRech, int vip)
	{
		// The recharge total is always stored. VIP side effects (event, gift popup, SDK reports,
		// fatigue recalculation) run only when the VIP level actually changes, and
		// GamePlayer_GoldRech is sent in both cases.
		m_nGoldRech = goldRech;
		if (m_Vip != vip)
		{
			m_Vip = vip;
			LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.VipChange);
			RichPopManager.Instance.PopVipGiftGet();
			QTGameSdk.SetRoleDataByType(m_Cid.ToString(), m_Name, m_Lv.ToString(), GamePlayer.CurServerId.ToString(),
				GamePlayer.CurServerName, m_Vip.ToString(), 2);
			QTAnalyticsSdk.LogAchievedVip(m_Vip);
			QTIGAWGameSdk.LogPlayerVip(m_Vip);
			// Guarded because this may run before Init has created the manager.
			if (m_BingFaManager != null)
			{
				m_BingFaManager.RecaculateFatigueData();
			}
		}
		LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GamePlayer_GoldRech);
	}
	#endregion


	public void SetHasGetFirstRechargeAward()
	{
		// One-way: nothing in this class sets the flag back to false except the next Init.
		m_bIfGetFirstRechargeAward = true;
		LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GamePlayer_GetFirstRechargeAward);
	}

	/// <summary>
	/// 主界面有一个充值图标，在充值页面打开过之后不再显示，设为true
	/// </summary>
	public void SetHasClickFirstRechargeView()
	{
		// Also one-way; Init does not load this flag, so it starts false on each new object.
		m_bIfClickFirstRechargeAwardIcon = true;
		LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GamePlayer_ClickFirstRechargeIcon);
	}

	public int GetEnergyRecoverTime()
	{
		// Missing energy is divided by the per-ten-minutes rate, rounded up and multiplied by 10.
		// Example: cap 120, energy 95, rate 6 gives 25 / 6 = 4.17, which rounds up to 5, then 50.
		// At or above the cap the result is 0 or negative.
		int restEnergy = GetEnergyUpperLimit() - m_Energy;
		return Mathf.CeilToInt(restEnergy * 1.0f / CommonDefine.SettingDefine.m_EneryRecoverPerTenMinu) * 10;
	}

	/// <summary>
	/// 获取当前的分组情况
	/// </summary>
	/// <returns></returns>
	public int GetLevelGroup()
	{
		// Scans the ranking rows in the order the container's Values yields them and returns the
		// first whose inclusive level range holds m_Lv and whose group type is not 0. Example:
		// level 35 with a 30–39 row of type 2 returns 2; if no row matches, the result is 0.
		List<RankingListDesc> rankList = new List<RankingListDesc>(DataManager.Instance.RankingListDescContainer.m_DataList.Values);
		for (int i = 0; i < rankList.Count; i++)
		{
			if (m_Lv >= rankList[i].m_lvLowerlimit && m_Lv <= rankList[i].m_lvUpperLimit && rankList[i].m_groupType != 0)
			{
				return rankList[i].m_groupType;
			}
		}
		return 0;
	}
}
