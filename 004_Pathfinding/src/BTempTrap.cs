/*
 * Defines a trap item that cannot be attacked, triggered through an added BItemTempTrapBehave. Its
 * skill either applies buffs straight to the given army or, when the skill names a bullet, fires
 * that bullet from the trap's own position and applies the skill to each eligible army it collides
 * with. Dying hides the model and runs the death bookkeeping, and resurrection shows the model
 * again.
 */
using UnityEngine;
using System.Collections.Generic;
#pragma warning disable 0219

public class BTempTrap : BItem
{
	public BItemTempTrapBehave m_kBehave;

	public BTempTrap():base()
    {
    }

	public override void Initialize(MiliDesc kDef, ESide eMySide)
	{
		base.Initialize(kDef, eMySide);
		m_kBehave = GetObj().AddComponent<BItemTempTrapBehave>();
		m_kBehave.owner = this;
		CanBeAttack = false;
	}

	public override void OnDeathInit()
	{
		m_bDead = true;
		m_kModelRootObj.SetActive(false);
		UpdateDeathData();
	}

	public void SkillAffect(MiliBase mili)
	{
		if (m_kSkill == null) return;

		List<SkillDesc.SkillEffect> kEffectList = m_kSkill.GetSkillDesc().m_SkillEffectList;
		// An empty bullet name means buffs are applied directly. Any other name fires a bullet
		// instead, and the army passed in is not used.
		if (m_kSkill.GetSkillDesc().m_strBullet == string.Empty)
		{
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
		else
		{
			// The start and end positions are both the trap's position, and no main target is set,
			// so hits are handled by SkillBulletHit through OnCollisionEvent.
			TrajectoryControl trajectory = EffectManager.Instance.FireBulletFx(m_kSkill.GetSkillDesc().m_strBullet, GetPos(), GetPos(), m_kSkill.GetSkillDesc().m_fBulletSpeed, m_kSkill.GetSkillDesc().m_fBulletMoveDistance, GetBulletLayer());
			trajectory.CurrentEjectionTimes = 0;
			trajectory.mainTarget = null;
			trajectory.Skill = m_kSkill;
			trajectory.Owner = this;
            trajectory.OnCollisionEvent += SkillBulletHit;
		}
	}

	void SkillBulletHit(TrajectoryControl e, GameObject hit, int phase)
	{
		MiliBase hitMili = MiliBinding.GetOwner(hit);
		if (hitMili == null || !hitMili.CanBeAttack || !hitMili.IsArmyType() || !hitMili.IsEMiliCanBeSkillTarget())
			return;

		SkillAffect(hitMili, e.Skill, EState.S_MakeDamage);
	}

	public override void OnResurrectOriginal()
	{
		m_bDead = false;
		m_kModelRootObj.SetActive(true);
	}
}
