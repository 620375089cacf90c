/*
 * Tracks the timed effects on one Army unit. AddBuff builds a Buff from a BuffDesc, registers the
 * buff's stat change with the owner's MiliData keyed by the Buff object, and appends it to
 * m_kBuffList. FixedUpdate ticks every buff, which may fire OnBuffEvent periodically and refresh
 * HP-scaled bonuses, and it removes expired buffs through RemoveBuff, which undoes the
 * registration. CalcState rebuilds the owner's boolean state flags from the whole list after
 * changes. SetOwner must run before anything else, because nearly every path dereferences the
 * owner.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;


[Serializable]
public class BuffMgr : MonoBehaviour
{
    //保存Army的引用
    private Army m_kOwner;

    //! Buff列表
    [SerializeField]
    private List<Buff> m_kBuffList = new List<Buff>();

    /// <summary>
    /// One applied buff. It holds its lifetime and periodic timer in seconds, up to three
    /// parameters copied from the descriptor, its caster and skill, and an optional visual effect
    /// parented to the owner's model. Its timers read Time.fixedTime, so Update is meant to run
    /// from the manager's FixedUpdate.
    /// </summary>
    [System.Serializable]
    public class Buff
    {
        //! Buff生存周期,生命时间为-1时说明buff永远存在
        [SerializeField]
        private ObscuredFloat m_fLifeTime;

        //! Buff生存周期Tick
        [SerializeField]
        private float m_fLifeTick = 0;

        //! Buff开始时间
        private float m_fStartTime;

        //! Buff执行周期
        private ObscuredFloat m_fIntervalTime;

        //! 上次执行周期事件的时间,用于计算周期事件的执行
        private float m_fLastEventTime;

        //! Buff类型
        [SerializeField]
        private EBuff m_eBuff;

        //! Buff参数类型
        private EParas m_eParas;

        //! 作用值
        private ObscuredFloat m_fBuffParas;

        //! 作用值2
        private ObscuredFloat m_fBuffParas2;

        //! 作用值3
        private ObscuredFloat m_fBuffParas3;

        //! buff标记
        private int m_nKey;

        //! Buff特效游戏对象
        private Transform m_kEffectTrans;

        //! Buff所有者
        private Army m_kOwner;

        //! Buff施放者
        [SerializeField]
        private MiliBase m_kCaster;

        //! Buff施放者使用的技能
        [SerializeField]
        private MiliBase.Skill m_kCasterSkill;

        //! 特效作用位置
        [SerializeField]
        private string[] m_strEffectBias;
        /// <summary>
        /// Parsed form of m_strEffectBias. Each "a#b" entry becomes one pair of ints, in the same
        /// order as the descriptor's entries.
        /// </summary>
        private List<KeyValuePair<int, int>> m_lsEffectBias = new List<KeyValuePair<int, int>>();

        //! Buff周期触发事件
        public BuffEventHandler buffEvent;

        /// <summary>
        /// Periodic callback signature. AddBuff subscribes OnBuffEvent only when the interval is
        /// non-negative, and RemoveBuff unsubscribes under the same test, so the subscriptions stay
        /// balanced.
        /// </summary>
        public delegate void BuffEventHandler(Buff kBuff);

        //! Buff是否可以被驱散
        [SerializeField]
        private bool m_bCanDispel;

        /// <summary>
        /// Keeps the source descriptor so that ResurrectionBuffEffect can read the original
        /// m_fParas after the live parameter has been counted down.
        /// </summary>
        [SerializeField]
        private BuffDesc m_kBuffDesc;

        public Buff (BuffDesc kBuffDesc, Army kOwner, MiliBase kCaster, MiliBase.Skill kCasterSkill)
        {    
            // The descriptor stores milliseconds. A descriptor lifetime of -1 becomes -0.001 s,
            // which is still negative, so IsFinished never reports the buff done.
            m_fLifeTime = (float)kBuffDesc.m_fLifeTime / 1000.0f;

            // If an Army caster has a DebuffTimeAdd buff, its parameter is added in seconds to
            // every buff with a non-negative lifetime that caster applies, whatever kind the buff is.
            if (kCaster != null && kCaster.IsArmyType ()) {
                Army caster = (Army)kCaster;
                // GetDebuffTimeAddBuff returns the first matching buff on the caster. Even if the
                // caster holds several such buffs, only one parameter is added.
                Buff passive = caster.GetBuffMgr ().GetDebuffTimeAddBuff ();
                // The lifetime has already been converted to seconds at this point. The
                // non-negative test keeps permanent buffs permanent.
                if (passive != null && (float)m_fLifeTime >= 0) {
                    m_fLifeTime += passive.GetParas ();
                }
            }

            // Both timers start at the current fixed time. With a positive interval, the first
            // periodic event therefore comes one full interval after the buff is added, not at
            // once.
            m_fStartTime = Time.fixedTime;
            m_fLastEventTime = Time.fixedTime;
            // A negative interval disables periodic events. Update skips both branches, and
            // AddBuff does not subscribe OnBuffEvent.
            m_fIntervalTime = (float)kBuffDesc.m_fIntervalTime / 1000.0f;
            m_eBuff = (EBuff)kBuffDesc.m_eBuff;
            m_eParas = (EParas)kBuffDesc.m_eParas;
            m_fBuffParas = kBuffDesc.m_fParas;
            m_fBuffParas2 = kBuffDesc.m_fParas2;
            m_fBuffParas3 = kBuffDesc.m_fParas3;
            m_nKey = kBuffDesc.m_nKey;
            m_kOwner = kOwner;
            m_kCaster = kCaster;
            m_bCanDispel = kBuffDesc.m_nCanDispel;
            
            m_kCasterSkill = kCasterSkill;

            // An effect is created only when the effect name is non-empty. GetEffect may return
            // null, and then the buff simply has no visual.
            if (kBuffDesc.m_strEffect != string.Empty) {
                m_kEffectTrans = EffectManager.Instance.GetEffect (kBuffDesc.m_strEffect);
                if (m_kEffectTrans != null) {
                    // The effect is parented at zero local offset and rotation under the owner's
                    // model root, so it follows the model. It is then replayed through
                    // NsEffectManager.
                    m_kEffectTrans.parent = m_kOwner.GetModelRootObj ().transform;
                    m_kEffectTrans.localPosition = Vector3.zero;
                    m_kEffectTrans.localRotation = Quaternion.identity;

                    NsEffectManager.RunReplayEffect (m_kEffectTrans.gameObject, true);
                }

            }

            m_strEffectBias = kBuffDesc.m_eTargets;

            // Each target entry is split on '#' and both halves are parsed as ints. For example,
            // "3#7" becomes (3, 7). An entry without '#' or with non-numeric text throws from the
            // indexer or int.Parse, and the constructor does not complete.
            for (int i = 0; i < m_strEffectBias.Length; i++) {
                string[] id = m_strEffectBias [i].Split ('#');

                m_lsEffectBias.Add (new KeyValuePair<int, int> (int.Parse (id [0]), int.Parse (id [1])));
            }

            m_kBuffDesc = kBuffDesc;
        }

        /// <summary>
        /// A buff is done once the elapsed time is strictly greater than a non-negative lifetime.
        /// For example, a 3 s buff started at fixedTime 10 finishes on the first step where
        /// fixedTime exceeds 13. A negative lifetime never finishes here.
        /// </summary>
        public bool IsFinished ()
        {
            if (m_fLifeTick > (float)m_fLifeTime && (float)m_fLifeTime >= 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// The elapsed time is always recomputed from m_fStartTime, so ResetStartTime restarts the
        /// countdown. The m_fLastEventTime timer is separate and is not reset.
        /// </summary>
        public void Update ()
        {

            m_fLifeTick = Time.fixedTime - m_fStartTime;

            //处理周期性触发事件
            if ((float)m_fIntervalTime > 0) {
                // A positive interval fires once at least that long has passed since the last
                // event. The timer then restarts from the current time. For example, with interval
                // 0.5 and the last event at 10.0, it fires at 10.5 and the next check measures
                // from 10.5.
                if (Time.fixedTime - m_fLastEventTime >= (float)m_fIntervalTime) {
                    if (buffEvent != null)
                        buffEvent (this);
                    m_fLastEventTime = Time.fixedTime;
                }
            } else if ((float)m_fIntervalTime == 0) {
                // A zero interval fires whenever fixedTime has advanced since the last event,
                // which means once per fixed step.
                if (Time.fixedTime - m_fLastEventTime > (float)m_fIntervalTime) {
                    if (buffEvent != null)
                        buffEvent (this);
                    m_fLastEventTime = Time.fixedTime;
                }
            }

            // Some buff types need work every tick, not just on add. These branches handle them
            // after the periodic event.
            if (m_eBuff == EBuff.BF_BeDrag) {
                // While dragged, the owner's drag target follows the caster's current position
                // each step, so the pull tracks a moving caster.
                m_kOwner.m_kBeDragTarget = m_kCaster.GetPos ();
            } else if (m_eBuff == EBuff.BF_BeTaunt) {
                if (m_kCaster.IsDead ()) {
                    // When the taunting caster dies, the elapsed time is pushed one second past
                    // the lifetime. IsFinished then returns true right after this Update, but only
                    // if the lifetime is non-negative.
                    m_fLifeTick = m_fLifeTime + 1.0f;
                }
            } else if (m_eBuff == EBuff.BF_HPToAttackSpeed) { //每降低x%血量，提高y%攻速
                float hpPercent = m_kOwner.GetMiliData ().fHP / m_kOwner.GetHpInit ();
                // Bonus steps are computed as floor(lost HP fraction / parameter). For example,
                // with parameter 0.1 and HP at 65%, 0.35 / 0.1 gives 3, so the attack speed bonus
                // is 3 × parameter 2. The Refresh call replaces the value that AddBuff first
                // registered for this buff.
                int multiple = Mathf.FloorToInt ((1 - hpPercent) / GetParas ());
                m_kOwner.GetMiliData ().RefreshAttackSpeedMultipleBuffValue (this, GetBuffParas2 () * multiple);
            } else if (m_eBuff == EBuff.BF_HPInitToDamage) {//自身初始生命值x
                // The value is recomputed every tick from the current max HP, so later changes to
                // max HP carry into the damage bonus.
                float value = m_kOwner.GetHpInit () * GetParas ();
                m_kOwner.GetMiliData ().RefreshDamageConstantBuffValue (this, value);
            } else if (m_eBuff == EBuff.BF_HPToAttackValue) {//每降低x%血量，提高y%攻击力，包括物理及魔法攻击
                float hpPercent = m_kOwner.GetMiliData ().fHP / m_kOwner.GetHpInit ();
                int multiple = Mathf.FloorToInt ((1 - hpPercent) / GetParas ());
                m_kOwner.GetMiliData ().RefreshAttackValueMultipleBuffValue (this, GetBuffParas2 () * multiple);
                m_kOwner.GetMiliData ().RefreshMagicAttackValueMultipleBuffValue (this, GetBuffParas2 () * multiple);
            } else if (m_eBuff == EBuff.BF_HPToSkillCurrentTime) {//每伤害x生命值，减少y技能cd
                float hpPercent = m_kOwner.GetMiliData ().fHpDecToCurrentTimes/ m_kOwner.GetHpInit ();
                // fHpDecToCurrentTimes accumulates HP lost. Whole steps of parameter 3 × max HP
                // are consumed and any remainder is kept. For example, with max HP 1000, parameter
                // 3 of 0.1, and 250 accumulated, 0.25 / 0.1 gives 2 steps. Then 200 is subtracted,
                // leaving 50.
                int multiple = Mathf.FloorToInt (hpPercent / GetBuffParas3 ());
                m_kOwner.GetMiliData ().fHpDecToCurrentTimes -= m_kOwner.GetHpInit () * multiple * GetBuffParas3 ();
                // The main parameter holds a skill id, and -1 targets every active skill.
                // Parameter 2 is in milliseconds, so the cooldown change per step is parameter 2 /
                // 1000 seconds.
                int skillId = (int)GetParas ();
                if (skillId == -1) {
                    for (int i = 0; i < m_kOwner.GetActiveSkills().Count; i++) {
                        Army.ActiveSkill skill = m_kOwner.GetActiveSkills ()[i];
                        skill.CurrentTimeChange (GetBuffParas2 () * multiple / 1000.0f);
                    }
                } else {
                    for (int i = 0; i < m_kOwner.GetActiveSkills().Count; i++) {
                        Army.ActiveSkill skill = m_kOwner.GetActiveSkills ()[i];
                        if (skill.skillId == skillId) {
                            skill.CurrentTimeChange (GetBuffParas2 () * multiple / 1000.0f);
                        }
                    }
                }

            } else if (m_eBuff == EBuff.BF_HPPerTrigger) {
                float hpPercent = m_kOwner.GetMiliData ().fHP / m_kOwner.GetHpInit ();
                // When the HP ratio drops below the parameter, the caster's skill is applied to
                // the targets that the owner's SkillTarget selects.
                if (hpPercent < GetParas ()) {
                    List<MiliBase> targets = m_kOwner.SkillTarget (m_kCasterSkill, m_kOwner, 1f);
                    for (int i = 0; i < targets.Count; i++) {
                        m_kOwner.SkillAffect (targets [i], m_kCasterSkill, EState.S_BuffEvent);
                    }

                    // Setting the lifetime to zero makes IsFinished true once any time has
                    // elapsed. The trigger therefore fires once and the buff is then removed by
                    // FixedUpdate.
                    m_fLifeTime = 0f;
                }
            }
        }

        /// <summary>
        /// Called by RemoveBuff as cleanup. It hides the effect if one was created.
        /// </summary>
        public void OnRemove ()
        { 
            if (m_kEffectTrans != null) {
                EffectManager.Instance.HideEffect (m_kEffectTrans, true);
            }
        }

        public int GetKey ()
        {
            return m_nKey;
        }

        public EBuff GetBuffType ()
        {
            return m_eBuff;
        }

        public float GetLifeTime ()
        {
            return m_fLifeTime;
        }

        public EParas GetParasType ()
        {
            return m_eParas;
        }

        /// <summary>
        /// The main parameter. Its meaning depends on the buff type: a stat amount, a skill id, a
        /// radius, a speed, or a remaining resurrection count.
        /// </summary>
        public float GetParas ()
        {
            return m_fBuffParas;
        }

        /// <summary>
        /// ResurrectionBuffEffect uses this to store the remaining resurrection count.
        /// </summary>
        public void SetParas (float paras)
        {
            m_fBuffParas = paras;
        }

        public float GetIntervalTime ()
        {
            return m_fIntervalTime;
        }

        public MiliBase GetCaster ()
        {
            return m_kCaster;
        }

        public MiliBase.Skill GetCasterSkill ()
        {
            return m_kCasterSkill;
        }

        /// <summary>
        /// AddBuff calls this to refresh a covered buff's duration without creating a new one.
        /// </summary>
        public void ResetStartTime (float startTime)
        {
            m_fStartTime = startTime;
        }

        /// <summary>
        /// Returns the live list rather than a copy, so callers should not modify it.
        /// </summary>
        public List<KeyValuePair<int, int>> GetEffectBias ()
        {
            return m_lsEffectBias;
        }   

        public Army GetOwner ()
        {
            return m_kOwner;
        }

        public float GetBuffParas2 ()
        {
            return m_fBuffParas2;
        }

        public float GetBuffParas3 ()
        {
            return m_fBuffParas3;
        }

        /// <summary>
        /// RemoveAssaultBuff uses this to count down the remaining assault uses.
        /// </summary>
        public void SetBuffParas2 (float fBuffParas2)
        {
            m_fBuffParas2 = fBuffParas2;
        }

        /// <summary>
        /// HasDebuff and RemoveAllDeBuff treat every dispellable buff as a debuff.
        /// </summary>
        public bool CanDispel ()
        {
            return m_bCanDispel;
        }

        public BuffDesc GetBuffDesc ()
        {
            return m_kBuffDesc;
        }

        /// <summary>
        /// Returns null when the descriptor named no effect or the effect could not be created.
        /// </summary>
        public GameObject GetEffectObj()
        {
            if (m_kEffectTrans != null) {
                return m_kEffectTrans.gameObject;
            }
            return null;
        }
    }

    #region Method


    /// <summary>
    /// Must be called before AddBuff, CalcState or FixedUpdate run, because they all dereference
    /// the owner.
    /// </summary>
    public void SetOwner (Army kMili)
    {
        m_kOwner = kMili;
    }

    //! 加Buff,参数为buff配置信息和buff的拥有者
    public void AddBuff (BuffDesc kBuffDesc, MiliBase kCaster, MiliBase.Skill kCasterSkill)
    {
        //机甲无敌免疫击飞击退状态
        if (kBuffDesc.m_eBuff == (int)EBuff.BF_BeBeatBack ||
            kBuffDesc.m_eBuff == (int)EBuff.BF_BePull ||
            kBuffDesc.m_eBuff == (int)EBuff.BF_BeRise ||
            kBuffDesc.m_eBuff == (int)EBuff.BF_Concussion ||
            kBuffDesc.m_eBuff == 15 ||
            kBuffDesc.m_eBuff == 13 ||
            kBuffDesc.m_eBuff == 14 ||
            kBuffDesc.m_eBuff == 70) {
            // An owner that is invincible or has m_bIsPaBody set ignores every displacement and
            // control type in this list, including the raw ids 15, 13, 14 and 70. Such a
            // descriptor is dropped before any buff is created.
            if (m_kOwner.m_bIsInvincible || m_kOwner.m_bIsPaBody) {
                return;
            }
        }

        //高速移动免疫眩晕击退击飞,浮空
        if (kBuffDesc.m_eBuff == (int)EBuff.BF_BeBeatBack ||
            kBuffDesc.m_eBuff == (int)EBuff.BF_BePull ||
            kBuffDesc.m_eBuff == (int)EBuff.BF_BeRise ||
            kBuffDesc.m_eBuff == (int)EBuff.BF_BeDrag ||
            kBuffDesc.m_eBuff == (int)EBuff.BF_Blink) {
            // If the owner is already under any displacement state, a new displacement buff is
            // ignored, so these never overlap.
            if (m_kOwner.m_bIsBeatBack || m_kOwner.m_bIsBeDrag || m_kOwner.m_bIsBeRise || m_kOwner.m_bIsConcussion || m_kOwner.m_bIsBlinking) {
                return;
            }
        }


        //buff是否能否被覆盖
        for (int i = 0; i < m_kBuffList.Count; i++) {
            Buff buff = m_kBuffList [i];
            // Covering needs the same type and the same key, and the incoming descriptor must
            // allow it. Buffs with a different key stack independently.
            if ((int)buff.GetBuffType () == kBuffDesc.m_eBuff && buff.GetKey () == kBuffDesc.m_nKey && kBuffDesc.m_bCanCover == true) {
                // The comparison uses the descriptor's millisecond value. A permanent incoming
                // buff removes the old one, and the new one is then added below.
                if ((float)kBuffDesc.m_fLifeTime == -1) {
                    RemoveBuff (buff);
                } else {
                    // A timed incoming buff only restarts the existing buff's clock and returns.
                    // The new descriptor's parameters, caster and effect are not applied, and no
                    // text is shown.
                    buff.ResetStartTime (UnityEngine.Time.fixedTime);
                    return;
                }
            }
        }



        // The constructor reads the caster's buffs and builds the effect here, before any stat is
        // touched.
        Buff kAddBuff = new Buff (kBuffDesc, m_kOwner, kCaster, kCasterSkill);


        // The buff joins the list before CalcState runs, so the flags include the new buff.
        if (kAddBuff.GetIntervalTime () >= 0)
            kAddBuff.buffEvent += OnBuffEvent;

        m_kBuffList.Add (kAddBuff);

        CalcState ();

        // Most cases register an entry in MiliData keyed by the Buff object, so RemoveBuff can
        // later remove that exact entry. PT_Percent goes to the multiple list and PT_Constent goes
        // to the constant list. Any other parameter type adds nothing for these cases.
        switch (kAddBuff.GetBuffType ()) {
            case EBuff.BF_HpInit:
                {
                    // Current HP rises by the same amount as max HP. For example, if max HP goes
                    // from 1000 to 1200, HP of 500 becomes 700. The event then lets listeners
                    // refresh the HP display.
                    float beforeHpInit = m_kOwner.GetHpInit ();
                    if (kAddBuff.GetParasType () == EParas.PT_Percent) {
                        m_kOwner.GetMiliData ().AddHpMultipleBuff (kAddBuff, kAddBuff.GetParas ());
                    } else if (kAddBuff.GetParasType () == EParas.PT_Constent) {
                        m_kOwner.GetMiliData ().AddHpConstantBuff (kAddBuff, kAddBuff.GetParas ());
                    }

                    float afterHpInit = m_kOwner.GetHpInit ();
                    m_kOwner.GetMiliData ().fHP += (afterHpInit - beforeHpInit);


                    //发送事件，血量更新
                    LogicEventDispatcher.Instance.SendLogicEvent (LogicEventType.Army_Data_Update_Hp, new object[]{ m_kOwner });
                    break;
                }
            case EBuff.BF_HpInitByOthers:
                //计算除自身外的总体力
                {
                    float hp = 0;
                    // The sum reads the first self wave, so kSelfWave must hold at least one
                    // entry. Entries whose cid matches the owner's uid are excluded.
                    List<netData.WaveData> waveDatas = FightData.Instance().kSelfWave;
                    for (int i = waveDatas [0].team.Count - 1; i >= 0; --i)                         
                    {
                        netData.BattleHeroData army = waveDatas [0].team [i];
                        if (army.cid != m_kOwner.GetUid()) { //排除自己
                            hp += army.maxHp;
                        }
                    }

                    // The bonus is parameter × the team's summed max HP. It is added both as a max
                    // HP constant and to current HP, so the unit gains the health at once.
                    float value = kAddBuff.GetParas () * hp;
                    m_kOwner.GetMiliData ().AddHpConstantBuff (kAddBuff, value);
                    m_kOwner.GetMiliData ().fHP += value;
                    LogicEventDispatcher.Instance.SendLogicEvent (LogicEventType.Army_Data_Update_Hp, new object[]{ m_kOwner });
                    break;
                }
            case EBuff.BF_DefendByOthers:
                //计算除自身外的防御力之和
                {
                    float magicDefTotal = 0;
                    float phyDefTotal = 0;
                    List<netData.WaveData> waveDatas = FightData.Instance().kSelfWave;
                    for (int i = waveDatas [0].team.Count - 1; i >= 0; --i)                         
                    {
                        netData.BattleHeroData army = waveDatas [0].team [i];
                        if (army.cid != m_kOwner.GetUid()) { //排除自己
                            magicDefTotal += army.magicDef;
                            phyDefTotal += army.phyDef;
                        }
                    }


                    // One parameter scales both totals. Magic and physical defence of the other
                    // team members each become a constant bonus for the matching defence.
                    float adddValue = kAddBuff.GetParas () * magicDefTotal;
                    m_kOwner.GetMiliData ().AddMagicDefendValueConstantBuff (kAddBuff, adddValue);
                    adddValue = kAddBuff.GetParas () * phyDefTotal;
                    m_kOwner.GetMiliData ().AddDefendValueConstantBuff (kAddBuff, adddValue);
                    break;
                }
            case EBuff.BF_HitRating:
                {
                    if (kAddBuff.GetParasType () == EParas.PT_Percent) {
                        m_kOwner.GetMiliData ().AddHitRatingMultipleBuff (kAddBuff, kAddBuff.GetParas ());
                    } else if (kAddBuff.GetParasType () == EParas.PT_Constent) {
                        m_kOwner.GetMiliData ().AddHitRatingConstantBuff (kAddBuff, kAddBuff.GetParas ());
                    }
                    break;
                }
            case EBuff.BF_Dodge:
                {
                    if (kAddBuff.GetParasType () == EParas.PT_Percent) {
                        m_kOwner.GetMiliData ().AddDodgeMultipleBuff (kAddBuff, kAddBuff.GetParas ());
                    } else if (kAddBuff.GetParasType () == EParas.PT_Constent) {
                        m_kOwner.GetMiliData ().AddDodgeConstantBuff (kAddBuff, kAddBuff.GetParas ());
                    }
                    break;
                }
            case EBuff.BF_CriticalChance:
                {
                    if (kAddBuff.GetParasType () == EParas.PT_Percent) {
                        m_kOwner.GetMiliData ().AddCriticalChanceMultipleBuff (kAddBuff, kAddBuff.GetParas ());
                    } else if (kAddBuff.GetParasType () == EParas.PT_Constent) {
                        m_kOwner.GetMiliData ().AddCriticalChanceConstantBuff (kAddBuff, kAddBuff.GetParas ());
                    }
                    break;
                }
            case EBuff.BF_Ten:
                {
                    if (kAddBuff.GetParasType () == EParas.PT_Percent) {
                        m_kOwner.GetMiliData ().AddTenMultipleBuff (kAddBuff, kAddBuff.GetParas ());
                    } else if (kAddBuff.GetParasType () == EParas.PT_Constent) {
                        m_kOwner.GetMiliData ().AddTenConstantBuff (kAddBuff, kAddBuff.GetParas ());
                    }
                    break;
                }
            case EBuff.BF_Damage:
                {
                    if (kAddBuff.GetParasType () == EParas.PT_Percent) {
                        m_kOwner.GetMiliData ().AddDamageMultipleBuff (kAddBuff, kAddBuff.GetParas ());
                    } else if (kAddBuff.GetParasType () == EParas.PT_Constent) {
                        m_kOwner.GetMiliData ().AddDamageConstantBuff (kAddBuff, kAddBuff.GetParas ());
                    }
                    break;
                }
            case EBuff.BF_DamageDec:
                {
                    if (kAddBuff.GetParasType () == EParas.PT_Percent) {
                        m_kOwner.GetMiliData ().AddDamageDecMultipleBuff (kAddBuff, kAddBuff.GetParas ());
                    } else if (kAddBuff.GetParasType () == EParas.PT_Constent) {
                        m_kOwner.GetMiliData ().AddDamageDecConstantBuff (kAddBuff, kAddBuff.GetParas ());
                    }
                    break;
                }
            case EBuff.BF_AttackSpeed:
                // Attack and move speed buffs always register as multiples, whatever the parameter
                // type is.
                m_kOwner.GetMiliData ().AddAttackSpeedMultipleBuff (kAddBuff, kAddBuff.GetParas ());
                break;
            case EBuff.BF_MoveSpeed:
                m_kOwner.GetMiliData ().AddMoveSpeedMultipleBuff (kAddBuff, kAddBuff.GetParas ());
                break;
            case EBuff.BF_BacklashDamage:
                if (kAddBuff.GetParasType () == EParas.PT_Percent) {
                    m_kOwner.GetMiliData ().AddBacklashDamageMultipleBuff (kAddBuff, kAddBuff.GetParas ());
                } else if (kAddBuff.GetParasType () == EParas.PT_Constent) {
                    m_kOwner.GetMiliData ().AddBacklashDamageConstantBuff (kAddBuff, kAddBuff.GetParas ());
                }
                break;
            case EBuff.BF_Shield:
                if (kAddBuff.GetParasType () == EParas.PT_Percent) {
                    // A percent shield is max HP × parameter. For example, 2000 × 0.2 gives 400
                    // shield.
                    m_kOwner.GetMiliData ().AddShieldBuff (kAddBuff, m_kOwner.GetHpInit () * kAddBuff.GetParas ());
                } else if (kAddBuff.GetParasType () == EParas.PT_Constent) {
                    m_kOwner.GetMiliData ().AddShieldBuff (kAddBuff, kAddBuff.GetParas ());
                }
                break;
            case EBuff.BF_AttackToShield:
                {
                    // The shield is based on the higher of physical and magic attack at the moment
                    // of adding. It is not recomputed later.
                    float checkValue = Mathf.Max(m_kOwner.GetAttackValue (null), m_kOwner.GetMagicAttackValue (null)); 
                    m_kOwner.GetMiliData ().AddShieldBuff (kAddBuff, checkValue * kAddBuff.GetParas ());
                    break;
                }
            case EBuff.BF_Vampiric:
                if (kAddBuff.GetParasType () == EParas.PT_Percent) {
                    m_kOwner.GetMiliData ().AddVampiricMultipleBuff (kAddBuff, kAddBuff.GetParas ());
                } else if (kAddBuff.GetParasType () == EParas.PT_Constent) {
                    m_kOwner.GetMiliData ().AddVampiricConstantBuff (kAddBuff, kAddBuff.GetParas ());
                }
                break;
            case EBuff.BF_ShapeShift:
                {
                    // The alternate model is loaded only once, from the prefab named by the
                    // parameter's number as text, and it is reused on later shapeshifts.
                    if (m_kOwner.GetModelObj2 () == null) {
                        m_kOwner.SetModelObj2 (ResourcesManager.Instance.GetCharacterPrefab (kAddBuff.GetParas ().ToString ()));
                    }


                    m_kOwner.SetMotionAttachObj (m_kOwner.GetModelObj2 ());
                    m_kOwner.m_bShapeChange = true;
                    break;
                }
            case EBuff.BF_AttackValue:
                {
                    if (kAddBuff.GetParasType () == EParas.PT_Percent) {
                        m_kOwner.GetMiliData ().AddAttackValueMultipleBuff (kAddBuff, kAddBuff.GetParas ());
                    } else if (kAddBuff.GetParasType () == EParas.PT_Constent) {
                        m_kOwner.GetMiliData ().AddAttackValueConstantBuff (kAddBuff, kAddBuff.GetParas ());
                    }
                    break;
                }
            case EBuff.BF_MagicAttackValue:
                {
                    if (kAddBuff.GetParasType () == EParas.PT_Percent) {
                        m_kOwner.GetMiliData ().AddMagicAttackValueMultipleBuff (kAddBuff, kAddBuff.GetParas ());
                    } else if (kAddBuff.GetParasType () == EParas.PT_Constent) {
                        m_kOwner.GetMiliData ().AddMagicAttackValueConstantBuff (kAddBuff, kAddBuff.GetParas ());
                    }
                    break;
                }
            case EBuff.BF_DefendValue:
                {
                    if (kAddBuff.GetParasType () == EParas.PT_Percent) {
                        m_kOwner.GetMiliData ().AddDefendValueMultipleBuff (kAddBuff, kAddBuff.GetParas ());
                    } else if (kAddBuff.GetParasType () == EParas.PT_Constent) {
                        m_kOwner.GetMiliData ().AddDefendValueConstantBuff (kAddBuff, kAddBuff.GetParas ());
                    }
                    break;
                }
            case EBuff.BF_MagicDefendValue:
                {
                    if (kAddBuff.GetParasType () == EParas.PT_Percent) {
                        m_kOwner.GetMiliData ().AddMagicDefendValueMultipleBuff (kAddBuff, kAddBuff.GetParas ());
                    } else if (kAddBuff.GetParasType () == EParas.PT_Constent) {
                        m_kOwner.GetMiliData ().AddMagicDefendValueConstantBuff (kAddBuff, kAddBuff.GetParas ());
                    }
                    break;
                }
            case EBuff.BF_Assault:
                // Assault shares the move speed multiple list. Separately, RemoveAssaultBuff
                // counts its uses through parameter 2.
                m_kOwner.GetMiliData ().AddMoveSpeedMultipleBuff (kAddBuff, kAddBuff.GetParas ());
                break;
            case EBuff.BF_SkillCurrentTime:
                // This is a one-off cooldown change applied when the buff is added. RemoveBuff has
                // no case for this type, so the change stays after removal. An id of -1 affects
                // every active skill.
                int skillId = (int)kAddBuff.GetParas ();
                if (skillId == -1) {
                    for (int i = 0; i < m_kOwner.GetActiveSkills().Count; i++) {
                        Army.ActiveSkill skill = m_kOwner.GetActiveSkills ()[i];
                        skill.CurrentTimeChange (kAddBuff.GetBuffParas2 () / 1000.0f);
                    }
                } else {
                    for (int i = 0; i < m_kOwner.GetActiveSkills().Count; i++) {
                        Army.ActiveSkill skill = m_kOwner.GetActiveSkills ()[i];
                        if (skill.skillId == skillId) {
                            skill.CurrentTimeChange (kAddBuff.GetBuffParas2 () / 1000.0f);
                        }
                    }
                }
                break;
            case EBuff.BF_AbsorbAttr:
                {
                    // Each stat takes the smaller of two limits. The first is own stat × parameter
                    // 2 minus the amount already absorbed. The second is target stat × parameter.
                    // For example, own attack 1000 × 0.5 − 300 gives 200, and target attack 800 ×
                    // 0.3 gives 240, so 200 is added.
                    float attackConstantValue = m_kOwner.GetMiliData ().fAttackValue * kAddBuff.GetBuffParas2 () - m_kOwner.GetMiliData ().GetAbsorbAttackValue ();
                    // m_kAbsorbAttrTarget must already be set on the owner when this buff is
                    // added.
                    float attackConConstantValue = m_kOwner.m_kAbsorbAttrTarget.GetMiliData ().fAttackValue * kAddBuff.GetParas ();
                    float finalAttackConstantValue = Mathf.Min (attackConstantValue, attackConConstantValue);
                    m_kOwner.GetMiliData ().AddAbsorbAttackValueBuff (kAddBuff, finalAttackConstantValue);

                    float magicAttackConstantValue = m_kOwner.GetMiliData ().fMagicAttackValue * kAddBuff.GetBuffParas2 () - m_kOwner.GetMiliData ().GetAbsorbMagicAttackValue ();
                    float magicAttackConConstantValue = m_kOwner.m_kAbsorbAttrTarget.GetMiliData ().fMagicAttackValue * kAddBuff.GetParas ();
                    float finalMagicAttackConstantValue = Mathf.Min (magicAttackConstantValue, magicAttackConConstantValue);
                    m_kOwner.GetMiliData ().AddAbsorbMagicAttackValueBuff (kAddBuff, finalMagicAttackConstantValue);

                    float defendConstantValue = m_kOwner.GetMiliData ().fDefendValue * kAddBuff.GetBuffParas2 () - m_kOwner.GetMiliData ().GetAbsorbDefendValue ();
                    float defendConConstantValue = m_kOwner.m_kAbsorbAttrTarget.GetMiliData ().fDefendValue * kAddBuff.GetParas ();
                    float finalDefendConstantValue = Mathf.Min (defendConstantValue, defendConConstantValue);
                    m_kOwner.GetMiliData ().AddAbsorbDefendValueBuff (kAddBuff, finalDefendConstantValue);

                    float magicDefendConstantValue = m_kOwner.GetMiliData ().fMagicDefendValue * kAddBuff.GetBuffParas2 () - m_kOwner.GetMiliData ().GetAbsorbMagicDefendValue ();
                    float magicDefendConConstantValue = m_kOwner.m_kAbsorbAttrTarget.GetMiliData ().fMagicDefendValue * kAddBuff.GetParas ();
                    float finalMagicDefendConstantValue = Mathf.Min (magicDefendConstantValue, magicDefendConConstantValue);
                    m_kOwner.GetMiliData ().AddAbsorbMagicDefendValueBuff (kAddBuff, finalMagicDefendConstantValue);

                    // A bullet visual flies from the absorbed target to the owner on the caster's
                    // bullet layer, so the caster must not be null here.
                    EffectManager.Instance.FireBulletFx ("bullet_400013_root_2", m_kOwner.m_kAbsorbAttrTarget.GetPos (), m_kOwner.GetObj (), 30, kAddBuff.GetCaster().GetBulletLayer ());
                    break;
                }
            case EBuff.BF_SkillCD: 
                {
                    if (kAddBuff.GetParasType () == EParas.PT_Percent) {
                        // A percent buff records parameter 2 as a factor. A constant buff records
                        // parameter 2 / 1000 seconds. The main parameter is not used here.
                        m_kOwner.GetMiliData ().AddSkillCDChangeFactorsBuff (kAddBuff, kAddBuff.GetBuffParas2 ());
                    } else if (kAddBuff.GetParasType () == EParas.PT_Constent) {
                        m_kOwner.GetMiliData ().AddSkillCDChangeBuff (kAddBuff, kAddBuff.GetBuffParas2 () / 1000.0f);
                    }


                    // Every active skill's cooldown is recomputed from the totals that MiliData
                    // now holds for that skill's id. RemoveBuff repeats this so the cooldowns
                    // match after removal.
                    for (int i = 0; i < m_kOwner.GetActiveSkills().Count; i++) {
                        Army.ActiveSkill temp = m_kOwner.GetActiveSkills ()[i];
                        temp.CDChange (m_kOwner.GetMiliData ().GetSkillCDChangeBuffValue (temp.skillId), m_kOwner.GetMiliData ().GetSkillCDChangeFactorsBuffValue (temp.skillId));
                    }

                    break;
                }
            case EBuff.BF_SpecialAnim:
                m_kOwner.m_bPlaySpecialAnim = true;
                break;
            case EBuff.BF_HPToAttackSpeed:
                {
                    //每降低x%血量，提高y%攻速
                    float hpPercent = m_kOwner.GetMiliData ().fHP / m_kOwner.GetHpInit ();
                    // This registers the first value. Buff.Update then refreshes it every tick
                    // with the same floor formula.
                    int multiple = Mathf.FloorToInt ((1 - hpPercent) / kAddBuff.GetParas ());
                    m_kOwner.GetMiliData ().AddAttackSpeedMultipleBuff (kAddBuff, kAddBuff.GetBuffParas2 () * multiple);
                    break;
                }
            case EBuff.BF_HPInitToDamage:
                {
                    float value = m_kOwner.GetHpInit () * kAddBuff.GetParas ();
                    m_kOwner.GetMiliData ().AddDamageConstantBuff (kAddBuff, value);
                    break;
                }
            case EBuff.BF_HPToAttackValue:
                {
                    //每降低x%血量，提高y%攻击力，包括物理及魔法攻击
                    float hpPercent = m_kOwner.GetMiliData ().fHP / m_kOwner.GetHpInit ();
                    // One bonus is registered on both physical and magic attack. Buff.Update
                    // refreshes both together.
                    int multiple = Mathf.FloorToInt ((1 - hpPercent) / kAddBuff.GetParas ());
                    m_kOwner.GetMiliData ().AddAttackValueMultipleBuff (kAddBuff, kAddBuff.GetBuffParas2 () * multiple);
                    m_kOwner.GetMiliData ().AddMagicAttackValueMultipleBuff (kAddBuff, kAddBuff.GetBuffParas2 () * multiple);
                    break;
                }
            case EBuff.BF_CriticalDamage:
                {
                    m_kOwner.GetMiliData ().AddCriticalValueBuff (kAddBuff, kAddBuff.GetParas ());
                    break;
                }
            case EBuff.BF_Resurrection:
                {
                    // A zero multiplier entry is registered so that ResurrectionBuffEffect can
                    // later refresh it for each revive.
                    m_kOwner.GetMiliData ().AddHpMultipleBuff (kAddBuff, 0);
                    break;
                }
            case EBuff.BF_DodgeAddAttr: 
                {
                    // The buff applies only when the parameter is exactly 1.0, and RemoveBuff
                    // tests the same condition. Parameter 2 is the amount.
                    if (kAddBuff.GetParas () == 1.0f) {
                        if (kAddBuff.GetParasType () == EParas.PT_Percent) {
                            m_kOwner.GetMiliData ().AddAttackValueMultipleBuff (kAddBuff, kAddBuff.GetBuffParas2 ());
                            m_kOwner.GetMiliData ().AddMagicAttackValueMultipleBuff (kAddBuff, kAddBuff.GetBuffParas2 ());
                        } else if (kAddBuff.GetParasType () == EParas.PT_Constent) {
                            m_kOwner.GetMiliData ().AddAttackValueConstantBuff (kAddBuff, kAddBuff.GetBuffParas2 ());
                            m_kOwner.GetMiliData ().AddMagicAttackValueConstantBuff (kAddBuff, kAddBuff.GetBuffParas2 ());
                        }
                    }
                    break;
                }
            case EBuff.BF_VampiricFactor: 
                {
                    m_kOwner.GetMiliData ().AddVampiricFactorBuff (kAddBuff, kAddBuff.GetParas ());
                    break;
                }
            case EBuff.BF_ShieldFactor: 
                {
                    m_kOwner.GetMiliData ().AddShieldFactorBuff (kAddBuff, kAddBuff.GetParas ());
                    break;
                }
            case EBuff.BF_HPInitToAttackValue:
                {
                    // This reads the fHPInit field directly instead of GetHpInit, and adds
                    // parameter × that value to both attacks.
                    m_kOwner.GetMiliData ().AddAttackValueConstantBuff (kAddBuff, kAddBuff.GetParas () * m_kOwner.GetMiliData ().fHPInit);
                    m_kOwner.GetMiliData ().AddMagicAttackValueConstantBuff (kAddBuff, kAddBuff.GetParas () * m_kOwner.GetMiliData ().fHPInit);
                    break;
                }
            case EBuff.BF_DefendToAttackValue:
                {
                    // The average of the two defences, scaled by the parameter, is added to both
                    // attacks. For example, (300 + 500) × 0.5 × 0.5 gives 200.
                    float value = (m_kOwner.GetMiliData ().fDefendValue + m_kOwner.GetMiliData ().fMagicDefendValue) * kAddBuff.GetParas () * 0.5f;
                    m_kOwner.GetMiliData ().AddAttackValueConstantBuff (kAddBuff, value);
                    m_kOwner.GetMiliData ().AddMagicAttackValueConstantBuff (kAddBuff, value);
                    break;
                }
            case EBuff.BF_SummonLifeTime:
                {
                    if (kAddBuff.GetParasType () == EParas.PT_Percent) {
                        m_kOwner.GetMiliData ().AddSummonLifeTimeFactorBuff (kAddBuff, kAddBuff.GetParas ());
                    } else if (kAddBuff.GetParasType () == EParas.PT_Constent) {
                        m_kOwner.GetMiliData ().AddSummonLifeTimeValueBuff (kAddBuff, kAddBuff.GetParas ());
                    }
                    break;
                }
        }

        // Each non-empty icon string spawns one buff text over the owner. A null array is skipped.
        if (kBuffDesc.m_strIcon != null) {
            for (int i = 0; i < kBuffDesc.m_strIcon.Length; i++) {
                if (kBuffDesc.m_strIcon [i] != string.Empty) {
                    SpringTextManager.Instance.SpringText (
                        m_kOwner.GetTrans (),
                        0.0f,
                        EDamageText.DT_Buff,
                        m_kOwner.GetSide (), false,
                        kBuffDesc.m_strIcon [i], kCaster);
                }
            }
        }
    }

    /// <summary>
    /// Unity calls this once per physics step. Each buff advances its timers, and a finished buff
    /// is removed with the flags rebuilt right away.
    /// </summary>
    public void FixedUpdate ()
    {
        for (int i = 0; i < m_kBuffList.Count; i++) {
            Buff kBuff = m_kBuffList [i];
            kBuff.Update ();
            if (kBuff.IsFinished ()) {
                RemoveBuff (kBuff);
                CalcState ();
            }
        }
    }


    //! 清除buff
    public void ClearBuff ()
    {
        // The loop walks backward so removals do not shift entries still to be visited. Permanent
        // buffs with a negative lifetime are kept.
        for (int i = m_kBuffList.Count - 1; i >= 0; --i) {
            if (m_kBuffList [i].GetLifeTime () >= 0) {
                RemoveBuff (m_kBuffList [i]);
            }

        }

        CalcState ();
    }

    #endregion

    /// <summary>
    /// Undoes what AddBuff registered for the buff's type, detaches the periodic handler, hides the
    /// effect, and drops the buff from the list. It does not call CalcState, so callers rebuild the
    /// flags themselves.
    /// </summary>
    public void RemoveBuff (Buff kBuff)
    {
        switch (kBuff.GetBuffType ()) {
            case EBuff.BF_HpInit:
                {
                    if (kBuff.GetParasType () == EParas.PT_Percent) {
                        m_kOwner.GetMiliData ().RemoveHpMultipleBuff (kBuff);
                    } else if (kBuff.GetParasType () == EParas.PT_Constent) {
                        m_kOwner.GetMiliData ().RemoveHpConstantBuff (kBuff);
                    }

                    
                    // Current HP is clamped to the new max. For example, if max HP goes from 1200
                    // to 1000, HP of 1100 becomes 1000, while HP of 800 stays unchanged.
                    m_kOwner.GetMiliData ().fHP = Mathf.Min (m_kOwner.GetHpInit (), m_kOwner.GetMiliData ().fHP);

                    //发送事件，血量更新
                    LogicEventDispatcher.Instance.SendLogicEvent (LogicEventType.Army_Data_Update_Hp, new object[]{ m_kOwner });

                    break;
                }
            case EBuff.BF_HpInitByOthers:
                {
                    m_kOwner.GetMiliData ().RemoveHpConstantBuff (kBuff);
                    m_kOwner.GetMiliData ().fHP = Mathf.Min (m_kOwner.GetHpInit (), m_kOwner.GetMiliData ().fHP);
                    LogicEventDispatcher.Instance.SendLogicEvent (LogicEventType.Army_Data_Update_Hp, new object[]{ m_kOwner });
                    break;
                }
            case EBuff.BF_DefendByOthers:
                {
                    m_kOwner.GetMiliData ().RemoveMagicDefendValueConstantBuff (kBuff);
                    m_kOwner.GetMiliData ().RemoveDefendValueConstantBuff (kBuff);
                    break;
                }
            case EBuff.BF_HitRating:
                {
                    if (kBuff.GetParasType () == EParas.PT_Percent) {
                        m_kOwner.GetMiliData ().RemoveHitRatingMultipleBuff (kBuff);
                    } else if (kBuff.GetParasType () == EParas.PT_Constent) {
                        m_kOwner.GetMiliData ().RemoveHitRatingConstantBuff (kBuff);
                    }
                    break;
                }
            case EBuff.BF_Dodge:
                {
                    if (kBuff.GetParasType () == EParas.PT_Percent) {
                        m_kOwner.GetMiliData ().RemoveDodgeMultipleBuff (kBuff);
                    } else if (kBuff.GetParasType () == EParas.PT_Constent) {
                        m_kOwner.GetMiliData ().RemoveDodgeConstantBuff (kBuff);
                    }
                    break;
                }
            case EBuff.BF_CriticalChance:
                {
                    if (kBuff.GetParasType () == EParas.PT_Percent) {
                        m_kOwner.GetMiliData ().RemoveCriticalChanceMultipleBuff (kBuff);
                    } else if (kBuff.GetParasType () == EParas.PT_Constent) {
                        m_kOwner.GetMiliData ().RemoveCriticalChanceConstantBuff (kBuff);
                    }
                    break;
                }
            case EBuff.BF_Ten:
                {
                    if (kBuff.GetParasType () == EParas.PT_Percent) {
                        m_kOwner.GetMiliData ().RemoveTenMultipleBuff (kBuff);
                    } else if (kBuff.GetParasType () == EParas.PT_Constent) {
                        m_kOwner.GetMiliData ().RemoveTenConstantBuff (kBuff);
                    }
                    break;
                }
            case EBuff.BF_Damage:
                {
                    if (kBuff.GetParasType () == EParas.PT_Percent) {
                        m_kOwner.GetMiliData ().RemoveDamageMultipleBuff (kBuff);
                    } else if (kBuff.GetParasType () == EParas.PT_Constent) {
                        m_kOwner.GetMiliData ().RemoveDamageConstantBuff (kBuff);
                    }
                    break;
                }
            case EBuff.BF_DamageDec:
                {
                    if (kBuff.GetParasType () == EParas.PT_Percent) {
                        m_kOwner.GetMiliData ().RemoveDamageDecMultipleBuff (kBuff);
                    } else if (kBuff.GetParasType () == EParas.PT_Constent) {
                        m_kOwner.GetMiliData ().RemoveDamageDecConstantBuff (kBuff);
                    }
                    break;
                }
            case EBuff.BF_AttackSpeed:
                m_kOwner.GetMiliData ().RemoveAttackSpeedMultipleBuff (kBuff);
                break;
            case EBuff.BF_MoveSpeed:
                m_kOwner.GetMiliData ().RemoveMoveSpeedMultipleBuff (kBuff);
                break;
            case EBuff.BF_BacklashDamage:
                if (kBuff.GetParasType () == EParas.PT_Percent) {
                    m_kOwner.GetMiliData ().RemoveBacklashDamageMultipleBuff (kBuff);
                } else if (kBuff.GetParasType () == EParas.PT_Constent) {
                    m_kOwner.GetMiliData ().RemoveBacklashDamageConstantBuff (kBuff);
                }
                break;
            case EBuff.BF_Shield:
                {
                    m_kOwner.GetMiliData ().RemoveShieldBuff (kBuff);
                    break;
                }
            case EBuff.BF_AttackToShield:
                {
                    m_kOwner.GetMiliData ().RemoveShieldBuff (kBuff);
                    break;
                }
            case EBuff.BF_Vampiric:
                if (kBuff.GetParasType () == EParas.PT_Percent) {
                    m_kOwner.GetMiliData ().RemoveVampiricMultipleBuff (kBuff);
                } else if (kBuff.GetParasType () == EParas.PT_Constent) {
                    m_kOwner.GetMiliData ().RemoveVampiricConstantBuff (kBuff);
                }
                break;
            case EBuff.BF_ShapeShift:
                {
                    // The primary model is restored as the motion attach object. The alternate
                    // model stays loaded for the next shapeshift.
                    m_kOwner.SetMotionAttachObj (m_kOwner.GetModelObj ());
                    m_kOwner.m_bShapeChange = false;
                    break;
                }
            case EBuff.BF_AttackValue:
                {
                    if (kBuff.GetParasType () == EParas.PT_Percent) {
                        m_kOwner.GetMiliData ().RemoveAttackValueMultipleBuff (kBuff);
                    } else if (kBuff.GetParasType () == EParas.PT_Constent) {
                        m_kOwner.GetMiliData ().RemoveAttackValueConstantBuff (kBuff);
                    }
                    break;
                }
            case EBuff.BF_MagicAttackValue:
                if (kBuff.GetParasType () == EParas.PT_Percent) {
                    m_kOwner.GetMiliData ().RemoveMagicAttackValueMultipleBuff (kBuff);
                } else if (kBuff.GetParasType () == EParas.PT_Constent) {
                    m_kOwner.GetMiliData ().RemoveMagicAttackValueConstantBuff (kBuff);
                }
                break;
            case EBuff.BF_DefendValue:
                {
                    if (kBuff.GetParasType () == EParas.PT_Percent) {
                        m_kOwner.GetMiliData ().RemoveDefendValueMultipleBuff (kBuff);
                    } else if (kBuff.GetParasType () == EParas.PT_Constent) {
                        m_kOwner.GetMiliData ().RemoveDefendValueConstantBuff (kBuff);
                    }
                    break;
                }
            case EBuff.BF_MagicDefendValue:
                {
                    if (kBuff.GetParasType () == EParas.PT_Percent) {
                        m_kOwner.GetMiliData ().RemoveMagicDefendValueMultipleBuff (kBuff);
                    } else if (kBuff.GetParasType () == EParas.PT_Constent) {
                        m_kOwner.GetMiliData ().RemoveMagicDefendValueConstantBuff (kBuff);
                    }
                    break;
                }
            case EBuff.BF_Assault:
                m_kOwner.GetMiliData ().RemoveMoveSpeedMultipleBuff (kBuff);
                break;

            case EBuff.BF_AbsorbAttr:
                m_kOwner.GetMiliData ().RemoveAbsorbAttackValueBuff (kBuff);
                m_kOwner.GetMiliData ().RemoveAbsorbDefendValueBuff (kBuff);
                m_kOwner.GetMiliData ().RemoveAbsorbMagicAttackValueBuff (kBuff);
                m_kOwner.GetMiliData ().RemoveAbsorbMagicDefendValueBuff (kBuff);
                break;
            case EBuff.BF_SkillCD: 
                {
                    if (kBuff.GetParasType () == EParas.PT_Percent) {
                        m_kOwner.GetMiliData ().RemoveSkillCDChangeFactorsBuff (kBuff);
                    } else if (kBuff.GetParasType () == EParas.PT_Constent) {
                        m_kOwner.GetMiliData ().RemoveSkillCDChangeBuff (kBuff);
                    }

                    // The same recomputation as in AddBuff, now without this buff's entry.
                    for (int i = 0; i < m_kOwner.GetActiveSkills().Count; i++) {
                        Army.ActiveSkill temp = m_kOwner.GetActiveSkills ()[i];
                        temp.CDChange (m_kOwner.GetMiliData ().GetSkillCDChangeBuffValue (temp.skillId), m_kOwner.GetMiliData ().GetSkillCDChangeFactorsBuffValue (temp.skillId));
                    }

                    break;
                }
            case EBuff.BF_SpecialAnim:
                m_kOwner.m_bPlaySpecialAnim = false;
                break;
            case EBuff.BF_HPToAttackSpeed:
                m_kOwner.GetMiliData ().RemoveAttackSpeedMultipleBuff (kBuff);
                break;
            case EBuff.BF_HPInitToDamage:
                m_kOwner.GetMiliData ().RemoveDamageConstantBuff (kBuff);
                break;
            case EBuff.BF_HPToAttackValue:
                m_kOwner.GetMiliData ().RemoveAttackValueMultipleBuff (kBuff);
                m_kOwner.GetMiliData ().RemoveMagicAttackValueMultipleBuff (kBuff);
                break;
            case EBuff.BF_CriticalDamage:
                m_kOwner.GetMiliData ().RemoveCriticalValueBuff (kBuff);
                break;
            case EBuff.BF_Resurrection:
                {
                    m_kOwner.GetMiliData().RemoveHpMultipleBuff(kBuff);
                    break;
                }
            case EBuff.BF_DodgeAddAttr: 
                {
                    // Mirrors the exactly-1.0 test used when the buff was added, so only buffs
                    // that registered a bonus try to remove one.
                    if (kBuff.GetParas () == 1.0f) {
                        if (kBuff.GetParasType () == EParas.PT_Percent) {
                            m_kOwner.GetMiliData ().RemoveAttackValueMultipleBuff (kBuff);
                            m_kOwner.GetMiliData ().RemoveMagicAttackValueMultipleBuff (kBuff);
                        } else if (kBuff.GetParasType () == EParas.PT_Constent) {
                            m_kOwner.GetMiliData ().RemoveAttackValueConstantBuff (kBuff);
                            m_kOwner.GetMiliData ().RemoveMagicAttackValueConstantBuff (kBuff);
                        }
                    }
                    break;
                }
            case EBuff.BF_VampiricFactor: 
                {
                    m_kOwner.GetMiliData ().RemoveVampiricFactorBuff (kBuff);
                    break;
                }
            case EBuff.BF_ShieldFactor: 
                {
                    m_kOwner.GetMiliData ().RemoveShieldFactorBuff (kBuff);
                    break;
                }
            case EBuff.BF_HPInitToAttackValue:
                {
                    m_kOwner.GetMiliData ().RemoveAttackValueConstantBuff (kBuff);
                    m_kOwner.GetMiliData ().RemoveMagicAttackValueConstantBuff (kBuff);
                    break;
                }
            case EBuff.BF_DefendToAttackValue:
                {
                    m_kOwner.GetMiliData ().RemoveAttackValueConstantBuff (kBuff);
                    m_kOwner.GetMiliData ().RemoveMagicAttackValueConstantBuff (kBuff);
                    break;
                }
            case EBuff.BF_SummonLifeTime:
                {
                    if (kBuff.GetParasType () == EParas.PT_Percent) {
                        m_kOwner.GetMiliData ().RemoveSummonLifeTimeFactorBuff (kBuff);
                    } else if (kBuff.GetParasType () == EParas.PT_Constent) {
                        m_kOwner.GetMiliData ().RemoveSummonLifeTimeValueBuff (kBuff);
                    }
                    break;
                }
        }

        // This uses the same interval test as the subscription in AddBuff.
        if (kBuff.GetIntervalTime () >= 0)
            kBuff.buffEvent -= OnBuffEvent;

        kBuff.OnRemove ();

        // The list entry is removed last, after all cleanup that reads the buff.
        m_kBuffList.Remove (kBuff);
    }

    private void CalcState ()
    {
        // Every flag is cleared first and then set again from the buffs still present, so the
        // flags always mirror the current list.
        m_kOwner.m_bIsPaBody = false;
        m_kOwner.m_bIsVertigo = false;
        m_kOwner.m_bIsHold = false;
        m_kOwner.m_bIsInvincible = false;
        m_kOwner.m_bIsSilented = false;
        m_kOwner.m_bIsChaos = false;
        m_kOwner.m_bIsAssault = false;
        m_kOwner.m_bIsBeatBack = false;
        m_kOwner.m_bIsBeDrag = false;
        m_kOwner.m_bAttackNotDefend = false;
        m_kOwner.m_bIsBeTaunt = false;
        m_kOwner.m_bIsBeRise = false;
        m_kOwner.m_bIsBlinking = false;
        m_kOwner.m_bIsConcussion = false;
        m_kOwner.m_bBeici = false;
        m_kOwner.m_bDunShou = false;
        m_kOwner.m_bNormalAttackTwice = false;
        m_kOwner.m_bYuanShe = false;
        m_kOwner.m_bTuji = false;
        m_kOwner.m_bQunGong = false;
        m_kOwner.m_bNormalAttackTwice = false;
        m_kOwner.m_bBacklashNotEffect = false;

        for (int i = 0; i < m_kBuffList.Count; i++) {

            switch (m_kBuffList [i].GetBuffType ()) {
                case EBuff.BF_Hold:
                    m_kOwner.m_bIsHold = true;
                    break;
                case EBuff.BF_Silented:
                    m_kOwner.m_bIsSilented = true;
                    break;
                case EBuff.BF_Chaos:
                    {
                        m_kOwner.m_bIsChaos = true;
                        // With several chaos buffs, the last one in list order decides the
                        // recorded caster. Taunt, beat-back and drag values follow the same rule.
                        m_kOwner.m_kChaosCaster = m_kBuffList [i].GetCaster ();
                        break;
                    }
                case EBuff.BF_Vertigo:
                    m_kOwner.m_bIsVertigo = true;
                    break;
                case EBuff.BF_Invincible:
                    {
                        m_kOwner.m_bIsInvincible = true;
                        break;
                    }
                case EBuff.BF_Assault:
                    m_kOwner.m_bIsAssault = true;
                    break;
                case EBuff.BF_BeBeatBack:
                    m_kOwner.m_bIsBeatBack = true;
                    m_kOwner.m_fBeatBackSpeed = m_kBuffList [i].GetParas ();
                    break;
                case EBuff.BF_BeDrag:
                    m_kOwner.m_bIsBeDrag = true;
                    m_kOwner.m_fBeDragSpeed = m_kBuffList [i].GetParas ();
                    break;
                case EBuff.BF_BeTaunt:
                    {
                        m_kOwner.m_bIsBeTaunt = true;
                        m_kOwner.m_kTauntCaster = m_kBuffList [i].GetCaster ();
                        break;
                    }
                case EBuff.BF_BeRise:
                    m_kOwner.m_bIsBeRise = true;
                    break;
                case EBuff.BF_Blink:
                    {
                        m_kOwner.m_bIsBlinking = true;
                        break;
                    }
                case EBuff.BF_Concussion:
                    {
                        m_kOwner.m_bIsConcussion = true;
                        // The concussion count is the main parameter truncated to an int.
                        m_kOwner.m_nConcussionCount = (int)m_kBuffList [i].GetParas ();
                        
                        break;
                    }
                case EBuff.BF_QunShang:
                    m_kOwner.m_bQunGong = true;
                    break;
                case EBuff.BF_Tuji:
                    m_kOwner.m_bTuji = true;
                    break;
                case EBuff.BF_YuanShe:
                    m_kOwner.m_bYuanShe = true;
                    break;
                case EBuff.BF_Beici:
                    m_kOwner.m_bBeici = true;
                    break;
                case EBuff.BF_DunShou:
                    m_kOwner.m_bDunShou = true;
                    break;
                case EBuff.BF_PaBody:
                    m_kOwner.m_bIsPaBody = true;
                    break;
                case EBuff.BF_BacklashNotEffect:
                    {
                        m_kOwner.m_bBacklashNotEffect = true;
                        break;
                    }
                case EBuff.BF_NotDefend:
                    {
                        m_kOwner.m_bAttackNotDefend = true;
                        break;
                    }
                case EBuff.BF_NormalAttackTwice:
                    {
                        m_kOwner.m_bNormalAttackTwice = true;
                        break;
                    }
            }
        }
    }

    /// <summary>
    /// Handles periodic events raised by Buff.Update for subscribed buffs. Buff types not handled
    /// here do nothing on their ticks.
    /// </summary>
    private void OnBuffEvent (Buff kBuff)
    {
        EBuff type = kBuff.GetBuffType ();
        EParas paras = kBuff.GetParasType ();
        float paraValue = kBuff.GetParas ();
        switch (type) {
            case EBuff.BF_Firing:
            case EBuff.BF_LightningStroke:
            case EBuff.BF_Tearing:
            case EBuff.BF_Poisoning:
                // A constant amount is passed to HPChange as configured. A percent amount is
                // parameter × max HP. PT_Skill runs the caster's skill damage with the buff-event
                // state. The HP recover case below has no skill branch.
                if (paras == EParas.PT_Constent) {
                    m_kOwner.HPChange (kBuff.GetCaster (), paraValue);
                } else if (paras == EParas.PT_Percent) {
                    float value = paraValue * m_kOwner.GetHpInit ();
                    m_kOwner.HPChange (kBuff.GetCaster (), value);
                }else if (paras == EParas.PT_Skill){
                    MiliBase caster = kBuff.GetCaster ();
                    MiliBase.Skill skill = kBuff.GetCasterSkill ();
                    caster.MakeDamage(m_kOwner, skill, EState.S_BuffEvent);
                }
                break;
            case EBuff.BF_HPRecover:
                if (paras == EParas.PT_Constent) {
                    m_kOwner.HPChange (kBuff.GetCaster (), paraValue);
                } else if (paras == EParas.PT_Percent) {
                    float value = paraValue * m_kOwner.GetHpInit ();
                    m_kOwner.HPChange (kBuff.GetCaster (), value);
                }
                break;
            case EBuff.BF_Explore:
                {
                    MiliBase caster = kBuff.GetCaster ();
                    MiliBase.Skill skill = kBuff.GetCasterSkill ();

                    // Enemies of the caster within a radius equal to the parameter, centred on the
                    // owner, are collected at this tick.
                    List<Army> armys = FightData.Instance().kFightMain.FindArmyInRangeBySide(caster.GetEnemySide(), m_kOwner.GetPos(), paraValue);

                    for (int i = 0; i < armys.Count; i++)                         
                    {
                        // For one specific skill id, each enemy gets a bullet fired from the
                        // owner, and damage waits for SkillBulletHit. Every other skill damages at
                        // once.
                        if (skill.skillId == 100041) {
                            TrajectoryControl control = EffectManager.Instance.FireBulletFx ("bullet_100041_root2", m_kOwner.GetPos (), armys [i].GetObj (), 30, caster.GetBulletLayer ());
                            control.CurrentEjectionTimes = 0;
                            control.mainTarget = armys[i];
                            control.Skill = skill;
                            control.Owner = caster;
                            control.OnCollisionEvent += SkillBulletHit;
                        } else {
                            caster.MakeDamage (armys [i], skill, EState.S_BuffEvent);
                        }
                    }

                    break;
                }
        }
    }

    /// <summary>
    /// Called when a bullet from OnBuffEvent collides. Hits on objects with no MiliBase owner, or
    /// on ones that are not attackable, not an army or not a skill target, are ignored. Otherwise
    /// the bullet's owner deals its skill damage.
    /// </summary>
    private void SkillBulletHit(TrajectoryControl e, GameObject hit, int phase)
    {
        MiliBase mili = MiliBinding.GetOwner (hit);

        if (mili == null||!mili.CanBeAttack||!mili.IsArmyType()||!mili.IsEMiliCanBeSkillTarget())
        {
            return;
        }

        e.Owner.MakeDamage(mili, e.Skill, EState.S_BuffEvent);
    }

    //! 是否存在DeBuff
    public bool HasDebuff ()
    {
        // Any dispellable buff counts as a debuff, whatever its type.
        for (int i = 0; i < m_kBuffList.Count; i++) {
            if (m_kBuffList [i].CanDispel ()) {
                return true;
            }
        }
        return false;
    }

    public bool ResurrectionBuffEffect (Buff resurrectionBuff)
    {
        // The live parameter holds the remaining revives. Each call uses one, and n is the number
        // used so far. The HP multiple becomes parameter 2 to the power n, minus 1. For example,
        // with an original count of 3 and parameter 2 of 0.5, the first revive gives −0.5 and the
        // second gives −0.75.
        int count = (int)resurrectionBuff.GetParas ();
        count--;
        if (count >= 0) {
            int n = (int)(resurrectionBuff.GetBuffDesc ().m_fParas - count);
            m_kOwner.GetMiliData ().RefreshHpMultipleBuffValue (resurrectionBuff, Mathf.Pow (resurrectionBuff.GetBuffParas2 (), n) - 1);
            resurrectionBuff.SetParas (count);
            return true;
        } else {
            // With no revives left, the multiplier returns to zero, the count is restored from the
            // descriptor, and false tells the caller that no revive happened.
            m_kOwner.GetMiliData ().RefreshHpMultipleBuffValue (resurrectionBuff, 0);
            resurrectionBuff.SetParas (resurrectionBuff.GetBuffDesc ().m_fParas);
            return false;
        }
    }

    /// <summary>
    /// Each getter of this form returns the first buff of one type in list order, or null when
    /// there is none.
    /// </summary>
    public Buff GetNormalBulletEjectionBuff ()
    {
        for (int i = 0; i < m_kBuffList.Count; ++i) {
            if (m_kBuffList [i].GetBuffType () == EBuff.BF_BulletEjection) {
                return m_kBuffList [i];
            }
        }

        return null;
    }

    public Buff GetSkillMainTargetShockWaveBuff ()
    {
        for (int i = 0; i < m_kBuffList.Count; ++i) {
            if (m_kBuffList [i].GetBuffType () == EBuff.BF_SkillTargetShockWave) {
                return m_kBuffList [i];
            }
        }

        return null;
    }

    public Buff GetYuanchengMeleeFactorBuff ()
    {
        for (int i = 0; i < m_kBuffList.Count; ++i) {
            if (m_kBuffList [i].GetBuffType () == EBuff.BF_YuanchengMeleeFactor) {
                return m_kBuffList [i];
            }
        }

        return null;
    }

    /// <summary>
    /// The Buff constructor calls this on the caster to extend the lifetime of every non-permanent
    /// buff that caster applies.
    /// </summary>
    public Buff GetDebuffTimeAddBuff ()
    {
        for (int i = 0; i < m_kBuffList.Count; ++i) {
            if (m_kBuffList [i].GetBuffType () == EBuff.BF_DebuffTimeAdd) {
                return m_kBuffList [i];
            }
        }

        return null;
    }

    public Buff GetHitAddHp ()
    {
        for (int i = 0; i < m_kBuffList.Count; ++i) {
            if (m_kBuffList [i].GetBuffType () == EBuff.BF_HitAddHp) {
                return m_kBuffList [i];
            }
        }

        return null;
    }

    /// <summary>
    /// Used together with ResurrectionBuffEffect, which needs the buff registered by the
    /// resurrection case in AddBuff.
    /// </summary>
    public Buff GetResurrectionBuff ()
    {
        for (int i = 0; i < m_kBuffList.Count; ++i) {
            if (m_kBuffList [i].GetBuffType () == EBuff.BF_Resurrection) {
                return m_kBuffList [i];
            }
        }

        return null;
    }

    public Buff GetBlinkBuff ()
    {
        for (int i = 0; i < m_kBuffList.Count; ++i) {
            if (m_kBuffList [i].GetBuffType () == EBuff.BF_Blink) {
                return m_kBuffList [i];
            }
        }

        return null;
    }

    public Buff GetQunShangBuff ()
    {
        for (int i = 0; i < m_kBuffList.Count; ++i) {
            if (m_kBuffList [i].GetBuffType () == EBuff.BF_QunShang) {
                return m_kBuffList [i];
            }
        }

        return null;
    }

    public Buff GetBeiCiBuff ()
    {
        for (int i = 0; i < m_kBuffList.Count; ++i) {
            if (m_kBuffList [i].GetBuffType () == EBuff.BF_Beici) {
                return m_kBuffList [i];
            }
        }

        return null;
    }

    public Buff GetSkillHit1Buff ()
    {
        for (int i = 0; i < m_kBuffList.Count; ++i) {
            if (m_kBuffList [i].GetBuffType () == EBuff.BF_SkillHit1) {
                return m_kBuffList [i];
            }
        }

        return null;
    }

    public Buff GetTujiBuff ()
    {
        for (int i = 0; i < m_kBuffList.Count; ++i) {
            if (m_kBuffList [i].GetBuffType () == EBuff.BF_Tuji) {
                return m_kBuffList [i];
            }
        }
        
        return null;
    }

    public Buff GetDunShouBuff ()
    {
        for (int i = 0; i < m_kBuffList.Count; ++i) {
            if (m_kBuffList [i].GetBuffType () == EBuff.BF_DunShou) {
                return m_kBuffList [i];
            }
        }
        
        return null;
    }

    public Buff GetYuansheBuff ()
    {
        for (int i = 0; i < m_kBuffList.Count; ++i) {
            if (m_kBuffList [i].GetBuffType () == EBuff.BF_YuanShe) {
                return m_kBuffList [i];
            }
        }
        
        return null;
    }

    public Buff GetAssaultBuff ()
    {
        for (int i = 0; i < m_kBuffList.Count; ++i) {
            if (m_kBuffList [i].GetBuffType () == EBuff.BF_Assault) {
                return m_kBuffList [i];
            }
        }
        
        return null;
    }

    public Buff GetYuanChengDunShouBuff ()
    {
        for (int i = 0; i < m_kBuffList.Count; ++i) {
            if (m_kBuffList [i].GetBuffType () == EBuff.BF_YuanchengDunShou) {
                return m_kBuffList [i];
            }
        }
        
        return null;
    }

    public Buff GetQunShangRangeAddBuff ()
    {
        for (int i = 0; i < m_kBuffList.Count; ++i) {
            if (m_kBuffList [i].GetBuffType () == EBuff.BF_QunGongRangeAdd) {
                return m_kBuffList [i];
            }
        }
        
        return null;
    }

    public Buff GetShareDamageBuff ()
    {
        for (int i = 0; i < m_kBuffList.Count; ++i) {
            if (m_kBuffList [i].GetBuffType () == EBuff.BF_ShareDamage) {
                return m_kBuffList [i];
            }
        }
        
        return null;
    }

    public Buff GetShareDamageByIdBuff ()
    {
        for (int i = 0; i < m_kBuffList.Count; ++i) {
            if (m_kBuffList [i].GetBuffType () == EBuff.BF_ShareDamageById) {
                return m_kBuffList [i];
            }
        }
        
        return null;
    }

    public Buff GetTransDamageBuff ()
    {
        for (int i = 0; i < m_kBuffList.Count; ++i) {
            if (m_kBuffList [i].GetBuffType () == EBuff.BF_TransDamage) {
                return m_kBuffList [i];
            }
        }
        
        return null;
    }

    public Buff GetSkillHitNumToDamageBuff ()
    {
        for (int i = 0; i < m_kBuffList.Count; ++i) {
            if (m_kBuffList [i].GetBuffType () == EBuff.BF_SkillHitNumToDamage) {
                return m_kBuffList [i];
            }
        }
        
        return null;
    }

    public Buff GetTujiTimeAddBuff ()
    {
        for (int i = 0; i < m_kBuffList.Count; ++i) {
            if (m_kBuffList [i].GetBuffType () == EBuff.BF_TujiTimeAdd) {
                return m_kBuffList [i];
            }
        }
        
        return null;
    }

    public Buff GetTujiRangeAddBuff ()
    {
        for (int i = 0; i < m_kBuffList.Count; ++i) {
            if (m_kBuffList [i].GetBuffType () == EBuff.BF_TujiRangeAdd) {
                return m_kBuffList [i];
            }
        }
        
        return null;
    }

    public Buff GetNormalAttackTwiceBuff ()
    {
        for (int i = 0; i < m_kBuffList.Count; ++i) {
            if (m_kBuffList [i].GetBuffType () == EBuff.BF_NormalAttackTwice) {
                return m_kBuffList [i];
            }
        }
        
        return null;
    }

    /// <summary>
    /// Removes buffs of one type and rebuilds the flags once at the end. The remove methods that
    /// follow use the same pattern.
    /// </summary>
    public void RemoveBlinkBuff ()
    {
        for (int i = 0; i < m_kBuffList.Count; ++i) {
            if (m_kBuffList [i].GetBuffType () == EBuff.BF_Blink) {
                RemoveBuff (m_kBuffList [i]);
            }
        }

        CalcState ();
    }

    public void RemoveConcussionBuff ()
    {
        for (int i = 0; i < m_kBuffList.Count; ++i) {
            if (m_kBuffList [i].GetBuffType () == EBuff.BF_Concussion) {
                RemoveBuff (m_kBuffList [i]);
            }
        }
        
        CalcState ();
    }

    public void RemoveRiseBuff ()
    {
        for (int i = 0; i < m_kBuffList.Count; ++i) {
            if (m_kBuffList [i].GetBuffType () == EBuff.BF_BeRise) {
                RemoveBuff (m_kBuffList [i]);
            }
        }
        
        CalcState ();
    }

    /// <summary>
    /// Parameter 2 counts the remaining assault uses. For example, 2 becomes 1 and is stored, while
    /// 1 becomes 0 and the buff is removed. The out skill comes from the last assault buff seen, or
    /// is null when there is none.
    /// </summary>
    public void RemoveAssaultBuff (out MiliBase.Skill skill)
    {
        skill = null;
        for (int i = 0; i < m_kBuffList.Count; ++i) {
            if (m_kBuffList [i].GetBuffType () == EBuff.BF_Assault) {
                skill = m_kBuffList [i].GetCasterSkill ();
                float assaultTimes = m_kBuffList [i].GetBuffParas2 ();
                assaultTimes--;
                if (assaultTimes <= 0) {
                    RemoveBuff (m_kBuffList [i]);
                    // The flags are rebuilt only when a buff is actually removed, because
                    // decrementing the count changes no state.
                    CalcState ();
                } else {
                    m_kBuffList [i].SetBuffParas2 (assaultTimes);
                }
            }
        }
    }

    public void RemoveInvincibleBuff ()
    {
        for (int i = 0; i < m_kBuffList.Count; ++i) {
            if (m_kBuffList [i].GetBuffType () == EBuff.BF_Invincible) {
                RemoveBuff (m_kBuffList [i]);
            }
        }

        CalcState ();
    }

    public void RemoveSkillHitNumToDamageBuff ()
    {
        for (int i = 0; i < m_kBuffList.Count; ++i) {
            if (m_kBuffList [i].GetBuffType () == EBuff.BF_SkillHitNumToDamage) {
                RemoveBuff (m_kBuffList [i]);
            }
        }
        
        CalcState ();
    }

    public void RemoveTujiTimeAddBuff ()
    {
        for (int i = 0; i < m_kBuffList.Count; ++i) {
            if (m_kBuffList [i].GetBuffType () == EBuff.BF_TujiTimeAdd) {
                RemoveBuff (m_kBuffList [i]);
            }
        }
        
        CalcState ();
    }

    public void RemoveTujiRangeAddBuff ()
    {
        for (int i = 0; i < m_kBuffList.Count; ++i) {
            if (m_kBuffList [i].GetBuffType () == EBuff.BF_TujiRangeAdd) {
                RemoveBuff (m_kBuffList [i]);
            }
        }
        
        CalcState ();
    }

    public void RemoveSkillHit1Buff ()
    {
        for (int i = 0; i < m_kBuffList.Count; ++i) {
            if (m_kBuffList [i].GetBuffType () == EBuff.BF_SkillHit1) {
                RemoveBuff (m_kBuffList [i]);
            }
        }
        
        CalcState ();
    }

    public void RemoveNormalAttackTwiceBuff ()
    {
        for (int i = 0; i < m_kBuffList.Count; ++i) {
            if (m_kBuffList [i].GetBuffType () == EBuff.BF_NormalAttackTwice) {
                RemoveBuff (m_kBuffList [i]);
            }
        }
        
        CalcState ();
    }

    public void RemoveAllDeBuff ()
    {
        // The loop walks backward so removals keep the unvisited indices valid. Every dispellable
        // buff goes, whatever its lifetime.
        for (int i = m_kBuffList.Count - 1; i >= 0; --i) {
            if (m_kBuffList [i].CanDispel ()) {
                RemoveBuff (m_kBuffList [i]);
            }
        }

        CalcState ();
    }
}
