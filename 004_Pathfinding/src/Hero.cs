/*
 * Models one hero on the client. It loads template data and server state, derives attack, defense
 * and HP from rank, level, star and awakening, and then adds bonuses from equipment, titles and
 * the royal, beauty, BingFa and talent managers. Init or the two-argument constructor fills the
 * fields. Level, star and awakening changes all follow one order: snapshot the old totals with
 * CalcOriginAttr, refresh the star and base stats, then let UpdateHeroSumAttr recompute bonuses
 * and fight value and raise Hero_Attr_Change. UpdateExp takes this path only when the level
 * changes. The skill and innate-skill methods edit the skill collections, announce each change
 * through LogicEventDispatcher and play a sound.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using netData;

public class Hero
{
    private long m_Uid;   //UID
    private int m_TempId;  //英雄表ID
    private HeroDesc m_BaseData;
    private int m_Level;   //等级
    private long m_Exp;     //经验
    private int m_Star;     //星级
    private int m_Rank;  //阶级
    private int m_Color;  //颜色
    private int m_Awoke;  //觉醒
    private int m_FightValue; //战力
    private int m_AttRange;   //攻击范围
    private bool m_IsLock; //是否上锁
    /// <summary>
    /// Holds the total (base plus bonus) for each HeroAttrType index. CalcHeroSumAttr rebuilds it
    /// and Hero_Attr_Change sends it as the new values. An index missing from either attribute
    /// dictionary is set to 0.
    /// </summary>
    private float[] m_sumAttr = new float[14]; //总属性
    /// <summary>
    /// Holds base plus bonus as captured by CalcOriginAttr before a change recomputes stats, so
    /// listeners get the old values next to m_sumAttr.
    /// </summary>
    private float[] m_originAttr = new float[14]; //原始属性
    /// <summary>
    /// Holds the flat and percentage bonuses from every source, keyed by AttrType. Each
    /// CalcHeroSumAttr zeroes it and sums it again.
    /// </summary>
    private Dictionary<AttrType, float> m_HeroAttrDic;  //英雄属性字典
    /// <summary>
    /// Holds the values before bonuses. Attack, defense and HP are scaled by rank and level; hit,
    /// dodge, crit and tough are the template values.
    /// </summary>
    private Dictionary<HeroAttrType, float> m_HeroSumAttr;  //英雄总属性
    /// <summary>
    /// Holds the bonus added on top of m_HeroSumAttr, derived from m_HeroAttrDic. An attribute's
    /// total is the sum of the two dictionaries.
    /// </summary>
    private Dictionary<HeroAttrType, float> m_HeroSumAddAttr;  //英雄增加属性
    /// <summary>
    /// Maps an equipment slot position to an equipment uid. CalcEquipAddAttr resolves these uids
    /// through the equipment manager and treats 0 as an empty slot.
    /// </summary>
    private Dictionary<int, long> m_EquipData;  //装备
    /// <summary>
    /// Maps a slot position to the equipment template id sent with the hero.
    /// </summary>
    private Dictionary<int, int> m_EquipBaseData;
    /// <summary>
    /// Maps a slot position to an Equip built from the full payload. It is created only when some
    /// slot carries one, so it can be null.
    /// </summary>
    private Dictionary<int, Equip> m_EquipTempData;
    /// <summary>
    /// Holds rank-up materials. An entry is added only if List.Contains, using Equip's equality,
    /// does not already report it.
    /// </summary>
    private List<Equip> m_RankEquipList;
    private Dictionary<int, Skill> m_SkillData;  //技能
    private Dictionary<int, Skill> m_InnateSkillData; //内在技能
    /// <summary>
    /// Holds the ids of innate skills currently carried. ResetInnateSkill and OffInnateSkill remove
    /// ids from it, and PackInnateSkill adds them.
    /// </summary>
    private List<int> m_CurInnateSkillData;  //已上阵内在技能
    /// <summary>
    /// Holds default innate skill ids chosen by the template's army type in InitTempInniateSkill.
    /// </summary>
    private List<int> m_TempInnateSkillData; //默认技能
    private List<Skill> m_PassiveSkillData;  //被动技能
    /// <summary>
    /// Maps a position to the uid of a hero linked for a combined skill.
    /// </summary>
    private Dictionary<int, long> m_CombineHeroData;  //组合技英雄数据
    private TalentTree m_TalentTree;  //天赋树

    /// <summary>
    /// Runs the full Init path, so attributes and fight value are computed locally rather than
    /// taken from the payload.
    /// </summary>
    public Hero( netData.HeroData heroData)
    {
        Init( heroData);
    }

    /// <summary>
    /// Builds the hero from attack, defense, HP and fight value sent in the payload instead of
    /// computing them. When bOthers is false it returns at once and leaves every field at its
    /// default.
    /// </summary>
    public Hero( HeroData heroData, bool bOthers)
    {
        if( !bOthers)
        {
            return;
        }
        m_Uid = heroData.id;
        m_TempId = heroData.tempID;
        m_BaseData = DataManager.Instance.HeroDesContainer.GetData(m_TempId);

        if (null == m_BaseData)
        {
            Debuger.LogError("Hero: config data is not exist@ " + m_TempId);
        }

        m_Level = heroData.lv;
        m_Exp = heroData.exp;

        // The payload's star field becomes the rank, and UpdateRankToStar derives the star tier
        // from it.
        m_Rank = heroData.star;
        UpdateRankToStar();

        m_HeroAttrDic = new Dictionary<AttrType, float>();

        m_HeroSumAttr = new Dictionary<HeroAttrType, float>();
        m_HeroSumAddAttr = new Dictionary<HeroAttrType, float>();

        m_AttRange = heroData.attRange;

        // Attack, defense and HP are copied from the payload, so UpdateHeroBaseAttribute is not
        // called on this path.
        m_HeroSumAttr[HeroAttrType.phyAttack] = heroData.phyAttack;
        m_HeroSumAttr[HeroAttrType.magicAttack] = heroData.magicAttack;
        m_HeroSumAttr[HeroAttrType.phyDef] = heroData.phyDef;
        m_HeroSumAttr[HeroAttrType.magicDef] = heroData.magicDef;
        m_HeroSumAttr[HeroAttrType.maxHp] = heroData.maxHp;
        m_HeroSumAttr[HeroAttrType.attSpeed] = 1.0f;
        m_HeroSumAttr[HeroAttrType.hit] = m_BaseData.m_hit;
        m_HeroSumAttr[HeroAttrType.dodge] = m_BaseData.m_dodge;
        m_HeroSumAttr[HeroAttrType.crit] = m_BaseData.m_crit;
        m_HeroSumAttr[HeroAttrType.tough] = m_BaseData.m_tough;
        m_HeroSumAttr[HeroAttrType.hurt] = 0f;
        m_HeroSumAttr[HeroAttrType.hurtPer] = 0f;
        m_HeroSumAttr[HeroAttrType.reduceHurtPer] = 0f;

        m_IsLock = heroData.isLock;

        m_Awoke = heroData.awoke;
        m_Color = UIHelper.GetColorByAwoke(m_BaseData.m_quality, m_Awoke);

        // Equipment and skills are loaded. Rank-up materials, combined-skill heroes and the talent
        // tree are not, so m_TalentTree stays null on this path.
        InitEquipData(heroData);
        InitSkillData(heroData);
        InitPassiveSkillData(heroData);
        InitInnateSkillData(heroData);
        // The fight value is stored as sent; CalcFightValue is not run.
        m_FightValue = heroData.fightValue;
    
        // Every bonus starts at zero, so nothing from equipment or the player managers is
        // reflected until something recomputes the totals.
        m_HeroSumAddAttr[HeroAttrType.phyAttack] = 0;
        m_HeroSumAddAttr[HeroAttrType.magicAttack] = 0;
        m_HeroSumAddAttr[HeroAttrType.phyDef] = 0;
        m_HeroSumAddAttr[HeroAttrType.magicDef] = 0;
        m_HeroSumAddAttr[HeroAttrType.maxHp] = 0;
        m_HeroSumAddAttr[HeroAttrType.hit] = 0;
        m_HeroSumAddAttr[HeroAttrType.crit] = 0;
        m_HeroSumAddAttr[HeroAttrType.tough] = 0;
        m_HeroSumAddAttr[HeroAttrType.dodge] = 0;
        m_HeroSumAddAttr[HeroAttrType.moveSpeed] = 0;
        m_HeroSumAddAttr[HeroAttrType.attSpeed] = 0;
        m_HeroSumAddAttr[HeroAttrType.hurt] = 0;
        m_HeroSumAddAttr[HeroAttrType.hurtPer] = 0;
        m_HeroSumAddAttr[HeroAttrType.reduceHurtPer] = 0;
    }

    public long Uid
    {
        get { return m_Uid; }
    }

    public int TempId
    {
        get { return m_TempId; }
    }

    public HeroDesc BaseData
    {
        get { return m_BaseData; }
    }

    public int Level
    {
        get { return m_Level; }
    }

    public long Exp
    {
        get { return m_Exp; }
    }

    public int Star
    {
        get { return m_Star; }
    }

    public int Rank
    {
        get { return m_Rank; }
    }

    public int Color
    {
        get { return m_Color; }
    }

    public int Awoke
    {
        get { return m_Awoke; }
    }

    public int FightValue
    {
        get { return m_FightValue; }
    }

    public int AttRange
    {
        get { return m_AttRange; }
    }

    public bool IsLock
    {
        get { return m_IsLock; }
    }

    public Dictionary<AttrType, float> HeroAttrDic
    {
        get { return m_HeroAttrDic; }
    }

    public Dictionary<HeroAttrType, float> HeroSumAttr
    {
        get { return m_HeroSumAttr; }
    }

    public Dictionary<HeroAttrType, float> HeroSumAddAttr
    {
        get { return m_HeroSumAddAttr; }
    }

    public Dictionary<int, long> EquipData
    {
        get { return m_EquipData; }
    }

    public Dictionary<int, int> EquipBaseData
    {
        get { return m_EquipBaseData; }
    }

    public Dictionary<int, Equip> EquipTempData
    {
        get { return m_EquipTempData; }
    }

    public List<Equip> RankEquipList
    {
        get { return m_RankEquipList; }
    }

    public Dictionary<int, Skill> SkillData
    {
        get { return m_SkillData; }
    }

    public Dictionary<int, Skill> InnateSkillData
    {
        get { return m_InnateSkillData; }
    }

    public List<int> CurInnateSkillData
    {
        get { return m_CurInnateSkillData; }
    }

    public List<int> TempInnateSkillData
    {
        get { return m_TempInnateSkillData; }
    }

    public List<Skill> PassiveSkillData
    {
        get { return m_PassiveSkillData; }
    }

    public Dictionary<int, long> CombineHeroData
    {
        get { return m_CombineHeroData; }
    }

    public TalentTree TalentTree
    {
        get { return m_TalentTree; }
    }

    /// <summary>
    /// Step order matters. The rank must become a star before UpdateHeroBaseAttribute, because the
    /// level growth terms read m_Star. Equipment and the talent tree must exist before
    /// CalcHeroSumAttr reads them, and CalcFightValue needs the finished bonuses. Calling Init
    /// again replaces the three attribute dictionaries, so references taken earlier from the
    /// properties go stale.
    /// </summary>
    public void Init(netData.HeroData heroData)
    {
        m_Uid = heroData.id;
        m_TempId = heroData.tempID;
        m_BaseData = DataManager.Instance.HeroDesContainer.GetData(m_TempId);

        if (null == m_BaseData)
        {
            Debuger.LogError("Hero: config data is not exist@ " + m_TempId);
        }

        m_Level = heroData.lv;
        m_Exp = heroData.exp;
 
        // Worked example: rank 4 gives star 4 / 3 + 1 = 2.
        m_Rank = heroData.star;
        UpdateRankToStar();

        m_HeroAttrDic = new Dictionary<AttrType, float>();

        m_HeroSumAttr = new Dictionary<HeroAttrType, float>();
        m_HeroSumAddAttr = new Dictionary<HeroAttrType, float>();

        m_AttRange = heroData.attRange;

        //属性值进入英雄数据后，四职英雄读表数据
        m_HeroSumAttr[HeroAttrType.moveSpeed] = m_BaseData.m_moveSpeed;
        m_HeroSumAttr[HeroAttrType.attSpeed] = 1.0f;
        m_HeroSumAttr[HeroAttrType.hit] = m_BaseData.m_hit;
        m_HeroSumAttr[HeroAttrType.dodge] = m_BaseData.m_dodge;
        m_HeroSumAttr[HeroAttrType.crit] = m_BaseData.m_crit;
        m_HeroSumAttr[HeroAttrType.tough] = m_BaseData.m_tough;
        m_HeroSumAttr[HeroAttrType.hurt] = 0f;
        m_HeroSumAttr[HeroAttrType.hurtPer] = 0f;
        m_HeroSumAttr[HeroAttrType.reduceHurtPer] = 0f;

        m_IsLock = heroData.isLock;

        m_Awoke = heroData.awoke;
        m_Color = UIHelper.GetColorByAwoke(m_BaseData.m_quality, m_Awoke);

        //基础属性
        UpdateHeroBaseAttribute();

        InitEquipData(heroData);
        InitRankUpEquipAttr(heroData);
        InitSkillData(heroData);
        InitPassiveSkillData(heroData);
        InitInnateSkillData(heroData);
        InitCombineHeroData(heroData);
        InitTalentData(heroData.talentPoint, heroData.talentList, heroData.talentResetCnt);

        CalcHeroSumAttr();
        CalcFightValue();
    }

    /// <summary>
    /// Each entry is keyed by its slot position, so a later entry with the same position overwrites
    /// an earlier one. A null equipList leaves both maps empty.
    /// </summary>
    private void InitEquipData(netData.HeroData heroData)
    {
        //装备
        m_EquipData = new Dictionary<int, long>();
        m_EquipBaseData = new Dictionary<int, int>();

        if (null != heroData.equipList)
        {
            for (int i = 0; i < heroData.equipList.Count; i++)
            {
                m_EquipData[heroData.equipList[i].pos] = heroData.equipList[i].equipId;
                m_EquipBaseData[heroData.equipList[i].pos] = heroData.equipList[i].tempId;

                // Only entries with full equipment data create an Equip. m_EquipTempData is
                // created on the first such entry.
                if (null != heroData.equipList[i].equip)
                {
                    if (null == m_EquipTempData)
                    {
                        m_EquipTempData = new Dictionary<int, Equip>();
                    }

                    m_EquipTempData[heroData.equipList[i].pos] = new Equip(heroData.equipList[i].equip);
                }
            }
        }
    }

    /// <summary>
    /// Clears and reuses the existing list, so materials from an earlier Init do not carry over.
    /// Duplicates are filtered with List.Contains, which relies on Equip's equality.
    /// </summary>
    private void InitRankUpEquipAttr(netData.HeroData heroData)
    {
        if (null == m_RankEquipList)
        {
            m_RankEquipList = new List<Equip>();
        }
        m_RankEquipList.Clear();

        if (null != heroData.upStarEquipList)
        {
            for( int i = 0;i < heroData.upStarEquipList.Count; ++i)
            {
                Equip equipData = new Equip(heroData.upStarEquipList[i]);
                if( !m_RankEquipList.Contains(equipData))
                {
                    m_RankEquipList.Add(equipData);
                }
            }
        }
    }

    /// <summary>
    /// Adds one material received outside Init, with the same duplicate check. UpdateStar calls it
    /// for ranks that are not multiples of 3.
    /// </summary>
    public void AddRankUpMaterial(netData.EquipData data)
    {
        if (null == m_RankEquipList)
        {
            m_RankEquipList = new List<Equip>();
        }
        Equip equipData = new Equip(data);
        if (!m_RankEquipList.Contains(equipData))
        {
            m_RankEquipList.Add(equipData);
        }
    }

    /// <summary>
    /// Skills are keyed by the Skill's TempId, so a repeated id in the payload keeps the last
    /// entry. With a null skillList the field is not reassigned.
    /// </summary>
    private void InitSkillData(netData.HeroData heroData)
    {
        //技能
        if (null != heroData.skillList)
        {
            //技能
            m_SkillData = new Dictionary<int, Skill>();

            Skill skillInfo = null; 

            for (int i = 0; i < heroData.skillList.Count; i++)
            {
                skillInfo = new Skill(heroData.skillList[i].skillId,
                    heroData.skillList[i].lv,  heroData.skillList[i].upLogList);
                m_SkillData[skillInfo.TempId] = skillInfo;
            }
        }
    }

    /// <summary>
    /// Rebuilds the learned innate skills keyed by TempId, copies the carried ids into a new list,
    /// then fills the army-type defaults.
    /// </summary>
    private void InitInnateSkillData(netData.HeroData heroData)
    {
        m_InnateSkillData = new Dictionary<int, Skill>();
        Skill skillInfo = null;
        for (int i = 0; i < heroData.innateList.Count; i++)
        {
            skillInfo = new Skill(heroData.innateList[i].skillId,
                heroData.innateList[i].lv, heroData.innateList[i].upLogList);
            m_InnateSkillData[skillInfo.TempId] = skillInfo;
        }

        m_CurInnateSkillData = new List<int>();
        for (int i = 0; i < heroData.innateCarryList.Count; i++)
        {
            m_CurInnateSkillData.Add(heroData.innateCarryList[i]);
        }
        
        //默认技能
        InitTempInniateSkill();
    }

    /// <summary>
    /// Entries with skillId 0 are skipped, so the list can be shorter than the payload. Passive
    /// skills are built without an upgrade log.
    /// </summary>
    private void InitPassiveSkillData(netData.HeroData heroData)
    {
        //被动技能
        if (null != heroData.passiveList)
        {
            //技能
            m_PassiveSkillData = new List<Skill>();

            Skill skillInfo = null;

            for (int i = 0; i < heroData.passiveList.Count; i++)
            {
                if (heroData.passiveList[i].skillId != 0)
                {
                    skillInfo = new Skill(heroData.passiveList[i].skillId,
                        heroData.passiveList[i].lv, null);
                    m_PassiveSkillData.Add(skillInfo);
                }
            }
        }
    }

    /// <summary>
    /// Stores a new level-1 skill, replacing any entry with the same id, then fires
    /// Hero_Skill_Activate before the sound.
    /// </summary>
    public void ActivateSkill(int skillId)
    {
        Skill skill = new Skill(skillId, 1, null);
        m_SkillData[skillId] = skill;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Hero_Skill_Activate);
        AudioManager.Instance.Play2DSound("Sound_130011");
    }

    /// <summary>
    /// Hero_Skill_Update carries 1 here, 2 for a failed level-up and 3 for a reset, so listeners
    /// can tell the outcomes apart.
    /// </summary>
    public void LevelUpSkillSucceed(int skillId)
    {
        if( null != m_SkillData[skillId])
        {
            m_SkillData[skillId].LevelUpSucceed();
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Hero_Skill_Update, 1);
            AudioManager.Instance.Play2DSound("Sound_130009");
        }
    }

    /// <summary>
    /// Same flow as LevelUpSkillSucceed, but it calls LevelUpFail and sends 2.
    /// </summary>
    public void LevelUpSkillFail(int skillId)
    {
        if (null != m_SkillData[skillId])
        {
            m_SkillData[skillId].LevelUpFail();
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Hero_Skill_Update, 2);
            AudioManager.Instance.Play2DSound("Sound_130010");
        }
    }

    /// <summary>
    /// Calls Skill.ResetSkill and sends 3. The skill stays in m_SkillData.
    /// </summary>
    public void ResetSkill(int skillId)
    {
        if (null != m_SkillData[skillId])
        {
            m_SkillData[skillId].ResetSkill();
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Hero_Skill_Update, 3);
            AudioManager.Instance.Play2DSound("Sound_130017");
        }
    }

    private void InitTempInniateSkill()
    {
        m_TempInnateSkillData = new List<int>();
        // An army type not listed in this switch leaves the default list empty.
        switch (m_BaseData.m_armyType)
        {
            case (int)EMili.MT_Qiang:
                m_TempInnateSkillData.Add(InnateType.QUNSHANGE);
                m_TempInnateSkillData.Add(InnateType.BEIXI);
                m_TempInnateSkillData.Add(InnateType.DUNSHOU);
                break;
            case (int)EMili.MT_Qi:
                m_TempInnateSkillData.Add(InnateType.BEIXI);
                m_TempInnateSkillData.Add(InnateType.TUJI);
                break;
            case (int)EMili.MT_Gong:
                m_TempInnateSkillData.Add(InnateType.YUANSHE);
                break;
            case (int)EMili.MT_Ceshi:
                m_TempInnateSkillData.Add(InnateType.YUANSHE);
                m_TempInnateSkillData.Add(InnateType.QUNSHANGE);
                break;
        }
    }

    /// <summary>
    /// Stores a new level-1 innate skill, replacing any with the same id. This is the only innate
    /// event that passes the skill id.
    /// </summary>
    public void ActivateInnateSkill(int innateSkillId)
    {
        Skill skill = new Skill(innateSkillId, 1, null);
        m_InnateSkillData[innateSkillId] = skill;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Hero_Innate_Update, InnateSkillOp.Activate, innateSkillId);
        GUIManager.Instance.ShowFloatView("InnateSkillActivate");
        AudioManager.Instance.Play2DSound("Sound_130011");
    }

    /// <summary>
    /// Levels the learned innate skill in place and sends the LevelUp operation.
    /// </summary>
    public void LevelUpInnateSkill(int innateSkillId)
    {
        if (null != m_InnateSkillData[innateSkillId])
        {
            m_InnateSkillData[innateSkillId].LevelUpSucceed();
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Hero_Innate_Update, InnateSkillOp.LevelUp);
            GUIManager.Instance.ShowFloatView("InnateSkillLevelUp");
            AudioManager.Instance.Play2DSound("Sound_130009");
        }
    }

    /// <summary>
    /// Unlearns the skill by removing it from the learned map and, if carried, from the carried
    /// list, so a reset skill is not left carried.
    /// </summary>
    public void ResetInnateSkill(int innateSkillId)
    {
        if (null != m_InnateSkillData[innateSkillId])
        {
            m_InnateSkillData.Remove(innateSkillId);
            if (m_CurInnateSkillData.Contains(innateSkillId))
            {
                m_CurInnateSkillData.Remove(innateSkillId);
            }
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Hero_Innate_Update, InnateSkillOp.Reset);
            GUIManager.Instance.ShowFloatView("InnateSkillReset");
            AudioManager.Instance.Play2DSound("Sound_130017");
        }
    }

    /// <summary>
    /// Swaps replaceId out of the carried list and adds innateSkillId unless it is already carried.
    /// For example, carried [5, 7] with PackInnateSkill(9, 7) gives [5, 9]; a replaceId that is not
    /// carried simply appends.
    /// </summary>
    public void PackInnateSkill(int innateSkillId, int replaceId)
    {
        if (null != m_InnateSkillData[innateSkillId])
        {
            if ( m_CurInnateSkillData.Contains(replaceId))
            { 
                m_CurInnateSkillData.Remove(replaceId);
            }
            if (!m_CurInnateSkillData.Contains(innateSkillId))
            { 
                m_CurInnateSkillData.Add(innateSkillId);
            }
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Hero_Innate_Update, InnateSkillOp.Pack);

            GUIManager.Instance.ShowFloatView(UIHelper.GetInnatePutOn(innateSkillId, m_InnateSkillData[innateSkillId].Level));
            AudioManager.Instance.Play2DSound("Sound_130017");
        }
    }

    /// <summary>
    /// 卸下内在技能
    /// </summary>
    /// <param name="offId">技能ID</param>
    public void OffInnateSkill(int offId)
    {
        // The float view appears only when the skill was carried, but the Off event and the sound
        // are sent either way.
        if( null != m_InnateSkillData[offId])
        {
            if (m_CurInnateSkillData.Contains(offId))
            {
                GUIManager.Instance.ShowFloatView(UIHelper.GetInnateOff(offId, m_InnateSkillData[offId].Level));
                m_CurInnateSkillData.Remove(offId);
            }
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Hero_Innate_Update, InnateSkillOp.Off);
            AudioManager.Instance.Play2DSound("Sound_130017");
        }
    }

    //天赋
    private void InitTalentData(int talentPoint, List<TalentData> talentList, int freeResetTime)
    {
        // Passes this hero to the TalentTree constructor with the available points, the learned
        // talents and the free reset count.
        m_TalentTree = new TalentTree(this, talentPoint, talentList, freeResetTime);
    }

    //重置天赋
    public void ResetTalent()
    {
        m_TalentTree.ResetTalent();
    }

    //组合技
    private void InitCombineHeroData(netData.HeroData heroData)
    {
        // A null combList leaves the field unassigned. Otherwise each position maps to a hero uid,
        // and a repeated position keeps the last one.
        if (null != heroData.combList)
        {
            m_CombineHeroData = new Dictionary<int, long>();
            for (int i = 0; i < heroData.combList.Count; i++)
            {
                m_CombineHeroData[heroData.combList[i].pos] = heroData.combList[i].heroId;
            }
        }
    }

    /// <summary>
    /// Sets the level and runs the standard recompute with both display flags false, so no change
    /// view or float is requested.
    /// </summary>
    public void UpdateLevel(int level)
    {
        m_Level = level;
     
        //计算原始属性
        CalcOriginAttr();
        //更新基础属性
        UpdateHeroBaseAttribute();
        UpdateHeroSumAttr(false, false);

        AudioManager.Instance.Play2DSound("Sound_130005");
    }

    /// <summary>
    /// Integer division maps ranks to star tiers: ranks 0 to 2 give star 1, ranks 3 to 5 give star
    /// 2, and rank 6 gives star 3.
    /// </summary>
    private void UpdateRankToStar()
    {
        m_Star = m_Rank / 3 + 1;
    }

    /// <summary>
    /// Exp is always stored. Attributes, the sound and Hero_LevelUp follow only when the level
    /// changed, and the sound chosen depends on whether TrainView is open.
    /// </summary>
    public void UpdateExp(int lv, long exp)
    {
        // The old level is kept so the comparison below can detect a level-up after m_Level is
        // overwritten.
        int preLv = m_Level;
        m_Level = lv;
        m_Exp = exp;

        //计算原始属性
        if (preLv != lv)
        {
            // CalcOriginAttr reads dictionaries that have not been recomputed yet, so it captures
            // the pre-level-up totals even though m_Level has already changed.
            CalcOriginAttr();
            //更新基础属性
            UpdateHeroBaseAttribute();
            UpdateHeroSumAttr(true, false);

            if (GUIManager.Instance.IsViewEnabled<TrainView>())
            {
                AudioManager.Instance.Play2DSound("Sound_130015");
            }
            else
            {
                AudioManager.Instance.Play2DSound("Sound_130005");
            }

            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Hero_LevelUp, m_Uid);
        }
    }

    /// <summary>
    /// The argument is stored as the rank despite its name, and the star tier is derived from it.
    /// </summary>
    public void UpdateStar(int star)
    {
        m_Rank = star;

        //计算原始属性
        CalcOriginAttr();

        // A rank that is not a multiple of 3 records the equipment manager's current rank-up
        // material on this hero. Multiples of 3 are where the star tier rises (rank 3 gives star
        // 2), and they record nothing.
        if (star % 3 != 0 && null != GamePlayer.Instance.GetEquipManager().m_nCurRankEquip)
        {
            AddRankUpMaterial(GamePlayer.Instance.GetEquipManager().m_nCurRankEquip);
        }
        // This must run before UpdateHeroBaseAttribute so the level growth terms use the new star.
        UpdateRankToStar();
        
        //更新基础属性
        UpdateHeroBaseAttribute();

        //属性比率界面是否显示音效
        UIHelper.SetValueChangeViewNeedSound( false);
        // Only this path sets showAttrFloat to true.
        UpdateHeroSumAttr(false, true);

        //天赋
        m_TalentTree.UpdateTalentPoint(this);

        // A rank that raises the star tier plays a different sound from an ordinary rank-up.
        if (star % 3 == 0)
        {
            AudioManager.Instance.Play2DSound("Sound_130008");
        }
        else
        {
            AudioManager.Instance.Play2DSound("Sound_130035");
        }
    }

    /// <summary>
    /// Increments m_Awoke, recomputes the color and resets the rank to 0, which drops the star to
    /// 1. The rank multiplier returns to 1.0, while the level growth gains one more awakening step.
    /// </summary>
    public void UpdateAwoke()
    {
        m_Awoke++;
        m_Color = UIHelper.GetColorByAwoke(m_BaseData.m_quality, m_Awoke);
        m_Rank = 0;
        UpdateRankToStar();

        //计算原始属性
        CalcOriginAttr();

        //更新基础属性
        UpdateHeroBaseAttribute();
        UpdateHeroSumAttr(false, false);

        AudioManager.Instance.Play2DSound("Sound_130005");

        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Awaken_Update);
    }

    /// <summary>
    /// Recomputes only the bonuses and fight value. It does not sort the hero list, refresh team
    /// values or raise events.
    /// </summary>
    public void EasilyUpdateSumAttr()
    {
        CalcHeroSumAttr();
		CalcFightValue();
    }

    /// <summary>
    /// Totals are recomputed before the fight value reads them. oldPower is captured before
    /// UpdateFightValue so the event carries the old and new power next to m_originAttr and
    /// m_sumAttr.
    /// </summary>
    public void UpdateHeroSumAttr( bool showAttrChange, bool showAttrFloat)
    {
        //先计算总属性，在计算战力
        CalcHeroSumAttr();

        int oldPower = m_FightValue;
        UpdateFightValue();

        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Hero_Attr_Change,
                                                     m_originAttr,
                                                     m_sumAttr,
                                                     oldPower,
                                                     m_FightValue,
                                                     this,
                                                     showAttrChange,
                                                     showAttrFloat);
    }

   /// <summary>
   /// Each stat is base * (1 + 0.05 * rank^2.2 + 0.1 * rank^1.2) + level * growth. For example,
   /// base attack 100, rank 1, level 10 and growth 2 give 100 * 1.15 + 10 * 2 = 135. At rank 0 the
   /// multiplier is exactly 1. Only attack, defense and HP are written.
   /// </summary>
   public void UpdateHeroBaseAttribute()
    {
        //设置属性
        //物攻=(基础物攻*(1+0.05*星级^2.2+0.1*星级^1.2)+等级*基础物攻加成)，此物伤为基础物攻。若有物伤加成，则可将物伤乘与物攻上，实现物攻加成。
        m_HeroSumAttr[HeroAttrType.phyAttack] = m_BaseData.m_phyAttack * (1.0f + 0.05f * Mathf.Pow(m_Rank, 2.2f) + 0.1f * Mathf.Pow(m_Rank, 1.2f))
            + m_Level * GetPhyAttackGrow();
        //法攻=(基础法攻*(1+0.05*星级^2.2+0.1*星级^1.2)+等级*基础法攻加成)，此物伤为基础物攻。若有物伤加成，则可将物伤乘与物攻上，实现物攻加成。
        m_HeroSumAttr[HeroAttrType.magicAttack] = m_BaseData.m_magicAttack * (1.0f + 0.05f * Mathf.Pow(m_Rank, 2.2f) + 0.1f * Mathf.Pow(m_Rank, 1.2f))
            + m_Level * GetMagicAttackGrow();
        //物防=(基础物防*(1+0.05*星级^2.2+0.1*星级^1.2)+等级*基础物防成长)
        m_HeroSumAttr[HeroAttrType.phyDef] = m_BaseData.m_phyDef * (1.0f + 0.05f * Mathf.Pow(m_Rank, 2.2f) + 0.1f * Mathf.Pow(m_Rank, 1.2f))
            + m_Level * GetPhyDefGrow();
        //法防=(基础法防*(1+0.05*星级^2.2+0.1*星级^1.2)+等级*基础法防成长)
        m_HeroSumAttr[HeroAttrType.magicDef] = m_BaseData.m_magicDef * (1.0f + 0.05f * Mathf.Pow(m_Rank, 2.2f) + 0.1f * Mathf.Pow(m_Rank, 1.2f))
            + m_Level * GetMagicDefGrow();
        // 血量 = (基础血量*(1+0.05*星级^2.2+0.1*星级^1.2)+等级*基础血量成长)
        m_HeroSumAttr[HeroAttrType.maxHp] = m_BaseData.m_hp * (1.0f + 0.05f * Mathf.Pow(m_Rank, 2.2f) + 0.1f * Mathf.Pow(m_Rank, 1.2f))
            + m_Level * GetMaxHpGrow();
    }

    /// <summary>
    /// The fight value is the ceiling of a weighted sum of base plus bonus for each stat, with
    /// weights from CommonDefine.FightValuePara. HP is rounded up on its own before weighting, so
    /// 100.2 becomes 101.
    /// </summary>
    private void CalcFightValue()
    {
        // 骑兵、弓兵、步兵战力公式
        if (m_BaseData.m_armyType != (int)EMili.MT_Cheqi)
        {
            // Army types other than EMili.MT_Cheqi weight physical attack and give magic attack a
            // weight of 0.
            m_FightValue =  Mathf.CeilToInt((m_HeroSumAttr[HeroAttrType.phyAttack] + m_HeroSumAddAttr[HeroAttrType.phyAttack]) * CommonDefine.FightValuePara.m_PhyAttack
             + (m_HeroSumAttr[HeroAttrType.magicAttack] + m_HeroSumAddAttr[HeroAttrType.magicAttack]) * 0.0f
             + (m_HeroSumAttr[HeroAttrType.phyDef] + m_HeroSumAddAttr[HeroAttrType.phyDef]) * CommonDefine.FightValuePara.m_PhyDef
             + (m_HeroSumAttr[HeroAttrType.magicDef] + m_HeroSumAddAttr[HeroAttrType.magicDef]) * CommonDefine.FightValuePara.m_MagicDef
             + Mathf.CeilToInt(m_HeroSumAttr[HeroAttrType.maxHp] + m_HeroSumAddAttr[HeroAttrType.maxHp]) * CommonDefine.FightValuePara.m_MaxHp);
        }
        else // 野蛮人战斗力公式
        {
            // EMili.MT_Cheqi reverses this: physical attack has weight 0 and magic attack is
            // weighted.
            m_FightValue = Mathf.CeilToInt((m_HeroSumAttr[HeroAttrType.phyAttack] + m_HeroSumAddAttr[HeroAttrType.phyAttack]) * 0.0f
             + (m_HeroSumAttr[HeroAttrType.magicAttack] + m_HeroSumAddAttr[HeroAttrType.magicAttack]) * CommonDefine.FightValuePara.m_MagicAttack
             + (m_HeroSumAttr[HeroAttrType.phyDef] + m_HeroSumAddAttr[HeroAttrType.phyDef]) * CommonDefine.FightValuePara.m_PhyDef
             + (m_HeroSumAttr[HeroAttrType.magicDef] + m_HeroSumAddAttr[HeroAttrType.magicDef]) * CommonDefine.FightValuePara.m_MagicDef
             + Mathf.CeilToInt(m_HeroSumAttr[HeroAttrType.maxHp] + m_HeroSumAddAttr[HeroAttrType.maxHp]) * CommonDefine.FightValuePara.m_MaxHp);
        }
    }

    /// <summary>
    /// Overwrites the stored value directly, with no sorting and no events.
    /// </summary>
    public void SetFightValue(int fightValue)
    {
        m_FightValue = fightValue;
    }

    private void UpdateFightValue()
    {
		CalcFightValue();

        // Every fight value change re-sorts the hero list. Team fight values are refreshed only
        // for a hero in the PVE or the PVP team.
        GamePlayer.Instance.GetHeroManager().SortHeroList();
        if (GamePlayer.Instance.GetHeroManager().IsInPVETeam(Uid) || GamePlayer.Instance.GetHeroManager().PvpTeamData.ContainsKey(Uid))
        {
            GamePlayer.Instance.GetHeroManager().UpdatePveTeamFV();
            GamePlayer.Instance.GetHeroManager().UpdatePvpTeamFV();
        }
    }

    /// <summary>
    /// Zeroes AttrType 0 to 25, adds every bonus source, then computes each bonus as (base + flat)
    /// * percent + flat. For example, base 100, flat 20 and percent 0.1 give 120 * 0.1 + 20 = 32,
    /// for a total of 132.
    /// </summary>
    private void CalcHeroSumAttr()
    {
        //重置属性
        for (int i = 0; i < 26; i++)
        {
            // Zeroing first stops bonuses from piling up across recomputes, because every source
            // below only adds.
            m_HeroAttrDic[(AttrType)i] = 0.0f;
        }

        // All sources add into the same dictionary, so their order changes the sums only by float
        // rounding.
        CalcEquipAddAttr();
        CalcTitleAddAttr();
        CalcRoyalAddAttr();
        CalcBeautyAddAttr();
        CalcBingFaAddAttr();
        CalcTalentAddAttr();

        /*
			（基础物攻 + 加值物攻） * （１ + 物攻% ） + 固定物攻值
			（基础魔攻 + 加值魔攻） * （１ + 魔攻% ） + 固定魔攻值
			（基础物防 + 加值物防） * （１ + 物防% ） + 固定物防值
			（基础魔防 + 加值魔防） * （１ + 魔防% ） + 固定魔防值
			（基础ＨＭＰ +加值ＨＭＰ） * （１ + HP % ） + 固定HP值
			（基础移动速度 + 加值移动速度） * （１ + 移速 % ） + 固定移速值
			（1+（（基础攻速 + 加值攻速） * （１ + 攻速 % ） + 固定攻速值）跟的意思是增加或减少x%的攻速。即等于1*（1+x%）

			ps:攻速加成中关于是 【增加或者降低x%的攻速】 例子1：原攻速1, 1*（1 + 15%）= 1.15； 原攻速1，1*（1 - 15%）= 0.85
		*/
        m_HeroSumAddAttr[HeroAttrType.phyAttack] = (m_HeroSumAttr[HeroAttrType.phyAttack] + m_HeroAttrDic[AttrType.phyAttack])
            * m_HeroAttrDic[AttrType.phyAttackPer] + m_HeroAttrDic[AttrType.phyAttack];
        m_HeroSumAddAttr[HeroAttrType.magicAttack] = (m_HeroSumAttr[HeroAttrType.magicAttack] + m_HeroAttrDic[AttrType.magicAttack])
            * m_HeroAttrDic[AttrType.magicAttackPer] + m_HeroAttrDic[AttrType.magicAttack];
        m_HeroSumAddAttr[HeroAttrType.phyDef] = (m_HeroSumAttr[HeroAttrType.phyDef] + m_HeroAttrDic[AttrType.phyDef])
            * m_HeroAttrDic[AttrType.phyDefPer] + m_HeroAttrDic[AttrType.phyDef];
        m_HeroSumAddAttr[HeroAttrType.magicDef] = (m_HeroSumAttr[HeroAttrType.magicDef] + m_HeroAttrDic[AttrType.magicDef])
        * m_HeroAttrDic[AttrType.magicDefPer] + m_HeroAttrDic[AttrType.magicDef];
        m_HeroSumAddAttr[HeroAttrType.maxHp] = (m_HeroSumAttr[HeroAttrType.maxHp] + m_HeroAttrDic[AttrType.maxHp])
        * m_HeroAttrDic[AttrType.maxHpPer] + m_HeroAttrDic[AttrType.maxHp];
        m_HeroSumAddAttr[HeroAttrType.hit] = (m_HeroSumAttr[HeroAttrType.hit] + m_HeroAttrDic[AttrType.hit])
        * m_HeroAttrDic[AttrType.hitPer] + m_HeroAttrDic[AttrType.hit];
        m_HeroSumAddAttr[HeroAttrType.crit] = (m_HeroSumAttr[HeroAttrType.crit] + m_HeroAttrDic[AttrType.crit])
        * m_HeroAttrDic[AttrType.critPer] + m_HeroAttrDic[AttrType.crit];
        m_HeroSumAddAttr[HeroAttrType.tough] = (m_HeroSumAttr[HeroAttrType.tough] + m_HeroAttrDic[AttrType.tough])
        * m_HeroAttrDic[AttrType.toughPer] + m_HeroAttrDic[AttrType.tough];
        m_HeroSumAddAttr[HeroAttrType.dodge] = (m_HeroSumAttr[HeroAttrType.dodge] + m_HeroAttrDic[AttrType.dodge])
        * m_HeroAttrDic[AttrType.dodgePer] + m_HeroAttrDic[AttrType.dodge];
        m_HeroSumAddAttr[HeroAttrType.moveSpeed] = (m_HeroSumAttr[HeroAttrType.moveSpeed] + m_HeroAttrDic[AttrType.moveSpeed])
        * m_HeroAttrDic[AttrType.moveSpeedPer] + m_HeroAttrDic[AttrType.moveSpeed];
        m_HeroSumAddAttr[HeroAttrType.attSpeed] = (m_HeroSumAttr[HeroAttrType.attSpeed] + m_HeroAttrDic[AttrType.attSpeed])
        * m_HeroAttrDic[AttrType.attSpeedPer] + m_HeroAttrDic[AttrType.attSpeed];
        // Damage and damage-reduction values have no percentage term; base and bonus are simply
        // added.
        m_HeroSumAddAttr[HeroAttrType.hurt] = m_HeroSumAttr[HeroAttrType.hurt] + m_HeroAttrDic[AttrType.hurt];
        m_HeroSumAddAttr[HeroAttrType.hurtPer] = m_HeroSumAttr[HeroAttrType.hurtPer] + m_HeroAttrDic[AttrType.hurtPer];
        m_HeroSumAddAttr[HeroAttrType.reduceHurtPer] = m_HeroSumAttr[HeroAttrType.reduceHurtPer] + m_HeroAttrDic[AttrType.reduceHurtPer];

        // Each array index is read as a HeroAttrType. An index missing from either dictionary gets
        // 0 instead of raising a lookup error.
        for (int i = 0; i < m_sumAttr.Length; i++)
        {
            if (m_HeroSumAttr.ContainsKey((HeroAttrType)i) && m_HeroSumAddAttr.ContainsKey((HeroAttrType)i))
            {
                m_sumAttr[i] = m_HeroSumAttr[(HeroAttrType)i] + m_HeroSumAddAttr[(HeroAttrType)i];
            }
            else
            {
                m_sumAttr[i] = 0;
            }
        }
    }

    /// <summary>
    /// Adds the summed attributes of each equipped item found in the equipment manager. Uid 0 marks
    /// an empty slot, and uids the manager does not know are skipped.
    /// </summary>
    private void CalcEquipAddAttr()
    {
        var equipMgr = GamePlayer.Instance.GetEquipManager();
        if (null != equipMgr)
        {
            //装备、传奇装备属性
			foreach (long equipId in m_EquipData.Values)
			{
                Equip equipData;
                if (equipId == 0 || !equipMgr.EquipDic.ContainsKey(equipId))
                {
                    continue;
                }

                equipData = equipMgr.GetEquip(equipId);

                if (null == equipData)
                {
                    continue;
                }

                // Reads attribute entries for AttrType 0 through Count - 1 of each list.
                for (int i = 0; i < equipData.SumAttrList.Count; i++)
                {
                    if (m_HeroAttrDic.ContainsKey((AttrType)i))
                    {
                        //英雄身上已经存在的属性
                        m_HeroAttrDic[(AttrType)i] += equipData.SumAttrList[(AttrType)i];
                    }
                    else
                    {
                        //英雄身上没有的属性
                        m_HeroAttrDic[(AttrType)i] = equipData.SumAttrList[(AttrType)i];
                    }
                }

                //宿命装备附加属性
                if(equipData.BaseData.m_fateHeroId == m_TempId)
                {
                    //宿命属性
                    for (int i = 0; i < equipData.FateAttrList.Count; i++)
                    {
                        // Fate and refine bonuses are added only when the item's fate hero matches
                        // this hero's template id.
                        if (m_HeroAttrDic.ContainsKey((AttrType)i))
                        {
                            //英雄身上已经存在的属性
                            m_HeroAttrDic[(AttrType)i] += equipData.FateAttrList[(AttrType)i];
                        }
                        else
                        {
                            //英雄身上没有的属性
                            m_HeroAttrDic[(AttrType)i] = equipData.FateAttrList[(AttrType)i];
                        }
                    }
                    //铸魂属性
                    for (int i = 0; i < equipData.RefineAttrList.Count; i++)
                    {
                        if (m_HeroAttrDic.ContainsKey((AttrType)i))
                        {
                            //英雄身上已经存在的属性
                            m_HeroAttrDic[(AttrType)i] += equipData.RefineAttrList[(AttrType)i];
                        }
                        else
                        {
                            //英雄身上没有的属性
                            m_HeroAttrDic[(AttrType)i] = equipData.RefineAttrList[(AttrType)i];
                        }
                    }
                }

            }
        }
    }
	
	/// <summary>
	/// Title bonuses come from the player-wide title manager, so every hero gets the same values. A
	/// missing manager or map adds nothing.
	/// </summary>
	private void CalcTitleAddAttr()
	{
		if (GamePlayer.Instance.GetTitleManager() != null && GamePlayer.Instance.GetTitleManager().AddSumAttr != null )
		{
            foreach (var attr in GamePlayer.Instance.GetTitleManager().AddSumAttr)
			{
                if (m_HeroAttrDic.ContainsKey(attr.Key))
				{
                    m_HeroAttrDic[attr.Key] += attr.Value;
				}
				else
				{
                    m_HeroAttrDic[attr.Key] = attr.Value;
				}
			}
		}
	}

    //君主衣服属性
    private void CalcRoyalAddAttr()
    {
        // Royal bonuses come from one player-wide manager and are shared by all heroes. A null map
        // adds nothing.
        if (GamePlayer.Instance.GetRoyalManager() != null)
        {
            Dictionary<AttrType, float> royalAddAttrList = GamePlayer.Instance.GetRoyalManager().GetCurrentAttrDic();
            if (null != royalAddAttrList)
            {
                foreach (var attr in royalAddAttrList)
                {
                    if (m_HeroAttrDic.ContainsKey(attr.Key))
                    {
                        m_HeroAttrDic[attr.Key] += attr.Value;
                    }
                    else
                    {
                        m_HeroAttrDic[attr.Key] = attr.Value;
                    }
                }
            }
        }
    }

    private void CalcBeautyAddAttr()
    {
        // Beauty bonuses are player-wide in the same way; a null map adds nothing.
        if (GamePlayer.Instance.GetBeautyManager() != null)
        {
            Dictionary<AttrType, float> beautyAddAttrList = GamePlayer.Instance.GetBeautyManager().AddSumAttr;
            if (null != beautyAddAttrList)
            {
                foreach (var attr in beautyAddAttrList)
                {
                    if (m_HeroAttrDic.ContainsKey(attr.Key))
                    {
                        m_HeroAttrDic[attr.Key] += attr.Value;
                    }
                    else
                    {
                        m_HeroAttrDic[attr.Key] = attr.Value;
                    }
                }
            }
        }
    }

    /// <summary>
    /// BingFa bonuses are chosen by the hero's army type. A type absent from the manager's map adds
    /// nothing.
    /// </summary>
    private void CalcBingFaAddAttr()
    {
        if (GamePlayer.Instance.GetBingFaManager() != null && GamePlayer.Instance.GetBingFaManager().GetCurrentAttrDic().ContainsKey((EBingFaArmyType)BaseData.m_armyType))
        {
            Dictionary<AttrType, float> addAttrList = GamePlayer.Instance.GetBingFaManager().GetCurrentAttrDic()[(EBingFaArmyType)BaseData.m_armyType].GetCurrentAttrDic();
            if (null != addAttrList)
            {
                foreach (var attr in addAttrList)
                {
                    if (m_HeroAttrDic.ContainsKey(attr.Key))
                    {
                        m_HeroAttrDic[attr.Key] += attr.Value;
                    }
                    else
                    {
                        m_HeroAttrDic[attr.Key] = attr.Value;
                    }
                }
            }
        }
    }

    //更新天赋属性加成
    private void CalcTalentAddAttr()
    {
        // Covers the two-argument constructor's path, where no talent tree is created.
        if(null == m_TalentTree)
        {
            return;
        }
        foreach(var item in m_TalentTree.AttrDic)
        {
            if(m_HeroAttrDic.ContainsKey(item.Key))
            {
                m_HeroAttrDic[item.Key] += item.Value;
            }
            else
            {
                m_HeroAttrDic[item.Key] = item.Value;
            }
        }
    }

    //计算原始属性
    public void CalcOriginAttr()
    {
        // Copies base plus bonus for each HeroAttrType index. Callers run it before recomputing,
        // so it holds the previous totals.
        for(int i = 0; i < m_originAttr.Length; ++i)
        {
            m_originAttr[i] = m_HeroSumAttr[(HeroAttrType)i] + m_HeroSumAddAttr[(HeroAttrType)i];
        }
    }

    //获取物理公式
    public float GetPhyAttackGrow()
    {
        // Uses the hero's current star and awakening.
        return GetPhyAttackGrowByStarAndAwoke(m_Star,m_Awoke);
    }

    /// <summary>
    /// Growth is star^1.2 * (growth + awoke * awakening growth). For example, star 2, growth 2,
    /// awakening growth 0.5 and awoke 1 give about 2.297 * 2.5 ≈ 5.74. Because star and awoke are
    /// parameters, callers can preview other values without changing the hero.
    /// </summary>
    public float GetPhyAttackGrowByStarAndAwoke(int star, int awoke)
    {
        return Mathf.Pow(star, 1.2f) * (m_BaseData.m_phyAttackGrow + awoke * m_BaseData.m_phyAttackAwoke);
    }

    //获取魔法公式
    public float GetMagicAttackGrow()
    {
        return GetMagicAttackGrowByStarAndAwoke(m_Star, m_Awoke);
    }

    public float GetMagicAttackGrowByStarAndAwoke(int star,int awoke)
    {
        // Same form as the physical version, using the magic attack growth fields.
        return Mathf.Pow(star, 1.2f) * (m_BaseData.m_magicAttackGrow + awoke * m_BaseData.m_magicAttackAwoke);
    }

    //获取物防公式
    public float GetPhyDefGrow()
    {
        return GetPhyDefGrowByStarAndAwoke(m_Star, m_Awoke);
    }

    public float GetPhyDefGrowByStarAndAwoke(int star,int awoke)
    {
        // Same form, using the physical defense growth fields.
        return Mathf.Pow(star, 1.2f) * (m_BaseData.m_phyDefGrow + awoke * m_BaseData.m_phyDefAwoke);
    }

    //获取魔防公式
    public float GetMagicDefGrow()
    {
        return GetMagicDefGrowByStarAndAwoke(m_Star, m_Awoke);
    }

    public float GetMagicDefGrowByStarAndAwoke(int star, int awoke)
    {
        // Same form, using the magic defense growth fields.
        return Mathf.Pow(star, 1.2f) * (m_BaseData.m_magicDefGrow + awoke * m_BaseData.m_magicDefAwoke);
    }

    //获取HP公式
    public float GetMaxHpGrow()
    {
        return GetMaxHpGrowByStarAndAwoke(m_Star, m_Awoke);
    }

    public float GetMaxHpGrowByStarAndAwoke(int star, int awoke)
    {
        // Same form, using the HP fields. At star 1 and awoke 0 it equals the table growth, since
        // 1^1.2 is 1.
        return Mathf.Pow(star, 1.2f) * (m_BaseData.m_hpGrow + awoke * m_BaseData.m_hpAwoke);
    }
}
