/*
 * Holds the stat, skill, spawn and behaviour description of one battle unit, and builds it from
 * three kinds of source. BattleHeroDataToMiliBaseDesc converts a BattleHeroData. It then fills
 * model, view range, resurrection and patrol settings from DataManager tables and FightData,
 * choosing by heroType. The two MonsterDescToMiliBaseDesc overloads build a locally spawned
 * summoned monster from a MonsterDesc. One takes its stats straight from the monster row; the
 * other scales an existing unit's stats by summon factors. Each builder returns a new instance.
 */
using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

using UnityEngine;

using netData;
/// <summary>
/// List fields start as empty lists from their initializers, so Add works on any new instance.
/// m_kPatrolPath and m_strBossShow stay null unless a builder sets them.
/// </summary>
[Serializable]
public class MiliDesc
{
    public int				m_nId;				        // 兵种ID
	public long				m_UId;				        // 兵种UID
	public string                m_strName;			        // 军团名称
	public EMili			m_eMili;			        // 兵种类型
	public ObscuredFloat	m_fHpMax;			        // 生命值
	public ObscuredFloat    m_fHp;			            // 当前生命值
	public ObscuredFloat    m_fAttackValue;		        // 物理攻击
	public ObscuredFloat    m_fDefendValue;		        // 物理防御
    public ObscuredFloat    m_fMagicAttackValue;		    // 魔法攻击
    public ObscuredFloat    m_fMagicDefendValue;		    // 魔法防御
    public ObscuredFloat	m_fHitRating;		        // 命中率
	public ObscuredFloat	m_fDodge;			        // 闪避率

    public ObscuredFloat m_fCriticalChance;	        // 暴击率
    public ObscuredFloat m_fTen;                       //韧性

    public List<KeyValuePair<int, int>> m_lsAttackBias = new List<KeyValuePair<int, int>>();// 攻击倾向 数据对不变， key 为兵种类型 value 为具体特征

    #region 单兵额外属性伤害数值加成
    public ObscuredFloat m_fDamageContent;     //加伤数值
    public ObscuredFloat m_fDamageMultiple;    //加伤百分比
    public ObscuredFloat m_fDamageDecContent;  //减伤数值
    public ObscuredFloat m_fDamageDecMultiple; //减伤百分比
    #endregion

    public ObscuredFloat	m_fSpeed;			        // 移动速度
	public ObscuredFloat	m_fAttackRange;		        // 攻击范围
	public float			m_fViewRange;		        // 可视范围
    public List<HeroSkillData> m_kSkills = new List<HeroSkillData>();                    // 技能组
    public List<HeroSkillData> m_kPassiveSkills = new List<HeroSkillData>();      // 被动技能
    public List<HeroSkillData> m_kAuraSkills = new List<HeroSkillData>();         // 光环技能
    public List<HeroSkillData> m_kAttackSkills = new List<HeroSkillData>();       // 普通攻击技能

    public float			m_fBulletSpeed;		        // 子弹移速
    public Vector3			m_kSpawnPoint;		        // 出生点
    public Vector3			m_kSpawnDir;		        // 出生朝向
    public float			m_fSpawnTime;		        // 出生时间
    public string			m_strModelName;		        // 模型名
    public bool				m_bCanResurrect;	        // 是否可以复活
    public float			m_fResurrectTime;	        // 复活时间
    public ESide			m_eSide;			        // 阵营
    public bool				m_bIsSummon;		        // 是否为召唤单位
    public float			m_fLifeTime;		        // 召唤单位的生命周期
    public float			m_fSkillPointInit;	        // 技能气初始值
    public string			m_strSoldierModel;	        // 小兵模型图片
    public string			m_strFlag;			        // 标识，是否是 Boss
    public string[]         m_strBossShow;              // boss 台词

    public string m_strDeathAudio;  // 死亡的音效

    /// <summary>
    /// Holds an eHeroTemplateType value as an int; the hero builder branches on HTT_PLAYER and
    /// HTT_MONSTER.
    /// </summary>
    public int m_heroType;
    /// <summary>
    /// The monster builders set this field from the same eHeroTemplateType enum, using HTT_LOCAL.
    /// </summary>
    public int m_netWorkType;

