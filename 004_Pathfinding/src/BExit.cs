/*
 * Defines an invisible exit point that keeps buffing allied armies while they are marked as
 * disappeared. Each FixedUpdate collects the allied armies whose m_bIsDisappear is set, applies
 * the skill buffs to every collected army, then drops those that have reappeared. It starts dead
 * and cannot be attacked, and its model is an empty GameObject.
 */
using UnityEngine;
using System.Collections.Generic;
public class BExit : BItem
{
	private List<Army> m_targetInRange = new List<Army>();

	public BExit()
		: base()
	{
	}

	public override void Initialize(MiliDesc kDef, ESide eMySide)
	{
		base.Initialize(kDef,eMySide);
		m_bDead = true;
		CanBeAttack = false;
	}

	protected override GameObject CreatModel(string strModel)
	{
		GameObject rootObj = new GameObject(strModel);
		return rootObj;
	}
    public override void FixedUpdate()
    {
        base.FixedUpdate();
        List<Army> kAllyArmys = FightData.Instance().kFightMain.GetArmysBySide(GetAllySide());
        for (int i = 0; i < kAllyArmys.Count; i++)
        {
            if (kAllyArmys[i].m_bIsDisappear && !m_targetInRange.Contains(kAllyArmys[i]))
            {
                m_targetInRange.Add(kAllyArmys[i]);
            }
        }

        // Walking backward means removing an entry does not skip the next one. Each army in the
        // list gets the buffs again on every tick, including the tick on which it leaves the list.
        for (int i = m_targetInRange.Count-1; i >= 0 ; i--)
        {
            SkillAffect(m_targetInRange[i]);
            if (!m_targetInRange[i].m_bIsDisappear)
            {
                m_targetInRange.Remove(m_targetInRange[i]);
            }
        }
    }
    void SkillAffect(MiliBase mili)
    {
        List<SkillDesc.SkillEffect> kEffectList = m_kSkill.GetSkillDesc().m_SkillEffectList;

        for (int i = 0; i < kEffectList.Count; i++)
        {
            if (kEffectList[i].m_eSkillEffect == SkillDesc.SkillEffect.ESkillEffect.BUFF)
            {
                int nBuffId = (int)kEffectList[i].m_fParas;
                BuffDesc kBuffDesc = DataManager.Instance.BuffDescContainer.GetData(nBuffId);

                if (kEffectList[i].m_eSkillEffectTarget == SkillDesc.SkillEffect.ESkillEffectTarget.LacalAll
                    && mili.IsArmyType()
                    && mili.IsEMiliCanBeSkillTarget())
                {
                    Army kArmy = mili as Army;
                    kArmy.GetBuffMgr().AddBuff(kBuffDesc, this, m_kSkill);
                }
            }
        }
    }
}
