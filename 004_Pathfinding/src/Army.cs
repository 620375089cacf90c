/*
 * Models one battlefield army: a MiliBase drawn as a set of pooled soldier Units kept in a
 * Formation behind a flag object, carrying active, attack, passive and aura skills plus many
 * status flags. Initialize must run first, because it builds the skill lists, spawns the soldiers
 * and adds the BuffMgr, ArmyPath and ArmyBehave components that later methods use without null
 * checks. Each frame Update eases the visual model and flag toward the logical transform, and each
 * FixedUpdate applies aura skills, ticks cooldowns and reports whether the player's army may cast.
 * HPChange passes damage through invincibility, shields, transfer and sharing buffs before killing
 * soldiers and flagging death. The retreat, death, resurrection, order and cast methods switch the
 * units, flag, smoke, pathing and cast flags together.
 */
using UnityEngine;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

[System.Serializable]
public class Army : MiliBase
{
    /// <summary>
    /// A Skill with a countdown cooldown. skillCurrentTime counts down to zero and the skill is
    /// ready at zero. skillCDInit keeps the cooldown it was built with, so CDChange always
    /// recomputes from that value instead of compounding earlier changes.
    /// </summary>
    [System.Serializable]
    public class ActiveSkill : Skill
    {
        /// <summary>
        /// Filled from the skill description's m_nIsBig in Army.Initialize; GetBigActiveSkill looks
        /// for the value 1 here.
        /// </summary>
        public int skillIndex;
        public float skillCDInit;
        /// <summary>
        /// Effective cooldown in seconds, stored as an anti-cheat ObscuredFloat; ResetCurrentTime
        /// restarts the countdown from this value.
        /// </summary>
        public ObscuredFloat skillCD;
        /// <summary>
        /// Remaining cooldown in seconds, where zero means ready; the constructor seeds it from the
        /// saved cd so a skill can begin partly cooled.
        /// </summary>
        public float skillCurrentTime;

        /// <summary>
        /// skillCD seeds both the base and the effective cooldown, while curSkillCd only sets the
        /// starting countdown, e.g. a cooldown of 10 with curSkillCd 4 becomes ready after 4
        /// seconds of ticking.
        /// </summary>
        public ActiveSkill(int skillIndex, int skillId, int skillLv, float skillCD, float curSkillCd)
            : base(skillId, skillLv, true)
        {
            this.skillIndex = skillIndex;
            skillCDInit = skillCD;
            this.skillCD = skillCD;
            skillCurrentTime = curSkillCd;
        }

        /// <summary>
        /// Ticked by Army.FixedUpdate with Time.fixedDeltaTime once the fight has started; the
        /// floor keeps the value at zero, e.g. 0.01 left minus a 0.02 step gives 0 rather than
        /// -0.01.
        /// </summary>
        public void Update(float deltaTime)
        {
            skillCurrentTime -= deltaTime;
            if (skillCurrentTime < 0)
            {
                skillCurrentTime = 0;
            }
        }

        /// <summary>
        /// Recomputes from skillCDInit so repeated calls replace each other: with an initial
        /// cooldown of 10, CDChange(-2, 0.5) gives 4, and a later CDChange(0, 1) restores 10. It
        /// changes only the length of future cooldowns, not the countdown already running.
        /// </summary>
        public void CDChange(float addCD, float factor)
        {
            skillCD = (skillCDInit + addCD) * factor;
        }

        /// <summary>
        /// Starts a full cooldown and clears the kill, hit and kill-event counters inherited from
        /// Skill; BigSkillCast, SmallSkillCast and OnDeathInit all call it, so a dead army's active
        /// skills come back on full cooldown.
        /// </summary>
        public override void ResetCurrentTime()
        {
            skillCurrentTime = skillCD;
            killNums = 0;
            hitNums = 0;
            killEventFinish = false;
        }

        /// <summary>
        /// Adds change to the remaining time, where a negative value shortens it, with the same
        /// zero floor as Update; there is no upper clamp, so a positive change can leave the
        /// countdown above skillCD.
        /// </summary>
        public void CurrentTimeChange(float change)
        {
            skillCurrentTime += change;
            if (skillCurrentTime < 0)
            {
                skillCurrentTime = 0;
            }
        }

        /// <summary>
        /// Ready exactly when the countdown has reached zero; Update and CurrentTimeChange never
        /// let it go lower.
        /// </summary>
        public bool IsColdDownFinish()
        {
            if (skillCurrentTime <= 0)
            {
                return true;
            }
            return false;
        }
    }

    //无视行为控制
    [HideInInspector]
    public bool m_bIsPaBody;

    //无敌
    [HideInInspector]
    public bool m_bIsInvincible;

    //眩晕
    [HideInInspector]
    public bool m_bIsVertigo;

    //沉默
    [HideInInspector]
    public bool m_bIsSilented;

    //混乱

    [HideInInspector]
    public bool m_bIsChaos;

    //不动
    [HideInInspector]
    public bool m_bIsHold;

    //突击
    [HideInInspector]
    public bool m_bIsAssault;

    //撞飞
    [HideInInspector]
    public bool m_bIsBeatBack;

    //可以被拉
    [HideInInspector]
    public bool m_bIsBeDrag;

    //飞行兵种变树种
    [HideInInspector]
    public bool m_bShapeChange;


    //是否正在被嘲讽
    bool _bIsBeTaunt;
    /// <summary>
    /// The setter tints only on a change of state: false to true calls ToRed, true to false calls
    /// ToNormal, and setting the same value again changes no colours. Initialize writes the backing
    /// field directly so neither tint method runs there.
    /// </summary>
    [HideInInspector]
    public bool m_bIsBeTaunt
    {
        set
        {
            if (value && !_bIsBeTaunt)
            {
                ToRed();
            }
            if (!value && _bIsBeTaunt)
            {
                ToNormal();
            }
            _bIsBeTaunt = value;
        }
        get
        {
            return _bIsBeTaunt;
        }
    }

    //浮空
    [HideInInspector]
    public bool m_bIsBeRise;

    //闪现
    [HideInInspector]
    public bool m_bIsBlinking;

    //震荡
    [HideInInspector]
    public bool m_bIsConcussion;

    //无视反击技能无效
    [HideInInspector]
    public bool m_bBacklashNotEffect;

    //特殊动作
    bool _playSpecialAnim;
    /// <summary>
    /// Every assignment plays the looping "special" clip or stops it on m_MotionCtrl, even when the
    /// value is unchanged; FixedUpdate reads the backing field to block the player's skill state.
    /// </summary>
    public bool m_bPlaySpecialAnim
    {
        get
        {
            return _playSpecialAnim;
        }
        set
        {
            _playSpecialAnim = value;
            if (value)
            {
                this.m_MotionCtrl.PlayAnimation("special", WrapMode.Loop);
            }
            else
            {
                this.m_MotionCtrl.StopAnimation("special");
            }
        }
    }

    //群攻
    [HideInInspector]
    public bool m_bQunGong;
    //原射
    [HideInInspector]
    public bool m_bYuanShe;
    //突击
    [HideInInspector]
    public bool m_bTuji;
    //背刺
    [HideInInspector]
    public bool m_bBeici;
    //盾守
    [HideInInspector]
    public bool m_bDunShou;

    [HideInInspector]
    public bool m_bNormalAttackTwice;

    /// <summary>
    /// Set by the order methods near the end of the class; OnDeathInit, OnRetreat and UnRetreat put
    /// it back to None.
    /// </summary>
    public enum eArmyOrder
    {
        None,
        MoveOrder,
        AttackOrder,
        ReteatOrder,
        MoveAttackOrder,
        WaitOrder
    }

    //巡逻相关
    [HideInInspector]
    public bool m_bNeedPatrol;
    /// <summary>
    /// Assigned only when the description asks for patrol; otherwise Initialize leaves whatever
    /// value the field already holds.
    /// </summary>
    public List<Vector4> m_kPatrolPath;
    [HideInInspector]
    public bool m_bPatrolComplete;
    [HideInInspector]
    public bool m_bPatrolLoop;
    [HideInInspector]
    public float m_fPatrolCircleTime;
    [HideInInspector]
    public bool m_bPatrolCompleteHide;
    [HideInInspector]
    public float m_fPatrolSpeed;
    [HideInInspector]
    public int m_finishPatrolPointNums;

    string m_strSoldierModel;
    /// <summary>
    /// Built by SetFormation only when soldiers are spawned. Update, OnRetreat, UnRetreat and
    /// ResetResurrectPos treat a non-null formation as the sign that the army has soldiers and a
    /// flag to move.
    /// </summary>
    Formation m_kFormation;

    /// <summary>
    /// The current group action is stored through SetAction and read through GetAction; this class
    /// itself only ever sets GA_IDLE.
    /// </summary>
    public enum eGroupAction
    {
        GA_IDLE,
        GA_MOVE,
        GA_ATTACK,
        GA_ATTACKLONG,
        GA_TUJI,
        GA_BEBEATBACK,
        GA_BERISE,
        GA_DEAD,
        GA_BEDRAG,
        GA_BETAUNT,
        GA_WIN,
        GA_LOSE
    };

    eGroupAction m_eCurrentAction;

    /// <summary>
    /// Created only when soldiers are spawned, so it stays null for other troop types;
    /// SetAttackTargetMgrTarget checks for that and GetAttackTargetMgr can return null.
    /// </summary>
    AttackTargetMgr m_kAttackMgr;

    /// <summary>
    /// Soldier components in spawn order; index i is the index passed to Unit.Initialize and the
    /// formation slot read with GetPosG(i). The list is empty when the troop type spawns no
    /// soldiers.
    /// </summary>
    List<Unit> m_lsUnits;

    /// <summary>
    /// The four skill lists are rebuilt in Initialize from the description, and entries whose skill
    /// id is 0 are skipped.
    /// </summary>
    [SerializeField]
    List<ActiveSkill> m_kActiveSkills;
    [SerializeField]
    List<Skill> m_kAttackSkills;
    [SerializeField]
    List<Skill> m_kPassiveSkills;
    [SerializeField]
    List<Skill> m_kAuraSkills;

