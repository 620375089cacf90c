/*
 * One talent node of a hero's tree. Init loads its config by id and builds a table of attribute
 * levels, all starting at 0, from the config's m_attr entries; the chosen skill and its level are
 * held separately. Every change to attribute levels, whether from server data or local activation
 * and upgrade, ends in CalcAddAttr, which rebuilds AddAttr as the bonus summed per AttrType. Init
 * must run first, because every other method reads m_BaseData.
 */
using System.Collections.Generic;
using netData;

/// <summary>
/// 天赋
/// </summary>
public class Talent
{
    private int m_nId;
    private int m_nSkillID;
    private int m_nLevel;
    private TalentDesc m_BaseData;

    /// <summary>
    /// Maps attribute id to its level record; filled once by InitAttrData.
    /// </summary>
    private Dictionary<int, TalentAttr> m_nAttrDic = new Dictionary<int, TalentAttr>();

    /// <summary>
    /// Total bonus per attribute type, rebuilt from scratch by CalcAddAttr.
    /// </summary>
    private Dictionary<AttrType, float> m_nAddAttr = new Dictionary<AttrType, float>();

    public Talent()
    {
    }

    public int Id
    {
        get { return m_nId; }
    }

    public int SkillID
    {
        get { return m_nSkillID; }
    }

    public int Level
    {
        get { return m_nLevel; }
    }

    public TalentDesc BaseData
    {
        get { return m_BaseData; }
    }

    public Dictionary<int, TalentAttr> AttrDic
    {
        get { return m_nAttrDic; }
    }

    public Dictionary<AttrType, float> AddAttr
    {
        get { return m_nAddAttr; }
    }

    public void Init(int id, int lv)
    {
        m_nId = id;
        m_nLevel = lv;

        m_BaseData = DataManager.Instance.TalentDescContainer.GetData(m_nId);
        if (m_BaseData == null)
        {
            Debuger.LogError("Talent: config data is not exist@ " + m_nId);
        }

        InitAttrData();
    }

    /// <summary>
    /// Each m_attr entry gives the id in field 0, the type name in field 1 and the base value in
    /// field 2. A repeated id keeps the last entry.
    /// </summary>
    private void InitAttrData()
    {
        for (int i = 0; i < m_BaseData.m_attr.Length; i++)
        {
            int attrId = XmlHelper.GetIntValue(m_BaseData.m_attr[i], 0);
            AttrType attrType = UIHelper.GetAttrType(XmlHelper.GetStrValue(m_BaseData.m_attr[i], 1));
            int attrOriginValue = XmlHelper.GetIntValue(m_BaseData.m_attr[i], 2);

            TalentAttr attr = new TalentAttr();
            attr.m_nID = attrId;
            attr.m_nLv = 0;
            attr.m_nOriginValue = attrOriginValue;
            attr.m_Type = attrType;

            m_nAttrDic[attrId] = attr;
        }

        CalcAddAttr();
    }

    /// <summary>
    /// Skill and level fall back to 0 when the server sends no skill. Attribute levels are applied
    /// only for ids known from config, and others are ignored. The bonus is recomputed only when an
    /// attribute list is present.
    /// </summary>
    public void UpdateTalentData(TalentData data)
    {
        m_nSkillID = 0;
        m_nLevel = 0;
        if (data.skill != null)
        {
            m_nSkillID = data.skill.skillId;
            m_nLevel = data.skill.lv;
        }

        if (data.attrList != null)
        {
            for (int i = data.attrList.Count, j = 0; j < i; j++)
            {
                int ID = data.attrList[j].id;
                if (m_nAttrDic.ContainsKey(ID))
                {
                    m_nAttrDic[ID].UpdateValue(data.attrList[j].lv);
                }
            }

            CalcAddAttr();
        }
    }

    /// <summary>
    /// Clears only the skill and its level; attribute levels and AddAttr stay as they are.
    /// </summary>
    public void ResetTalentData()
    {
        m_nSkillID = 0;
        m_nLevel = 0;
    }

    /// <summary>
    /// 激活某个技能
    /// </summary>
    public void ActiveTalent(int skillId)
    {
        // Only a skill listed for this talent can be set, and only when none is set yet; the skill
        // starts at level 1.
        if (IsExitSkill(skillId) && m_nSkillID == 0)
        {
            m_nSkillID = skillId;
            m_nLevel = 1;
        }
    }

    /// <summary>
    /// 判断技能是否属于该天赋
    /// </summary>
    public bool IsExitSkill(int skillID)
    {
        for (int i = 0; i < m_BaseData.m_skill.Length; i++)
        {
            var key = m_BaseData.m_skill[i].Key;
            if (key == skillID)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// True when every attribute has a level above 0, and also when the talent has no attributes.
    /// </summary>
    public bool IsAttrAllActivate()
    {
        bool attrAllActivate = true;
        foreach (TalentAttr value in m_nAttrDic.Values)
        {
            attrAllActivate &= value.m_nLv > 0;
        }

        return attrAllActivate;
    }

    /// <summary>
    /// 激活某个属性
    /// </summary>
    public void ActiveAttr(int attrId)
    {
        if (m_nAttrDic.ContainsKey(attrId))
        {
            m_nAttrDic[attrId].m_nLv = 1;
        }

        CalcAddAttr();
    }

    /// <summary>
    /// 升级某项属性
    /// </summary>
    public void UpgradeAttr(int attrId)
    {
        if (m_nAttrDic.ContainsKey(attrId))
        {
            m_nAttrDic[attrId].m_nLv++;

            UnityEngine.Debug.Log("upgrade   " + attrId + "  lv " + m_nAttrDic[attrId].m_nLv);
        }

        CalcAddAttr();
    }

    /// <summary>
    /// Reads base values from config rather than from the level table, and converts each level
    /// through GetAttrByLv, so level 0 adds nothing. With two Attack entries of base 5 at levels 1
    /// and 2, the Attack total is 5 + 15 = 20.
    /// </summary>
    private void CalcAddAttr()
    {
        m_nAddAttr.Clear();

        for (int i = 0; i < m_BaseData.m_attr.Length; i++)
        {
            int attrId = XmlHelper.GetIntValue(m_BaseData.m_attr[i], 0);
            AttrType attrType = UIHelper.GetAttrType(XmlHelper.GetStrValue(m_BaseData.m_attr[i], 1));
            int attrOriginValue = XmlHelper.GetIntValue(m_BaseData.m_attr[i], 2);

            int lv = 0;
            if (m_nAttrDic.ContainsKey(attrId))
            {
                lv = m_nAttrDic[attrId].m_nLv;
            }

            float value = GamePlayer.Instance.GetTalentManager().GetAttrByLv(attrOriginValue, lv);
            if (!m_nAddAttr.ContainsKey(attrType))
            {
                m_nAddAttr[attrType] = value;
            }
            else
            {
                m_nAddAttr[attrType] += value;
            }
        }
    }

    public class TalentAttr
    {
        //属性id
        public int m_nID;

        //属性类型
        public AttrType m_Type;

        //属性等级
        public int m_nLv;

        //此等级的属性值
        public int m_nOriginValue;

        //属性值
        public float m_nValue;

        /// <summary>
        /// Sets the level and caches the resulting value; for example, base 4 at level 2 caches 4 ×
        /// 3 = 12.
        /// </summary>
        public void UpdateValue(int level)
        {
            m_nLv = level;
            m_nValue = GamePlayer.Instance.GetTalentManager().GetAttrByLv(m_nOriginValue, level);
        }
    }
}