    public bool m_bNeedPatrol;
    /// <summary>
    /// Null unless the hero builder meets a monster with patrol enabled.
    /// </summary>
    public List<Vector4> m_kPatrolPath;   //巡逻路径
    public bool m_bPatrolLoop;      //闭环
    public float m_fPatrolCircleTime;   //路径循环 单位秒
    public float m_fPatrolSpeed;        //巡逻速度 米/秒
    public bool  m_bPatrolCompleteHide;  //巡逻结束 隐藏

    public int m_nLevel;
    public int m_nStar;
    public int m_nAwoke;         // 觉醒度

    /// <summary>
    /// Returns an empty string for any unit type other than the three checked, so those types get
    /// no default model.
    /// </summary>
    public string GetHeroModelDefault() // 根据兵种类型自动获得不同的默认模型
    {
        string model = string.Empty;
        if (m_eMili == EMili.MT_Gong)
            model = "GongHero";
        else if (m_eMili == EMili.MT_Qi)
            model = "QiHero";
        else if (m_eMili == EMili.MT_Qiang)
            model = "QiangHero";

        return model;
    }

    /// <summary>
    /// Copies the shared stats for every heroType. HTT_PLAYER and HTT_MONSTER then each take a
    /// branch that looks up its template by tempID. Any other heroType leaves model name, view
    /// range, resurrection and attack bias at their defaults. Spawn time, point and facing are set
    /// last in all cases.
    /// </summary>
    public static MiliDesc BattleHeroDataToMiliBaseDesc(BattleHeroData hero)
    {
        MiliDesc desc = new MiliDesc();

        desc.m_nId = hero.tempID;
        desc.m_UId = hero.id;
        desc.m_strName = hero.name;
        desc.m_eMili = (EMili)hero.mili;

        desc.m_fHpMax = (ObscuredFloat)hero.maxHp;
        desc.m_fHp = (ObscuredFloat)hero.hp;
        desc.m_fAttackValue = (ObscuredFloat)(hero.phyAttack);
        desc.m_fDefendValue = (ObscuredFloat)(hero.phyDef);
        desc.m_fMagicAttackValue = (ObscuredFloat)(hero.magicAttack);
        desc.m_fMagicDefendValue = (ObscuredFloat)(hero.magicDef);
        desc.m_fHitRating = (ObscuredFloat)hero.hit;
        desc.m_fDodge = (ObscuredFloat)hero.dodge;
        desc.m_fCriticalChance = (ObscuredFloat)hero.crit;
        desc.m_fTen = (ObscuredFloat)hero.tough;
        desc.m_fDamageContent = (ObscuredFloat)(hero.hurt);
        // Percentage fields arrive scaled by 10000, so a hurtPer of 2500 becomes a multiplier of
        // 0.25; the flat hurt values are copied unchanged.
        desc.m_fDamageMultiple = (ObscuredFloat)(hero.hurtPer / 10000f);
        desc.m_fDamageDecContent = (ObscuredFloat)hero.reduceHurt;
        desc.m_fDamageDecMultiple = (ObscuredFloat)(hero.reduceHurtPer / 10000f);

        desc.m_fSpeed = (ObscuredFloat)hero.moveSpeed;
        desc.m_fAttackRange = (ObscuredFloat)hero.attRange;
        // The skill lists are assigned by reference in place of the empty initializer lists, so
        // this MiliDesc and the BattleHeroData share the same list objects.
        desc.m_kSkills = hero.skillList;
        desc.m_kPassiveSkills = hero.passiveList;
        desc.m_kAuraSkills = hero.haloList;
        desc.m_kAttackSkills = hero.attackList;
        // The side is built as 2 to the power of own: own 0 gives 1, own 1 gives 2 and own 2 gives
        // 4. Mathf.Pow returns a float, which is cast to int before the enum cast.
        desc.m_eSide = (ESide)(int)Mathf.Pow(2, hero.own);
        desc.m_fSkillPointInit = hero.sp;

        desc.m_heroType = hero.heroType;
        desc.m_netWorkType = hero.netWorkType;

        desc.m_nLevel = hero.lv;
        desc.m_nStar = hero.star;

        desc.m_nAwoke = hero.awoke;

        // Players get one (0,0) attack-bias pair and a life time of -1. Their model data comes
        // from the hero table, and their resurrection rules come from the current fight.
        if (hero.heroType == (int)eHeroTemplateType.HTT_PLAYER)
        {
            desc.m_bIsSummon = false;
            desc.m_lsAttackBias.Add(new KeyValuePair<int, int>(0, 0));
            desc.m_fLifeTime = -1;      // 非召唤兵永远不会死亡

            // The lookup key is the template ID copied from tempID, not the unique id.
            HeroDesc heroDesc = DataManager.Instance.HeroDesContainer.GetData(desc.m_nId);

            desc.m_strModelName = heroDesc.m_modelCode;
            desc.m_strSoldierModel = heroDesc.m_soldierModelIndex;

            desc.m_bCanResurrect = FightData.Instance().bCanResurrect;
            desc.m_fResurrectTime = CommonDefine.FightDefine.m_Resurrect_Interval_Time;


            // Own-side players get infinite view range in the MOBA, DUICHONG and PVP modes and in
            // the first battle. Otherwise their range is 27 for MT_Qiang and 25 for every other
            // type. Units on any other side always get infinite range.
            if (desc.m_eSide == ESide.SIDE_Self)
            {
                if (FightData.Instance().ePlayMode == EPlayMode.PM_MOBA || FightData.Instance().ePlayMode == EPlayMode.PM_DUICHONG
                    || FightData.Instance().ePlayMode == EPlayMode.PM_PVP || FightData.Instance().eBattleType == EBattleType.BT_FIRST_BATTLE)
                {
                    desc.m_fViewRange = Mathf.Infinity;
                }
                else
                {
                    if (desc.m_eMili == EMili.MT_Qiang)
                    {       //骑射
                        desc.m_fViewRange = 27;
                    }
                    else if (desc.m_eMili == EMili.MT_Qi)
                    {     //骑兵
                        desc.m_fViewRange = 25;
                    }
                    else
                    {
                        desc.m_fViewRange = 25;
                    }
                }
            }
            else
            {
                desc.m_fViewRange = Mathf.Infinity;
            }

            desc.m_strFlag = heroDesc.m_flag;
            // Players carry no boss lines and never patrol, so these fields are set explicitly.
            desc.m_strBossShow = null;
            desc.m_strDeathAudio = heroDesc.m_deathSound;

            desc.m_bNeedPatrol = false;

            desc.m_kPatrolPath = null;
        }
        else if (hero.heroType == (int)eHeroTemplateType.HTT_MONSTER)
        {
            // Monster combat stats were already copied from BattleHeroData above; only attack
            // bias, model, resurrection, view range, flag, boss lines, death sound and patrol come
            // from the monster table.
            MonsterDesc md = DataManager.Instance.MonsterDescContainer.GetData(desc.m_nId);
            string[] atTar = md.m_attackTarget;
            for (int i = 0; i < atTar.Length; ++i)
            {
                // Each target string splits on '#' into key and value, so "3#1" gives key 3 and
                // value 1. int.Parse throws on non-numeric text, and a string with no '#' makes
                // kv[1] out of range.
                string[] kv = atTar[i].Split('#');
                desc.m_lsAttackBias.Add(new KeyValuePair<int, int>(int.Parse(kv[0]), int.Parse(kv[1])));
            }

            desc.m_bIsSummon = false;
            desc.m_fLifeTime = -1;      // 非召唤兵永远不会死亡

            desc.m_strModelName = md.m_modelCode;
            desc.m_strSoldierModel = md.m_soldierModelIndex;

            // Resurrection is enabled only when the table time is positive, but the time is copied
            // even when it is zero or negative.
            desc.m_bCanResurrect = md.m_resurrectTime > 0 ? true : false;
            desc.m_fResurrectTime = md.m_resurrectTime;
            desc.m_fViewRange = md.m_viewRange;
            desc.m_strFlag = md.m_flag;
            desc.m_strBossShow = md.m_bossShow;
            desc.m_strDeathAudio = md.m_deathSound;

            // m_isPatrol also serves as the patrol table ID: zero disables patrol, and any other
            // value selects the PatrolDesc read below.
            desc.m_bNeedPatrol = (md.m_isPatrol == 0 ? false : true);
            if (desc.m_bNeedPatrol)
            {
                desc.m_kPatrolPath = new List<Vector4>();

                // The way points are copied one by one into a new list, so the unit's path is a
                // separate list from the table's array. GetPatrolDesc is called again with the
                // same ID for each setting that follows.
                Vector4[] patrol_paths = DataManager.Instance.PatrolDescContainer.GetPatrolDesc(md.m_isPatrol).m_way;
                for (int i = 0; i < patrol_paths.Length; ++i)
                {
                    desc.m_kPatrolPath.Add(patrol_paths[i]);
                }
                // A mode of 0 gives an open path, and any other value makes the path loop.
                desc.m_bPatrolLoop = DataManager.Instance.PatrolDescContainer.GetPatrolDesc(md.m_isPatrol).m_modle == 0 ? false : true;
                desc.m_fPatrolCircleTime = DataManager.Instance.PatrolDescContainer.GetPatrolDesc(md.m_isPatrol).m_cycle;
                desc.m_bPatrolCompleteHide = DataManager.Instance.PatrolDescContainer.GetPatrolDesc(md.m_isPatrol).m_isHide;
                desc.m_fPatrolSpeed = DataManager.Instance.PatrolDescContainer.GetPatrolDesc(md.m_isPatrol).m_speed;
            }
        }

        // Spawn time arrives in milliseconds, so 1500 becomes 1.5 seconds. The spawn point drops
        // the height (y is 0), and the facing keeps only the y component of dir.
        desc.m_fSpawnTime = hero.spawnTime / 1000f;
        desc.m_kSpawnPoint = new Vector3(hero.pos.x, 0, hero.pos.z);
        desc.m_kSpawnDir = new Vector3(0, hero.dir.y, 0);

        return desc;
    }