    /// <summary>
    /// The cast flags are raised by BigSkillCast, SmallSkillCast and AttackCast and cleared by the
    /// matching End methods; OnDeathInit clears all three, and OnRetreat clears the two skill
    /// flags.
    /// </summary>
    bool m_bBigSkillCast;
    bool m_bSmallSkillCast;
    bool m_bAttackCast;

    protected BuffMgr m_kBuffMgr;

    /// <summary>
    /// Flag object taken from MilisPoolManager when soldiers spawn; OnSummonHide and OnDeathHide
    /// return it to the pool, while OnHide, OnDeathInit and OnRetreat only deactivate it.
    /// </summary>
    [HideInInspector]
    public GameObject m_kQiziObj;
    protected ArmyPath m_kArmyPath;

    /// <summary>
    /// Written by RetreatOrder, MoveOrder, MoveAttackOrder and AttackOrder; movePos is only set by
    /// the two move orders.
    /// </summary>
    public eArmyOrder m_eArmyOrder;
    public Vector3 movePos;
    [HideInInspector]
    public float m_fBeatBackSpeed;
    [HideInInspector]
    public float m_fBeDragSpeed;
    [HideInInspector]
    public float m_fConcussionDistance;
    [HideInInspector]
    public float m_fConcussionSpeed;
    [HideInInspector]
    public int m_nConcussionCount;
    public MiliBase m_kTauntCaster;
    public MiliBase m_kChaosCaster;
    public MiliBase m_kBlinkTarget;
    public MiliBase m_kAbsorbAttrTarget;
    [HideInInspector]
    public Vector3 m_kBeBeatBackDir = Vector3.zero;
    [HideInInspector]
    public Vector3 m_kBeDragTarget = Vector3.zero;
    [HideInInspector]
    public Vector3 m_kConcussionDir = Vector3.zero;

    [HideInInspector]
    public int m_nNormalAttackIndex;

    [HideInInspector]
    public ArmyBehave m_kBehave;

    [HideInInspector]
    //战术补给位置
    public BSupply m_kLockSupplyItem;

    /// <summary>
    /// Initialize sets this to true, and every order method sets it to false.
    /// </summary>
    [HideInInspector]
    public bool NotAutoToAuto = true;
    
    //阴影
    [HideInInspector]
    public ShadowEffect kShadow;

    /// <summary>
    /// Created only for boss armies that list show effects, so it is null otherwise; OnDeathInit
    /// and OnRetreat check for null before hiding the effects.
    /// </summary>
    List<GameObject> m_kBossEffects;

    /// <summary>
    /// Recomputed each Update from the model's height: at local y 0 the factor is 1, and at y 5 it
    /// is 1 - 0.3 = 0.7, so the shadow shrinks as the model rises.
    /// </summary>
    float shadowSizeFactor;
    Vector2 shadowSize;

    /// <summary>
    /// Label text given to the flag material with SetName when the flag is set up.
    /// </summary>
    string m_strFlag;

    /// <summary>
    /// Both objects are fetched with ResourcesManager.GetPrefab and parented under the model root
    /// in Initialize; the smoke starts active and the skill range starts hidden.
    /// </summary>
    [HideInInspector]
    public GameObject m_kSkillRange;
    [HideInInspector]
    public GameObject m_kSmoke;

