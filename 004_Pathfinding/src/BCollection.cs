/*
 * Defines a map item that cannot be attacked and that, through an added BItemCollectionBehave, can
 * hand its skill's buffs to an army. SetDead marks it dead and runs the death bookkeeping.
 */
using UnityEngine;
using System.Collections.Generic;
#pragma warning disable 0219
public class BCollection : BItem
{
	public BCollection()
		: base()
	{
	}

	public override void Initialize(MiliDesc kDef, ESide eMySide)
	{
		
		base.Initialize(kDef, eMySide);
		CanBeAttack = false;
		BItemCollectionBehave kBehave = GetObj().AddComponent<BItemCollectionBehave>();
		kBehave.owner = this;
	}

	public void SetDead()
	{
		m_bDead = true;
		UpdateDeathData();
	}

	/// <summary>
	/// Only BUFF effects aimed at LacalAll are applied, and only to an army that can be a skill
	/// target. The buff id comes from m_fParas, truncated to int.
	/// </summary>
	public void SkillAffect(MiliBase mili)
	{
		if (m_kSkill == null)
		{
			return;
		}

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
