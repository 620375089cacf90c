/*
 * Holds one unit's combat stats together with a separate list of buff contributions for each stat,
 * and folds those lists into the extra values used alongside the base stats. Add methods append a
 * BuffData pairing a buff reference with a number. Remove methods drop every entry holding that
 * same buff reference. Refresh methods overwrite the number in place. Get methods sum the numbers
 * onto a fixed base: 1 for factors, 0 for flat amounts, 2 for critical value, and a floor of 0.5
 * for the skill cooldown factor. Getters that take a MiliBase count an entry only when
 * BuffEffectOrNot accepts that buff for that unit, and shields are drained in insertion order by
 * ShieldBuffRefresh.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Unity serializes public fields and private fields marked SerializeField on a Serializable class,
/// so the base stats and most buff lists below can appear in the Inspector wherever an instance is
/// held.
/// </summary>
[Serializable]
public class MiliData
{

    /// <summary>
    /// Set only by the constructor and read only by BuffEffectOrNot for Key 7, which compares this
    /// owner's attack against the target's. It is private with no SerializeField, so Unity does not
    /// serialize it.
    /// </summary>
    MiliBase m_kOwner;

    /// <summary>
    /// 视野范围
    /// </summary>
    [SerializeField]
    float m_fViewRange;

    /// <summary>
    /// HealthPoint
    /// </summary>
    [SerializeField]
    float m_fHP;

    /// <summary>
    /// Health Point max
    /// </summary>
    [SerializeField]
    float m_fHpInit;

    /// <summary>
    /// AttackValue
    /// </summary>
    [SerializeField]
    float m_fAttackValue;

    /// <summary>
    /// DefendValue
    /// </summary>
    [SerializeField]
    float m_fDefendValue;

    /// <summary>
    /// Magic AttackValue
    /// </summary>
    [SerializeField]
    float m_fMagicAttackValue;

    /// <summary>
    /// Magic DefendValue
    /// </summary>
    [SerializeField]
    float m_fMagicDefendValue;

    /// <summary>
    /// HitRating
    /// </summary>
    [SerializeField]
    float m_fHitRating;

    /// <summary>
    /// Dodge
    /// </summary>
    [SerializeField]
    float m_fDodge;

    /// <summary>
    /// Damage_coefficient_constant
    /// </summary>
    float m_fDamageConstant;

    /// <summary>
    /// Damage_coefficient_multiple
    /// </summary>
    public float m_fDamageMultiple;

    /// <summary>
    /// Damage_reduction_constant
    /// </summary>
    public float m_fDamageDecConstant;

    /// <summary>
    /// Damage_reduction_multiple
    /// </summary>
    public float m_fDamageDecMultiple;

    /// <summary>
    /// Critical
    /// </summary>
    [SerializeField]
    float m_fCriticalChance;

    /// <summary>
    /// Tenacity
    /// </summary>
    [SerializeField]
    float m_fTen;

    /// <summary>
    /// Speed
    /// </summary>
    [SerializeField]
    float m_fSpeed;

    /// <summary>
    /// AttackRange
    /// </summary>
    [SerializeField]
    float m_fAttackRange;

    /// <summary>
    /// 每秒hp衰减到当前hp的%
    /// </summary>
    [SerializeField]
    float m_fHpDecToCurrentTimes;

    #region Buff
    /// <summary>
    /// HPMultiple
    /// </summary>
    [SerializeField]
    List<BuffData> _hpMultiples = new List<BuffData>();

    /// <summary>
    /// HPConstant
    /// </summary>
    [SerializeField]
    List<BuffData> _hpConstants = new List<BuffData>();

    /// <summary>
    /// AttackValueMultiple
    /// </summary>
    [SerializeField]
    List<BuffData> _attackValueMultiples = new List<BuffData>();

    /// <summary>
    /// AttackValueConstant
    /// </summary>
    [SerializeField]
    List<BuffData> _attackValueConstants = new List<BuffData>();

    /// <summary>
    /// DefendValueMultiple
    /// </summary>
    [SerializeField]
    List<BuffData> _defendValueMultiples = new List<BuffData>();

    /// <summary>
    /// DefendValueConstant
    /// </summary>
    [SerializeField]
    List<BuffData> _defendValueConstants = new List<BuffData>();

    /// <summary>
    /// MagicAttackValueMultiple
    /// </summary>
    [SerializeField]
    List<BuffData> _magicAttackValueMultiples = new List<BuffData>();

    /// <summary>
    /// MagicAttackValueConstant
    /// </summary>
    [SerializeField]
    List<BuffData> _magicAttackValueConstants = new List<BuffData>();

    /// <summary>
    /// MagicDefendValueMultiple
    /// </summary>
    [SerializeField]
    List<BuffData> _magicDefendValueMultiples = new List<BuffData>();

    /// <summary>
    /// MagicDefendValueConstant
    /// </summary>
    [SerializeField]
    List<BuffData> _magicDefendValueConstants = new List<BuffData>();

    /// <summary>
    /// HitRatingMultiple
    /// </summary>
    [SerializeField]
    List<BuffData> _hitRatingMultiples = new List<BuffData>();

    /// <summary>
    /// HitRatingConstant
    /// </summary>
    [SerializeField]
    List<BuffData> _hitRatingConstants = new List<BuffData>();

    /// <summary>
    /// DodgeMultiple
    /// </summary>
    [SerializeField]
    List<BuffData> _dodgeMultiples = new List<BuffData>();

    /// <summary>
    /// DodgeConstant
    /// </summary>
    [SerializeField]
    List<BuffData> _dodgeConstants = new List<BuffData>();

    /// <summary>
    /// CriticalChanceMultiple
    /// </summary>
    [SerializeField]
    List<BuffData> _criticalChanceMultiples = new List<BuffData>();

    /// <summary>
    /// CriticalChanceConstant
    /// </summary>
    [SerializeField]
    List<BuffData> _criticalChanceConstants = new List<BuffData>();

    /// <summary>
    /// TenMultiple
    /// </summary>
    [SerializeField]
    List<BuffData> _tenMultiples = new List<BuffData>();

    /// <summary>
    /// TenConstant
    /// </summary>
    [SerializeField]
    List<BuffData> _tenConstants = new List<BuffData>();

    /// <summary>
    /// DamageMultiple
    /// </summary>
    [SerializeField]
    List<BuffData> _damageMultiples = new List<BuffData>();

    /// <summary>
    /// DamageConstant
    /// </summary>
    [SerializeField]
    List<BuffData> _damageConstants = new List<BuffData>();

    /// <summary>
    /// DamageDecMultiple
    /// </summary>
    [SerializeField]
    List<BuffData> _damageDecMultiples = new List<BuffData>();

    /// <summary>
    /// DamageDecConstant
    /// </summary>
    [SerializeField]
    List<BuffData> _damageDecConstants = new List<BuffData>();

    /// <summary>
    /// MoveSpeedMultiple
    /// </summary>
    [SerializeField]
    List<BuffData> _moveSpeedMultiples = new List<BuffData>();

    /// <summary>
    /// AttackSpeedMultiple
    /// </summary>
    [SerializeField]
    List<BuffData> _attackSpeedMultiples = new List<BuffData>();

    /// <summary>
    /// VampiricMultiple
    /// </summary>
    [SerializeField]
    List<BuffData> _vampiricMultiples = new List<BuffData>();

    /// <summary>
    /// VampiricConstant
    /// </summary>
    [SerializeField]
    List<BuffData> _vampiricConstants = new List<BuffData>();

    /// <summary>
    /// VampiricFactor
    /// </summary>
    [SerializeField]
    List<BuffData> _vampiricFactors = new List<BuffData>();

    /// <summary>
    /// BacklashDamageMultiple
    /// </summary>
    [SerializeField]
    List<BuffData> _backlashDamageMultiples = new List<BuffData>();

    /// <summary>
    /// BacklashDamageConstant
    /// </summary>
    [SerializeField]
    List<BuffData> _backlashDamageConstants = new List<BuffData>();

    /// <summary>
    /// Shields
    /// </summary>
    [SerializeField]
    List<BuffData> _shields = new List<BuffData>();

    /// <summary>
    /// ShieldFactor
    /// </summary>
    [SerializeField]
    List<BuffData> _shieldFactors = new List<BuffData>();

    /// <summary>
    /// SkillCDChange
    /// </summary>
    [SerializeField]
    List<BuffData> _skillCDChanges = new List<BuffData>();

    /// <summary>
    /// SkillCDChangeFactor
    /// </summary>
    [SerializeField]
    List<BuffData> _skillCDChangeFactors = new List<BuffData>();

    /// <summary>
    /// AbsorbAttackValue
    /// </summary>
    [SerializeField]
    List<BuffData> _absorbAttackValue = new List<BuffData>();

    /// <summary>
    /// AbsorbMagicAttackValue
    /// </summary>
    [SerializeField]
    List<BuffData> _absorbMagicAttackValue = new List<BuffData>();

    /// <summary>
    /// AbsorbDefendValue
    /// </summary>
    [SerializeField]
    List<BuffData> _absorbDefendValue = new List<BuffData>();

    /// <summary>
    /// AbsorbMagicDefendValue
    /// </summary>
    [SerializeField]
    List<BuffData> _absorbMagicDefendValue = new List<BuffData>();

    /// <summary>
    /// CriticalValue
    /// </summary>
    [SerializeField]
    List<BuffData> _criticalValue = new List<BuffData>();

    /// <summary>
    /// SummonLifeTimeFactor 影响召唤物下次的生命时间的百分比
    /// </summary>
    List<BuffData> _summonLifeTimeFactors = new List<BuffData>();

    /// <summary>
    /// SummonLifeTimeValue 影响召唤物下次的生命时间的绝对值
    /// </summary>
    List<BuffData> _summonLifeTimeValues = new List<BuffData>();
    #endregion

    #region function
    /// <summary>
    /// Copies every argument through the property setters, which here are plain field writes. The
    /// HP maximum comes before current HP, and the fDamageContent and fDamageDecContent arguments
    /// feed fDamageConstant and fDamageDecConstant. fHpDecToCurrentTimes has no parameter and stays
    /// 0 until its setter is called.
    /// </summary>
    public MiliData(MiliBase kOwner, float fHpMax, float fHp, float fAttackValue, float fDefendValue, float fMagicAttackValue, float fMagicDefendValue, float fHitRating, float fDodge, float fDamageContent, float fDamageMultiple, float fDamageDecContent, float fDamageDecMultiple, float fCriticalChance, float fTen, float fSpeed, float fAttackRange, float fViewRange)
    {
        m_kOwner = kOwner;
        // Both HP values are stored exactly as passed, so a current HP above the maximum is kept
        // unchanged.
        this.fHPInit = fHpMax;
        this.fHP = fHp;
        this.fAttackValue = fAttackValue;
        this.fDefendValue = fDefendValue;
        this.fMagicAttackValue = fMagicAttackValue;
        this.fMagicDefendValue = fMagicDefendValue;
        this.fHitRating = fHitRating;
        this.fDodge = fDodge;
        this.fDamageConstant = fDamageContent;
        this.fDamageMultiple = fDamageMultiple;
        this.fDamageDecConstant = fDamageDecContent;
        this.fDamageDecMultiple = fDamageDecMultiple;
        this.fCriticalChance = fCriticalChance;
        this.fTen = fTen;
        this.fSpeed = fSpeed;
        this.fAttackRange = fAttackRange;
        this.fViewRange = fViewRange;
        // The shield list is already empty from its field initializer, so it stays empty here.
        // ShieldBuffRefresh on a fresh object therefore hands back the full damage and an empty
        // list.
        _shields.Clear();
    }

    /// <summary>
    /// Plain pass-through with no range check; all the stat properties below follow the same
    /// pattern.
    /// </summary>
    public float fViewRange
    {
        get
        {
            return m_fViewRange;
        }
        set
        {
            m_fViewRange = value;
        }
    }

    /// <summary>
    /// The setter stores any value, including negatives or values above fHPInit. Keeping HP within
    /// 0 to fHPInit is left to callers.
    /// </summary>
    public float fHP
    {
        get
        {
            return m_fHP;
        }
        set
        {
            m_fHP = value;
        }
    }

    /// <summary>
    /// Maximum HP as given to the constructor; nothing in this class scales it by the HP buff
    /// getters.
    /// </summary>
    public float fHPInit
    {
        get
        {
            return m_fHpInit;
        }
        set
        {
            m_fHpInit = value;
        }
    }

    public float fAttackValue
    {
        get
        {
            return m_fAttackValue;
        }
        set
        {
            m_fAttackValue = value;
        }
    }

    public float fDefendValue
    {
        get
        {
            return m_fDefendValue;
        }
        set
        {
            m_fDefendValue = value;
        }
    }

    public float fMagicAttackValue
    {
        get
        {
            return m_fMagicAttackValue;
        }
        set
        {
            m_fMagicAttackValue = value;
        }
    }

    public float fMagicDefendValue
    {
        get
        {
            return m_fMagicDefendValue;
        }
        set
        {
            m_fMagicDefendValue = value;
        }
    }

    public float fHitRating
    {
        get
        {
            return m_fHitRating;
        }
        set
        {
            m_fHitRating = value;
        }
    }

    public float fDodge
    {
        get
        {
            return m_fDodge;
        }
        set
        {
            m_fDodge = value;
        }
    }

    /// <summary>
    /// The backing field is private and has no SerializeField, so Unity does not serialize it,
    /// unlike the three damage coefficient fields after it, which are public.
    /// </summary>
    public float fDamageConstant
    {
        get
        {
            return m_fDamageConstant;
        }
        set
        {
            m_fDamageConstant = value;
        }
    }

    /// <summary>
    /// Wraps the public m_fDamageMultiple field, so writes through either name reach the same
    /// storage.
    /// </summary>
    public float fDamageMultiple
    {
        get
        {
            return m_fDamageMultiple;
        }
        set
        {
            m_fDamageMultiple = value;
        }
    }

    /// <summary>
    /// Same storage as the public m_fDamageDecConstant field.
    /// </summary>
    public float fDamageDecConstant
    {
        get
        {
            return m_fDamageDecConstant;
        }
        set
        {
            m_fDamageDecConstant = value;
        }
    }

    /// <summary>
    /// Same storage as the public m_fDamageDecMultiple field.
    /// </summary>
    public float fDamageDecMultiple
    {
        get
        {
            return m_fDamageDecMultiple;
        }
        set
        {
            m_fDamageDecMultiple = value;
        }
    }

    public float fCriticalChance
    {
        get
        {
            return m_fCriticalChance;
        }
        set
        {
            m_fCriticalChance = value;
        }
    }

    public float fTen
    {
        get
        {
            return m_fTen;
        }
        set
        {
            m_fTen = value;
        }
    }

    public float fSpeed
    {
        get
        {
            return m_fSpeed;
        }
        set
        {
            m_fSpeed = value;
        }
    }

    public float fAttackRange
    {
        get
        {
            return m_fAttackRange;
        }
        set
        {
            m_fAttackRange = value;
        }
    }

    /// <summary>
    /// Not set by the constructor, so it reads 0 until assigned.
    /// </summary>
    public float fHpDecToCurrentTimes
    {
        get
        {
            return m_fHpDecToCurrentTimes;
        }
        set
        {
            m_fHpDecToCurrentTimes = value;
        }
    }

    /// <summary>
    /// Always appends. Adding the same buff twice creates two entries: both are counted by the
    /// getter, and both are dropped together by RemoveHpMultipleBuff.
    /// </summary>
    public void AddHpMultipleBuff(BuffMgr.Buff buff, float hpMultipleValue)
    {
        _hpMultiples.Add(new BuffData(buff, hpMultipleValue));
    }

    /// <summary>
    /// Overwrites the value of every entry holding this buff reference. If the buff was never
    /// added, nothing changes and no entry is created.
    /// </summary>
    public void RefreshHpMultipleBuffValue(BuffMgr.Buff buff, float hpMultipleValue)
    {
        for (int i = 0; i < _hpMultiples.Count; i++)
        {
            if (_hpMultiples[i]._buff == buff)
            {
                _hpMultiples[i]._value = hpMultipleValue;
            }
        }
    }

    /// <summary>
    /// Drops every entry whose _buff is this exact buff reference; an unknown buff leaves the list
    /// untouched.
    /// </summary>
    public void RemoveHpMultipleBuff(BuffMgr.Buff buff)
    {
        for (int i = 0; i < _hpMultiples.Count; i++)
        {
            if (_hpMultiples[i]._buff == buff)
            {
                // Removing shifts the later entries down one index, and the decrement makes the
                // loop look at index i again. Without it, two adjacent entries for the same buff
                // would leave the second one behind.
                _hpMultiples.Remove(_hpMultiples[i]);
                i--;
            }
        }
    }

    /// <summary>
    /// Unfiltered factor: starts at 1 and adds every entry. Entries 0.2 and -0.05 give 1.15, an
    /// empty list gives 1, and nothing stops the sum from going to 0 or below.
    /// </summary>
    public float GetExtraHpMultipleValue()
    {
        float result = 1f;
        for (int i = 0; i < _hpMultiples.Count; i++)
        {
            result += _hpMultiples[i]._value;
        }
        return result;
    }

    /// <summary>
    /// Flat HP bonus entry; there is no Refresh method for this list, so changing the amount means
    /// removing and re-adding.
    /// </summary>
    public void AddHpConstantBuff(BuffMgr.Buff buff, float hpConstantValue)
    {
        _hpConstants.Add(new BuffData(buff, hpConstantValue));
    }

    public void RemoveHpConstantBuff(BuffMgr.Buff buff)
    {
        for (int i = 0; i < _hpConstants.Count; i++)
        {
            if (_hpConstants[i]._buff == buff)
            {
                _hpConstants.Remove(_hpConstants[i]);
                i--;
            }
        }
    }

    /// <summary>
    /// Unfiltered flat sum starting at 0. Entries 50 and 30 give 80.
    /// </summary>
    public float GetExtraHpConstantValue()
    {
        float result = 0;
        for (int i = 0; i < _hpConstants.Count; i++)
        {
            result += _hpConstants[i]._value;
        }
        return result;
    }

    /// <summary>
    /// Filtered factor entry; whether it counts is decided per target when
    /// GetExtraAttackValueMultipleValue runs, not when it is added.
    /// </summary>
    public void AddAttackValueMultipleBuff(BuffMgr.Buff buff, float attackValueMultipleValue)
    {
        _attackValueMultiples.Add(new BuffData(buff, attackValueMultipleValue));
    }

    /// <summary>
    /// Updates the value in place for every entry with this buff, so the entry keeps its position
    /// and its target filter.
    /// </summary>
    public void RefreshAttackValueMultipleBuffValue(BuffMgr.Buff buff, float attackValueMultipleValue)
    {
        for (int i = 0; i < _attackValueMultiples.Count; i++)
        {
            if (_attackValueMultiples[i]._buff == buff)
            {
                _attackValueMultiples[i]._value = attackValueMultipleValue;
            }
        }
    }

    /// <summary>
    /// Matching is by buff reference, so a different buff object with the same settings is not
    /// removed.
    /// </summary>
    public void RemoveAttackValueMultipleBuff(BuffMgr.Buff buff)
    {
        for (int i = 0; i < _attackValueMultiples.Count; i++)
        {
            if (_attackValueMultiples[i]._buff == buff)
            {
                _attackValueMultiples.Remove(_attackValueMultiples[i]);
                i--;
            }
        }
    }

    /// <summary>
    /// Starts at 1 and adds only the entries whose buff passes BuffEffectOrNot for mili. With
    /// entries 0.3 (Key 0) and 0.2 (Key 1, type 4), a target whose hero type is 1 and whose EMili
    /// casts to 4 gets 1.5, and any other target gets 1.3.
    /// </summary>
    public float GetExtraAttackValueMultipleValue(MiliBase mili)
    {
        float result = 1f;
        for (int i = 0; i < _attackValueMultiples.Count; i++)
        {
            // With mili null, only bias entries with Key 0 can match, so buffs limited to a unit
            // kind or a condition are skipped.
            if (BuffEffectOrNot(_attackValueMultiples[i]._buff, mili))
            {
                result += _attackValueMultiples[i]._value;
            }
        }
        return result;
    }

    public void AddAttackValueConstantBuff(BuffMgr.Buff buff, float attackValueConstantValue)
    {
        _attackValueConstants.Add(new BuffData(buff, attackValueConstantValue));
    }

    public void RemoveAttackValueConstantBuff(BuffMgr.Buff buff)
    {
        for (int i = 0; i < _attackValueConstants.Count; i++)
        {
            if (_attackValueConstants[i]._buff == buff)
            {
                _attackValueConstants.Remove(_attackValueConstants[i]);
                i--;
            }
        }
    }

    /// <summary>
    /// Flat attack bonus from the entries whose buff applies to mili, starting at 0.
    /// </summary>
    public float GetExtraAttackValueConstantValue(MiliBase mili)
    {
        float result = 0f;
        for (int i = 0; i < _attackValueConstants.Count; i++)
        {
            if (BuffEffectOrNot(_attackValueConstants[i]._buff, mili))
            {
                result += _attackValueConstants[i]._value;
            }
        }
        return result;
    }

    /// <summary>
    /// Defence factor entry; this list has no Refresh method.
    /// </summary>
    public void AddDefendValueMultipleBuff(BuffMgr.Buff buff, float defendValueMultipleValue)
    {
        _defendValueMultiples.Add(new BuffData(buff, defendValueMultipleValue));
    }

    public void RemoveDefendValueMultipleBuff(BuffMgr.Buff buff)
    {
        for (int i = 0; i < _defendValueMultiples.Count; i++)
        {
            if (_defendValueMultiples[i]._buff == buff)
            {
                _defendValueMultiples.Remove(_defendValueMultiples[i]);
                i--;
            }
        }
    }

    /// <summary>
    /// Filtered defence factor starting at 1; a list of filtered-out entries gives exactly 1.
    /// </summary>
    public float GetExtraDefendValueMultipleValue(MiliBase mili)
    {
        float result = 1f;
        for (int i = 0; i < _defendValueMultiples.Count; i++)
        {
            if (BuffEffectOrNot(_defendValueMultiples[i]._buff, mili))
            {
                result += _defendValueMultiples[i]._value;
            }
        }
        return result;
    }

    public void AddDefendValueConstantBuff(BuffMgr.Buff buff, float defendValueConstantValue)
    {
        _defendValueConstants.Add(new BuffData(buff, defendValueConstantValue));
    }

    public void RemoveDefendValueConstantBuff(BuffMgr.Buff buff)
    {
        for (int i = 0; i < _defendValueConstants.Count; i++)
        {
            if (_defendValueConstants[i]._buff == buff)
            {
                _defendValueConstants.Remove(_defendValueConstants[i]);
                i--;
            }
        }
    }

    /// <summary>
    /// Flat defence bonus, filtered by BuffEffectOrNot against mili and starting at 0.
    /// </summary>
    public float GetExtraDefendValueConstantValue(MiliBase mili)
    {
        float result = 0f;
        for (int i = 0; i < _defendValueConstants.Count; i++)
        {
            if (BuffEffectOrNot(_defendValueConstants[i]._buff, mili))
            {
                result += _defendValueConstants[i]._value;
            }
        }
        return result;
    }

    public void AddMagicAttackValueMultipleBuff(BuffMgr.Buff buff, float magicAttackValueMultipleValue)
    {
        _magicAttackValueMultiples.Add(new BuffData(buff, magicAttackValueMultipleValue));
    }

    /// <summary>
    /// In-place value update for every entry with this buff, as with the physical attack factor.
    /// </summary>
    public void RefreshMagicAttackValueMultipleBuffValue(BuffMgr.Buff buff, float magicAttackValueMultipleValue)
    {
        for (int i = 0; i < _magicAttackValueMultiples.Count; i++)
        {
            if (_magicAttackValueMultiples[i]._buff == buff)
            {
                _magicAttackValueMultiples[i]._value = magicAttackValueMultipleValue;
            }
        }
    }

    public void RemoveMagicAttackValueMultipleBuff(BuffMgr.Buff buff)
    {
        for (int i = 0; i < _magicAttackValueMultiples.Count; i++)
        {
            if (_magicAttackValueMultiples[i]._buff == buff)
            {
                _magicAttackValueMultiples.Remove(_magicAttackValueMultiples[i]);
                i--;
            }
        }
    }

    /// <summary>
    /// Filtered magic attack factor starting at 1. Entries 0.5 and -0.2 that both apply give 1.3.
    /// </summary>
    public float GetExtraMagicAttackValueMultipleValue(MiliBase mili)
    {
        float result = 1f;
        for (int i = 0; i < _magicAttackValueMultiples.Count; i++)
        {
            if (BuffEffectOrNot(_magicAttackValueMultiples[i]._buff, mili))
            {
                result += _magicAttackValueMultiples[i]._value;
            }
        }
        return result;
    }

    public void AddMagicAttackValueConstantBuff(BuffMgr.Buff buff, float magicAttackValueConstantValue)
    {
        _magicAttackValueConstants.Add(new BuffData(buff, magicAttackValueConstantValue));
    }

    public void RemoveMagicAttackValueConstantBuff(BuffMgr.Buff buff)
    {
        for (int i = 0; i < _magicAttackValueConstants.Count; i++)
        {
            if (_magicAttackValueConstants[i]._buff == buff)
            {
                _magicAttackValueConstants.Remove(_magicAttackValueConstants[i]);
                i--;
            }
        }
    }

    /// <summary>
    /// Filtered flat magic attack bonus starting at 0.
    /// </summary>
    public float GetExtraMagicAttackValueConstantValue(MiliBase mili)
    {
        float result = 0f;
        for (int i = 0; i < _magicAttackValueConstants.Count; i++)
        {
            if (BuffEffectOrNot(_magicAttackValueConstants[i]._buff, mili))
            {
                result += _magicAttackValueConstants[i]._value;
            }
        }
        return result;
    }

    public void AddMagicDefendValueMultipleBuff(BuffMgr.Buff buff, float magicDefendValueMultipleValue)
    {
        _magicDefendValueMultiples.Add(new BuffData(buff, magicDefendValueMultipleValue));
    }

    public void RemoveMagicDefendValueMultipleBuff(BuffMgr.Buff buff)
    {
        for (int i = 0; i < _magicDefendValueMultiples.Count; i++)
        {
            if (_magicDefendValueMultiples[i]._buff == buff)
            {
                _magicDefendValueMultiples.Remove(_magicDefendValueMultiples[i]);
                i--;
            }
        }
    }

    /// <summary>
    /// Filtered magic defence factor starting at 1.
    /// </summary>
    public float GetExtraMagicDefendValueMultipleValue(MiliBase mili)
    {
        float result = 1f;
        for (int i = 0; i < _magicDefendValueMultiples.Count; i++)
        {
            if (BuffEffectOrNot(_magicDefendValueMultiples[i]._buff, mili))
            {
                result += _magicDefendValueMultiples[i]._value;
            }
        }
        return result;
    }

    public void AddMagicDefendValueConstantBuff(BuffMgr.Buff buff, float magicDefendValueConstantValue)
    {
        _magicDefendValueConstants.Add(new BuffData(buff, magicDefendValueConstantValue));
    }

    public void RemoveMagicDefendValueConstantBuff(BuffMgr.Buff buff)
    {
        for (int i = 0; i < _magicDefendValueConstants.Count; i++)
        {
            if (_magicDefendValueConstants[i]._buff == buff)
            {
                _magicDefendValueConstants.Remove(_magicDefendValueConstants[i]);
                i--;
            }
        }
    }

    /// <summary>
    /// Filtered flat magic defence bonus starting at 0.
    /// </summary>
    public float GetExtraMagicDefendValueConstantValue(MiliBase mili)
    {
        float result = 0f;
        for (int i = 0; i < _magicDefendValueConstants.Count; i++)
        {
            if (BuffEffectOrNot(_magicDefendValueConstants[i]._buff, mili))
            {
                result += _magicDefendValueConstants[i]._value;
            }
        }
        return result;
    }

    public void AddHitRatingMultipleBuff(BuffMgr.Buff buff, float hitRatingMultipleValue)
    {
        _hitRatingMultiples.Add(new BuffData(buff, hitRatingMultipleValue));
    }

    public void RemoveHitRatingMultipleBuff(BuffMgr.Buff buff)
    {
        for (int i = 0; i < _hitRatingMultiples.Count; i++)
        {
            if (_hitRatingMultiples[i]._buff == buff)
            {
                _hitRatingMultiples.Remove(_hitRatingMultiples[i]);
                i--;
            }
        }
    }

    /// <summary>
    /// Filtered hit rating factor starting at 1.
    /// </summary>
    public float GetExtraHitRatingMultipleValue(MiliBase mili)
    {
        float result = 1f;
        for (int i = 0; i < _hitRatingMultiples.Count; i++)
        {
            if (BuffEffectOrNot(_hitRatingMultiples[i]._buff, mili))
            {
                result += _hitRatingMultiples[i]._value;
            }
        }
        return result;
    }

    public void AddHitRatingConstantBuff(BuffMgr.Buff buff, float hitRatingConstantValue)
    {
        _hitRatingConstants.Add(new BuffData(buff, hitRatingConstantValue));
    }

    public void RemoveHitRatingConstantBuff(BuffMgr.Buff buff)
    {
        for (int i = 0; i < _hitRatingConstants.Count; i++)
        {
            if (_hitRatingConstants[i]._buff == buff)
            {
                _hitRatingConstants.Remove(_hitRatingConstants[i]);
                i--;
            }
        }
    }

    /// <summary>
    /// Filtered flat hit rating bonus starting at 0.
    /// </summary>
    public float GetExtraHitRatingConstantValue(MiliBase mili)
    {
        float result = 0f;
        for (int i = 0; i < _hitRatingConstants.Count; i++)
        {
            if (BuffEffectOrNot(_hitRatingConstants[i]._buff, mili))
            {
                result += _hitRatingConstants[i]._value;
            }
        }
        return result;
    }

    public void AddDodgeMultipleBuff(BuffMgr.Buff buff, float dodgeMultipleValue)
    {
        _dodgeMultiples.Add(new BuffData(buff, dodgeMultipleValue));
    }

    public void RemoveDodgeMultipleBuff(BuffMgr.Buff buff)
    {
        for (int i = 0; i < _dodgeMultiples.Count; i++)
        {
            if (_dodgeMultiples[i]._buff == buff)
            {
                _dodgeMultiples.Remove(_dodgeMultiples[i]);
                i--;
            }
        }
    }

    /// <summary>
    /// Filtered dodge factor starting at 1.
    /// </summary>
    public float GetExtraDodgeMultipleValue(MiliBase mili)
    {
        float result = 1f;
        for (int i = 0; i < _dodgeMultiples.Count; i++)
        {
            if (BuffEffectOrNot(_dodgeMultiples[i]._buff, mili))
            {
                result += _dodgeMultiples[i]._value;
            }
        }
        return result;
    }

    public void AddDodgeConstantBuff(BuffMgr.Buff buff, float dodgeConstantValue)
    {
        _dodgeConstants.Add(new BuffData(buff, dodgeConstantValue));
    }

    public void RemoveDodgeConstantBuff(BuffMgr.Buff buff)
    {
        for (int i = 0; i < _dodgeConstants.Count; i++)
        {
            if (_dodgeConstants[i]._buff == buff)
            {
                _dodgeConstants.Remove(_dodgeConstants[i]);
                i--;
            }
        }
    }

    /// <summary>
    /// Filtered flat dodge bonus starting at 0.
    /// </summary>
    public float GetExtraDodgeConstantValue(MiliBase mili)
    {
        float result = 0f;
        for (int i = 0; i < _dodgeConstants.Count; i++)
        {
            if (BuffEffectOrNot(_dodgeConstants[i]._buff, mili))
            {
                result += _dodgeConstants[i]._value;
            }
        }
        return result;
    }

    public void AddCriticalChanceMultipleBuff(BuffMgr.Buff buff, float criticalChanceMultipleValue)
    {
        _criticalChanceMultiples.Add(new BuffData(buff, criticalChanceMultipleValue));
    }

    public void RemoveCriticalChanceMultipleBuff(BuffMgr.Buff buff)
    {
        for (int i = 0; i < _criticalChanceMultiples.Count; i++)
        {
            if (_criticalChanceMultiples[i]._buff == buff)
            {
                _criticalChanceMultiples.Remove(_criticalChanceMultiples[i]);
                i--;
            }
        }
    }

    /// <summary>
    /// Filtered critical chance factor starting at 1.
    /// </summary>
    public float GetExtraCriticalChanceMultipleValue(MiliBase mili)
    {
        float result = 1f;
        for (int i = 0; i < _criticalChanceMultiples.Count; i++)
        {
            if (BuffEffectOrNot(_criticalChanceMultiples[i]._buff, mili))
            {
                result += _criticalChanceMultiples[i]._value;
            }
        }
        return result;
    }

    public void AddCriticalChanceConstantBuff(BuffMgr.Buff buff, float criticalChanceConstantValue)
    {
        _criticalChanceConstants.Add(new BuffData(buff, criticalChanceConstantValue));
    }

    public void RemoveCriticalChanceConstantBuff(BuffMgr.Buff buff)
    {
        for (int i = 0; i < _criticalChanceConstants.Count; i++)
        {
            if (_criticalChanceConstants[i]._buff == buff)
            {
                _criticalChanceConstants.Remove(_criticalChanceConstants[i]);
                i--;
            }
        }
    }

    /// <summary>
    /// Filtered flat critical chance bonus starting at 0.
    /// </summary>
    public float GetExtraCriticalChanceConstantValue(MiliBase mili)
    {
        float result = 0f;
        for (int i = 0; i < _criticalChanceConstants.Count; i++)
        {
            if (BuffEffectOrNot(_criticalChanceConstants[i]._buff, mili))
            {
                result += _criticalChanceConstants[i]._value;
            }
        }
        return result;
    }

    public void AddTenMultipleBuff(BuffMgr.Buff buff, float tenMultipleValue)
    {
        _tenMultiples.Add(new BuffData(buff, tenMultipleValue));
    }

    public void RemoveTenMultipleBuff(BuffMgr.Buff buff)
    {
        for (int i = 0; i < _tenMultiples.Count; i++)
        {
            if (_tenMultiples[i]._buff == buff)
            {
                _tenMultiples.Remove(_tenMultiples[i]);
                i--;
            }
        }
    }

    /// <summary>
    /// Filtered tenacity factor starting at 1.
    /// </summary>
    public float GetExtraTenMultipleValue(MiliBase mili)
    {
        float result = 1f;
        for (int i = 0; i < _tenMultiples.Count; i++)
        {
            if (BuffEffectOrNot(_tenMultiples[i]._buff, mili))
            {
                result += _tenMultiples[i]._value;
            }
        }
        return result;
    }

    public void AddTenConstantBuff(BuffMgr.Buff buff, float tenConstantValue)
    {
        _tenConstants.Add(new BuffData(buff, tenConstantValue));
    }

    public void RemoveTenConstantBuff(BuffMgr.Buff buff)
    {
        for (int i = 0; i < _tenConstants.Count; i++)
        {
            if (_tenConstants[i]._buff == buff)
            {
                _tenConstants.Remove(_tenConstants[i]);
                i--;
            }
        }
    }

    /// <summary>
    /// Filtered flat tenacity bonus starting at 0.
    /// </summary>
    public float GetExtraTenConstantValue(MiliBase mili)
    {
        float result = 0f;
        for (int i = 0; i < _tenConstants.Count; i++)
        {
            if (BuffEffectOrNot(_tenConstants[i]._buff, mili))
            {
                result += _tenConstants[i]._value;
            }
        }
        return result;
    }

    public void AddDamageMultipleBuff(BuffMgr.Buff buff, float damageMultipleValue)
    {
        _damageMultiples.Add(new BuffData(buff, damageMultipleValue));
    }

    public void RemoveDamageMultipleBuff(BuffMgr.Buff buff)
    {
        for (int i = 0; i < _damageMultiples.Count; i++)
        {
            if (_damageMultiples[i]._buff == buff)
            {
                _damageMultiples.Remove(_damageMultiples[i]);
                i--;
            }
        }
    }

    /// <summary>
    /// Filtered damage factor starting at 1. A 0.25 entry that applies to mili gives 1.25.
    /// </summary>
    public float GetExtraDamageMultipleValue(MiliBase mili)
    {
        float result = 1f;
        for (int i = 0; i < _damageMultiples.Count; i++)
        {
            if (BuffEffectOrNot(_damageMultiples[i]._buff, mili))
            {
                result += _damageMultiples[i]._value;
            }
        }
        return result;
    }

    public void AddDamageConstantBuff(BuffMgr.Buff buff, float damageConstantValue)
    {
        _damageConstants.Add(new BuffData(buff, damageConstantValue));
    }

    /// <summary>
    /// In-place update of the flat damage amount for every entry with this buff; an absent buff is
    /// ignored.
    /// </summary>
    public void RefreshDamageConstantBuffValue(BuffMgr.Buff buff, float damageConstantValue)
    {
        for (int i = 0; i < _damageConstants.Count; i++)
        {
            if (_damageConstants[i]._buff == buff)
            {
                _damageConstants[i]._value = damageConstantValue;
            }
        }
    }

    public void RemoveDamageConstantBuff(BuffMgr.Buff buff)
    {
        for (int i = 0; i < _damageConstants.Count; i++)
        {
            if (_damageConstants[i]._buff == buff)
            {
                _damageConstants.Remove(_damageConstants[i]);
                i--;
            }
        }
    }

    /// <summary>
    /// Filtered flat damage bonus starting at 0.
    /// </summary>
    public float GetExtraDamageConstantValue(MiliBase mili)
    {
        float result = 0f;
        for (int i = 0; i < _damageConstants.Count; i++)
        {
            if (BuffEffectOrNot(_damageConstants[i]._buff, mili))
            {
                result += _damageConstants[i]._value;
            }
        }
        return result;
    }

    public void AddDamageDecMultipleBuff(BuffMgr.Buff buff, float damageDecMultipleValue)
    {
        _damageDecMultiples.Add(new BuffData(buff, damageDecMultipleValue));
    }

    public void RemoveDamageDecMultipleBuff(BuffMgr.Buff buff)
    {
        for (int i = 0; i < _damageDecMultiples.Count; i++)
        {
            if (_damageDecMultiples[i]._buff == buff)
            {
                _damageDecMultiples.Remove(_damageDecMultiples[i]);
                i--;
            }
        }
    }

    /// <summary>
    /// Unlike the other multiple getters, this one starts at 0, so it returns only the summed
    /// reduction bonus: applying entries 0.1 and 0.15 give 0.25, and no applying entries give 0.
    /// </summary>
    public float GetExtraDamageDecMultipleValue(MiliBase mili)
    {
        float result = 0f;
        for (int i = 0; i < _damageDecMultiples.Count; i++)
        {
            if (BuffEffectOrNot(_damageDecMultiples[i]._buff, mili))
            {
                result += _damageDecMultiples[i]._value;
            }
        }
        return result;
    }

    public void AddDamageDecConstantBuff(BuffMgr.Buff buff, float damageDecConstantValue)
    {
        _damageDecConstants.Add(new BuffData(buff, damageDecConstantValue));
    }

    public void RemoveDamageDecConstantBuff(BuffMgr.Buff buff)
    {
        for (int i = 0; i < _damageDecConstants.Count; i++)
        {
            if (_damageDecConstants[i]._buff == buff)
            {
                _damageDecConstants.Remove(_damageDecConstants[i]);
                i--;
            }
        }
    }

    /// <summary>
    /// Filtered flat damage reduction starting at 0.
    /// </summary>
    public float GetExtraDamageDecConstantValue(MiliBase mili)
    {
        float result = 0f;
        for (int i = 0; i < _damageDecConstants.Count; i++)
        {
            if (BuffEffectOrNot(_damageDecConstants[i]._buff, mili))
            {
                result += _damageDecConstants[i]._value;
            }
        }
        return result;
    }

    public void AddMoveSpeedMultipleBuff(BuffMgr.Buff buff, float moveSpeedMultipleValue)
    {
        _moveSpeedMultiples.Add(new BuffData(buff, moveSpeedMultipleValue));
    }

    public void RemoveMoveSpeedMultipleBuff(BuffMgr.Buff buff)
    {
        for (int i = 0; i < _moveSpeedMultiples.Count; i++)
        {
            if (_moveSpeedMultiples[i]._buff == buff)
            {
                _moveSpeedMultiples.Remove(_moveSpeedMultiples[i]);
                i--;
            }
        }
    }

    /// <summary>
    /// Unfiltered factor starting at 1 that adds every entry regardless of any unit. A -0.3 slow
    /// and a 0.1 haste give 0.8.
    /// </summary>
    public float GetExtraMoveSpeedMultipleValue()
    {
        float result = 1f;
        for (int i = 0; i < _moveSpeedMultiples.Count; i++)
        {
            result += _moveSpeedMultiples[i]._value;
        }
        return result;
    }

    public void AddAttackSpeedMultipleBuff(BuffMgr.Buff buff, float attackSpeedMultipleValue)
    {
        _attackSpeedMultiples.Add(new BuffData(buff, attackSpeedMultipleValue));
    }

    /// <summary>
    /// In-place update for every entry with this buff; it leaves the list length unchanged.
    /// </summary>
    public void RefreshAttackSpeedMultipleBuffValue(BuffMgr.Buff buff, float attackSpeedMultipleValue)
    {
        for (int i = 0; i < _attackSpeedMultiples.Count; i++)
        {
            if (_attackSpeedMultiples[i]._buff == buff)
            {
                _attackSpeedMultiples[i]._value = attackSpeedMultipleValue;
            }
        }
    }

    public void RemoveAttackSpeedMultipleBuff(BuffMgr.Buff buff)
    {
        for (int i = 0; i < _attackSpeedMultiples.Count; i++)
        {
            if (_attackSpeedMultiples[i]._buff == buff)
            {
                _attackSpeedMultiples.Remove(_attackSpeedMultiples[i]);
                i--;
            }
        }
    }

    /// <summary>
    /// Unfiltered attack speed factor starting at 1.
    /// </summary>
    public float GetExtraAttackSpeedMultipleValue()
    {
        float result = 1f;
        for (int i = 0; i < _attackSpeedMultiples.Count; i++)
        {
            result += _attackSpeedMultiples[i]._value;
        }
        return result;
    }

    public void AddVampiricMultipleBuff(BuffMgr.Buff buff, float vampiricMultipleValue)
    {
        _vampiricMultiples.Add(new BuffData(buff, vampiricMultipleValue));
    }

    public void RemoveVampiricMultipleBuff(BuffMgr.Buff buff)
    {
        for (int i = 0; i < _vampiricMultiples.Count; i++)
        {
            if (_vampiricMultiples[i]._buff == buff)
            {
                _vampiricMultiples.Remove(_vampiricMultiples[i]);
                i--;
            }
        }
    }

    /// <summary>
    /// Starts at 0 rather than 1, so it returns only the summed bonus: 0.1 plus 0.05 gives 0.15.
    /// </summary>
    public float GetExtraVampiricMultipleValue()
    {
        float result = 0;
        for (int i = 0; i < _vampiricMultiples.Count; i++)
        {
            result += _vampiricMultiples[i]._value;
        }
        return result;
    }

    public void AddVampiricConstantBuff(BuffMgr.Buff buff, float vampiricConstantValue)
    {
        _vampiricConstants.Add(new BuffData(buff, vampiricConstantValue));
    }

    public void RemoveVampiricConstantBuff(BuffMgr.Buff buff)
    {
        for (int i = 0; i < _vampiricConstants.Count; i++)
        {
            if (_vampiricConstants[i]._buff == buff)
            {
                _vampiricConstants.Remove(_vampiricConstants[i]);
                i--;
            }
        }
    }

    /// <summary>
    /// Unfiltered flat vampiric amount starting at 0.
    /// </summary>
    public float GetExtraVampiricConstantValue()
    {
        float result = 0f;
        for (int i = 0; i < _vampiricConstants.Count; i++)
        {
            result += _vampiricConstants[i]._value;
        }
        return result;
    }

    public void AddVampiricFactorBuff(BuffMgr.Buff buff, float vampiricFactorValue)
    {
        _vampiricFactors.Add(new BuffData(buff, vampiricFactorValue));
    }

    public void RemoveVampiricFactorBuff(BuffMgr.Buff buff)
    {
        for (int i = 0; i < _vampiricFactors.Count; i++)
        {
            if (_vampiricFactors[i]._buff == buff)
            {
                _vampiricFactors.Remove(_vampiricFactors[i]);
                i--;
            }
        }
    }

    /// <summary>
    /// Unfiltered vampiric factor starting at 1. Entries 0.5 give 1.5.
    /// </summary>
    public float GetExtraVampiricFactorValue()
    {
        float result = 1f;
        for (int i = 0; i < _vampiricFactors.Count; i++)
        {
            result += _vampiricFactors[i]._value;
        }
        return result;
    }

    public void AddBacklashDamageMultipleBuff(BuffMgr.Buff buff, float backlashDamageMultipleValue)
    {
        _backlashDamageMultiples.Add(new BuffData(buff, backlashDamageMultipleValue));
    }

    public void RemoveBacklashDamageMultipleBuff(BuffMgr.Buff buff)
    {
        for (int i = 0; i < _backlashDamageMultiples.Count; i++)
        {
            if (_backlashDamageMultiples[i]._buff == buff)
            {
                _backlashDamageMultiples.Remove(_backlashDamageMultiples[i]);
                i--;
            }
        }
    }

    /// <summary>
    /// Starts at 0 like the vampiric multiple, so it returns only the summed bonus with no base of
    /// 1.
    /// </summary>
    public float GetExtraBacklashDamageMultipleValue()
    {
        float result = 0;
        for (int i = 0; i < _backlashDamageMultiples.Count; i++)
        {
            result += _backlashDamageMultiples[i]._value;
        }
        return result;
    }

    public void AddBacklashDamageConstantBuff(BuffMgr.Buff buff, float backlashDamageConstantValue)
    {
        _backlashDamageConstants.Add(new BuffData(buff, backlashDamageConstantValue));
    }

    public void RemoveBacklashDamageConstantBuff(BuffMgr.Buff buff)
    {
        for (int i = 0; i < _backlashDamageConstants.Count; i++)
        {
            if (_backlashDamageConstants[i]._buff == buff)
            {
                _backlashDamageConstants.Remove(_backlashDamageConstants[i]);
                i--;
            }
        }
    }

    /// <summary>
    /// Unfiltered flat backlash amount starting at 0.
    /// </summary>
    public float GetExtraBacklashDamageConstantValue()
    {
        float result = 0f;
        for (int i = 0; i < _backlashDamageConstants.Count; i++)
        {
            result += _backlashDamageConstants[i]._value;
        }
        return result;
    }

    /// <summary>
    /// Appends at the end of the list. ShieldBuffRefresh drains entries from the front, so the
    /// shield added first absorbs damage first.
    /// </summary>
    public void AddShieldBuff(BuffMgr.Buff buff, float shieldsValue)
    {
        _shields.Add(new BuffData(buff, shieldsValue));
    }

    /// <summary>
    /// Used to drop shields, including those that ShieldBuffRefresh reports as used up.
    /// </summary>
    public void RemoveShieldBuff(BuffMgr.Buff buff)
    {
        for (int i = 0; i < _shields.Count; i++)
        {
            if (_shields[i]._buff == buff)
            {
                _shields.Remove(_shields[i]);
                i--;
            }
        }
    }

    /// <summary>
    /// return some buff that no effect, and result value
    /// </summary>
    public List<BuffMgr.Buff> ShieldBuffRefresh(float decValue, out float resultValue)
    {
        // Walks the shields in list order, adding decValue to each one. A shield that drops below
        // 0 carries its negative remainder on to the next shield, and the first shield left at 0
        // or above ends the walk with resultValue 0. With shields 30 and 50 and decValue -40, the
        // first becomes -10 and the second 40, resultValue is 0, and the first shield's buff is
        // returned.
        List<BuffMgr.Buff> emptyBuff = new List<BuffMgr.Buff>();
        // Keeps the whole amount as the result when the list is empty. If every shield is used up,
        // the last negative remainder is returned instead: shields 30 and 50 with -100 leave -20.
        resultValue = decValue;
        for (int i = 0; i < _shields.Count; i++)
        {
            // decValue is added, so damage must be passed as a negative number. A value of 0 or
            // above makes the first shield stop the walk with resultValue 0.
            _shields[i]._value += decValue;
            if (_shields[i]._value < 0f)
            {
                // Passes only the overflow on to the next shield, and records it in case this is
                // the last shield.
                decValue = _shields[i]._value;
                emptyBuff.Add(_shields[i]._buff);
                resultValue = decValue;
            }
            else
            {
                // A shield that held exactly at 0 also counts as having absorbed everything. It is
                // not reported, and it stays in the list.
                resultValue = 0f;
                break;
            }
        }
        // Used-up shields are still in _shields, holding their negative remainder. Callers need to
        // remove them with RemoveShieldBuff before the next call; otherwise that remainder is
        // added to the next hit as it passes through.
        return emptyBuff;
    }

    /// <summary>
    /// Shield factor entry, summed by GetExtraShieldFactorValue.
    /// </summary>
    public void AddShieldFactorBuff(BuffMgr.Buff buff, float shieldFactorValue)
    {
        _shieldFactors.Add(new BuffData(buff, shieldFactorValue));
    }

    public void RemoveShieldFactorBuff(BuffMgr.Buff buff)
    {
        for (int i = 0; i < _shieldFactors.Count; i++)
        {
            if (_shieldFactors[i]._buff == buff)
            {
                _shieldFactors.Remove(_shieldFactors[i]);
                i--;
            }
        }
    }

    /// <summary>
    /// Unfiltered shield factor starting at 1.
    /// </summary>
    public float GetExtraShieldFactorValue()
    {
        float result = 1f;
        for (int i = 0; i < _shieldFactors.Count; i++)
        {
            result += _shieldFactors[i]._value;
        }
        return result;
    }

    /// <summary>
    /// This list has no target filter. Each entry's relevance is decided in
    /// GetSkillCDChangeBuffValue by its buff's GetParas value.
    /// </summary>
    public void AddSkillCDChangeBuff(BuffMgr.Buff buff, float skillCDChangesValue)
    {
        _skillCDChanges.Add(new BuffData(buff, skillCDChangesValue));
    }

    /// <summary>
    /// Sums the entries whose buff parameter, cast to int, equals skillId or is -1, so a -1 entry
    /// counts for every skill. Entries (5, -1.0) and (-1, -0.5) give -1.5 for skill 5 and -0.5 for
    /// skill 7. There is no base value and no clamp.
    /// </summary>
    public float GetSkillCDChangeBuffValue(int skillId)
    {
        float result = 0f;
        for (int i = 0; i < _skillCDChanges.Count; i++)
        {
            if ((int)_skillCDChanges[i]._buff.GetParas() == skillId || (int)_skillCDChanges[i]._buff.GetParas() == -1)
            {
                result += _skillCDChanges[i]._value;
            }
        }
        return result;
    }

    public void RemoveSkillCDChangeBuff(BuffMgr.Buff buff)
    {
        for (int i = 0; i < _skillCDChanges.Count; i++)
        {
            if (_skillCDChanges[i]._buff == buff)
            {
                _skillCDChanges.Remove(_skillCDChanges[i]);
                i--;
            }
        }
    }

    public void AddSkillCDChangeFactorsBuff(BuffMgr.Buff buff, float skillCDChangeFactorsValue)
    {
        _skillCDChangeFactors.Add(new BuffData(buff, skillCDChangeFactorsValue));
    }

    /// <summary>
    /// Starts at 1 and adds the entries whose parameter is skillId or -1, then floors the result at
    /// 0.5. Entries -0.3 and -0.4 would give 0.3, which is returned as 0.5; entries 0.2 give 1.2.
    /// </summary>
    public float GetSkillCDChangeFactorsBuffValue(int skillId)
    {
        float result = 1f;
        for (int i = 0; i < _skillCDChangeFactors.Count; i++)
        {
            int paras = (int)_skillCDChangeFactors[i]._buff.GetParas();
            if (paras == skillId || paras == -1)
            {
                result += _skillCDChangeFactors[i]._value;
            }
        }
        // The floor applies only from below; there is no upper limit.
        return Mathf.Max(result, 0.5f);
    }

    public void RemoveSkillCDChangeFactorsBuff(BuffMgr.Buff buff)
    {
        for (int i = 0; i < _skillCDChangeFactors.Count; i++)
        {
            if (_skillCDChangeFactors[i]._buff == buff)
            {
                _skillCDChangeFactors.Remove(_skillCDChangeFactors[i]);
                i--;
            }
        }
    }

    public void AddAbsorbAttackValueBuff(BuffMgr.Buff buff, float absorbAttackValue)
    {
        _absorbAttackValue.Add(new BuffData(buff, absorbAttackValue));
    }

    public void RemoveAbsorbAttackValueBuff(BuffMgr.Buff buff)
    {
        for (int i = 0; i < _absorbAttackValue.Count; i++)
        {
            if (_absorbAttackValue[i]._buff == buff)
            {
                _absorbAttackValue.Remove(_absorbAttackValue[i]);
                i--;
            }
        }
    }

    /// <summary>
    /// Unfiltered sum starting at 0 across every absorb-attack entry.
    /// </summary>
    public float GetAbsorbAttackValue()
    {
        float result = 0f;
        for (int i = 0; i < _absorbAttackValue.Count; i++)
        {
            result += _absorbAttackValue[i]._value;
        }
        return result;
    }

    public void AddAbsorbMagicAttackValueBuff(BuffMgr.Buff buff, float absorbMagicAttackValue)
    {
        _absorbMagicAttackValue.Add(new BuffData(buff, absorbMagicAttackValue));
    }

    public void RemoveAbsorbMagicAttackValueBuff(BuffMgr.Buff buff)
    {
        for (int i = 0; i < _absorbMagicAttackValue.Count; i++)
        {
            if (_absorbMagicAttackValue[i]._buff == buff)
            {
                _absorbMagicAttackValue.Remove(_absorbMagicAttackValue[i]);
                i--;
            }
        }
    }

    /// <summary>
    /// Unfiltered sum starting at 0 across every absorb-magic-attack entry.
    /// </summary>
    public float GetAbsorbMagicAttackValue()
    {
        float result = 0f;
        for (int i = 0; i < _absorbMagicAttackValue.Count; i++)
        {
            result += _absorbMagicAttackValue[i]._value;
        }
        return result;
    }

    public void AddAbsorbDefendValueBuff(BuffMgr.Buff buff, float absorbDefendValue)
    {
        _absorbDefendValue.Add(new BuffData(buff, absorbDefendValue));
    }

    public void RemoveAbsorbDefendValueBuff(BuffMgr.Buff buff)
    {
        for (int i = 0; i < _absorbDefendValue.Count; i++)
        {
            if (_absorbDefendValue[i]._buff == buff)
            {
                _absorbDefendValue.Remove(_absorbDefendValue[i]);
                i--;
            }
        }
    }

    /// <summary>
    /// Unfiltered sum starting at 0 across every absorb-defence entry.
    /// </summary>
    public float GetAbsorbDefendValue()
    {
        float result = 0f;
        for (int i = 0; i < _absorbDefendValue.Count; i++)
        {
            result += _absorbDefendValue[i]._value;
        }
        return result;
    }

    public void AddAbsorbMagicDefendValueBuff(BuffMgr.Buff buff, float absorbMagicDefendValue)
    {
        _absorbMagicDefendValue.Add(new BuffData(buff, absorbMagicDefendValue));
    }

    public void RemoveAbsorbMagicDefendValueBuff(BuffMgr.Buff buff)
    {
        for (int i = 0; i < _absorbMagicDefendValue.Count; i++)
        {
            if (_absorbMagicDefendValue[i]._buff == buff)
            {
                _absorbMagicDefendValue.Remove(_absorbMagicDefendValue[i]);
                i--;
            }
        }
    }

    /// <summary>
    /// Unfiltered sum starting at 0 across every absorb-magic-defence entry.
    /// </summary>
    public float GetAbsorbMagicDefendValue()
    {
        float result = 0f;
        for (int i = 0; i < _absorbMagicDefendValue.Count; i++)
        {
            result += _absorbMagicDefendValue[i]._value;
        }
        return result;
    }

    public void AddCriticalValueBuff(BuffMgr.Buff buff, float criticalValue)
    {
        _criticalValue.Add(new BuffData(buff, criticalValue));
    }

    public void RemoveCriticalValueBuff(BuffMgr.Buff buff)
    {
        for (int i = 0; i < _criticalValue.Count; i++)
        {
            if (_criticalValue[i]._buff == buff)
            {
                _criticalValue.Remove(_criticalValue[i]);
                i--;
            }
        }
    }

    /// <summary>
    /// Starts at 2 rather than 1 or 0, so with no buffs the critical value is 2. An entry of 0.5
    /// gives 2.5, and negative entries can lower it below 2.
    /// </summary>
    public float GetCriticalValue()
    {
        float result = 2;
        for (int i = 0; i < _criticalValue.Count; i++)
        {
            result += _criticalValue[i]._value;
        }
        return result;
    }

    /// <summary>
    /// This list and the summon life time value list have no SerializeField and are private, so
    /// Unity does not serialize them.
    /// </summary>
    public void AddSummonLifeTimeFactorBuff(BuffMgr.Buff buff, float summonLifeTimeFactorValue)
    {
        _summonLifeTimeFactors.Add(new BuffData(buff, summonLifeTimeFactorValue));
    }

    public void RemoveSummonLifeTimeFactorBuff(BuffMgr.Buff buff)
    {
        for (int i = 0; i < _summonLifeTimeFactors.Count; i++)
        {
            if (_summonLifeTimeFactors[i]._buff == buff)
            {
                _summonLifeTimeFactors.Remove(_summonLifeTimeFactors[i]);
                i--;
            }
        }
    }

    /// <summary>
    /// Unfiltered factor starting at 1. An entry of 0.2 gives 1.2.
    /// </summary>
    public float GetSummonLifeTimeFactor()
    {
        float result = 1f;
        for (int i = 0; i < _summonLifeTimeFactors.Count; i++)
        {
            result += _summonLifeTimeFactors[i]._value;
        }
        return result;
    }

    public void AddSummonLifeTimeValueBuff(BuffMgr.Buff buff, float summonLifeTimeValue)
    {
        _summonLifeTimeValues.Add(new BuffData(buff, summonLifeTimeValue));
    }

    public void RemoveSummonLifeTimeValueBuff(BuffMgr.Buff buff)
    {
        for (int i = 0; i < _summonLifeTimeValues.Count; i++)
        {
            if (_summonLifeTimeValues[i]._buff == buff)
            {
                _summonLifeTimeValues.Remove(_summonLifeTimeValues[i]);
                i--;
            }
        }
    }

    /// <summary>
    /// Unfiltered flat sum starting at 0.
    /// </summary>
    public float GetSummonLifeTimeValue()
    {
        float result = 0f;
        for (int i = 0; i < _summonLifeTimeValues.Count; i++)
        {
            result += _summonLifeTimeValues[i]._value;
        }
        return result;
    }

    /// <summary>
    /// Decides whether a buff counts for mili by scanning the buff's effect bias pairs in order and
    /// returning true on the first pair that matches. Key 0 matches any unit, including null. Keys
    /// 1 to 7 require a non-null mili plus their own condition. An empty bias list or unrecognised
    /// keys give false.
    /// </summary>
    bool BuffEffectOrNot(BuffMgr.Buff buff, MiliBase mili)
    {
        // GetEffectBias is called again for every check in each pass. Each element is read through
        // Key and Value.
        for (int i = 0; i < buff.GetEffectBias().Count; i++)
        {
            // Key 0 matches at once without looking at mili, which is why null callers still get
            // unrestricted buffs.
            if (buff.GetEffectBias()[i].Key == 0)
            {
                return true;
            }
            else if (buff.GetEffectBias()[i].Key == 1 && mili != null && mili.m_heroType == 1)
            {
                // Key 1: hero type 1 and the unit's EMili, cast to int, equal to Value.
                if ((int)mili.GetEMili() == buff.GetEffectBias()[i].Value)
                {
                    return true;
                }
            }
            else if (buff.GetEffectBias()[i].Key == 2 && mili != null && mili.m_heroType == 2)
            {
                // Key 2: the same EMili test, for hero type 2.
                if ((int)mili.GetEMili() == buff.GetEffectBias()[i].Value)
                {
                    return true;
                }
            }
            else if (buff.GetEffectBias()[i].Key == 3 && mili != null && mili.m_heroType == 1)
            {
                // Key 3: hero type 1 and GetTempId equal to Value.
                if (mili.GetTempId() == buff.GetEffectBias()[i].Value)
                {
                    return true;
                }
            }
            else if (buff.GetEffectBias()[i].Key == 4 && mili != null && mili.m_heroType == 2)
            {
                // Key 4: the same GetTempId test, for hero type 2.
                if (mili.GetTempId() == buff.GetEffectBias()[i].Value)
                {
                    return true;
                }
            }
            else if (buff.GetEffectBias()[i].Key == 5 && mili != null)
            {
                // Key 5: asks the fight for the armies on mili's side with
                // GetArmyBySideHPPer(side, 1, true), and matches when mili is one of them by
                // reference. This list is fetched afresh for each Key 5 pair on every check.
                ESide side = mili.GetSide();
                List<Army> listForeArmy = FightData.Instance().kFightMain.GetArmyBySideHPPer(side, 1, true);
                for (int j = 0; j < listForeArmy.Count; j++)
                {
                    if (listForeArmy[j] == mili)
                    {
                        return true;
                    }
                }
            }
            else if (buff.GetEffectBias()[i].Key == 6 && mili != null)
            {
                // Key 6: only army-type units can match, and only while one of the four status
                // flags below is set.
                if (mili.IsArmyType())
                {
                    // Relies on IsArmyType having confirmed that mili is an Army, so the flags can
                    // be read.
                    Army army = mili as Army;
                    if (army.m_bIsSilented == true || army.m_bIsVertigo == true || army.m_bIsHold == true || army.m_bIsChaos == true)
                    {
                        return true;
                    }
                }
            }
            else if (buff.GetEffectBias()[i].Key == 7 && mili != null && mili.IsArmyType())
            {
                // Key 7 compares the owner given to the constructor with mili, and uses magic
                // attack when the owner's EMili is MT_Ceshi. The comparison is strictly greater,
                // so equal attack values do not match.
                if (m_kOwner.GetEMili() == EMili.MT_Ceshi)
                {
                    // Both sides are read with a null argument.
                    if (m_kOwner.GetMagicAttackValue(null) > mili.GetMagicAttackValue(null))
                    {
                        return true;
                    }
                }
                else
                {
                    // Every other owner kind compares GetAttackValue, again with null.
                    if (m_kOwner.GetAttackValue(null) > mili.GetAttackValue(null))
                    {
                        return true;
                    }
                }
            }
        }
        // Reached when no pair matched, including an empty bias list, a null mili with no Key 0
        // pair, or keys outside 0 to 7.
        return false;
    }

    #endregion

    /// <summary>
    /// The entry type shared by every buff list: one buff reference plus one number. Its fields are
    /// mutable, so the Refresh methods and ShieldBuffRefresh change entries in place.
    /// </summary>
    [System.Serializable]
    class BuffData
    {
        /// <summary>
        /// Compared by reference in every Remove and Refresh method, and read for its bias and
        /// parameters by the filtered and skill cooldown getters.
        /// </summary>
        public BuffMgr.Buff _buff;
        /// <summary>
        /// The contribution added by the getters. For shields, it is the remaining amount that
        /// ShieldBuffRefresh decreases.
        /// </summary>
        public float _value;

        /// <summary>
        /// Stores both values unchanged; a null buff would be kept and would only matter to code
        /// that reads it.
        /// </summary>
        public BuffData(BuffMgr.Buff buff, float value)
        {
            _buff = buff;
            _value = value;
        }
    }
}