    /// <summary>
    /// Order matters here: base.Initialize runs first, then the status flags are reset, the BuffMgr
    /// is attached, the skills are built, and only after that are the soldiers, formation, path,
    /// shadow, behaviour and effect objects set up.
    /// </summary>
    public override void Initialize(MiliDesc kDef, ESide eMySide)
    {
        base.Initialize(kDef, eMySide);
        //巡逻相关
        this.m_bNeedPatrol = kDef.m_bNeedPatrol;
        this.m_bPatrolCompleteHide = kDef.m_bPatrolCompleteHide;
        if (m_bNeedPatrol)
        {
            this.m_kPatrolPath = kDef.m_kPatrolPath;
        }
        this.m_bPatrolComplete = false;
        this.m_bPatrolLoop = kDef.m_bPatrolLoop;
        this.m_fPatrolCircleTime = kDef.m_fPatrolCircleTime;
        this.m_fPatrolSpeed = kDef.m_fPatrolSpeed;
        m_finishPatrolPointNums = 0;

        // Every status flag is cleared so none keeps a value from before this call.
        m_bIsPaBody = false;

        m_bIsVertigo = false;
        m_bIsHold = false;
        m_bIsInvincible = false;
        m_bIsSilented = false;
        m_bIsChaos = false;
        m_bIsAssault = false;
        m_bIsBeatBack = false;
        m_bIsBeDrag = false;
        m_bAttackNotDefend = false;
        // The backing field is written directly because the m_bIsBeTaunt setter could call
        // ToNormal, which walks m_lsUnits before that list is created further down.
        _bIsBeTaunt = false;
        m_bIsBeRise = false;
        m_bIsBlinking = false;
        m_bIsConcussion = false;
        m_bIsDisappear = false;
        // This goes through the setter, so the "special" clip is stopped on m_MotionCtrl as part
        // of initialization.
        m_bPlaySpecialAnim = false;

        m_bShapeChange = false;

        m_strSoldierModel = kDef.m_strSoldierModel;

        m_strFlag = kDef.m_strFlag;
        // The buff manager is added as a component on the army's own object and bound to this
        // army; GetBuffMgr returns it and HPChange reads its shield, transfer and share buffs.
        m_kBuffMgr = GetObj().AddComponent<BuffMgr>();
        m_kBuffMgr.SetOwner(this);

        m_kActiveSkills = new List<ActiveSkill>();
        m_kAttackSkills = new List<Skill>();
        m_kPassiveSkills = new List<Skill>();
        m_kAuraSkills = new List<Skill>();

        // Each non-zero active skill is looked up at its level in SkillDescContainer; the
        // description's m_nIsBig becomes skillIndex, m_fCD becomes the base cooldown, and the
        // saved cd becomes the starting countdown.
        for (int i = 0; i < kDef.m_kSkills.Count; i++)
        {

            int iSkillTempId = kDef.m_kSkills[i].skillId;

            if (iSkillTempId == 0)
            {
                continue;
            }

            int iSkillLevel = kDef.m_kSkills[i].lv;

            Debuger.Log("BtnSkill Id: " + iSkillTempId + "BtnSkill Lv: " + iSkillLevel);

            SkillDesc kDesc = DataManager.Instance.SkillDescContainer.GetData(iSkillTempId, iSkillLevel);
            float fOriginCD = (float)kDesc.m_fCD;
            float fCurSkillCD = kDef.m_kSkills[i].cd;
            ActiveSkill kSkill = new ActiveSkill(kDesc.m_nIsBig, iSkillTempId, iSkillLevel, fOriginCD, fCurSkillCD);

            m_kActiveSkills.Add(kSkill);
        }

        // Passive skills take effect once, here, through SkillAffect on this army with state
        // S_PassiveInitialize, and are then kept for GetPassiveSkillsByTempId.
        for (int i = 0; i < kDef.m_kPassiveSkills.Count; i++)
        {
            int iSkillTempId = kDef.m_kPassiveSkills[i].skillId;

            if (iSkillTempId == 0)
            {
                continue;
            }

            int iSkillLevel = kDef.m_kPassiveSkills[i].lv;


            Debuger.Log("PassiveSkill Id: " + iSkillTempId + "PassiveSkill Lv: " + iSkillLevel);
            Skill kSkill = new Skill(iSkillTempId, iSkillLevel);

            SkillAffect(this, kSkill, EState.S_PassiveInitialize);

            m_kPassiveSkills.Add(kSkill);
        }

        // Aura skills are only stored here; FixedUpdate reapplies them to their targets on every
        // physics step.
        for (int i = 0; i < kDef.m_kAuraSkills.Count; i++)
        {
            int iSkillTempId = kDef.m_kAuraSkills[i].skillId;

            if (iSkillTempId == 0)
            {
                continue;
            }

            int iSkillLevel = kDef.m_kAuraSkills[i].lv;

            Debuger.Log("AuraSkill Id: " + iSkillTempId + "AuraSkill Lv: " + iSkillLevel);
            Skill kSkill = new Skill(iSkillTempId, iSkillLevel);

            m_kAuraSkills.Add(kSkill);
        }

        // Attack skills are kept in description order for GetAttackSkillsByIndex and
        // GetAttackSkillsCount.
        for (int i = 0; i < kDef.m_kAttackSkills.Count; i++)
        {
            int iSkillTempId = kDef.m_kAttackSkills[i].skillId;

            if (iSkillTempId == 0)
            {
                continue;
            }

            int iSkillLevel = kDef.m_kAttackSkills[i].lv;

            Debuger.Log("Skill Id: " + iSkillTempId + "Skill Lv: " + iSkillLevel);
            Skill kSkill = new Skill(iSkillTempId, iSkillLevel);

            m_kAttackSkills.Add(kSkill);
        }

        Vector3 kSpawnDir = kDef.m_kSpawnDir;

        // The spawn direction is applied as Euler angles and is also passed to each soldier.
        m_kTrans.eulerAngles = kSpawnDir;
        m_lsUnits = new List<Unit>();

        // Graphics quality scales the soldier count: Perfect 1, High 0.9, Medium 0.8, and any
        // other level 0.7.
        float fScale = 0;

        if (QualityManager.Instance.QualityLevel == QUALITY_LEVEL.Perfect)
        {
            fScale = 1f;
        }
        else if (QualityManager.Instance.QualityLevel == QUALITY_LEVEL.High)
        {
            fScale = 0.9f;
        }
        else if (QualityManager.Instance.QualityLevel == QUALITY_LEVEL.Medium)
        {
            fScale = 0.8f;
        }
        else
        {
            fScale = 0.7f;
        }

        // Counts are rounded up, e.g. a maximum of 15 at factor 0.7 gives CeilToInt(10.5) = 11.
        // Troop types other than the four listed keep 0, so they get no flag, soldiers, formation
        // or AttackTargetMgr.
        int nNum = 0;
        if (kDef.m_eMili == EMili.MT_Qi)
        {
            nNum = Mathf.CeilToInt(CommonDefine.FightDefine.m_Max_Soldier_Qi * fScale);
        }
        else if (kDef.m_eMili == EMili.MT_Gong)
        {
            nNum = Mathf.CeilToInt(CommonDefine.FightDefine.m_Max_Soldier_Gong * fScale);
        }
        else if (kDef.m_eMili == EMili.MT_Qiang)
        {
            nNum = Mathf.CeilToInt(CommonDefine.FightDefine.m_Max_Soldier_Qiang * fScale);
        }
        else if (kDef.m_eMili == EMili.MT_Ceshi)
        {
            nNum = Mathf.CeilToInt(CommonDefine.FightDefine.m_Max_Soldier_Ceshi * fScale);
        }

        if (nNum != 0)
        {
            // The pooled flag is coloured by side, labelled with m_strFlag, and placed on the army
            // transform at unit scale.
            m_kQiziObj = MilisPoolManager.Instance.GetQizi();
            m_kQiziObj.SetActive(true);

            var instanceMat = m_kQiziObj.GetComponentInChildren<InstanceQiziMaterial>();

            instanceMat.SetColor(eMySide);
            instanceMat.SetName(m_strFlag);

            m_kQiziObj.transform.position = m_kTrans.position;
            m_kQiziObj.transform.rotation = m_kTrans.rotation;
            m_kQiziObj.transform.localScale = Vector3.one;

           
            for (int i = 0; i < nNum; i++)
            {
                // Soldiers are pooled by model name, an underscore and the numeric side, e.g.
                // model "A" on side 1 is fetched as "A_1".
                GameObject kSoldierObj = MilisPoolManager.Instance.GetSoldier(kDef.m_strSoldierModel + "_" + ((int)eMySide).ToString());
                kSoldierObj.SetActive(true);
                // Each soldier starts at a random point within 5 units on X and Z around the spawn
                // point, before the formation assigns its slot.
                Vector3 kRandomOffset = new Vector3(UnityEngine.Random.Range(-5f, 5f), 0, UnityEngine.Random.Range(-5f, 5f));
                Vector3 kPosition = kDef.m_kSpawnPoint + kRandomOffset;

                // A Unit component is added when the pooled object has none, so every entry in
                // m_lsUnits is non-null.
                Unit kUnit = kSoldierObj.GetComponent<Unit>();

                if (kUnit == null)
                {
                    kUnit = kSoldierObj.AddComponent<Unit>();
                }

                kUnit.Initialize(this, kPosition, kSpawnDir, i);
                m_lsUnits.Add(kUnit);
            }

            // The formation is built only after all units exist, with one slot per spawned
            // soldier.
            SetFormation(nNum);

            // Summoned armies start with their soldiers hidden; OnSummonShow shows them again.
            if (m_bIsSummon)
            {
                for (int i = 0; i < m_lsUnits.Count; i++)
                {
                    m_lsUnits[i].Hide();
                }
            }

            m_kAttackMgr = new AttackTargetMgr(this);
        }

        // The path component is added even when no soldiers were spawned, and it starts at
        // GetSpeed.
        m_kArmyPath = GetObj().AddComponent<ArmyPath>();
        m_kArmyPath.speed = GetSpeed();

        shadowSizeFactor = 1f;
        // The shadow size is 2.5 for a boss, 3 for MT_Che and 1.2 otherwise, and the height factor
        // starts at 1 until Update recomputes it.
        EffectManager.Instance.GetShadowPool().AttachTarget(m_kModelObj);
        if (m_kModelObj != null)
        {
            if (kDef.m_eMili == EMili.MT_Boss)
            {
                shadowSize = new Vector2(2.5f, 2.5f);
            }
            else if (kDef.m_eMili == EMili.MT_Che)
            {
                shadowSize = new Vector2(3, 3);
            }  
            else
            {
                shadowSize = new Vector2(1.2f, 1.2f);
            }
            kShadow = m_kModelObj.GetComponent<ShadowEffect>();



            if (kShadow != null)
            {
                kShadow.size = shadowSize * shadowSizeFactor;
            }
        }

        // The behaviour component is added and told its owner; OnRetreat resets it.
        m_kBehave = GetObj().AddComponent<ArmyBehave>();
        m_kBehave.owner = this;
        CanBeAttack = true;
        NotAutoToAuto = true;
        //行军boss显示
        if (kDef.m_eMili == EMili.MT_Boss && kDef.m_strBossShow != null)
        {
            // Boss show models are scaled to 1.8, and the one template id checked below is scaled
            // to 2 and switched into state 1 of WorldBossStateFight.
            m_kModelObj.transform.localScale = Vector3.one * 1.8f;
            if (GetTempId() == 500001)
            {
                m_kModelObj.transform.localScale = Vector3.one * 2;
                m_kModelObj.GetComponent<WorldBossStateFight>().InState1();
            }

            m_kBossEffects = new List<GameObject>();
            // Names containing "hand" get two copies, one on each hand dot, names containing
            // "root" get one copy under the model, and other names are skipped; "hand" is tested
            // first, so a name containing both words is treated as a hand effect.
            for (int i = 0; i < kDef.m_strBossShow.Length; i++)
            {
                if (kDef.m_strBossShow[i].Contains("hand"))
                {
                    var ob1 = Instantiate(ResourcesManager.Instance.LoadEffectPrefab(kDef.m_strBossShow[i])) as GameObject;
                    var ob2 = Instantiate(ResourcesManager.Instance.LoadEffectPrefab(kDef.m_strBossShow[i])) as GameObject;

                    EffectDot dot = m_kModelObj.GetComponent<EffectDot>();

                    ob1.transform.parent = dot.GetEffectDot("E_handL");
                    m_kBossEffects.Add(ob1);
                    ob1.transform.localPosition = Vector3.zero;

                    ob2.transform.parent = dot.GetEffectDot("E_handR");
                    m_kBossEffects.Add(ob2);
                    ob2.transform.localPosition = Vector3.zero;
                }
                else if (kDef.m_strBossShow[i].Contains("root"))
                {
                    var ob = Instantiate(ResourcesManager.Instance.LoadEffectPrefab(kDef.m_strBossShow[i])) as GameObject;
                    ob.transform.parent = m_kModelObj.transform;
                    ob.transform.localPosition = Vector3.zero;
                    m_kBossEffects.Add(ob);
                }
            }
        }

        // Smoke and skill range both follow the model root because they are parented to it at
        // local position zero.
        m_kSmoke = ResourcesManager.Instance.GetPrefab("ArmySmoke");
        m_kSmoke.transform.parent = m_kModelRootObj.transform;
        m_kSmoke.transform.localPosition = Vector3.zero;
        m_kSmoke.SetActive(true);
        
        m_kSkillRange = ResourcesManager.Instance.GetPrefab("SkillRange");
        m_kSkillRange.transform.parent = m_kModelRootObj.transform;
        m_kSkillRange.transform.localPosition = Vector3.zero;
        m_kSkillRange.SetActive(false);
       
        
    }

    public string GetSoldierModel()
    {
        return m_strSoldierModel;
    }

    public AttackTargetMgr GetAttackTargetMgr()
    {
        return m_kAttackMgr;
    }

    /// <summary>
    /// Does nothing when no AttackTargetMgr exists, which is the case for troop types that spawn no
    /// soldiers.
    /// </summary>
    public void SetAttackTargetMgrTarget(MiliBase target)
    {
        if (m_kAttackMgr != null)
        {
            m_kAttackMgr.SetTargetMili(target);
        }
    }

    /// <summary>
    /// Uses the list indexer directly, so an index outside 0 to GetUnitCount() - 1 throws.
    /// </summary>
    public Unit GetUnitAt(int nIndex)
    {
        return m_lsUnits[nIndex];
    }

    public int GetUnitCount()
    {
        return m_lsUnits.Count;
    }

    /// <summary>
    /// Sets every soldier's m_fireTime to 2, dead ones included.
    /// </summary>
    public void ResetLongAttackTime()
    {
        for (int i = 0; i < m_lsUnits.Count; i++)
        {
            m_lsUnits[i].m_fireTime = 2;
        }
    }

    //玩法加成 移速
    public override float GetExtraMoveSpeedMultiple()
    {
        // The play-mode move bonus is added to the base multiplier, e.g. 1.2 + 0.1 = 1.3.
        return base.GetExtraMoveSpeedMultiple()
            + (float)FightData.Instance().fMoveSpeed;
    }
    public override float GetExtraAttackSpeedMultiple()
    {
        // The play-mode attack bonus multiplies the base value instead, e.g. 1.2 × 1.1 = 1.32.
        return base.GetExtraAttackSpeedMultiple()
            * (float)FightData.Instance().fAttackSpeed;
    }

    public override void Update()
    {
        base.Update();

        if (m_kModelRootObj != null)
        {
            // The model root moves 30% of the remaining gap each frame, e.g. a gap of 10 becomes 7
            // and then 4.9, so the visual trails the logical transform, and the step depends on
            // frame rate.
            m_kModelRootObj.transform.position = Vector3.Lerp(m_kModelRootObj.transform.position, m_kTrans.position, 0.3f);
            m_kModelRootObj.transform.rotation = m_kTrans.rotation;
            if (m_kFormation != null)
            {
                // The flag eases toward the formation's flag point at Time.deltaTime × 12 per
                // frame, which is about 0.2 at 60 frames per second.
                m_kQiziObj.transform.position = Vector3.Lerp(m_kQiziObj.transform.position, m_kFormation.GetQiziG(), Time.deltaTime * 12f);
                m_kQiziObj.transform.rotation = m_kTrans.rotation;

                // The flag's height is then taken from the current model so it follows the model's
                // vertical motion.
                m_kQiziObj.transform.position = new Vector3(m_kQiziObj.transform.position.x, m_kCurrentModelObj.transform.position.y, m_kQiziObj.transform.position.z);
            }

            // Each 1 unit of local height lowers the shadow factor by 0.06, e.g. y 2 gives 0.88.
            shadowSizeFactor = m_kCurrentModelObj.transform.localPosition.y * (-0.06f) + 1;

            if (kShadow != null)
            {
                kShadow.size = shadowSize * shadowSizeFactor;
            }
        }
    }