    // 将怪兵的数据包装成与HeroDes一样的结构体返回
    public static MiliDesc MonsterDescToMiliBaseDesc(MonsterDesc monster, float lifeTime, Vector3 pos, ESide side, Vector3 dir, float lifeTimeExtraConstant, float lifeTimeExtraMulit)
    {
        MiliDesc desc = new MiliDesc();

        desc.m_nId = monster.m_tempId;
        // UId is fixed at -1 for every monster built by this method.
        desc.m_UId = -1;
        desc.m_strName = monster.m_name;
        desc.m_eMili = (EMili)monster.m_armyType;
 
            desc.m_fHpMax = (ObscuredFloat)(monster.m_hp);
        // The unit starts at full health.
        desc.m_fHp = desc.m_fHpMax;

        desc.m_fAttackValue = (ObscuredFloat)(monster.m_phyAttack);
        desc.m_fDefendValue = (ObscuredFloat)(monster.m_phyDef);   
        desc.m_fMagicAttackValue = (ObscuredFloat)(monster.m_magicAttack);
        desc.m_fMagicDefendValue = (ObscuredFloat)(monster.m_magicDef);
        desc.m_fHitRating = (ObscuredFloat)monster.m_hit;
        desc.m_fDodge = (ObscuredFloat)monster.m_dodge;

        // The four damage modifiers are not read from the monster row; they are zeroed.
        desc.m_fDamageContent = 0f;
        desc.m_fDamageMultiple = 0f;
        desc.m_fDamageDecContent = 0f;
        desc.m_fDamageDecMultiple = 0f;

        desc.m_fCriticalChance = (ObscuredFloat)monster.m_crit;
        desc.m_fTen = (ObscuredFloat)monster.m_tough;
        desc.m_fSpeed = (ObscuredFloat)monster.m_moveSpeed;
        desc.m_fAttackRange = (ObscuredFloat)monster.m_attRange;

        // Both type fields use eHeroTemplateType: the template type is HTT_MONSTER and the network
        // type is HTT_LOCAL.
        desc.m_heroType = (int)eHeroTemplateType.HTT_MONSTER;
        desc.m_netWorkType = (int)eHeroTemplateType.HTT_LOCAL;

        // Same '#' parsing as in the hero builder, with the same exceptions for bad or incomplete
        // entries.
        string[] atTar = monster.m_attackTarget;
        for (int i = 0; i < atTar.Length; ++i)
        {
            string[] kv = atTar[i].Split('#');
            desc.m_lsAttackBias.Add(new KeyValuePair<int, int>(int.Parse(kv[0]), int.Parse(kv[1])));
        }
        List<HeroSkillData> skills = new List<HeroSkillData>();
        // Each m_skill entry is a pair of skill ID and level, turned into a new HeroSkillData in
        // the same order.
        for (int i = 0; i < monster.m_skill.Length; ++i)
        {
            HeroSkillData skillData = new HeroSkillData();
            skillData.skillId = monster.m_skill[i].Key;
            skillData.lv = monster.m_skill[i].Value;
            skills.Add(skillData);
        }
        desc.m_kSkills = skills;

        // Passive and aura skills get new empty lists, so monsters built here have neither.
        List<HeroSkillData> passSkill = new List<HeroSkillData>();
        desc.m_kPassiveSkills = passSkill;

        List<HeroSkillData> auraSkills = new List<HeroSkillData>();
        desc.m_kAuraSkills = auraSkills;

        List<HeroSkillData> attackSkill = new List<HeroSkillData>();
        // Normal attacks are converted from m_attack in the same way as skills.
        for (int i = 0; i < monster.m_attack.Length; ++i)
        {
            HeroSkillData attackSkillData = new HeroSkillData();
            attackSkillData.skillId = monster.m_attack[i].Key;
            attackSkillData.lv = monster.m_attack[i].Value;
            attackSkill.Add(attackSkillData);
        }
        desc.m_kAttackSkills = attackSkill;

        desc.m_eSide = side;
        desc.m_fSkillPointInit = 0;         // 视为敌人


        // 持续时间要根据怪物的数量成比例的增加
        desc.m_fLifeTime = (lifeTime / 1000f + lifeTimeExtraConstant) * lifeTimeExtraMulit ;
        desc.m_bIsSummon = true;
        desc.m_strModelName = monster.m_modelCode;
        desc.m_strSoldierModel = monster.m_soldierModelIndex;
        // As in the hero builder, only a positive resurrect time enables resurrection, but the raw
        // time is always copied.
        desc.m_bCanResurrect = monster.m_resurrectTime > 0f ? true : false;
        desc.m_fResurrectTime = monster.m_resurrectTime;
        desc.m_fViewRange = monster.m_viewRange;
        desc.m_strFlag = monster.m_flag;
        desc.m_fSpawnTime = 0;      // 实时出现的怪物则视为直接出现
        desc.m_kSpawnPoint = pos;
        desc.m_kSpawnDir = dir;
        desc.m_strDeathAudio = monster.m_deathSound;

        return desc;
    }

