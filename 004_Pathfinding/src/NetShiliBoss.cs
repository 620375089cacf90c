/*
 * A boss army scaled up 2.5 times that starts dead when the force manager reports no boss HP.
 * HPChange sends damage to the server after a win result, and HP changes only through SynchroHp,
 * as in NetBoss.
 */
using UnityEngine;

public class NetShiliBoss : Army
{
	public NetShiliBoss()
	{

	}
	
	public override void Initialize(MiliDesc kDef, ESide eMySide)
	{
		base.Initialize(kDef, eMySide);
		m_fboundRadios = 3.0f;
		m_kModelObj.transform.localScale = Vector3.one * 2.5f;
		if (GamePlayer.Instance.GetForceManager().m_nBossHp <= 0)
		{
			m_bDead = true;
		}
	}
	
	//伤害结算前
	public override float HPChange(MiliBase kcaster, float fHpChange, EDamageText eDamageText)
	{
		if(FightData.Instance().eBattleResult==EBattleResult.BR_Win)
		{
			NetLogicManager.Instance.GetNetLogic<FightNetLogic>().ReqHurtShiliBoss((int)fHpChange);
		}
		
	    if (fHpChange < 0)
	    {
	        // Negative changes are damage: they add to this boss's suffered total and, for a
	        // caster on the other side, to that caster's damage total.
	        m_nTotalSuffer += Mathf.Abs(fHpChange);
	        if (kcaster.GetSide() != GetSide())
	        {
	            kcaster.m_nTotalDamage += Mathf.Abs(fHpChange);
	        }
	    }
	    
	    if(CanBeAttack && !m_bDead)
		{
			ShowSpringText(fHpChange, eDamageText, kcaster);
		}
		return fHpChange;
	}

	
	public void SynchroHp(float fhp)
	{
		bool bCacheDead = IsDead();
		float fChange = fhp - GetMiliData().fHP;
		GetMiliData().fHP = fhp;
		if (GetMiliData().fHP <= 0)
		{
			m_bDead = true;
			GetMiliData().fHP = 0;
		}
		GetMiliData().fHP = Mathf.Min(GetMiliData().fHP, GetHpInit());
		LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Army_Data_Update_Hp, new object[]{this, fChange});
		if (!bCacheDead && m_bDead)
		{
			UpdateDeathData();
		}
	}

}
