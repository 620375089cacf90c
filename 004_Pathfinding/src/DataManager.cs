/*
 * Keeps one object per configuration table and loads the registered ones at startup, exposing each
 * object through a read-only property. Awake publishes the component as the static Instance and
 * builds the containers that must exist from the start. The remaining containers are built by
 * their getters the first time they are read. Objects passed to Register are collected in
 * m_DescContainerList. InitConfig then runs LoadConfig as a coroutine, which parses the common
 * define config, calls Load on each registered container one frame apart, reports progress through
 * LogicEventDispatcher and invokes the caller's callback once. Reset clears the loaded flag and
 * drops the lazily built containers, so the next InitConfig and the next property reads start
 * over.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// A MonoBehaviour so that Unity calls Awake to build the eager containers and StartCoroutine can
/// spread loading over several frames; the component has to be on a scene object for Instance to be
/// assigned.
/// </summary>
public class DataManager : MonoBehaviour
{
    /// <summary>
    /// Becomes true in InitFinished once every registered container has loaded, and false again in
    /// Reset; InitConfig reads it to decide between calling back at once and running LoadConfig.
    /// </summary>
    private bool m_IsInit;
    /// <summary>
    /// Holds a single callback for the end of loading: each InitConfig call replaces it, and
    /// InitFinished sets it back to null after invoking it, so one stored callback fires at most
    /// once.
    /// </summary>
    private CommonVoidDelegate m_InitFinishCallBack;

    /// <summary>
    /// Table containers come in two kinds. Eager ones are built in Awake and their getters just
    /// return the field. Lazy ones stay null until their getter is first read and are set back to
    /// null by DisposeLazyContianer.
    /// </summary>
    private SkillDescContainer m_SkillDescContainer;
    private BuffDescContainer m_BuffDescContainer;
    private HeroDescContainer m_HeroDesContainer;
    private SkillUpDescContainer m_SkillUpDescContainer;
    private PatrolDescContainer m_PatrolDescContainer;
    private LevelDescContainer m_LevelDescContainer;
    private LevelSceneDescContainer m_LevelSceneDescContainer;
    private LevelHatchDescContainer m_LevelHatchDescContainer;
    private CitySceneDescContainer m_CitySceneDescContainer;
    private MonsterDescContainer m_MonsterDescContainer;
    private SummonDescContainer m_SummonDescContainer;
    private ChapterDescContainer m_ChapterDescContainer;
    private TaskDescContainer m_TaskDescContainer;
    private TalkDescContainer m_TalkDescContainer;
    private EquipmentsDescContainer m_EquipmentsDescContainer;
    private ItemDescContainer m_ItemDescContainer;
    private MysteryShopContainer m_MysteryShopContainer;
    private MysteryShopItemContainer m_MysteryShopItemContainer;
    private MysteryStoreContainer m_MysteryStoreContainer;
    private HeroUpDescContainer m_HeroUpDescContainer;
    private HeroStarDescContainer m_HeroStarDescContainer;
    private NpcDescContainer m_NpcDescContainer;
    private VieDescContainer m_VieDescContainer;
    private LanguageDescContainer m_LanguageDesContainer;
    private ChapAwardDescContainer m_ChapAwardDesContainer;
    private SoulShopDescContainer m_SoulShopDescContainer;
    private VipDescContainer m_VipDescContainer;
    private MotionDescContainer m_MotionDescContainer;
    private PlayerDescContainer m_PlayerDescContainer;
    private VieShopDescContainer m_VieShopDescContainer;
    private VieReputationDescContainer m_VieReputationDescContainer;
    private ReloginDescContainer m_ReloginDescContainer;
    private SignInDescContainer m_SignInDescContainer;
    private ChapStarDescContainer m_ChapStarDescContainer;
    private BeautyDescContainer m_BeautyDescContainer;
    private BeautyHaloDescContainer m_BeautyHaloDescContainer;
    private BeautyLvDescContainer m_BeautyLvDescContainer;
    private TrialBuffDescContainer m_TrialBuffDescContainer;
    private BeautyDoubleDescContainer m_BeautyDoubleDescContainer;
    private FBDescContainer m_FBDescContainer;
    private ActivenessDescContainer m_ActivenessDescContainer;
    private ActivenessAwardDescContainer m_ActivenessAwardDescContainer;
    private GuideDetailDescContainer m_GuideDetailDescContainer;
    private GuideDescContainer m_GuideDescContainer;
    private LoadingTipsDescContainer m_LoadingTipsDescContainer;
    private FunctionOpenDescContainer m_FunctionOpenDescContianer;
    private ExpDescContainer m_ExpDescContainer;
    private WayPointDescContainer m_WayPointDescContainer;
    private InnateDescContainer m_InnateDescContainer;
    private FusionTypeDescContainer m_FusionTypeDescContainer;
    private FusionDescContainer m_FusionDescContainer;
    private InnatePreviewDescContainer m_InnatePreviewDescContainer;
    private TitleDescContainer m_TitleDescContainer;
    private BuyHeroDescContainer m_BuyHeroDescContainer;
    private HeroTrialDescContainer m_HeroTrialDescContainer;
    private PlayerBuffDescContainier m_PlayerBuffDescContainier;
    private TrialDescContainer m_TrialDescContainer;
    private VieWinningStreakContainer m_VieWinningStreakContainer;
    private ChiBiBattleDescContainer m_ChiBiBattleDescContainer;
    private HeroInheritDescContainer m_HeroInheritDescContainer;
    private ErrorCodeDescContainer m_ErrorCodeDescContainer;
    private RechargeDescContainer m_RechargeDescContainer;
    private FilterWordContainer m_FilterWorldContainer;
    private OfficalSystemDescContainer m_OfficalSystemContainer;
    private DuoBaoDescContainer m_DuoBaoDescContainer;
    private VieDailyDescContainer m_VieDailyDescContainer;
    private StrategicsContainer m_StrategicsContainer;
    private StrategicAdvancedDescContainer m_StrategicsAdvancedContainer;
    private StrategicBasicContainer m_StrategicBasicContainer;
    private ExploreDescContainer m_ExploreDescContainer;
    private UnionBaseDescContainer m_UnionBaseDescContainer;
    private UnionOfficeDescContainer m_UnionOfficeDescContainer;
    private UnionShopDescContainer m_UnionShopDescContainer;
    private RandomeventDescContainer m_RandomeventDescContainer;
    private RandomeventSpecialDescContainer m_RandomeventSpecialDescContainer;
    private TalentDescContainer m_TalentDescContainer;
    private AttrUpDescContainer m_AttrUpDescContainer;
    private ActivityDescContainer m_ActivityDescContainer;
    private CenterVieWeekDescContainer m_CenterVieWeekDescContainer;
    private RefineDescContainer m_RefineDescContainer;
    private FashionDescContainer m_FashionDescContainer;
    private BeautyLvBreakDescContainer m_BeautyLvBreakDescContainer;
    private CenterVieReputationDescContainer m_CenterVieReputationDescContainer;
    private UnionFBDescContainer m_UnionFBDescContainer;
    private UnionFBChapterDescContainer m_UnionFBChapterDescContainer;
    private PushNoticeContainer m_PushNoticeDescContainer;
    private FaceDescContainer m_FaceDescContainer;
    private HeroAwokeDescContainer m_HeroAwokeDescContainer;
    private UnionWarRankAwardDescContainer m_UnionWarRankAwardDescContainer;
    private ChiBiBattleIntegralDescContainer m_ChiBiBattleIntegralDescContainer;
    private ChiBiBattleWinStreakDescContainer m_ChiBiBattleWinStreakDescContainer;
    private EndWinStreakDescContainer m_EndWinStreakDescContainer;
    private ShareDescContainer m_ShareDescContainer;
    private BossAwardDescContainer m_BossAwardDescContainer;
    private AchievementDescContainer m_AchievementDescContainer;
    private VersionDifferenceConstantDescContainer m_VersionDifferenceConstantDescContainer;
    private RankingListDescContainer m_RankingListDescContainer;
    private InviteDescContainer m_InviteDescContainer;

    /// <summary>
    /// Containers whose Load is called by LoadConfig, in the order they were registered. Entries
    /// are only ever added, through Register; neither Reset nor DisposeLazyContianer touches this
    /// list.
    /// </summary>
    private List<DescContianer> m_DescContainerList = new List<DescContianer>();

    /// <summary>
    /// Assigned in Awake, so Instance returns null until some DataManager has woken; if several
    /// wake, the last one to do so is the one returned.
    /// </summary>
    private static DataManager m_Instance = null;
    public static DataManager Instance
    {
        get {
            
            return m_Instance;
        }
    }

    /// <summary>
    /// Lets callers check whether LoadConfig has finished without passing a callback to InitConfig.
    /// </summary>
    public bool IsInit
    {
        get {
            return m_IsInit;
        }
    }

    //-------------------the initialize data-------------------
    public SkillDescContainer SkillDescContainer
    {
        // Eager getter: the field is filled in Awake, so a read before Awake returns null. Every
        // getter here without a null check follows this pattern.
        get { return m_SkillDescContainer; }
    }

    public BuffDescContainer BuffDescContainer
    {
        get
        {
            return m_BuffDescContainer;
        }
    }

    public HeroDescContainer HeroDesContainer
    {
        get
        {
            return m_HeroDesContainer;
        }
    }

    /// <summary>
    /// Lazy getter: the first read builds the container and later reads return that same object.
    /// After Reset nulls the field, the next read builds a fresh one, while callers that kept the
    /// old reference go on using the old object.
    /// </summary>
    public SkillUpDescContainer SkillUpDescContainer
    {
        get
        {
            if (m_SkillUpDescContainer == null)
            {
                m_SkillUpDescContainer = new SkillUpDescContainer();
            }

            return m_SkillUpDescContainer;
        }
    }

    public PatrolDescContainer PatrolDescContainer
    {
        get
        {
            return m_PatrolDescContainer;
        }
    }

    /// <summary>
    /// Eager, like the other Level containers below; all three are built together in Awake.
    /// </summary>
    public LevelDescContainer LevelDescContainer
    {
        get {
            return m_LevelDescContainer;
        }
    }

    public LevelSceneDescContainer LevelSceneDescContainer
    {
        get {
            return m_LevelSceneDescContainer;
        }
    }

    public LevelHatchDescContainer LevelHatchDescContainer
    {
        get {
            return m_LevelHatchDescContainer;
        }
    }

    public CitySceneDescContainer CitySceneDescContainer
    {
        get
        {
            return m_CitySceneDescContainer;
        }
    }

    public MonsterDescContainer MonsterDescContainer
    {
        get
        {
            return m_MonsterDescContainer;
        }
    }

    public SummonDescContainer SummonDescContainer
    {
        get
        {
            return m_SummonDescContainer;
        }
    }



    public ChapterDescContainer ChapterDescContainer
    {
        get
        {
            return m_ChapterDescContainer;
        }
    }

    public TaskDescContainer TaskDescContainer
    {
        get
        {
            return m_TaskDescContainer;
        }
    }

    public TalkDescContainer TalkDescContainer
    {
        get
        {
            return m_TalkDescContainer;
        }
    }

    public EquipmentsDescContainer EquipmentsDescContainer
    {
        get
        {
            return m_EquipmentsDescContainer;
        }
    }

    public ItemDescContainer ItemDescContainer
    {
        get
        {
            return m_ItemDescContainer;
        }
    }

    /// <summary>
    /// Lazy, unlike MysteryShopItemContainer and MysteryStoreContainer below, which Awake builds
    /// and Reset leaves alone.
    /// </summary>
    public MysteryShopContainer MysteryShopContainer
    {
        get
        {
            if (m_MysteryShopContainer == null)
            {
                m_MysteryShopContainer = new MysteryShopContainer();
            }

            return m_MysteryShopContainer;
        }
    }

    public MysteryShopItemContainer MysteryShopItemContainer
    {
        get
        {
            return m_MysteryShopItemContainer;
        }
    }

    public MysteryStoreContainer MysteryStoreContainer
    {
        get
        {
            return m_MysteryStoreContainer;
        }
    }

    public HeroUpDescContainer HeroUpDescContainer
    {
        get {
            return m_HeroUpDescContainer;
        }
    }

    /// <summary>
    /// Lazy, whereas HeroUpDescContainer just above is built in Awake.
    /// </summary>
    public HeroStarDescContainer HeroStarDescContainer
    {
        get
        {
            if (m_HeroStarDescContainer == null)
            {
                m_HeroStarDescContainer = new HeroStarDescContainer();
            }

            return m_HeroStarDescContainer;
        }
    }

    public NpcDescContainer NpcDescContainer
    {
        get
        {
            return m_NpcDescContainer;
        }
    }

    /// <summary>
    /// Lazy. Every Vie container here (Vie, VieShop, VieReputation, VieWinningStreak, VieDaily) is
    /// created on first read and dropped by Reset.
    /// </summary>
    public VieDescContainer VieDescContainer
    {
        get
        {
            if (m_VieDescContainer == null)
            {
                m_VieDescContainer = new VieDescContainer();
            }

            return m_VieDescContainer;
        }
    }

    /// <summary>
    /// Returns the container Awake builds first, before all the other tables; the property name
    /// differs from the field and type names.
    /// </summary>
    public LanguageDescContainer LanguageContainer
    {
        get
        {
            return m_LanguageDesContainer;
        }
    }

    public ChapAwardDescContainer ChapAwardDesContainer
    {
        get
        {
            if (m_ChapAwardDesContainer == null)
            {
                m_ChapAwardDesContainer = new ChapAwardDescContainer();
            }

            return m_ChapAwardDesContainer;
        }
    }

    public SoulShopDescContainer SoulShopDescContainer
    {
        get
        {
            if (m_SoulShopDescContainer == null)
            {
                m_SoulShopDescContainer = new SoulShopDescContainer();
            }

            return m_SoulShopDescContainer;
        }
    }

    public VipDescContainer VipDescContainer
    {
        get
        {
            if (m_VipDescContainer == null)
            {
                m_VipDescContainer = new VipDescContainer();
            }

            return m_VipDescContainer;
        }
    }

    public MotionDescContainer MotionDescContainer
    {
        get
        {
            return m_MotionDescContainer;
        }
    }

    /// <summary>
    /// Lazy; a read after Reset gives a new PlayerDescContainer, not the one read before.
    /// </summary>
    public PlayerDescContainer PlayerDescContainer
    {
        get {
            if (m_PlayerDescContainer == null)
            {
                m_PlayerDescContainer = new PlayerDescContainer();
            }

            return m_PlayerDescContainer;
        }
    }

    public VieShopDescContainer VieShopDescContainer
    {
        get
        {
            if (m_VieShopDescContainer == null)
            {
                m_VieShopDescContainer = new VieShopDescContainer();
            }

            return m_VieShopDescContainer;
        }
    }

    public VieReputationDescContainer VieReputationDescContainer
    {
        get
        {
            if (m_VieReputationDescContainer == null)
            {
                m_VieReputationDescContainer = new VieReputationDescContainer();
            }

            return m_VieReputationDescContainer;
        }
    }

    public ReloginDescContainer ReloginDescContainer
    {
        get
        {
            if (m_ReloginDescContainer == null)
            {
                m_ReloginDescContainer = new ReloginDescContainer();
            }

            return m_ReloginDescContainer;
        }
    }

    public SignInDescContainer SignInDescContainer
    {
        get
        {
            return m_SignInDescContainer;
        }
    }

    public ChapStarDescContainer ChapStarDescContainer
    {
        get
        {
            if (m_ChapStarDescContainer == null)
            {
                m_ChapStarDescContainer = new ChapStarDescContainer();
            }

            return m_ChapStarDescContainer;
        }
    }

    /// <summary>
    /// All the Beauty containers (Beauty, BeautyHalo, BeautyLv, BeautyDouble, BeautyLvBreak) are
    /// lazy and are nulled together by DisposeLazyContianer.
    /// </summary>
    public BeautyDescContainer BeautyDescContainer
    {
        get
        {
            if (m_BeautyDescContainer == null)
            {
                m_BeautyDescContainer = new BeautyDescContainer();
            }

            return m_BeautyDescContainer;
        }
    }

    public BeautyHaloDescContainer BeautyHaloDescContainer
    {
        get
        {
            if (m_BeautyHaloDescContainer == null)
            {
                m_BeautyHaloDescContainer = new BeautyHaloDescContainer();
            }

            return m_BeautyHaloDescContainer;
        }
    }

    public BeautyLvDescContainer BeautyLvDescContainer
    {
        get
        {
            if (m_BeautyLvDescContainer == null)
            {
                m_BeautyLvDescContainer = new BeautyLvDescContainer();
            }

            return m_BeautyLvDescContainer;
        }
    }

    public TrialBuffDescContainer TrialBuffDescContainer
    {
        get
        {
            if (m_TrialBuffDescContainer == null)
            {
                m_TrialBuffDescContainer = new TrialBuffDescContainer();
            }

            return m_TrialBuffDescContainer;
        }
    }

    public BeautyDoubleDescContainer BeautyDoubleDescContainer
    {
        get
        {
            if (m_BeautyDoubleDescContainer == null)
            {
                m_BeautyDoubleDescContainer = new BeautyDoubleDescContainer();
            }

            return m_BeautyDoubleDescContainer;
        }
    }

    public FBDescContainer FBDescContainer
    {
        get
        {
            return m_FBDescContainer;
        }
    }

    /// <summary>
    /// Lazy, together with ActivenessAwardDescContainer below.
    /// </summary>
    public ActivenessDescContainer ActivenessDescContainer
    {
        get
        {
            if (m_ActivenessDescContainer == null)
            {
                m_ActivenessDescContainer = new ActivenessDescContainer();
            }

            return m_ActivenessDescContainer;
        }
    }

    public ActivenessAwardDescContainer ActivenessAwardDescContainer
    {
        get
        {
            if (m_ActivenessAwardDescContainer == null)
            {
                m_ActivenessAwardDescContainer = new ActivenessAwardDescContainer();
            }

            return m_ActivenessAwardDescContainer;
        }
    }
    
    public GuideDetailDescContainer GuideDetailDescContainer
    {
        get
        {
            return m_GuideDetailDescContainer;
        }
    }

    public GuideDescContainer GuideDescContainer
    {
        get
        {
            return m_GuideDescContainer;
        }
    }

    /// <summary>
    /// Lazy; both this one and the Exp, WayPoint and Innate containers below are built only when
    /// read.
    /// </summary>
    public LoadingTipsDescContainer LoadingTipsDescContainer
    {
        get
        {
            if (m_LoadingTipsDescContainer == null)
            {
                m_LoadingTipsDescContainer = new LoadingTipsDescContainer();
            }
            return m_LoadingTipsDescContainer;
        }
    }

    /// <summary>
    /// Eager; returns m_FunctionOpenDescContianer, which Awake assigns.
    /// </summary>
    public FunctionOpenDescContainer FunctionOpenDescContainer
    {
        get
        {
            return m_FunctionOpenDescContianer;
        }
    }

    public ExpDescContainer ExpDescContainer
    {
        get
        {
            if (m_ExpDescContainer == null)
            {
                m_ExpDescContainer = new ExpDescContainer();
            }
            return m_ExpDescContainer;
        }
    }

    public WayPointDescContainer WayPointDescContainer
    {
        get
        {
            if (m_WayPointDescContainer == null)
            {
                m_WayPointDescContainer = new WayPointDescContainer();
            }
            return m_WayPointDescContainer;
        }
    }

    public InnateDescContainer InnateDescContainer
    {
        get
        {
            if (m_InnateDescContainer == null)
            {
                m_InnateDescContainer = new InnateDescContainer();
            }
            return m_InnateDescContainer;
        }
    }

    /// <summary>
    /// Lazy, while FusionDescContainer just below is built in Awake.
    /// </summary>
    public FusionTypeDescContainer FusionTypeDescContainer
    {
        get
        {
            if (m_FusionTypeDescContainer == null)
            {
                m_FusionTypeDescContainer = new FusionTypeDescContainer();
            }
            return m_FusionTypeDescContainer;
        }
    }

    public FusionDescContainer FusionDescContainer
    {
        get
        {
            return m_FusionDescContainer;
        }
    }

    public InnatePreviewDescContainer InnatePreviewDescContainer
    {
        get
        {
            if (m_InnatePreviewDescContainer == null)
            {
                m_InnatePreviewDescContainer = new InnatePreviewDescContainer();
            }
            return m_InnatePreviewDescContainer;
        }
    }

    public TitleDescContainer TitleDescContainer
    {
        get
        {
            return m_TitleDescContainer;
        }
    }

    public BuyHeroDescContainer BuyHeroDescContainer
    {
        get
        {
            return m_BuyHeroDescContainer;
        }
    }

    public HeroTrialDescContainer HeroTrialDescContainer
    {
        get
        {
            return m_HeroTrialDescContainer;
        }
    }

    /// <summary>
    /// Lazy; the type and field are spelled PlayerBuffDescContainier, and DisposeLazyContianer
    /// clears that field too.
    /// </summary>
    public PlayerBuffDescContainier PlayerBuffDescContainier
    {
        get
        {
            if (m_PlayerBuffDescContainier == null)
            {
                m_PlayerBuffDescContainier = new PlayerBuffDescContainier();
            }
            return m_PlayerBuffDescContainier;
        }
    }

    public TrialDescContainer TrialDescContainer
    {
        get
        {
            return m_TrialDescContainer;
        }
    }

    public VieWinningStreakContainer VieWinningStreakContainer
    {
        get
        {
            if (m_VieWinningStreakContainer == null)
            {
                m_VieWinningStreakContainer = new VieWinningStreakContainer();
            }
            return m_VieWinningStreakContainer;
        }
    }

    /// <summary>
    /// Lazy, as are ChiBiBattleIntegralDescContainer and ChiBiBattleWinStreakDescContainer further
    /// down.
    /// </summary>
    public ChiBiBattleDescContainer ChiBiBattleDescContainer
    {
        get
        {
            if (m_ChiBiBattleDescContainer == null)
            {
                m_ChiBiBattleDescContainer = new ChiBiBattleDescContainer();
            }
            return m_ChiBiBattleDescContainer;
        }
    }

    public HeroInheritDescContainer HeroInheritDescContainer
    {
        get {
            if (m_HeroInheritDescContainer == null)
            {
                m_HeroInheritDescContainer = new HeroInheritDescContainer();
            }
            return m_HeroInheritDescContainer;
        }
    }

    public ErrorCodeDescContainer ErrorCodeDescContainer
    {
        get
        {
            return m_ErrorCodeDescContainer;
        }
    }

    public RechargeDescContainer RechargeDescContainer
    {
        get
        {
            if (m_RechargeDescContainer == null)
            {
                m_RechargeDescContainer = new RechargeDescContainer();
            }
            return m_RechargeDescContainer;
        }
    }

    /// <summary>
    /// Eager; returns m_FilterWorldContainer, which Awake assigns.
    /// </summary>
    public FilterWordContainer FilterWordContainer
    {
        get
        {
            return m_FilterWorldContainer;
        }
    }

    public OfficalSystemDescContainer OfficalSystemContainer
    {
        get
        {
            if (m_OfficalSystemContainer == null)
            {
                m_OfficalSystemContainer = new OfficalSystemDescContainer();
            }
            return m_OfficalSystemContainer;
        }
    }

    public DuoBaoDescContainer DuoBaoDescContainer
    {
        get
        {
            if (m_DuoBaoDescContainer == null)
            {
                m_DuoBaoDescContainer = new DuoBaoDescContainer();
            }
            return m_DuoBaoDescContainer;
        }
    }

    public VieDailyDescContainer VieDailyDescContainer
    {
        get
        {
            if (m_VieDailyDescContainer == null)
            {
                m_VieDailyDescContainer = new VieDailyDescContainer();
            }
            return m_VieDailyDescContainer;
        }
    }

    /// <summary>
    /// Eager, whereas StrategicsAdvancedContainer and StrategicBasicContainer just below are lazy.
    /// </summary>
    public StrategicsContainer StrategicsContainer
    {
        get
        {
            return m_StrategicsContainer;
        }
    }

    public StrategicAdvancedDescContainer StrategicsAdvancedContainer
    {
        get
        {
            if (m_StrategicsAdvancedContainer == null)
            {
                m_StrategicsAdvancedContainer = new StrategicAdvancedDescContainer();
            }
            return m_StrategicsAdvancedContainer;
        }
    }

    public StrategicBasicContainer StrategicBasicContainer
    {
        get
        {
            if (m_StrategicBasicContainer == null)
            {
                m_StrategicBasicContainer = new StrategicBasicContainer();
            }
            return m_StrategicBasicContainer;
        }
    }

    public ExploreDescContainer ExploreDescContainer
    {
        get
        {
            return m_ExploreDescContainer;
        }
    }

    public UnionBaseDescContainer UnionBaseDescContainer
    {
        get
        {
            if (m_UnionBaseDescContainer == null)
            {
                m_UnionBaseDescContainer = new UnionBaseDescContainer();
            }
            return m_UnionBaseDescContainer;
        }
    }

    public UnionOfficeDescContainer UnionOfficeDescContainer
    {
        get
        {
            if (m_UnionOfficeDescContainer == null)
            {
                m_UnionOfficeDescContainer = new UnionOfficeDescContainer();
            }
            return m_UnionOfficeDescContainer;
        }
    }

    public UnionShopDescContainer UnionShopDescContainer
    {
        get
        {
            if (m_UnionShopDescContainer == null)
            {
                m_UnionShopDescContainer = new UnionShopDescContainer();
            }
            return m_UnionShopDescContainer;
        }
    }

    /// <summary>
    /// Both Randomevent containers are eager and have no null fallback.
    /// </summary>
    public RandomeventDescContainer RandomeventDescContainer
    {
        get
        {
            return m_RandomeventDescContainer;
        }
    }

    public RandomeventSpecialDescContainer RandomeventSpecialDescContainer
    {
        get
        {
            return m_RandomeventSpecialDescContainer;
        }
    }


	public TalentDescContainer TalentDescContainer
	{
		get
		{
			return m_TalentDescContainer;
		}
	}

	/// <summary>
	/// Lazy; DisposeLazyContianer lists this field, so Reset drops it.
	/// </summary>
	public AttrUpDescContainer AttrUpDescContainer
    {
        get
        {
			if (m_AttrUpDescContainer == null)
			{
				m_AttrUpDescContainer = new AttrUpDescContainer();
			}
            return m_AttrUpDescContainer;
        }
    }

    public ActivityDescContainer ActivityDescContainer
    {
        get
        {
            if (m_ActivityDescContainer == null)
            {
                m_ActivityDescContainer = new ActivityDescContainer();
            }
            return m_ActivityDescContainer;
        }
    }

    public CenterVieWeekDescContainer CenterVieWeekDescContainer
    {
        get
        {
            if (m_CenterVieWeekDescContainer == null)
            {
                m_CenterVieWeekDescContainer = new CenterVieWeekDescContainer();
            }
            return m_CenterVieWeekDescContainer;
        }
    }

    public RefineDescContainer RefineDescContainer
    {
        get
        {
            return m_RefineDescContainer;
        }
    }

    public FashionDescContainer FashionDescContainer
    {
        get
        {
            return m_FashionDescContainer;
        }
    }

    public BeautyLvBreakDescContainer BeautyLvBreakDescContainer
    {
        get
        {
            if (m_BeautyLvBreakDescContainer == null)
            {
                m_BeautyLvBreakDescContainer = new BeautyLvBreakDescContainer();
            }
            return m_BeautyLvBreakDescContainer;
        }
    }

    public CenterVieReputationDescContainer CenterVieReputationDescContainer
    {
        get
        {
            if (m_CenterVieReputationDescContainer == null)
            {
                m_CenterVieReputationDescContainer = new CenterVieReputationDescContainer();
            }
            return m_CenterVieReputationDescContainer;
        }
    }

    /// <summary>
    /// The UnionFB and UnionFBChapter containers are eager, while UnionBase, UnionOffice, UnionShop
    /// and UnionWarRankAward are lazy.
    /// </summary>
    public UnionFBDescContainer UnionFBDescContainer
    {
        get
        {
            return m_UnionFBDescContainer;
        }
    }

    public UnionFBChapterDescContainer UnionFBChapterDescContainer
    {
        get
        {
            return m_UnionFBChapterDescContainer;
        }
    }

    public PushNoticeContainer PushNoticeDescContainer
    {
        get
        {
            if (m_PushNoticeDescContainer == null)
            {
                m_PushNoticeDescContainer = new PushNoticeContainer();
            }
            return m_PushNoticeDescContainer;
        }
    }

    /// <summary>
    /// Lazy, like the PushNotice and HeroAwoke containers around it.
    /// </summary>
    public FaceDescContainer FaceDescContainer
    {
        get
        {
            if (m_FaceDescContainer == null)
            {
                m_FaceDescContainer = new FaceDescContainer();
            }
            return m_FaceDescContainer;
        }
    }

    public HeroAwokeDescContainer HeroAwokeDescContainer
    {
        get
        {
            if (m_HeroAwokeDescContainer == null)
            {
                m_HeroAwokeDescContainer = new HeroAwokeDescContainer();
            }
            return m_HeroAwokeDescContainer;
        }
    }

    public UnionWarRankAwardDescContainer UnionWarRankAwardDescContainer
    {
        get
        {
            if (m_UnionWarRankAwardDescContainer == null)
            {
                m_UnionWarRankAwardDescContainer = new UnionWarRankAwardDescContainer();
            }
            return m_UnionWarRankAwardDescContainer;
        }
    }

    public ChiBiBattleIntegralDescContainer ChiBiBattleIntegralDescContainer
    {
        get
        {
            if (m_ChiBiBattleIntegralDescContainer == null)
            {
                m_ChiBiBattleIntegralDescContainer = new ChiBiBattleIntegralDescContainer();
            }
            return m_ChiBiBattleIntegralDescContainer;
        }
    }

    public ChiBiBattleWinStreakDescContainer ChiBiBattleWinStreakDescContainer
    {
        get
        {
            if (m_ChiBiBattleWinStreakDescContainer == null)
            {
                m_ChiBiBattleWinStreakDescContainer = new ChiBiBattleWinStreakDescContainer();
            }
            return m_ChiBiBattleWinStreakDescContainer;
        }
    }

    /// <summary>
    /// Lazy; EndWinStreak and Share are the last fields DisposeLazyContianer clears.
    /// </summary>
    public EndWinStreakDescContainer EndWinStreakDescContainer
    {
        get
        {
            if (m_EndWinStreakDescContainer == null)
            {
                m_EndWinStreakDescContainer = new EndWinStreakDescContainer();
            }

            return m_EndWinStreakDescContainer;
        }
    }

    public ShareDescContainer ShareDescContainer
    {
        get
        {
            if (m_ShareDescContainer == null)
            {
                m_ShareDescContainer = new ShareDescContainer();
            }

            return m_ShareDescContainer;
        }
    }

    /// <summary>
    /// Awake already builds this container, so the null check only creates one when the field is
    /// still null at read time, for example before Awake. DisposeLazyContianer does not list it, so
    /// the same object survives Reset.
    /// </summary>
    public BossAwardDescContainer BossAwardDescContainer
    {
        get
        {
            if (m_BossAwardDescContainer == null)
            {
                m_BossAwardDescContainer = new BossAwardDescContainer();
            }

            return m_BossAwardDescContainer;
        }
    }

    /// <summary>
    /// Like BossAwardDescContainer: built in Awake, with a null fallback here, and kept across
    /// Reset.
    /// </summary>
    public AchievementDescContainer AchievementDescContainer
    {
        get
        {
            if (m_AchievementDescContainer == null)
            {
                m_AchievementDescContainer = new AchievementDescContainer();
            }
            return m_AchievementDescContainer;
        }
    }

    /// <summary>
    /// Built in Awake too; the null check here only matters before Awake, and Reset does not clear
    /// this field.
    /// </summary>
    public VersionDifferenceConstantDescContainer VersionDifferenceConstantDescContainer
    {
        get
        {
            if (m_VersionDifferenceConstantDescContainer==null)
            {
                m_VersionDifferenceConstantDescContainer = new VersionDifferenceConstantDescContainer();
            }
            return m_VersionDifferenceConstantDescContainer;
            
        }
    }

    /// <summary>
    /// Built in Awake as well and kept across Reset; the fallback covers reads before Awake.
    /// </summary>
    public RankingListDescContainer RankingListDescContainer
    {
        get
        {
            if (m_RankingListDescContainer == null)
            {
                m_RankingListDescContainer = new RankingListDescContainer();
            }
            return m_RankingListDescContainer;
        }
    }

    /// <summary>
    /// Eager, with no null fallback, so this returns null before Awake.
    /// </summary>
    public InviteDescContainer InviteDescContainer
    {
        get { return m_InviteDescContainer; }
    }

    /// <summary>
    /// Unity calls this when the component is loaded. It publishes the instance and builds every
    /// eager container; the lazy ones stay null until read.
    /// </summary>
    private void Awake()
    {
        // Set before any container is constructed, so anything those constructors read through
        // DataManager.Instance already finds this object.
        m_Instance = this;

        m_LanguageDesContainer = new LanguageDescContainer();
        //--------------create the data------------------
        m_SkillDescContainer = new SkillDescContainer();
        m_BuffDescContainer = new BuffDescContainer();
        // One of four containers built here that also have a null fallback in their getters; the
        // other three are Achievement, VersionDifferenceConstant and RankingList.
        m_BossAwardDescContainer = new BossAwardDescContainer();
        m_HeroDesContainer = new HeroDescContainer();
        m_PatrolDescContainer = new PatrolDescContainer();
        m_LevelDescContainer = new LevelDescContainer();
        m_LevelSceneDescContainer = new LevelSceneDescContainer();
        m_LevelHatchDescContainer = new LevelHatchDescContainer();
        m_CitySceneDescContainer = new CitySceneDescContainer();
        m_MonsterDescContainer = new MonsterDescContainer();
        m_SummonDescContainer = new SummonDescContainer();
        
        m_ChapterDescContainer = new ChapterDescContainer();
        m_TaskDescContainer = new TaskDescContainer();
        m_TalkDescContainer = new TalkDescContainer();
        m_EquipmentsDescContainer = new EquipmentsDescContainer();
        m_ItemDescContainer = new ItemDescContainer();
        m_MysteryShopItemContainer = new MysteryShopItemContainer();
        m_MysteryStoreContainer = new MysteryStoreContainer();
        m_HeroUpDescContainer = new HeroUpDescContainer();
        m_NpcDescContainer = new NpcDescContainer();
        m_MotionDescContainer = new MotionDescContainer();
        m_SignInDescContainer = new SignInDescContainer();
        m_FBDescContainer = new FBDescContainer();
        m_GuideDetailDescContainer = new GuideDetailDescContainer();
        m_GuideDescContainer = new GuideDescContainer();
        m_FunctionOpenDescContianer = new FunctionOpenDescContainer();
        m_FusionDescContainer = new FusionDescContainer();
        m_TitleDescContainer = new TitleDescContainer();
        m_BuyHeroDescContainer = new BuyHeroDescContainer();
        m_HeroTrialDescContainer = new HeroTrialDescContainer();
        m_TrialDescContainer = new TrialDescContainer();
        m_ErrorCodeDescContainer = new ErrorCodeDescContainer();
        m_FilterWorldContainer = new FilterWordContainer();
        m_StrategicsContainer = new StrategicsContainer();
        m_ExploreDescContainer = new ExploreDescContainer();
        m_RandomeventDescContainer = new RandomeventDescContainer();
        m_RandomeventSpecialDescContainer = new RandomeventSpecialDescContainer();
		m_TalentDescContainer = new TalentDescContainer();
        m_RefineDescContainer = new RefineDescContainer();
        m_FashionDescContainer = new FashionDescContainer();
        m_UnionFBDescContainer = new UnionFBDescContainer();
        m_UnionFBChapterDescContainer = new UnionFBChapterDescContainer();
        m_AchievementDescContainer = new AchievementDescContainer();
        m_VersionDifferenceConstantDescContainer = new VersionDifferenceConstantDescContainer();
        m_RankingListDescContainer = new RankingListDescContainer();
        m_InviteDescContainer = new InviteDescContainer();
    }

    /// <summary>
    /// Adds a container to the load list once. Contains uses the default equality of DescContianer,
    /// so passing the same object again has no effect. Because the loop in LoadConfig rereads Count
    /// on each pass, a container registered while that loop is still running is appended and
    /// reached in the same run. One registered after the loop has ended is loaded only by a later
    /// LoadConfig.
    /// </summary>
    public void Register(DescContianer descContainer)
    {
        if (!m_DescContainerList.Contains(descContainer))
        {
            m_DescContainerList.Add(descContainer);
        }
    }

    /// <summary>
    /// Entry point for loading. If data is already loaded, the callback runs at once, inside this
    /// call. Otherwise LoadConfig starts as a coroutine and the callback runs when it ends, at the
    /// earliest one frame later, since LoadConfig yields at least once.
    /// </summary>
    public void InitConfig(CommonVoidDelegate callBack)
    {
        // Stored before branching so that InitFinished finds it on either path.
        m_InitFinishCallBack = callBack;

        // After Reset this is false again, so the same registered containers go through Load a
        // second time.
        if (m_IsInit)
        {
            InitFinished();
        }
        else
        {
            // The coroutine belongs to this component, so Unity stops it if the GameObject is
            // deactivated or destroyed before it finishes.
            StartCoroutine(LoadConfig());
        }
    }

    /// <summary>
    /// Loads in Count + 1 steps, the define config and then each registered container, yielding a
    /// frame after each. For example, with three registered containers total is 4 and the progress
    /// values sent are 0, 0.25, 0.5, 0.75 and 1.0.
    /// </summary>
    IEnumerator LoadConfig()
    {
        // The first report, 0, goes out before any parsing happens.
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.ConfigInitProgress, 0.0f);

        // The extra step is the define config parse. With no registered containers, total is 1 and
        // the single report after the parse is already 1.0. Total is computed once here and not
        // recomputed later.
        int total = m_DescContainerList.Count + 1;

        // Parsed first, before any container's Load is called.
        bool result = CommonDefine.ParseDefineConfig();

        // A failed parse throws inside the coroutine. Unity logs the exception and ends the
        // coroutine, so InitFinished is not reached, IsInit stays false and the stored callback is
        // not invoked.
        if (!result)
        {
            throw new System.ArgumentNullException("Client defineDesc parse error! Cannot enter game!");
        }

        // Waits a frame after the parse, then reports the first of total steps as done.
        yield return null;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.ConfigInitProgress, 1.0f / total);


        // Progress uses i + 2 because step 1 was the define parse and i counts from zero. With
        // total 4, the first container (i = 0) reports 2/4 = 0.5 and the third (i = 2) reports 4/4
        // = 1.0.
        for(int i = 0; i < m_DescContainerList.Count; ++i)
        {
            // Load runs to completion within the current frame; the yield comes only after it
            // returns, so an exception here ends the coroutine like a failed parse.
            m_DescContainerList[i].Load();
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.ConfigInitProgress, (i + 2) / (float)total);

            // One Load per frame keeps each frame's loading work to a single container.
            yield return null;
            
        }

        // Reached only after every Load in the list has returned.
        InitFinished();
    }

    /// <summary>
    /// Sets the flag before invoking the callback, so the callback already sees IsInit as true and
    /// a nested InitConfig call takes the immediate path.
    /// </summary>
    private void InitFinished()
    {
        m_IsInit = true;
        // Null when InitConfig was passed no callback; the flag is still set in that case.
        if (m_InitFinishCallBack != null)
        {
            m_InitFinishCallBack();
            // Cleared so that the stored callback is never invoked twice.
            m_InitFinishCallBack = null;
        }
    }

    /// <summary>
    /// Marks the data as unloaded and drops the lazy containers. Eager containers and the
    /// registered list are kept, so the next InitConfig calls Load again on the same registered
    /// objects.
    /// </summary>
    public void Reset()
    {
        m_IsInit = false;
        DisposeLazyContianer();
    }

    /// <summary>
    /// Sets every container that only its getter creates back to null, so each getter builds a new
    /// one on its next read. Containers built in Awake are not listed, including the four that also
    /// have a getter fallback. If a dropped container had been registered, m_DescContainerList
    /// still holds that old object.
    /// </summary>
    private void DisposeLazyContianer()
    {
        m_SkillUpDescContainer = null;
        m_MysteryShopContainer = null;
        m_HeroStarDescContainer = null;
        m_VieDescContainer = null;
        m_ChapAwardDesContainer = null;
        m_SoulShopDescContainer = null;
        m_VipDescContainer = null;
        m_PlayerDescContainer = null;
        m_VieShopDescContainer = null;
        m_VieReputationDescContainer = null;
        m_ReloginDescContainer = null;

        m_ChapStarDescContainer = null;

        m_BeautyDescContainer = null;
        m_BeautyHaloDescContainer = null;
        m_BeautyLvDescContainer = null;
        m_TrialBuffDescContainer = null;
        m_BeautyDoubleDescContainer = null;

        m_ActivenessDescContainer = null;
        m_ActivenessAwardDescContainer = null;
        m_LoadingTipsDescContainer = null;
        m_ExpDescContainer = null;
        m_WayPointDescContainer = null;
        m_InnateDescContainer = null;
        m_FusionTypeDescContainer = null;
        m_InnatePreviewDescContainer = null;
        m_PlayerBuffDescContainier = null;
        m_VieWinningStreakContainer = null;
        m_ChiBiBattleDescContainer = null;
        m_HeroInheritDescContainer = null;
        m_RechargeDescContainer = null;
        m_OfficalSystemContainer = null;
        m_DuoBaoDescContainer = null;
        m_VieDailyDescContainer = null;
        m_StrategicsAdvancedContainer = null;
        m_StrategicBasicContainer = null;
        m_UnionBaseDescContainer = null;
        m_UnionOfficeDescContainer = null;
        m_UnionShopDescContainer = null;
        m_AttrUpDescContainer = null;
        m_ActivityDescContainer = null;
        m_CenterVieWeekDescContainer = null;
        m_UnionWarRankAwardDescContainer = null;
        m_BeautyLvBreakDescContainer = null;
        m_CenterVieReputationDescContainer = null;
        m_PushNoticeDescContainer = null;
        m_FaceDescContainer = null;
        m_HeroAwokeDescContainer = null;
        m_ChiBiBattleIntegralDescContainer = null;
        m_ChiBiBattleWinStreakDescContainer = null;
        m_EndWinStreakDescContainer = null;
        m_ShareDescContainer = null;
    }

}
