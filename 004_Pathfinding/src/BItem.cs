/*
 * Base class for map buildings and items. It builds an optional skill from the first attack-skill
 * entry in the description, and applies health changes with death detection.
 */
using UnityEngine;
#pragma warning disable 0219
public class BItem : MiliBase
{
	protected Skill m_kSkill = null;
	public Vector3 m_fUIOffset;

	public BItem()
		: base()
	{
	}

	public override void Initialize(MiliDesc kDef, ESide eMySide)
	{
		base.Initialize(kDef,eMySide);
		if (kDef.m_kAttackSkills.Count > 0)
		{
			int nSkillId = kDef.m_kAttackSkills[0].skillId;
			int nSkillLv = kDef.m_kAttackSkills[0].lv;
			m_kSkill = new Skill(nSkillId, nSkillLv, false);
		}
	}

	public override float HPChange(MiliBase kcaster, float fHpChange, EDamageText eDamageText)
	{
		// UpdateDeathData runs only on the change from alive to dead, so later hits on a dead item
		// don't repeat it. Health is clamped at 0.
		bool bBeforeDeath = IsDead();
		GetMiliData().fHP += fHpChange;
		if (CanBeAttack && !m_bDead)
		{
			SpringTextManager.Instance.SpringText(GetTrans(), fHpChange, eDamageText, GetSide(), false, null, kcaster);
		}
		if (GetMiliData().fHP <= 0)
		{
			m_bDead = true;
			GetMiliData().fHP = 0;
		}
		LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Army_Data_Update_Hp, this, fHpChange);
		if (!bBeforeDeath && m_bDead)
		{
			UpdateDeathData();
		}
		return fHpChange;
	}

	public Skill GetSkill()
	{
		return m_kSkill;
	}
}
