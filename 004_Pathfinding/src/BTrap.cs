/*
 * Trap item that cannot be attacked and carries a BItemTrapBehave to run its logic. The behaviour
 * fills m_kTargetList and calls SkillAffect once currentCD falls below zero. SkillAffect either
 * applies buff effects directly to the listed armies or, when the skill names a bullet, fires one
 * and applies the skill to armies it hits; either way it then restarts the cooldown.
 */
using UnityEngine;
using System.Collections.Generic;

public class BTrap : BItem {
	public BItemTrapBehave m_kBehave;
	public float currentCD;
	public List<MiliBase> m_kTargetList = new List<MiliBase>();
	
	public override void Initialize(MiliDesc kDef, ESide eMySide)
	{
		base.Initialize(kDef,eMySide);
		m_kBehave = GetObj().AddComponent<BItemTrapBehave>();
		m_kBehave.owner = this;
		CanBeAttack = false;
		if(m_kSkill != null){
			// Starting at the full CD makes the first trigger wait one whole cooldown after the
			// fight begins.
			currentCD = (float)m_kSkill.GetSkillDesc().m_fCD;
		}
	}
		
	public void SkillAffect(List<MiliBase> milis)
	{
		if(m_kSkill.GetSkillDesc().m_strBullet == string.Empty){
			List<SkillDesc.SkillEffect> SkillEffectList = m_kSkill.GetSkillDesc().m_SkillEffectList;
	
			for( int i=0;i<SkillEffectList.Count;i++)
			{
				if(SkillEffectList[i].m_eSkillEffect == SkillDesc.ESkillEffect.SE_Buff)
				{
					// For buff effects, the effect's parameter is used as the buff ID for the
					// lookup.
					int nBuffID = SkillEffectList[i].m_fParas;
					BuffDesc pBuffDesc = DataManager.Instance.BuffDescContainer.GetData(nBuffID);
					
					// Only self-targeted buff effects are applied, to each army in the list that
					// can be a skill target.
					if(SkillEffectList[i].m_eSkillEffectTarget == SkillDesc.ESkillEffectTargetType.SET_SELF)
					{
						for(int j = 0;j < milis.Count;j++)
						{
							if(milis[j].IsArmyType() && milis[j].IsEMiliCanBeSkillTarget()){
								Army army = milis[j] as Army;
						
								army.GetBuffMgr().AddBuff(pBuffDesc,this,m_kSkill);
							}
						}
					}		
				}
			}
		}else
		{
			// The bullet starts and aims at the trap's own position and travels the skill's move
			// distance, with no main target.
			TrajectoryControl bullet = EffectManager.Instance.FireBulletFx(m_kSkill.GetSkillDesc().m_strBullet, GetPos(), GetPos(), m_kSkill.GetSkillDesc().m_fBulletSpeed, m_kSkill.GetSkillDesc().m_fBulletMoveDistance, GetBulletLayer());
			bullet.CurrentEjectionTimes = 0;
			bullet.mainTarget = null;
			bullet.Skill = m_kSkill;
			bullet.Owner = this;
			bullet.OnCollisionEvent += SkillBulletHit;
		}
		
		currentCD = (float)m_kSkill.GetSkillDesc().m_fCD;
	}
	
	void SkillBulletHit(TrajectoryControl e, GameObject hit, int phase)
	{
		MiliBase target = MiliBinding.GetOwner(hit);
		// Hits on unowned, unattackable, non-army or untargetable objects are ignored.
		if(target == null || !target.CanBeAttack || !target.IsArmyType() || !target.IsEMiliCanBeSkillTarget()) return;	
		SkillAffect(target, e.Skill,EState.S_MakeDamage);
	}
};