    public override void FixedUpdate()
    {
        base.FixedUpdate();

        // Auras run only while the army is alive and not retreated; each aura picks its targets
        // with SkillTarget and is reapplied to every target with S_PassiveInitialize on each fixed
        // step.
        if (!IsDead() && !m_bIsDisappear)
        {
            for (int i = 0; i < m_kAuraSkills.Count; i++)
            {
                Skill kSkill = m_kAuraSkills[i];

                List<MiliBase> kTargetList = this.SkillTarget(kSkill, this);

                for (int ii = 0; ii < kTargetList.Count; ii++)
                {
                    this.SkillAffect(kTargetList[ii], kSkill, EState.S_PassiveInitialize);
                }
            }
        }


        //技能冷却
        if (FightData.Instance().bStartFighting)
        {
            // Cooldowns tick only after the fight has started, so time before the battle does not
            // shorten them.
            for (int i = 0; i < m_kActiveSkills.Count; i++)
            {
                m_kActiveSkills[i].Update(Time.fixedDeltaTime);
            }


            // Only the player's own non-summoned armies report a skill state, and it is false when
            // the army is dead, cannot be attacked, is silenced, or is under any of the listed
            // control states or the special animation.
            if (GetSide() == ESide.SIDE_Self && !m_bIsSummon)
            {
                bool bState = true;
                if (m_bDead ||
                    !CanBeAttack ||
                    m_bIsSilented ||
                    m_bIsBeatBack || m_bIsBeatBack || m_bIsVertigo || m_bIsBlinking || m_bIsBeRise || m_bIsConcussion || this._playSpecialAnim || m_bIsChaos)
                {
                    bState = false;
                }

                LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Army_Skill_State, this, bState);
            }

        }
    }

    public override float HPChange(MiliBase kcaster, float fHpChange, EDamageText eDamageText = EDamageText.DT_None)
    {

        // The requested change is kept for the return value; it changes only on a killing blow,
        // e.g. 70 HP left and -100 requested drops HP to -30, so -100 + 30 = -70 is returned.
        float fLeftHp = fHpChange;
        // Records whether the army was already dead before this call, so the death data below
        // updates only on the change from alive to dead.
        bool bNeverDead = IsDead();
        // Invincibility zeroes damage only; healing still goes through.
        if (m_bIsInvincible && fHpChange < 0)
        {
            fHpChange = 0;
        }
        if (fHpChange < 0)
        {
            // Damage taken and the caster's damage dealt are counted after invincibility but
            // before shields, transfer and sharing. kcaster is dereferenced here, so damage needs
            // a caster, and damage between armies of the same side does not raise the caster's
            // total.
            this.GetMiliData().fHpDecToCurrentTimes += Mathf.Abs(fHpChange);
            this.m_nTotalSuffer += Mathf.Abs(fHpChange);
            if (kcaster.GetSide() != this.GetSide())
            {
                kcaster.m_nTotalDamage += Mathf.Abs(fHpChange);
            }
            float fLeftHpChange = 0;

            // The damage is divided by the extra shield factor before it reaches the shields, e.g.
            // -100 with factor 2 is offered as -50. ShieldBuffRefresh returns the shield buffs it
            // used up, which are removed, and the leftover damage through the out parameter.
            float fFactor = GetExtraShieldFactor();
            List<BuffMgr.Buff> kRefreshShieldBuff = this.GetMiliData().ShieldBuffRefresh(fHpChange / fFactor, out fLeftHpChange);

            for (int i = 0; i < kRefreshShieldBuff.Count; i++)
            {
                this.m_kBuffMgr.RemoveBuff(kRefreshShieldBuff[i]);
            }

            fHpChange = fLeftHpChange;

            // The transfer buff applies only while this army's HP fraction is below its first
            // parameter. The first ally from GetArmyBySideHPPer whose fraction is above the second
            // parameter takes the third-parameter share through its own HPChange, and only one
            // ally ever receives it.
            BuffMgr.Buff transDamageBuff = this.GetBuffMgr().GetTransDamageBuff();

            bool bIsTransDamage = false;
            if (transDamageBuff != null)
            {
                float fCurHpPer = this.GetMiliData().fHP / this.GetHpInit();
                if (fCurHpPer < transDamageBuff.GetParas())
                {
                    List<Army> kWholeHpArmys = FightData.Instance().kFightMain.GetArmyBySideHPPer(this.GetSide(), 1, false);
                    for (int i = 0; i < kWholeHpArmys.Count; i++)
                    {
                        float fWholeCurHpPer = kWholeHpArmys[i].GetMiliData().fHP / kWholeHpArmys[i].GetHpInit();

                        if (fWholeCurHpPer > transDamageBuff.GetBuffParas2())
                        {
                            // With a third parameter of 0.3, -100 sends -30 to the ally and leaves
                            // -70 here.
                            kWholeHpArmys[i].HPChange(kcaster, fHpChange * transDamageBuff.GetBuffParas3(), EDamageText.DT_None);

                            fHpChange = fHpChange * (1f - transDamageBuff.GetBuffParas3());
                            bIsTransDamage = true;
                            break;
                        }
                    }
                }
            }

            // Sharing runs only when no damage was transferred, and fDesFactor sums the fractions
            // that allies take from both kinds of sharing.
            if (!bIsTransDamage)
            {
                float fDesFactor = 0f;

                //距离最近的兵分伤害
                BuffMgr.Buff shareDamageBuff = this.GetBuffMgr().GetShareDamageBuff();
                // This step runs only when this army lacks the share buff itself. Allies holding
                // it with an HP fraction at or above its first parameter split the damage, and
                // since each helper holds the buff, its own recursive HPChange skips this step.
                if (shareDamageBuff == null)
                {
                    List<Army> kCanShareDamageArmys = new List<Army>();
                    List<Army> kAllies = FightData.Instance().kFightMain.GetArmysWithOutSummonBySide(this.GetSide());
                    for (int i = 0; i < kAllies.Count; i++)
                    {
                        BuffMgr.Buff shareDamageBuffAlly = kAllies[i].GetBuffMgr().GetShareDamageBuff();
                        float fCurHpPer = kAllies[i].GetMiliData().fHP / kAllies[i].GetHpInit();

                        if (shareDamageBuffAlly != null &&
                            fCurHpPer >= shareDamageBuffAlly.GetParas())
                        {
                            kCanShareDamageArmys.Add(kAllies[i]);
                        }
                    }

                    for (int i = 0; i < kCanShareDamageArmys.Count; i++)
                    {
                        BuffMgr.Buff shareDamageBuffAlly = kCanShareDamageArmys[i].GetBuffMgr().GetShareDamageBuff();
                        if (shareDamageBuffAlly != null)
                        {
                            // Each helper takes its second parameter divided by the number of
                            // helpers, e.g. two helpers at 0.4 each take 0.2 of the damage,
                            // together 0.4.
                            float fPer = shareDamageBuffAlly.GetBuffParas2() / kCanShareDamageArmys.Count;
                            kCanShareDamageArmys[i].HPChange(kcaster, fHpChange * fPer, EDamageText.DT_None);
                            fDesFactor += fPer;
                        }
                    }
                }


                //相同兵类分伤害
                BuffMgr.Buff shareDamageByIdBuff = this.GetBuffMgr().GetShareDamageByIdBuff();
                // The second kind of sharing also runs only when this army lacks the buff; allies
                // whose buff's first parameter, as an int, equals this army's template id take
                // part, split the same way.
                if (shareDamageByIdBuff == null)
                {
                    List<Army> kCanShareDamageArmys = new List<Army>();
                    List<Army> kAllies = FightData.Instance().kFightMain.GetArmysWithOutSummonBySide(this.GetSide());
                    for (int i = 0; i < kAllies.Count; i++)
                    {
                        BuffMgr.Buff shareDamageBuffAlly = kAllies[i].GetBuffMgr().GetShareDamageByIdBuff();
                        if (shareDamageBuffAlly != null
                            && (int)shareDamageBuffAlly.GetParas() == this.GetTempId())
                        {
                            kCanShareDamageArmys.Add(kAllies[i]);
                        }
                    }

                    for (int i = 0; i < kCanShareDamageArmys.Count; i++)
                    {
                        BuffMgr.Buff shareDamageBuffAlly = kCanShareDamageArmys[i].GetBuffMgr().GetShareDamageByIdBuff();
                        if (shareDamageBuffAlly != null)
                        {
                            float fPer = shareDamageBuffAlly.GetBuffParas2() / kCanShareDamageArmys.Count;
                            kCanShareDamageArmys[i].HPChange(kcaster, fHpChange * fPer, EDamageText.DT_None);

                            fDesFactor += fPer;
                        }
                    }
                }

                // The army keeps the rest, e.g. shares of 0.4 and 0.3 add to 0.7, so only 30% of
                // the damage reaches its own HP.
                fHpChange = fHpChange * (1f - fDesFactor);
            }


        }


        // Soldiers are killed before HP is applied, so the HP per soldier is worked out from the
        // HP before this hit.
        SomeBodyDeath(fHpChange);
        this.GetMiliData().fHP += fHpChange;
        // Floating text is shown only while the army can be attacked and was not already dead.
        if (CanBeAttack && !m_bDead)
        {
            ShowSpringText(fHpChange, eDamageText, kcaster);
        }
        // HP is floored at zero on the killing blow, then capped at the initial HP, so any heal,
        // including a full GetHpInit heal, cannot go above the maximum.
        if (this.GetMiliData().fHP <= 0)
        {
            fLeftHp -= this.GetMiliData().fHP;
            m_bDead = true;

            this.GetMiliData().fHP = 0;
        }
        this.GetMiliData().fHP = Mathf.Min(this.GetMiliData().fHP, this.GetHpInit());
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Army_Data_Update_Hp, this, fHpChange);

        // Death data is updated only on the first change to dead and only when no resurrection
        // buff with a positive parameter is present.
        if (!bNeverDead && m_bDead && !HasResurrectionBuff())
        {
            UpdateDeathData();
        }


        return fLeftHp;
    }

    /// <summary>
    /// For damage, the damage text flags are tested in a fixed order and the last matching flag
    /// wins, so YuanShe outranks BackAttack, QunGong, Tuji, DUNSHOU and Critical. bIsCrit stays
    /// true even when a later flag replaces the Critical type. A zero change shows Invincible or
    /// Absorb unless dodge or vampiric is flagged, dodge shows Dodge, a vampiric-only zero shows
    /// nothing special, and positive values show Recover.
    /// </summary>
    protected void ShowSpringText(float fHpChange, EDamageText eDamageText, MiliBase kcaster)
    {
        bool bIsCrit = false;
        EDamageText damageType = EDamageText.DT_None;
        if (fHpChange < 0)
        {
            damageType = EDamageText.DT_None;
            if ((eDamageText & EDamageText.DT_Critical) != 0)
            {
                bIsCrit = true;
                damageType = EDamageText.DT_Critical;
            }
            if ((eDamageText & EDamageText.DT_DUNSHOU) != 0)
            {
                damageType = EDamageText.DT_DUNSHOU;
            }
            if ((eDamageText & EDamageText.DT_Tuji) != 0)
            {
                damageType = EDamageText.DT_Tuji;
            }
            if ((eDamageText & EDamageText.DT_QunGong) != 0)
            {
                damageType = EDamageText.DT_QunGong;
            }
            if ((eDamageText & EDamageText.DT_BackAttack) != 0)
            {
                damageType = EDamageText.DT_BackAttack;
            }
            if ((eDamageText & EDamageText.DT_YuanShe) != 0)
            {
                damageType = EDamageText.DT_YuanShe;
            }
        }
        else if (fHpChange == 0)
        {
            if ((eDamageText & EDamageText.DT_Dodge) == 0 && (eDamageText & EDamageText.DT_Vampiric) == 0)
            {
                if (m_bIsInvincible)
                {
                    damageType = EDamageText.DT_Invincible;
                }
                else
                {
                    damageType = EDamageText.DT_Absorb;
                }
            }
            else if ((eDamageText & EDamageText.DT_Dodge) != 0)
            {
                damageType = EDamageText.DT_Dodge;
            }
        }
        else if (fHpChange > 0)
        {
            damageType = EDamageText.DT_Recover;
        }
        SpringTextManager.Instance.SpringText(GetTrans(), fHpChange, damageType, GetSide(), bIsCrit,null,kcaster);
    }

    protected void SomeBodyDeath(float fDecrase)
    {
        if (fDecrase >= 0)
        {
            return;
        }
        // Each full share of HP per living soldier in the damage kills one soldier, e.g. 1000 HP
        // over 10 living soldiers is 100 each, so 250 damage kills FloorToInt(2.5) = 2.
        int nDeadNum = Mathf.Max(0, Mathf.FloorToInt(-fDecrase / CaculateHpPerSoldire()));
        if (nDeadNum == 0)
        {
            return;
        }
        // Soldiers die from the end of the list backwards, and each death sends Army_Unit_Dead
        // with the soldier's index before the unit is marked dead.
        for (int i = m_lsUnits.Count - 1; i >= 0; i--)
        {
            if (!m_lsUnits[i].GetIsDead())
            {
                LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Army_Unit_Dead, this, i);
                m_lsUnits[i].SetIsDead(true);
                nDeadNum--;
                if (nDeadNum == 0)
                {
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Every renderer under both models, inactive ones included, gets a red _Color, and each
    /// soldier is tinted through its own ToRed.
    /// </summary>
    public void ToRed()
    {
        if (m_kModelObj != null)
        {
            Renderer[] kRenderers = m_kModelObj.GetComponentsInChildren<Renderer>(true);
            for (int i = 0; i < kRenderers.Length; i++)
            {
                kRenderers[i].material.SetColor("_Color", new Color(1f, 0.125f, 0.125f, 1f));
            }
        }
        if (m_kModelObj2 != null)
        {
            Renderer[] kRenderers = m_kModelObj2.GetComponentsInChildren<Renderer>(true);
            for (int i = 0; i < kRenderers.Length; i++)
            {
                kRenderers[i].material.SetColor("_Color", new Color(1f, 0.125f, 0.125f, 1f));
            }
        }

        for (int i = 0; i < m_lsUnits.Count; i++)
        {
            m_lsUnits[i].ToRed();
        }
    }

    /// <summary>
    /// Puts the same renderers and soldiers back to white, undoing ToRed.
    /// </summary>
    public void ToNormal()
    {
        if (m_kModelObj != null)
        {
            Renderer[] kRenderers = m_kModelObj.GetComponentsInChildren<Renderer>(true);
            for (int i = 0; i < kRenderers.Length; i++)
            {
                kRenderers[i].material.SetColor("_Color", Color.white);
            }
        }
        if (m_kModelObj2 != null)
        {
            Renderer[] kRenderers = m_kModelObj2.GetComponentsInChildren<Renderer>(true);
            for (int i = 0; i < kRenderers.Length; i++)
            {
                kRenderers[i].material.SetColor("_Color", Color.white);
            }
        }

        for (int i = 0; i < m_lsUnits.Count; i++)
        {
            m_lsUnits[i].ToNormal();
        }
    

    }

    /// <summary>
    /// Counts living soldiers and divides the current HP among them; it returns 0 when no soldier
    /// is alive.
    /// </summary>
    private float CaculateHpPerSoldire()
    {
        int nCount = 0;
        for (int i = 0; i < m_lsUnits.Count; i++)
        {
            if (!m_lsUnits[i].GetIsDead())
            {
                nCount += 1;
            }
        }
        if (nCount == 0)
        {
            return 0;
        }
        return GetMiliData().fHP / nCount;
    }

    /// <summary>
    /// A resurrection buff counts only when its parameter is above zero.
    /// </summary>
    public override bool HasResurrectionBuff()
    {
        if (GetBuffMgr().GetResurrectionBuff() != null && GetBuffMgr().GetResurrectionBuff().GetParas() > 0)
        {
            return true;
        }
        return false;
    }

    public override void OnSummonShow()
    {
        base.OnSummonShow();
        for (int i = 0; i < m_lsUnits.Count; i++)
        {
            m_lsUnits[i].Show();
        }
    }

    /// <summary>
    /// Unlike OnHide, this despawns the soldiers and returns the flag to the pool rather than just
    /// hiding them.
    /// </summary>
    public override void OnSummonHide()
    {
        base.OnSummonHide();
        for (int i = 0; i < m_lsUnits.Count; i++)
        {
            m_lsUnits[i].Despawn();
        }

        MilisPoolManager.Instance.Despawn(m_kQiziObj);
    }

    /// <summary>
    /// Hides soldiers and deactivates the flag but keeps both, so they can be shown again.
    /// </summary>
    public override void OnHide()
    {
        base.OnHide();
        for (int i = 0; i < m_lsUnits.Count; i++)
        {
            m_lsUnits[i].Hide();
        }
        if (m_kQiziObj != null)
        {
            m_kQiziObj.SetActive(false);
        }
    }

    private void HideShadow()
    {
        if (kShadow != null)
        {
            kShadow.Hide();
        }
    }

    private void ShowShadow()
    {
        if (kShadow != null)
        {
            kShadow.Show();
        }
    }

    /// <summary>
    /// Resets combat state on death: the order arrow is hidden for the player's side, visuals are
    /// hidden, the target and cast flags are cleared, the army becomes untargetable, the path is
    /// uninitialized, buffs are cleared, boss effects are hidden, and every active skill restarts
    /// on full cooldown.
    /// </summary>
    public override void OnDeathInit()
    {
        base.OnDeathInit();


        if (GetSide() == ESide.SIDE_Self)
        {
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Army_OrderArrow_Hide, this);
        }
        if (m_kQiziObj != null)
        {
            m_kQiziObj.SetActive(false);
        }
        m_kSmoke.SetActive(false);
        HideShadow();

        SetTargetMili(null);
        m_bBigSkillCast = false;
        m_bSmallSkillCast = false;
        m_bAttackCast = false;

        m_eArmyOrder = eArmyOrder.None;

        CanBeAttack = false;

        Attacker = null;

        GetArmyPath().ToUninit();

        GetBuffMgr().ClearBuff();

        if (m_kBossEffects != null)
        {
            for (int i = 0; i < m_kBossEffects.Count; i++)
            {
                m_kBossEffects[i].SetActive(false);
            }
        }

        for (int i = 0; i < m_kActiveSkills.Count; i++)
        {
            m_kActiveSkills[i].ResetCurrentTime();
        }
    }

    /// <summary>
    /// Runs after OnDeathInit to return soldiers and flag to their pools and disable the path
    /// component.
    /// </summary>
    public override void OnDeathHide()
    {
        base.OnDeathHide();
        for (int i = 0; i < m_lsUnits.Count; i++)
        {
            m_lsUnits[i].Despawn();
        }
        //战术不调用Despawn就不会回收
        //战术的兵回收
        MilisPoolManager.Instance.Despawn(m_kQiziObj);
        //战术关闭寻路

        m_kArmyPath.enabled = false;
    }

    public void OnRetreat()
    {
        // Sends the HP update event without an HP change.
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Army_Data_Update_Hp, this);

        if (m_kFormation != null)
        {
            // The flag and soldiers are touched only when a formation exists, and soldiers are
            // hidden rather than despawned so UnRetreat can show them again.
            m_kQiziObj.SetActive(false);

            for (int i = 0; i < m_lsUnits.Count; i++)
            {
                //战术不删除，战术的兵还是会动的
                m_lsUnits[i].Hide();
            }
        }

        // Setting m_bIsDisappear stops aura skills in FixedUpdate until UnRetreat clears it.
        m_bIsDisappear = true;
        HideShadow();
        m_kBehave.Reset();
        SetTargetMili(null);
        m_bBigSkillCast = false;
        m_bSmallSkillCast = false;
        m_eArmyOrder = eArmyOrder.None;
        CanBeAttack = false;
        GetArmyPath().ToUninit();
        GetBuffMgr().ClearBuff();
        m_kModelRootObj.SetActive(false);
        m_kSmoke.SetActive(false);

        if (m_kBossEffects != null)
        {
            for (int i = 0; i < m_kBossEffects.Count; i++)
            {
                m_kBossEffects[i].SetActive(false);
            }
        }
    }

    public void UnRetreat()
    {
        // Brings a retreated army back: it becomes alive and targetable, the path is
        // reinitialized, and it is fully healed through HPChange with itself as caster, which the
        // cap in HPChange limits to the initial HP.
        m_eArmyOrder = eArmyOrder.None;
        m_bIsDisappear = false;
        m_bDead = false;
        CanBeAttack = true;
        ShowShadow();
        if (m_kQiziObj != null)
            m_kQiziObj.SetActive(true);
        GetArmyPath().ToInit();
        this.HPChange(this, GetHpInit(), EDamageText.DT_None);

        // The Z offset from the side exit is positive for the player and ally sides and negative
        // for the others.
        float factor = GetSide() == ESide.SIDE_Self || GetSide() == ESide.SIDE_Ally ? 1 : -1;

        // ran lies between 1 and 15, so the first branch below is taken for values under 15.
        float ran = UnityEngine.Random.Range(1f, 15f);

        float rand;

        if (ran < 15)
        {
            // That branch pushes X out of the middle, e.g. -4 becomes -14 and 7 becomes 17, giving
            // an offset between 10 and 19 on either side.
            rand = UnityEngine.Random.Range(-9f, 9f);
            if (rand < 0)
                rand -= 10;
            else
                rand += 10;
        }
        else
        {
            rand = UnityEngine.Random.Range(-18f, 18f);
        }

        ran *= factor;

        Vector3 randomOffset = new Vector3(rand, 0, ran);

        // The army is placed near its side exit, then the flag, formation slots and every soldier
        // are moved onto it and revived.
        GetTrans().position = GetSideExit().GetPos() + randomOffset;
        if (m_kFormation != null)
        {
            m_kQiziObj.transform.position = GetTrans().position;
            UpdateFormationPosition();

            for (int i = 0; i < m_lsUnits.Count; i++)
            {
                m_lsUnits[i].GetTransform().position = GetTrans().position;
                m_lsUnits[i].Show();
                m_lsUnits[i].SetIsDead(false);
            }
        }

        SetAction(eGroupAction.GA_IDLE);

        m_kModelRootObj.SetActive(true);
        m_kModelRootObj.transform.position = GetTrans().position;

        m_kSmoke.SetActive(true);
    }

    /// <summary>
    /// Revives in place: clears the attacker, shows the shadow and flag, makes the army targetable,
    /// plays "stand", heals to full through HPChange and reinitializes the path; it does not move
    /// the army or revive soldiers.
    /// </summary>
    public override void OnResurrectOriginal()
    {
        Attacker = null;
        ShowShadow();
        m_bDead = false;
        if (m_kQiziObj != null)
            m_kQiziObj.SetActive(true);
        CanBeAttack = true;
        SetAction(eGroupAction.GA_IDLE);
        PlayCurMotion("stand");
        this.HPChange(this, GetHpInit(), EDamageText.DT_None);

        GetArmyPath().ToInit();
    }

    /// <summary>
    /// Revives, moves the transform to the spawn point, then snaps the visuals there.
    /// </summary>
    public void OnResurrectAtSpawnPoint()
    {
        OnResurrectOriginal();
        GetTrans().position = this.m_kSpawnPoint;
        ResetResurrectPos();
    }

    /// <summary>
    /// Snaps the model root and flag to the transform, then, when a formation exists, re-slots
    /// every soldier, moves it onto the army, shows it and marks it alive.
    /// </summary>
    public void ResetResurrectPos()
    {
        m_kModelRootObj.transform.position = GetTrans().position;
        if (m_kQiziObj != null)
            m_kQiziObj.transform.position = GetTrans().position;

        if (m_kFormation != null)
        {
            UpdateFormationPosition();
            for (int i = 0; i < m_lsUnits.Count; i++)
            {
                m_lsUnits[i].GetTransform().position = GetTrans().position;
                m_lsUnits[i].Show();
                m_lsUnits[i].SetIsDead(false);
            }
        }

        m_kSmoke.SetActive(true);
    }

    public void OnResurrectAtExit()
    {
        OnResurrectOriginal();

        // fRan lies between 0 and 15 times the side factor, so for the non-player sides it is zero
        // or below and the first branch is always taken.
        float fFactor = GetSide() == ESide.SIDE_Self || GetSide() == ESide.SIDE_Ally ? 1 : -1;
        float fRan = UnityEngine.Random.Range(0f, 15f) * fFactor;

        float fRand;
        if (fRan < 5)
        {
            // In that branch X is pushed outward by 5, e.g. -3 becomes -8, giving an offset
            // between 5 and 18 on either side; otherwise it is anywhere between -18 and 18.
            fRand = UnityEngine.Random.Range(-13f, 13f);
            if (fRand < 0)
                fRand -= 5;
            else
                fRand += 5;
        }
        else
        {
            fRand = UnityEngine.Random.Range(-18f, 18f);
        }


        Vector3 randomOffset = new Vector3(fRand, 0, fRan);

        GetTrans().position = GetSideExit().GetPos() + randomOffset;

        ResetResurrectPos();
    }

    /// <summary>
    /// The formation is re-anchored on the current model's position and facing, and each soldier
    /// gets its own slot as a target position to move toward.
    /// </summary>
    public void UpdateFormationPosition()
    {
        if (m_kFormation != null)
        {
            m_kFormation.SetArmyPosAndDir(m_kCurrentModelObj.transform.position, m_kCurrentModelObj.transform.forward);


            for (int i = 0; i < m_lsUnits.Count; i++)
            {
                m_lsUnits[i].SetTargetPos(m_kFormation.GetPosG(i));
            }
        }
    }

    public void SetAction(eGroupAction eAction)
    {
        m_eCurrentAction = eAction;
    }

    /// <summary>
    /// This and SetMoveAnimSpeed both set the army's single motion scale, so whichever runs last
    /// sets it.
    /// </summary>
    public void SetAttackAnimSpeed(float fSpeed)
    {
        for (int i = 0; i < m_lsUnits.Count; i++)
        {
            m_lsUnits[i].SetAttackAnimSpeed(fSpeed);
        }

        m_MotionCtrl.SetMotionScale(fSpeed);
    }

    public void SetMoveAnimSpeed(float fSpeed)
    {
        for (int i = 0; i < m_lsUnits.Count; i++)
        {
            m_lsUnits[i].SetMoveAnimSpeed(fSpeed);
        }
        m_MotionCtrl.SetMotionScale(fSpeed);
    }

    /// <summary>
    /// Changes only the path speed; Initialize seeds the same field from GetSpeed.
    /// </summary>
    public void SetSpeed(float speed)
    {
        m_kArmyPath.speed = speed;
    }

    /// <summary>
    /// Stores the direction for the army and passes direction and time to every soldier.
    /// </summary>
    public void SetBeatBackInfo(Vector3 kTujiDir, float time)
    {
        m_kBeBeatBackDir = kTujiDir;
        foreach (var unit in m_lsUnits)
        {
            unit.SetBeatBackInfo(kTujiDir, time);
        }
    }

    /// <summary>
    /// Starts a big cast: clears the small-cast flag, makes the skill current, restarts its
    /// cooldown and updates the battle guide flags.
    /// </summary>
    public void BigSkillCast(Skill skill)
    {
        m_bBigSkillCast = true;
        m_bSmallSkillCast = false;

        m_kCurSkill = skill;
        skill.ResetCurrentTime();
        JuedeGuideState(skill);
    }

    /// <summary>
    /// Unlike BigSkillCast, this leaves the big-cast flag as it is and does not touch the battle
    /// guides.
    /// </summary>
    public void SmallSkillCast(Skill skill)
    {
        m_bSmallSkillCast = true;
        m_kCurSkill = skill;
        skill.ResetCurrentTime();
    }

    public void AttackCast()
    {
        m_bAttackCast = true;
    }

    public bool IsAttackCast()
    {
        return m_bAttackCast;
    }

    public void AttackCastEnd()
    {
        m_bAttackCast = false;
    }

    /// <summary>
    /// Checks each battle guide present in FightData and sets its click flags when the cast skill's
    /// id matches the big active skill of the army that guide tracks. An early return in one
    /// guide's check skips every guide after it.
    /// </summary>
    private void JuedeGuideState(Skill skill)
    {
        if (FightData.Instance().kBattleGuide != null)
        {
            if (!FightData.Instance().kBattleGuide.yingdao1Finish)//在释放小技能的状态中
            {
                return;
            }
            if (FightData.Instance().kBattleGuide.selectArmy == null)
            {
                return;
            }
            if (skill.skillId == FightData.Instance().kBattleGuide.selectArmy.GetBigActiveSkill().skillId)
            {
                FightData.Instance().kBattleGuide.yingdao2Finish = true;
            }
        }
        if (FightData.Instance().kFirstBattleGuide != null)
        {
            if (!FightData.Instance().kFirstBattleGuide.m_bClickThirdEnemy)
            {
                return;
            }

            if (skill.skillId == FightData.Instance().kFirstBattleGuide.m_curArmy.GetBigActiveSkill().skillId)
            {
                FightData.Instance().kFirstBattleGuide.m_bIfClickSkill = true;
            }
            else if (FightData.Instance().kFirstBattleGuide.m_armyZhouyu != null
                && skill.skillId == FightData.Instance().kFirstBattleGuide.m_armyZhouyu.GetBigActiveSkill().skillId)
            {
                FightData.Instance().kFirstBattleGuide.m_bClickZhouyuSkill = true;
            }
        }

        if (FightData.Instance().kSecondBattleGuide != null)
        {
            if (!FightData.Instance().kSecondBattleGuide.m_bIfClickTarget)//在释放小技能的状态中
            {
                return;
            }

            if (skill.skillId == FightData.Instance().kSecondBattleGuide.m_curArmy.GetBigActiveSkill().skillId)
            {
                FightData.Instance().kSecondBattleGuide.m_bIfClickSkill = true;
            }
        }
        if (FightData.Instance().kLvBuBattleGuide != null)
        {
            if (FightData.Instance().kLvBuBattleGuide.m_armyZhangFei != null
                && skill.skillId == FightData.Instance().kLvBuBattleGuide.m_armyZhangFei.GetBigActiveSkill().skillId)
            {
                FightData.Instance().kLvBuBattleGuide.m_bClickChaoFeng = true;
            }
            if (FightData.Instance().kLvBuBattleGuide.m_armyLiuBei != null
                && skill.skillId == FightData.Instance().kLvBuBattleGuide.m_armyLiuBei.GetBigActiveSkill().skillId)
            {
                FightData.Instance().kLvBuBattleGuide.m_bClickBianLong = true;
            }
            if (FightData.Instance().kLvBuBattleGuide.m_armyGuanyu != null
               && skill.skillId == FightData.Instance().kLvBuBattleGuide.m_armyGuanyu.GetBigActiveSkill().skillId)
            {
                FightData.Instance().kLvBuBattleGuide.m_bGuanYuSkill = true;
            }
        }

        if (FightData.Instance().kDongZhuoBattleGuide != null)
        {
            if (!FightData.Instance().kDongZhuoBattleGuide.m_bSelectDongZhuo)//在释放小技能的状态中
            {
                return;
            }

            if (skill.skillId == FightData.Instance().kDongZhuoBattleGuide.m_armyLvBu.GetBigActiveSkill().skillId)
            {
                FightData.Instance().kDongZhuoBattleGuide.m_bClickLvBuSkill = true;
            }
        }
    }

    public void BigSkillCastEnd()
    {
        m_bBigSkillCast = false;
    }
    public void SmallSkillCastEnd()
    {
        m_bSmallSkillCast = false;
    }


    public bool IsBigSkillCast()
    {
        return m_bBigSkillCast;
    }
    public bool IsSmallSkillCast()
    {
        return m_bSmallSkillCast;
    }

    public BuffMgr GetBuffMgr()
    {
        return m_kBuffMgr;
    }

    public List<ActiveSkill> GetActiveSkills()
    {
        return m_kActiveSkills;
    }

    /// <summary>
    /// Returns the first active skill whose skillIndex is 1, or null when there is none.
    /// </summary>
    public ActiveSkill GetBigActiveSkill()
    {
        for (int i = 0; i < m_kActiveSkills.Count; i++)
        {
            if (m_kActiveSkills[i].skillIndex == 1)
            {
                return m_kActiveSkills[i];
            }
        }
        return null;
    }

    /// <summary>
    /// An index at or past the end gives null, but a negative index still reaches the list indexer.
    /// </summary>
    public Skill GetAttackSkillsByIndex(int index)
    {
        if (index >= m_kAttackSkills.Count)
            return null;
        return m_kAttackSkills[index];
    }

    public int GetAttackSkillsCount()
    {
        return m_kAttackSkills.Count;
    }

    /// <summary>
    /// Returns the first passive skill with the given template id, or null.
    /// </summary>
    public Skill GetPassiveSkillsByTempId(int tempId)
    {
        for (int i = 0; i < m_kPassiveSkills.Count; i++)
        {
            if (m_kPassiveSkills[i].skillId == tempId)
            {
                return m_kPassiveSkills[i];
            }
        }
        return null;
    }

    public List<Skill> GetPassiveSkills()
    {
        return m_kPassiveSkills;
    }

    public List<BSupply> FindSupplyOnPath(out BSupply closest)
    {
        List<BSupply> kRst = new List<BSupply>();

        float fMaxDis = 99999f;
        closest = null;

        // Only living neutral items of type MT_Supply are considered.
        List<BItem> kSupplys = FightData.Instance().kFightMain.GetBItemsBySide(ESide.SIDE_Neutral);
        for (int i = 0; i < kSupplys.Count; i++)
        {
            BItem kItem = kSupplys[i];
            if (!kItem.IsDead() && kItem.GetEMili() == EMili.MT_Supply)
            {
                float fSupplyDis = (kItem.GetPos() - this.GetSideExit().GetPos()).magnitude;
                float fUnitToSupplyDis = (this.GetPos() - kItem.GetPos()).magnitude;
                float fUnitToExitDis = (this.GetPos() - this.GetSideExit().GetPos()).magnitude;
                // A supply is kept when the army is farther from its exit than the supply is, and
                // farther from the exit than from the supply, e.g. army 30 from the exit, supply
                // 10 from the exit and 20 from the army is kept.
                if (fUnitToExitDis > fSupplyDis && fUnitToExitDis > fUnitToSupplyDis)
                {
                    BSupply kSupply = kItem as BSupply;
                    kRst.Add(kSupply);
                    float fDist = (this.GetPos() - kItem.GetPos()).magnitude;
                    // closest ends as the kept supply nearest the army, or null when none qualify.
                    if (fMaxDis > fDist)
                    {
                        fMaxDis = fDist;
                        closest = kSupply;
                    }
                }
            }
        }

        return kRst;
    }

    public BExit GetSideExit()
    {
        return FightData.Instance().kFightMain.GetExitBySide(m_eMySide);
    }

    public eGroupAction GetAction()
    {
        return m_eCurrentAction;
    }

    /// <summary>
    /// Each of the four soldier troop types gets its own formation type, anchored at the army
    /// position and facing world forward; any other type leaves m_kFormation null.
    /// </summary>
    void SetFormation(int nSoldires)
    {
        if (GetEMili() == EMili.MT_Qiang)
        {
            m_kFormation = new Formation(Formation.eFormationType.FT_QIANG, m_kTrans.position, Vector3.forward, nSoldires);
        }
        else if (GetEMili() == EMili.MT_Gong)
        {
            m_kFormation = new Formation(Formation.eFormationType.FT_GONG, m_kTrans.position, Vector3.forward, nSoldires);
        }
        else if (GetEMili() == EMili.MT_Qi)
        {
            m_kFormation = new Formation(Formation.eFormationType.FT_QI, m_kTrans.position, Vector3.forward, nSoldires);
        }
        else if (GetEMili() == EMili.MT_Ceshi)
        {
            m_kFormation = new Formation(Formation.eFormationType.FT_CESHI, m_kTrans.position, Vector3.forward, nSoldires);
        }
    }

    public override float GetAttackValue(MiliBase mili)
    {
        // In MOBA mode non-summoned armies gain attack per kill, e.g. 3 kills with an increase of
        // 0.1 multiply the base by 1.3; the magic attack and magic defence overrides below scale
        // the same way, but physical defence does not.
        if (FightData.Instance().ePlayMode == EPlayMode.PM_MOBA && !m_bIsSummon)
        {
            return base.GetAttackValue(mili) * (1 + m_nKillNum * CommonDefine.FightDefine.m_Kill_Increase);
        }

        return base.GetAttackValue(mili);
    }

    public override float GetDefendValue(MiliBase mili)
    {

        return base.GetDefendValue(mili);
    }

    public override float GetMagicAttackValue(MiliBase mili)
    {
        if (FightData.Instance().ePlayMode == EPlayMode.PM_MOBA && !m_bIsSummon)
        {
            return base.GetMagicAttackValue(mili) * (1 + m_nKillNum * CommonDefine.FightDefine.m_Kill_Increase);
        }

        return base.GetMagicAttackValue(mili);
    }

    public override float GetMagicDefendValue(MiliBase mili)
    {
        if (FightData.Instance().ePlayMode == EPlayMode.PM_MOBA && !m_bIsSummon)
        {
            return base.GetMagicDefendValue(mili) * (1 + m_nKillNum * CommonDefine.FightDefine.m_Kill_Increase);
        }
        return base.GetMagicDefendValue(mili);
    }

    public ArmyPath GetArmyPath()
    {
        return m_kArmyPath;
    }

    public ArmyBehave GetBehave()
    {
        return m_kBehave;
    }

    public Vector3 GetVel()
    {
        return m_kArmyPath.kCurrentVelocity;
    }

    /// <summary>
    /// Clears the target so the retreat does not keep attacking.
    /// </summary>
    public void RetreatOrder()
    {
        m_eArmyOrder = eArmyOrder.ReteatOrder;
        NotAutoToAuto = false;
        SetTargetMili(null);
    }

    public void MoveOrder(Vector3 targetPos)
    {
        m_eArmyOrder = eArmyOrder.MoveOrder;
        // Both move orders switch off the path's cut component and clear the target; AttackOrder
        // leaves the cut component alone.
        GetArmyPath().cut.enabled = false;
        movePos = targetPos;
        NotAutoToAuto = false;

        SetTargetMili(null);
    }

    public void MoveAttackOrder(Vector3 targetPos)
    {
        m_eArmyOrder = eArmyOrder.MoveAttackOrder;
        GetArmyPath().cut.enabled = false;
        movePos = targetPos;
        NotAutoToAuto = false;

        SetTargetMili(null);
    }

    public void AttackOrder(MiliBase target)
    {
        m_eArmyOrder = eArmyOrder.AttackOrder;
        SetTargetMili(target);
        NotAutoToAuto = false;
    }

    public void ActiveSkillCast(Skill skill)
    {
        // Any previous skill target is cleared first, so a cast below happens only after one of
        // the branches sets a target or the skill needs none.
        SetSkillTarget(null);
        skill.target = null;
        var skillDesc = skill.GetSkillDesc();
        // Skills aimed at self, allies, the ally with the most HP, or with no release target (-1)
        // cast at once.
        if (skillDesc.m_eSkillReleaseTarget == (int)SkillReleaseType.SRT_Self
            || skillDesc.m_eSkillReleaseTarget == (int)SkillReleaseType.SRT_Ally
            || skillDesc.m_eSkillReleaseTarget == -1
            || skillDesc.m_eSkillReleaseTarget == (int)SkillReleaseType.SRT_XueLiangZuiDuoHaoYou)
        {
            if (skillDesc.m_nIsBig == 1)
            {
                this.BigSkillCast(skill);
            }
            else
            {
                this.SmallSkillCast(skill);
            }
        }
        else if (skillDesc.m_eSkillReleaseTarget == (int)SkillReleaseType.SRT_SelfPos 
            || skillDesc.m_eSkillReleaseTarget == (int)SkillReleaseType.SRT_AllyPos)
        {
            // Skills placed on self or an ally position cast only when SkillTarget finds at least
            // one target.
            List<MiliBase> kTargets = this.SkillTarget(skill, this);
            if (kTargets.Count > 0)
            {
                if (skillDesc.m_nIsBig == 1)
                {
                    this.BigSkillCast(skill);
                }
                else
                {
                    this.SmallSkillCast(skill);
                }
            }
        }
        else if (skillDesc.m_eSkillDamage != -1)
        {
            // Damaging skills use the current target when it can be attacked and is an army that
            // may be a skill target. If the edge distance is at or beyond the effect range, the
            // army is ordered to attack and no cast happens, e.g. range 10, bound radius 2 and
            // distance 11 gives 9, so it casts.
            if (this.IsTargetCanAttack() && m_kTarget.IsArmyType() && m_kTarget.IsEMiliCanBeSkillTarget())
            {
                if (Vector3.Distance(m_kTarget.GetPos(), GetPos()) - m_kTarget.m_fboundRadios >= skillDesc.m_fEffectRange)
                {
                    this.AttackOrder(m_kTarget);
                }
                else
                {
                    this.SetSkillTarget(m_kTarget);
                    skill.target = m_kTarget;
                }
            }
            else
            {
                // Otherwise the nearest enemy army inside the effect range becomes the skill
                // target.
                MiliBase target = FightData.Instance().kFightMain.FindNearestArmyBySideInRange(GetEnemySide(), GetPos(), skillDesc.m_fEffectRange);
                if (target != null)
                {
                    this.SetSkillTarget(target);
                    skill.target = target;
                }
            }

            // The cast goes ahead only when a skill target was set, and the army turns to face it
            // unless it stands on exactly the same point.
            if (this.GetSkillTarget() != null)
            {
                if (skillDesc.m_nIsBig == 1)
                {
                    this.BigSkillCast(skill);
                }
                else
                {
                    this.SmallSkillCast(skill);
                }

                Vector3 dir = GetSkillTarget().GetPos() - GetPos();

                if (dir != Vector3.zero)
                {
                    GetTrans().forward = dir;
                }
            }
        }
        else
        {

            MiliBase kTarget = null;
            // Other skills aim at allies: condition 6 picks the ally in range with the lowest HP
            // fraction, any other condition picks the nearest ally in range.
            if (skillDesc.m_nAICondition == 6)
            {
                float fPer = float.PositiveInfinity;

                List<Army> kInRange = FightData.Instance().kFightMain.FindArmyInRangeBySide(GetAllySide(), GetPos(), skillDesc.m_fEffectRange);

                for (int i = 0; i < kInRange.Count; i++)
                {
                    if (kInRange[i].GetMiliData().fHP / kInRange[i].GetHpInit() < fPer)
                    {
                        fPer = kInRange[i].GetMiliData().fHP / kInRange[i].GetHpInit();
                        kTarget = kInRange[i];
                    }
                }
            }
            else
            {
                kTarget = FightData.Instance().kFightMain.FindNearestArmyBySideInRange(GetAllySide(), GetPos(), skillDesc.m_fEffectRange);
            }

            if (kTarget != null)
            {
                // An ally too far by edge distance gets a move order toward it instead of a cast.
                if (Vector3.Distance(kTarget.GetPos(), GetPos()) - kTarget.m_fboundRadios >= skillDesc.m_fEffectRange)
                {
                    this.MoveOrder(kTarget.GetPos());
                }
                else
                {
                    this.SetSkillTarget(kTarget);
                    skill.target = kTarget;
                    if (skillDesc.m_nIsBig == 1)
                    {
                        this.BigSkillCast(skill);
                    }
                    else
                    {
                        this.SmallSkillCast(skill);
                    }
                    Vector3 dir = GetSkillTarget().GetPos() - GetPos();

                    if (dir != Vector3.zero)
                    {
                        GetTrans().forward = dir;
                    }
                }
            }
        }

        // Reports that a big skill could not start, but only for the player's side under manual
        // control.
        if (skillDesc.m_nIsBig == 1 && !IsBigSkillCast() && GetSide() == ESide.SIDE_Self && !FightData.Instance().bIsAuto && FightData.Instance().eControlType != EControlType.CT_Auto)
        {
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.UI_Skill_Cast_Unable);
        }
    }

    public void ActiveSkillAutoCast(Skill skill)
    {
        var skillDesc = skill.GetSkillDesc();
        // Autocast gives up when the skill's AI condition or the PvP spacing rule is not met.
        bool bSucess = CheckSkillAutoCast(skillDesc, GetPos());

        if (!bSucess)
        {
            return;
        }

        MiliBase kTarget = null;
        // Condition 5 first makes the enemy in range with the lowest absolute HP the current
        // target, so ActiveSkillCast aims at it.
        if (skillDesc.m_nAICondition == 5)
        {
            float fPer = float.PositiveInfinity;

            List<Army> kInRange = FightData.Instance().kFightMain.FindArmyInRangeBySide(GetEnemySide(), GetPos(), skillDesc.m_fEffectRange);

            for (int i = 0; i < kInRange.Count; i++)
            {
                if (kInRange[i].GetMiliData().fHP < fPer)
                {
                    fPer = kInRange[i].GetMiliData().fHP;
                    kTarget = kInRange[i];
                }
            }

            if (kTarget != null)
            {
                this.SetTargetMili(kTarget);
            }
        }

        this.ActiveSkillCast(skill);

        // The PvP cast time is recorded per side only when a big skill is now being cast.
        if (IsBigSkillCast() && skillDesc.m_nIsBig == 1)
        {
            if (this.GetSide() == ESide.SIDE_Self)
            {
                FightData.Instance().selfPVPBigSkillCastLastTime = Time.time;
            }
            else if (this.GetSide() == ESide.SIDE_Enemy)
            {
                FightData.Instance().enemyPVPBigSkillCastLastTime = Time.time;
            }
        }
    }

    private bool CheckSkillAutoCast(SkillDesc skillDesc, Vector3 skillPos)
    {
        //Pvp冷却
        if (FightData.Instance().eBattleType == EBattleType.BT_PVP && skillDesc.m_nIsBig == 1 )
        {
            // In PvP a side's big skills are spaced out, e.g. with an interval of 5, a last cast
            // at 12 and the time now 15, 3 < 5 so the autocast is refused.
            if (GetSide() == ESide.SIDE_Self)
            {
                if (Time.time - FightData.Instance().selfPVPBigSkillCastLastTime < CommonDefine.FightDefine.m_PvpSkillInterval)
                {
                    return false;
                }
            }
            else if (GetSide() == ESide.SIDE_Enemy)
            {
                if (Time.time - FightData.Instance().enemyPVPBigSkillCastLastTime < CommonDefine.FightDefine.m_PvpSkillInterval)
                {
                    return false;
                }
            }
        }

        // Conditions 0 and 5 always pass; 1 needs over 50% HP; 2 needs under 80% HP; 3 and 6 need
        // a non-summoned same-side army in effect range under 80% HP; 4 needs an enemy within
        // attack range; 7 needs a same-side army in range with a debuff; any other value fails.
        if (skillDesc.m_nAICondition == 0 || skillDesc.m_nAICondition == 5)
        {
            return true;
        }
        else if (skillDesc.m_nAICondition == 1)
        {
            if (GetMiliData().fHP / GetHpInit() > 0.5f)
            {
                return true;
            }
        }
        else if (skillDesc.m_nAICondition == 2)
        {
            if (GetMiliData().fHP / GetHpInit() < 0.8f)
            {
                return true;
            }
        }
        else if (skillDesc.m_nAICondition == 3 || skillDesc.m_nAICondition == 6)
        {
            List<Army> kInRange = FightData.Instance().kFightMain.FindArmyInRangeBySide(GetSide(), GetPos(), skillDesc.m_fEffectRange);

            for (int i = 0; i < kInRange.Count; i++)
            {
                if (kInRange[i].GetMiliData().fHP / kInRange[i].GetHpInit() < 0.8f
                    && !kInRange[i].m_bIsSummon)
                {
                    return true;
                }
            }
        }
        else if (skillDesc.m_nAICondition == 4)
        {
            List<Army> kInRange = FightData.Instance().kFightMain.FindArmyInRangeBySide(GetEnemySide(), GetPos(), GetAttackRange());

            if (kInRange.Count > 0)
                return true;
        }
        else if (skillDesc.m_nAICondition == 7)
        {
            List<Army> kInRange = FightData.Instance().kFightMain.FindArmyInRangeBySide(GetSide(), GetPos(), skillDesc.m_fEffectRange);

            for (int i = 0; i < kInRange.Count; i++)
            {
                if (kInRange[i].GetBuffMgr().HasDebuff())
                {
                    return true;
                }
            }
        }

        return false;
    }
}