    // 将怪兵的数据包装成与HeroDes一样的结构体返回
    public static MiliDesc MonsterDescToMiliBaseDesc(MonsterDesc monster, MiliBase mili, SummonDesc summonDesc, Vector3 pos, ESide side,
            Vector3 dir, float lifeTimeExtraConstant, float lifeTimeExtraMulit)
    {
        // Builds a summon whose HP, physical and magic attack, and defence come from the existing
        // unit mili, each multiplied by a summon factor read from summonDesc. Everything else
        // matches the other overload, except life time, which comes from summonDesc.m_fLiftTime
        // instead of a parameter.
        MiliDesc desc = new MiliDesc();

        desc.m_nId = monster.m_tempId;
        desc.m_UId = -1;
        desc.m_strName = monster.m_name;
        desc.m_eMili = (EMili)monster.m_armyType;
        // For example, an fHPInit of 1000 with a maxHpPer factor of 0.5 gives 500 max HP, and the
        // unit starts at that full value. GetMiliData is called again for each stat.
        desc.m_fHpMax = (ObscuredFloat)(mili.GetMiliData().fHPInit * SummonDescContainer.GetAttrFactors(summonDesc, "maxHpPer"));
        desc.m_fHp = desc.m_fHpMax;

        desc.m_fAttackValue = (ObscuredFloat)(mili.GetMiliData().fAttackValue * SummonDescContainer.GetAttrFactors(summonDesc, "phyAttackPer"));
        desc.m_fDefendValue = (ObscuredFloat)(mili.GetMiliData().fDefendValue * SummonDescContainer.GetAttrFactors(summonDesc, "phyDefPer"));
        desc.m_fMagicAttackValue = (ObscuredFloat)(mili.GetMiliData().fMagicAttackValue * SummonDescContainer.GetAttrFactors(summonDesc, "magicAttackPer"));
        desc.m_fMagicDefendValue = (ObscuredFloat)(mili.GetMiliData().fMagicDefendValue * SummonDescContainer.GetAttrFactors(summonDesc, "magicDefPer"));
        // Hit, dodge, crit, toughness, speed and attack range still come from the monster row, not
        // from mili.
        desc.m_fHitRating = (ObscuredFloat)monster.m_hit;
        desc.m_fDodge = (ObscuredFloat)monster.m_dodge;

        desc.m_fDamageContent = 0f;
        desc.m_fDamageMultiple = 0f;
        desc.m_fDamageDecContent = 0f;
        desc.m_fDamageDecMultiple = 0f;

        desc.m_fCriticalChance = (ObscuredFloat)monster.m_crit;
        desc.m_fTen = (ObscuredFloat)monster.m_tough;
        desc.m_fSpeed = (ObscuredFloat)monster.m_moveSpeed;
        desc.m_fAttackRange = (ObscuredFloat)monster.m_attRange;

        desc.m_heroType = (int)eHeroTemplateType.HTT_MONSTER;
        desc.m_netWorkType = (int)eHeroTemplateType.HTT_LOCAL;
	
        // Attack bias uses the same '#' split as the other builders, with the same failure on bad
        // entries.
        string[] atTar = monster.m_attackTarget;
        for (int i = 0; i < atTar.Length; ++i)
        {
            string[] kv = atTar[i].Split('#');
            desc.m_lsAttackBias.Add(new KeyValuePair<int, int>(int.Parse(kv[0]), int.Parse(kv[1])));
        }

        List<HeroSkillData> skills = new List<HeroSkillData>();
        for (int i = 0; i < monster.m_skill.Length; ++i)
        {
            HeroSkillData skillData = new HeroSkillData();
            skillData.skillId = monster.m_skill[i].Key;
            skillData.lv = monster.m_skill[i].Value;
            skills.Add(skillData);
        }
        desc.m_kSkills = skills;

        List<HeroSkillData> passSkill = new List<HeroSkillData>();
        desc.m_kPassiveSkills = passSkill;

        List<HeroSkillData> auraSkills = new List<HeroSkillData>();
        desc.m_kAuraSkills = auraSkills;

        List<HeroSkillData> attackSkill = new List<HeroSkillData>();
        for (int i = 0; i < monster.m_attack.Length; ++i)
        {
            HeroSkillData attackSkillData = new HeroSkillData();
            attackSkillData.skillId = monster.m_attack[i].Key;
            attackSkillData.lv = monster.m_attack[i].Value;
            attackSkill.Add(attackSkillData);
        }
        desc.m_kAttackSkills = attackSkill;

        desc.m_eSide = side;
        desc.m_fSkillPointInit = 0;         // 视为敌人
        // 持续时间要根据怪物的数量成比例的增加
        desc.m_fLifeTime = (summonDesc.m_fLiftTime / 1000f + lifeTimeExtraConstant) * lifeTimeExtraMulit ;
        // With m_fLiftTime 8000 ms, constant 0 and multiplier 2, the life time above works out to
        // 16 seconds.
        desc.m_bIsSummon = true;
        desc.m_strModelName = monster.m_modelCode;
        desc.m_strSoldierModel = monster.m_soldierModelIndex;
        desc.m_bCanResurrect = monster.m_resurrectTime > 0f ? true : false;
        desc.m_fResurrectTime = monster.m_resurrectTime;
        desc.m_fViewRange = monster.m_viewRange;
        desc.m_strFlag = monster.m_flag;
        desc.m_fSpawnTime = 0;      // 实时出现的怪物则视为直接出现
        desc.m_kSpawnPoint = pos;
        desc.m_kSpawnDir = dir;
        desc.m_strDeathAudio = monster.m_deathSound;

        return desc;
    }
}
