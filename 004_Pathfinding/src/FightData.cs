/*
 * Holds the state of the battle in progress in one shared instance: level id, battle type, modes,
 * wave lists, guide objects, boss hurt indices, per-unit tallies, star conditions and the result.
 * A battle starts with ResetFightData, which clears the previous battle's references and flags. It
 * then calls InitData, which creates fresh tally dictionaries and loads the star and time
 * requirements of m_levelId from the level data, so m_levelId must be set first. Other code fills
 * the tallies and nResultStars during play, and SendFightResult then sends the server request that
 * matches eBattleType.
 */
using UnityEngine;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class FightData
{
    /// <summary>
    /// Obscured types from the anti-cheat library keep their value encoded in memory and convert
    /// implicitly to and from the plain numeric type, so they are assigned and read like ordinary
    /// numbers, as in the (int)nResultStars casts in SendFightResult.
    /// </summary>
    public ObscuredLong lBattleId;
    public FightMain kFightMain;//战场主要数据部分
    public BattleEffectController kBattleEffectCtrl;   //战场主要表现部分
    public BattleGuide kBattleGuide;                    //战场的引导对象
    public FirstBattleGuide kFirstBattleGuide;            //1-1的引导对象
    public SecondBattleGuide kSecondBattleGuide;            //1-2的引导对象
    public ThirdBattleGuide kThirdBattleGuide;            //1-3的引导对象
    public FourthBattleGuide kFourthBattleGuide; //1-4的引导对象
    public LvBuBattleGuide kLvBuBattleGuide;//23路布的引导
    public FifthBattleGuide kFifthBattleGuide;
    public DongZhuoBattleGuide kDongZhuoBattleGuide;
    
    public int m_levelId;                              //关卡的ID，如果是主线关卡则是关卡ID，如果是竞技场则是竞技ID
    public EBattleType eBattleType;                     //战场类型：PVE/PVP
    public EControlType eControlType;                   //控制类型：自动/手动
    public EPlayMode ePlayMode;                         //播放模式：快进/正常
    public ETimeMode eTimeMode;                        //计算星星的模式，比如赶时间
    public bool bCanResurrect = false;                              //是否能复活（逃跑时使用）
    public bool bNeedMobaStart = false;                            //是否需要等待moba开始
    public bool bMobaStartBegin = false;                           //moba正式开始
    public float fMobaStartTime = 0;                               //moba开始倒数
    public bool bIsAuto = false;                                    //关卡是否是自动类型
    public List<netData.WaveData> kSelfWave;             //自己波次
    public List<MiliDesc> kSelfDesc;             //自己站位
    public List<netData.WaveData> kOtherWave;              //敌方波次
    /// <summary>
    /// FightEventManager.GetNextWaveIndex scans this list to follow each wave's nextWaveIndex
    /// chain; while it is null no chain is followed.
    /// </summary>
    public List<netData.WaveData> kEventWave;               //事件波次
    public bool bOpenEvent = false;                             //如果事件不为空，是否开始执行事件
    /// <summary>
    /// ResetFightData disposes and nulls this, which also cancels the manager's timers whose names
    /// start with "FightEvent".
    /// </summary>
    public FightEventManager kFightEventManager;        //事件执行管理者
    public int m_nOtherWaveCount = 0;
    //pvp额外数据
    public string m_winnintReq;	//pvp过关条件
    public ObscuredFloat fMoveSpeed;
    public ObscuredFloat fAttackSpeed;

    public bool bAllSelfAndAllyArmyCreat = false;

    public TrialMode kTrialMode;
    public TongQianMode kTongQianMode;

    public float fGameStartTime =0f;

    //强制引导中使用
    private bool _bisGuiding = false;
    /// <summary>
    /// Plain wrapper over _bisGuiding with no side effects; IsBattleGuiding below is a separate
    /// flag, and ResetFightData clears both.
    /// </summary>
    public bool bisGuiding { get { return _bisGuiding; } set { _bisGuiding = value; } }
    public bool IsBattleGuiding = false;

    //SHILIBOSS
    public MiliBase m_shiliBoss;
    /// <summary>
    /// ResetFightData zeroes this together with the boss reference, and does the same for the FB
    /// boss and the FB self-HP index below.
    /// </summary>
    public ObscuredInt m_shiliBossHurtIndex;
    public MiliBase m_shiliFBBoss;
    public ObscuredInt m_shiliFBBossHurtIndex;
    public ObscuredInt m_shiliFBSelfHpIndex;

    //boss
    public MiliBase m_boss;
    public ObscuredInt m_bossHurtIndex;	// bossTempId + buffTempId

    /// <summary>
    /// ResetFightData clears this dictionary rather than replacing it, so a reference held
    /// elsewhere keeps pointing at the live one across battles.
    /// </summary>
    public Dictionary<long, float> m_selfHp = new Dictionary<long, float>();		// tempId vs hp

    public bool gameSpeedUp = false;
    public int AceTime = 0;

    //Pvp数据保存部分
    public float selfPVPBigSkillCastLastTime = 0.0f;
    public float enemyPVPBigSkillCastLastTime = 0.0f;

    public bool waveContinue = true;

    /// <summary>
    /// One slot per star; the inner arrays start null and no method in this class fills them.
    /// </summary>
    public string[][] m_starReq = new string[3][];
    public List<string> m_loseReq = new List<string>();
    public List<netData.HeroSkillData> kAllPassiveSkills = new List<netData.HeroSkillData>();

    public Dictionary<long, HeroExpStruct> heroExpDic = new Dictionary<long, HeroExpStruct>();

    public FightData()
    {

    }

    /// <summary>
    /// Created once by the static initializer. SendFightResult and the kCurrentArmy setter read
    /// through Instance(), so they act on this object even though the public constructor allows
    /// others.
    /// </summary>
    private static FightData s_instance = new FightData();

    public static FightData Instance()
    {
        return s_instance;
    }

    #region 有一段历史的FightData部分
    /// <summary>
    /// These tally dictionaries start null and are created only in InitData, so reading them before
    /// InitData gives null; each is keyed by the unit the count belongs to.
    /// </summary>
    private Dictionary<MiliBase, int> m_ArmyKillNum;		//杀敌数
    private Dictionary<MiliBase, int> m_ArmyDoubleKillNum;		//双杀数
    private Dictionary<MiliBase, int> m_ArmyTribleKillNum;		//三杀数
    private Dictionary<MiliBase, int> m_ArmyContinueKillNum;		//4连杀数
    private Dictionary<MiliBase, int> m_ArmyDeadNum;		//死亡数
    private float m_ArmyRemainHp = 0;						//剩余总生命
    private int m_ArmyRemainNum = 0;						//剩余部队数
    private Dictionary<MiliBase, int> m_ItemObtainNum;	//物件拿取数
    private Dictionary<MiliBase, int> m_MonsterDeadNum;		//怪物死亡数
    private Dictionary<MiliBase, int> m_MonsterKillNum;		//怪物击杀数
    private Dictionary<MiliBase, int> m_AllyDeadNum;		//盟友死亡数
    private Dictionary<MiliBase, int> m_PatrolFinishNum;		//巡逻完成数
    private bool m_ifReachTarget;							//是否到达目的地
    private int m_TimeRemain;							//剩余时间
    private int m_TimeSurvival;							// 生存时长
    private int m_BItemRemainNum;						//剩余物件数
    private float m_BItemRemainHp = 0;						// 剩余物件总血量
    /// <summary>
    /// Holds the whole time pair from the level data; InitLevelReqv also casts its key to
    /// eTimeMode, so the key selects the time mode.
    /// </summary>
    private KeyValuePair<int, int> m_TimeReqv;			//3星时间要求
    private bool m_bShowAroundEnd = false;                     //是否显示环绕摄像机视角
    private bool m_bStartFighting;						//true为开始战斗，false为未开始战斗
    /// <summary>
    /// ResetFightData sets this to -1; SendFightResult passes it on, cast to int, for most battle
    /// types.
    /// </summary>
    public ObscuredInt nResultStars;
    /// <summary>
    /// Keys 0, 1 and 2 hold the level's m_starReq1, m_starReq2 and m_starReq3. InitLevelReqv swaps
    /// in a new dictionary on each call, so an outside reference to the old one stops seeing
    /// updates.
    /// </summary>
    public Dictionary<int, string[]> m_strStarReqvCondition = new Dictionary<int, string[]>();	//星级Condtion
    /// <summary>
    /// ResetFightData empties this, and InitData puts back keys 0 to 2, each set to string.Empty.
    /// </summary>
    private Dictionary<int, string> m_strStarConditionAccount = new Dictionary<int, string>();	//星级Condtion的终了格式

    /// <summary>
    /// Indexed 0 to 2 like the star conditions; InitLevelReqv resets all three to false.
    /// </summary>
    private bool[] m_ifSatisfyCondition = new bool[3];	//各星级是否取得（调整到服务器用于计算奖励）
    /// <summary>
    /// Uses the same three indices; InitLevelReqv zeroes all three.
    /// </summary>
    private int[] m_StarReqvAwardCount = new int[3];		//各条件的计数器（用于Display）
    private List<bool> m_kResultStars;						//战场结果的个星级是否达成
    private EBattleResult m_eBattleResult = EBattleResult.BR_None;					//用于记录战局是赢还是输
    public netData.BattleResultData m_BattleResultData = null;                   //战场结果数据




    private Army m_kCurrentArmy;							//当前手动控制的部队
    private BattleCamera m_kBattleCamera;						//战场摄影机
    private PlayerOrder m_kPlayerOrder;							//战场点选出来的Floor信息

    /// <summary>
    /// These properties pass straight through to their fields. A setter swaps the whole dictionary,
    /// so callers that cached the old one keep counting into it.
    /// </summary>
    public Dictionary<MiliBase, int> ArmyKillNum
    {
        get { return m_ArmyKillNum; }
        set { m_ArmyKillNum = value; }
    }

    public Dictionary<MiliBase, int> ArmyDoubleKillNum
    {
        get { return m_ArmyDoubleKillNum; }
        set { m_ArmyDoubleKillNum = value; }
    }

    public Dictionary<MiliBase, int> ArmyTribleKillNum
    {
        get { return m_ArmyTribleKillNum; }
        set { m_ArmyTribleKillNum = value; }
    }

    public Dictionary<MiliBase, int> ArmyContinueKillNum
    {
        get { return m_ArmyContinueKillNum; }
        set { m_ArmyContinueKillNum = value; }
    }
    public Dictionary<MiliBase, int> ArmyDeadNum
    {
        get { return m_ArmyDeadNum; }
        set { m_ArmyDeadNum = value; }
    }

    public float ArmyRemainHp
    {
        get { return m_ArmyRemainHp; }
        set { m_ArmyRemainHp = value; }
    }

    public int ArmyRemainNum
    {
        get { return m_ArmyRemainNum; }
        set { m_ArmyRemainNum = value; }
    }

    public Dictionary<MiliBase, int> ItemObtainNum
    {
        get { return m_ItemObtainNum; }
        set { m_ItemObtainNum = value; }
    }

    public Dictionary<MiliBase, int> MonsterDeadNum
    {
        get { return m_MonsterDeadNum; }
        set { m_MonsterDeadNum = value; }
    }

    public Dictionary<MiliBase, int> MonsterKillNum
    {
        get { return m_MonsterKillNum; }
        set { m_MonsterKillNum = value; }
    }

    public Dictionary<MiliBase, int> AllyDeadNum
    {
        get { return m_AllyDeadNum; }
        set { m_AllyDeadNum = value; }
    }

    public Dictionary<MiliBase, int> PatrolFinishNum
    {
        get { return m_PatrolFinishNum; }
        set { m_PatrolFinishNum = value; }
    }

    public bool ifReachTarget
    {
        get { return m_ifReachTarget; }
        set { m_ifReachTarget = value; }
    }

    public int TimeRemain
    {
        get { return m_TimeRemain; }
        set { m_TimeRemain = value; }
    }

    public int TimeSurvival
    {
        get { return m_TimeSurvival; }
        set { m_TimeSurvival = value; }
    }

    public int BItemRemainNum
    {
        get { return m_BItemRemainNum; }
        set { m_BItemRemainNum = value; }
    }
    public float BItemRemainHp
    {
        get { return m_BItemRemainHp; }
        set { m_BItemRemainHp = value; }
    }

    /// <summary>
    /// Read-only here; only InitLevelReqv assigns the backing field.
    /// </summary>
    public KeyValuePair<int, int> TimeReqv
    {
        get { return m_TimeReqv; }
    }

    public Dictionary<int, string> StrStarConditionAccount
    {
        get { return m_strStarConditionAccount; }
    }

    public bool[] ifSatisfyCondition
    {
        get { return m_ifSatisfyCondition; }
        set { m_ifSatisfyCondition = value; }
    }

    public int[] StarReqvAwardCount
    {
        get { return m_StarReqvAwardCount; }
        set { m_StarReqvAwardCount = value; }
    }

    public bool bShowAroundEnd
    {
        get { return m_bShowAroundEnd; }
        set { m_bShowAroundEnd = value; }
    }

    public bool bStartFighting
    {
        get { return m_bStartFighting; }
        set { m_bStartFighting = value; }
    }

    public List<bool> kResultStars
    {
        get { return m_kResultStars; }
        set { m_kResultStars = value; }
    }

    public EBattleResult eBattleResult
    {
        get { return m_eBattleResult; }
        set { m_eBattleResult = value; }
    }

    public Army kCurrentArmy
    {
        get { return m_kCurrentArmy; }
        // Selection changes in a fixed order. The old army is told it is unselected, and
        // Current_Army_Select_Change is sent with the old army and then the new one while the
        // field still holds the old. Only after that is the new army stored and told it is
        // selected. Assigning null unselects without selecting anything.
        set
        {
            if (m_kCurrentArmy != null)
            {
                m_kCurrentArmy.OnUnselected();
            }
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Current_Army_Select_Change, new object[] { m_kCurrentArmy, value });
            m_kCurrentArmy = value;
            if (m_kCurrentArmy != null)
            {
                m_kCurrentArmy.OnSelected();
            }

            // The camera flies only when a camera exists, a new army was chosen and that army has
            // a scene object; with null the view stays where it is.
            if (Instance().kBattleCamera != null && m_kCurrentArmy != null && m_kCurrentArmy.GetObj() != null)
            {
                Instance().kBattleCamera.FlyTo(m_kCurrentArmy);
            }
        }
    }

    public BattleCamera kBattleCamera
    {
        get { return m_kBattleCamera; }
        set { m_kBattleCamera = value; }
    }

    public PlayerOrder kPlayerOrder
    {
        get { return m_kPlayerOrder; }
        set { m_kPlayerOrder = value; }
    }
    #endregion
    /// <summary>
    /// Lets the shared instance start another battle by clearing the previous battle's references
    /// and flags. The per-unit tally dictionaries are not touched here; InitData recreates them.
    /// </summary>
    public void ResetFightData()
    {
        gameSpeedUp = false;
        waveContinue = true;
        fGameStartTime = 0f;
        m_shiliBossHurtIndex  = 0;
        m_shiliBoss = (MiliBase)null;
        m_shiliFBBossHurtIndex = 0;
        m_shiliFBSelfHpIndex = 0;
        m_selfHp.Clear();
        m_shiliFBBoss = (MiliBase)null;
        m_bossHurtIndex = 0;
        m_boss = (MiliBase)null;
        selfPVPBigSkillCastLastTime = 0f;
        enemyPVPBigSkillCastLastTime = 0f;

        m_levelId = 0;
        kFightMain = null;
        kBattleEffectCtrl = null;
        bStartFighting = false;
        bShowAroundEnd = false;
        bMobaStartBegin = false;
        eBattleResult = EBattleResult.BR_None;
        // The camera is cleared before kCurrentArmy, so the kCurrentArmy setter cannot fly it.
        // That setter still unselects the old army and sends the selection-change event with null
        // as the new army.
        kBattleCamera = null;
        kCurrentArmy = null;
        kPlayerOrder = null;
        nResultStars = -1;
        kSelfWave = null;
        kOtherWave = null;
        kTrialMode = null;
        kTongQianMode = null;
        bIsAuto = false;
        m_winnintReq = null;
        m_loseReq.Clear();
        m_BattleResultData = null;
        bAllSelfAndAllyArmyCreat = false;
        IsBattleGuiding = false;
        _bisGuiding = false;
        bisGuiding = false;

        m_strStarConditionAccount.Clear();

        // Dispose clears the manager's event lists and cancels its "FightEvent"-prefixed timers
        // before the reference is dropped.
        if (this.kFightEventManager != null)
        {
            this.kFightEventManager.Dispose();
            this.kFightEventManager = null;
        }

         AceTime = 0;
    }

    /// <summary>
    /// Loads the requirements of m_levelId from the level data. Star conditions go into keys 0 to 2
    /// of a fresh dictionary, and the time pair goes into m_TimeReqv with its key as eTimeMode. It
    /// then clears AceTime, the three satisfied flags and the three counters.
    /// </summary>
    private void InitLevelReqv() {
        LevelDesc stage = DataManager.Instance.LevelDescContainer.GetData(this.m_levelId);
        this.m_strStarReqvCondition = new Dictionary<int, string[]>();
        m_strStarReqvCondition[0] = stage.m_starReq1;
        m_strStarReqvCondition[1] = stage.m_starReq2;
        m_strStarReqvCondition[2] = stage.m_starReq3;
        eTimeMode = (ETimeMode)stage.m_timeMode.Key;
        m_TimeReqv = stage.m_timeMode;
        AceTime = 0;
        for (int i = 0; i < 3; i++) {
            m_ifSatisfyCondition[i] = false;
            m_StarReqvAwardCount[i] = 0;
        }
    }

    /// <summary>
    /// Prepares tallies for a new battle. It creates empty dictionaries, zeroes remaining HP,
    /// counts and times, and blanks the three star slots. InitLevelReqv then replaces
    /// m_strStarReqvCondition with the level's conditions, so m_levelId must already hold the level
    /// to load.
    /// </summary>
    public void InitData()
    {
        /*******************
        杀敌数与双杀及部队数以及生命值
        ************************/
        m_ArmyKillNum = new Dictionary<MiliBase, int>();
        m_ArmyDoubleKillNum = new Dictionary<MiliBase, int>();
        m_ArmyTribleKillNum = new Dictionary<MiliBase, int>();
        m_ArmyDeadNum = new Dictionary<MiliBase, int>();
        m_AllyDeadNum = new Dictionary<MiliBase, int>();
        m_PatrolFinishNum = new Dictionary<MiliBase, int>();
        m_ArmyContinueKillNum = new Dictionary<MiliBase, int>();
        m_ArmyRemainHp = 0;
        m_ArmyRemainNum = 0;
        m_ItemObtainNum = new Dictionary<MiliBase, int>();
        m_MonsterDeadNum = new Dictionary<MiliBase, int>();
        m_MonsterKillNum = new Dictionary<MiliBase, int>();
        m_ifReachTarget = false;
        m_TimeRemain = 0;
        m_TimeSurvival = 0;
        m_BItemRemainNum = 0;
        m_BItemRemainHp = 0;
        // Slots 0 to 2 are written by index, so StrStarConditionAccount holds keys 0 to 2 again
        // even after ResetFightData emptied it.
        for (int i = 0; i < 3; i++)
        {
            m_strStarReqvCondition[i] = null;
            m_ifSatisfyCondition[i] = false;
            m_strStarConditionAccount[i] = string.Empty;
        }

        InitLevelReqv();
    }

    /// <summary>
    /// Reports the end of battle by mapping eBattleType to one request, read through Instance().
    /// Most requests carry nResultStars cast to int, BT_FUBEN_HANSHIBAOKU and BT_TRIAL send no star
    /// count, and a type not listed sends nothing.
    /// </summary>
    public void SendFightResult()
    {
        if (FightData.Instance().eBattleType == EBattleType.BT_PVE)
        {
            NetLogicManager.Instance.GetNetLogic<FightNetLogic>().ReqOverPVE((int)nResultStars);
        }
        else if (FightData.Instance().eBattleType == EBattleType.BT_PVP)
        {
            NetLogicManager.Instance.GetNetLogic<FightNetLogic>().ReqOverPVP((int)nResultStars);
        }
        else if (FightData.Instance().eBattleType == EBattleType.BT_FRIEND)
        {
            NetLogicManager.Instance.GetNetLogic<FightNetLogic>().ReqOverFriendPk((int)nResultStars);
        }
        else if (FightData.Instance().eBattleType == EBattleType.BT_FUBEN_HANSHIBAOKU)
        {
            NetLogicManager.Instance.GetNetLogic<FightNetLogic>().OverFB1();
        }
        else if (FightData.Instance().eBattleType == EBattleType.BT_FUBEN_2)
        {
            NetLogicManager.Instance.GetNetLogic<FightNetLogic>().OverFB2((int)nResultStars);
        }
        else if (FightData.Instance().eBattleType == EBattleType.BT_FUBEN_3)
        {
            NetLogicManager.Instance.GetNetLogic<FightNetLogic>().OverFB3((int)nResultStars);
        }
        else if (FightData.Instance().eBattleType == EBattleType.BT_WORLD_BOSS)
        {
            NetLogicManager.Instance.GetNetLogic<FightNetLogic>().ReqOverBoss((int)nResultStars);
        }
        else if (FightData.Instance().eBattleType == EBattleType.BT_TRIAL)
        {
            // Trial battles go through the trial manager instead of FightNetLogic.
            GamePlayer.Instance.GetTrialManager().OverTrial();
        }
        else if (FightData.Instance().eBattleType == EBattleType.BT_HEROTRIAL)
        {
            GamePlayer.Instance.GetBraveTrialManager().ReqOverBraveTrial((int)nResultStars);
        }
        else if (FightData.Instance().eBattleType == EBattleType.BT_WIFI)
        {
            NetLogicManager.Instance.GetNetLogic<FightNetLogic>().ReqOverWifiPk((int)nResultStars);
        }
        else if (FightData.Instance().eBattleType == EBattleType.BT_CHIBI)
        {
            NetLogicManager.Instance.GetNetLogic<FightNetLogic>().OverChiBi((int)nResultStars);
        }
        else if (FightData.Instance().eBattleType == EBattleType.BT_RAIDERS)
        {
            NetLogicManager.Instance.GetNetLogic<FightNetLogic>().SendOverRaiders((int)nResultStars);
        }
        else if (FightData.Instance().eBattleType == EBattleType.BT_DISCOVERY)
        {
            NetLogicManager.Instance.GetNetLogic<FightNetLogic>().SendOverDiscoveryFight((int)nResultStars);
        }
        else if (FightData.Instance().eBattleType == EBattleType.BT_FDFight)
        {
            NetLogicManager.Instance.GetNetLogic<FightNetLogic>().SendOverFdFight((int)nResultStars);
        }
        else if (FightData.Instance().eBattleType == EBattleType.BT_KUAFU)
        {
            NetLogicManager.Instance.GetNetLogic<FightNetLogic>().ReqOverKuaFuPVP((int)nResultStars);
        }
        else if (FightData.Instance().eBattleType == EBattleType.BT_FORCEBOSS)
        {
            NetLogicManager.Instance.GetNetLogic<FightNetLogic>().SendUnionBossOver((int)nResultStars);
        }
        else if (FightData.Instance().eBattleType == EBattleType.BT_FORCE_FB_BOSS)
        {
            NetLogicManager.Instance.GetNetLogic<FightNetLogic>().SendUnionFBOverBoss((int)nResultStars);
        }
        else if (FightData.Instance().eBattleType == EBattleType.BT_FORCE_FB_NORMAL)
        {
            NetLogicManager.Instance.GetNetLogic<FightNetLogic>().SendUnionFBOverNormal((int)nResultStars);
        }
    }
}
