/*
 * Holds one hero's talents keyed by talent id, created from config in layer order for the hero's
 * army type. It tracks points spent against a fixed total and counts the resets left. AttrDic is
 * the sum of every talent's AddAttr. The constructor builds fresh talents, applies the server data
 * and then sums the bonuses; activate and upgrade calls change one talent, recompute the sum and
 * raise an event.
 */
using System.Collections.Generic;
using netData;

public class TalentTree
{
    /// <summary>
    /// Points spent; the unspent amount is SumTalentPoint minus this value.
    /// </summary>
    private int m_nTalentPoint;

    /// <summary>
    /// 总天赋点
    /// </summary>
    private int m_nSumTalentPoint;

    /// <summary>
    /// 剩余重置总次数
    /// </summary>
    private int m_nFreeTime;

    private EMili m_curEmili;

    public long m_nOwnerUid;

    private Dictionary<int, Talent> m_talentData = new Dictionary<int, Talent>();

    private Dictionary<AttrType, float> m_nAttrDic = new Dictionary<AttrType, float>();

    public TalentTree(Hero hero, int talentPoint, List<TalentData> talentList, int freeResetTime)
    {
        m_nOwnerUid = hero.Uid;
        m_curEmili = (EMili) hero.BaseData.m_armyType;

        // The argument counts resets already used: if the maximum were 3 and 1 were passed, 2
        // would remain.
        m_nFreeTime = CommonDefine.TalentDefine.m_MaxResetTime - freeResetTime;

        // UpdateTalentPoint fixes the total at 100 and does not read hero.
        UpdateTalentPoint(hero);
        m_nTalentPoint = talentPoint;
        // Talents must exist before server data is applied, because UpdateTalentData skips unknown
        // ids.
        InitTalentTree();

        UpdateTalentData(talentList);

        CalcTalentAddAttr();
    }

    public int TalentPoint
    {
        get { return m_nTalentPoint; }
    }

    public int SumTalentPoint
    {
        get { return m_nSumTalentPoint; }
    }

    public int FreeTime
    {
        get { return m_nFreeTime; }
    }

    public Dictionary<int, Talent> TalentData
    {
        get { return m_talentData; }
    }

    public Dictionary<AttrType, float> AttrDic
    {
        get { return m_nAttrDic; }
    }

    /// <summary>
    /// 重置天赋树
    /// </summary>
    public void ResetTalent()
    {
        // Zeroes the spent points, uses up a reset only while one is left, and replaces each
        // talent with a fresh one. AttrDic stays empty until CalcTalentAddAttr runs again.
        m_nTalentPoint = 0;

        if (m_nFreeTime > 0)
        {
            m_nFreeTime--;
        }

        InitTalentTree();

        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Talent_Reset);
    }

    /// <summary>
    /// 计算英雄的天赋点
    /// </summary>
    public void UpdateTalentPoint(Hero hero)
    {
        m_nSumTalentPoint = 100;
    }

    /// <summary>
    /// 初始化天赋树
    /// </summary>
    public void InitTalentTree()
    {
        // Each id gets a new Talent at level 0, replacing any previous object. Ids already present
        // but missing from this list remain, because the dictionary is not cleared.
        List<int> talentIdList = DataManager.Instance.TalentDescContainer.GetLayerOrder(m_curEmili);

        for (int i = 0; i < talentIdList.Count; i++)
        {
            int mainId = talentIdList[i];
            Talent talent = new Talent();

            m_talentData[mainId] = talent;
            m_talentData[mainId].Init(mainId, 0);
        }

        m_nAttrDic.Clear();
    }

    /// <summary>
    /// 更新天赋树
    /// </summary>
    public void UpdateTalentData(List<TalentData> talentList)
    {
        for (int i = 0; i < talentList.Count; i++)
        {
            int mainId = talentList[i].id;
            if (m_talentData.ContainsKey(mainId))
            {
                m_talentData[mainId].UpdateTalentData(talentList[i]);
            }
        }
    }

    /// <summary>
    /// 激活技能
    /// </summary>
    public void ActivateTalent(int talentId, int skillId)
    {
        // A point is spent whenever the talent id is known. Attribute totals are not recomputed
        // here, since ActiveTalent does not change AddAttr.
        if (m_talentData.ContainsKey(talentId))
        {
            m_nTalentPoint++;
            UnityEngine.Debug.Log("m_nTalentPoint   " + m_nTalentPoint);
            m_talentData[talentId].ActiveTalent(skillId);

            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Talent_TalentActive, talentId);
        }
    }

    /// <summary>
    /// Adds up each talent's bonuses per type, so a type present in several talents is summed; for
    /// example, 20 and 30 Attack give 50.
    /// </summary>
    private void CalcTalentAddAttr()
    {
        m_nAttrDic.Clear();

        foreach (Talent talent in m_talentData.Values)
        {
            foreach (KeyValuePair<AttrType, float> attr in talent.AddAttr)
            {
                float tmpValue = attr.Value;

                if (m_nAttrDic.ContainsKey(attr.Key))
                {
                    m_nAttrDic[attr.Key] += tmpValue;
                }
                else
                {
                    m_nAttrDic[attr.Key] = tmpValue;
                }
            }
        }
    }

    /// <summary>
    /// 激活属性
    /// </summary>
    public void ActivateAttr(int attrId)
    {
        int mainId = DataManager.Instance.TalentDescContainer.GetAttrParentTalentID(attrId);
        if (m_talentData.ContainsKey(mainId))
        {
            // GetAttrParentTalentID maps the attribute to the talent that owns it, and activation
            // costs one point.
            m_nTalentPoint++;
            m_talentData[mainId].ActiveAttr(attrId);
            CalcTalentAddAttr();

            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Talent_AttrActive);
        }
    }

    /// <summary>
    /// 升级属性
    /// </summary>
    public void UpgradeAttr(int attrId)
    {
        int mainId = DataManager.Instance.TalentDescContainer.GetAttrParentTalentID(attrId);
        if (m_talentData.ContainsKey(mainId))
        {
            // Upgrades spend no talent point; their cost is the material and coin checked by
            // CheckAttrEnableUpgrade.
            m_talentData[mainId].UpgradeAttr(attrId);
            CalcTalentAddAttr();

            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Talent_AttrUpgrade);
        }
    }
}
