/*
 * Defines a supply item that cannot be attacked, driven by an added BItemSupplyBehave. Dying hides
 * its model and resurrection shows it again. SkillAffect gives an army the skill's LacalAll buffs
 * when that army can be a skill target.
 */
using UnityEngine;
#pragma warning disable 0219

using System.Collections.Generic;
public class BSupply : BItem
{
	public BItemSupplyBehave m_kBehave;

	public BSupply()
		: base()
	{
	}

	public override void Initialize(MiliDesc kDef, ESide eMySide)
	{
		base.Initialize(kDef,eMySide);
		m_kBehave = GetObj().AddComponent<BItemSupplyBehave>();
		m_kBehave.owner = this;
		CanBeAttack = false;
	}

	/// <summary>
	/// Hides the model without calling base.OnDeathInit, and UpdateDeathData is not run here.
	/// </summary>
	public override void OnDeathInit()
	{
		m_bDead = true;
		m_kModelRootObj.SetActive(false);
	}

    public void SkillAffect(MiliBase mili)
    {
        // Expects m_kSkill to be set, which happens only when the description has at least one
        // attack skill.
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

	public override void OnResurrectOriginal()
	{
		m_bDead = false;
		m_kModelRootObj.SetActive(true);
	}
}
