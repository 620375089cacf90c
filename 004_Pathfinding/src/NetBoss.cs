/*
 * A world boss army whose HP follows server values. Initialize picks one of four visual phases
 * from the boss manager's HP ratio, and World_Boss_HPRefresh events move it forward. HPChange
 * reports damage and leaves HP untouched, while SynchroHp writes the synced HP. The listener added
 * in Initialize is removed in OnDestroy.
 */
using UnityEngine;

public class NetBoss : Army
{
	private WorldBossStateFight m_stateControy;
	private int currentState=1;

	public NetBoss()
	{
	}

	public override void Initialize(MiliDesc kDef, ESide eMySide)
	{
		base.Initialize(kDef, eMySide);
		m_fboundRadios = 3.0f;
		m_stateControy = m_kCurrentModelObj.GetComponent<WorldBossStateFight>();
		// A ratio above 0.8 is phase 1, above 0.5 phase 2 and above 0 phase 3; zero or less starts
		// in phase 4, already dead.
		if(GamePlayer.Instance.GetWorldBossManager().bossHp/GamePlayer.Instance.GetWorldBossManager().bossMaxHp>0.8f){
			currentState=1;	
			m_stateControy.InState1();
		}else if(GamePlayer.Instance.GetWorldBossManager().bossHp/GamePlayer.Instance.GetWorldBossManager().bossMaxHp>0.5f){
			currentState=2;	
			m_stateControy.InState2();
		}else if(GamePlayer.Instance.GetWorldBossManager().bossHp/GamePlayer.Instance.GetWorldBossManager().bossMaxHp>0){
			currentState=3;	
			m_stateControy.InState3();		
		}else{
			currentState=4;
			m_stateControy.InState4();
			m_bDead=true;
		}
		LogicEventDispatcher.Instance.AddListener(LogicEventType.World_Boss_HPRefresh, OnBossState);
	}

	private void OnBossState(EventPackage package)
	{
		// Moves at most one phase per event and never back: a refresh from ratio 0.9 straight to
		// 0.3 only reaches phase 2, and the next refresh goes on to 3.
		if(currentState==1&&GamePlayer.Instance.GetWorldBossManager().bossHp/GamePlayer.Instance.GetWorldBossManager().bossMaxHp<=0.8f){
			currentState=2;
			m_stateControy.PlayState1To2();
		}else if(currentState==2&&GamePlayer.Instance.GetWorldBossManager().bossHp/GamePlayer.Instance.GetWorldBossManager().bossMaxHp<=0.5f){
			currentState=3;	
			m_stateControy.PlayState2To3();				
		}else if(currentState==3&&GamePlayer.Instance.GetWorldBossManager().bossHp/GamePlayer.Instance.GetWorldBossManager().bossMaxHp<=0){
			currentState=4;	
			m_stateControy.PlayState3To4();			
		}
	}

	//伤害结算前
	public override float HPChange(MiliBase kcaster, float fHpChange, EDamageText eDamageText)
	{
		m_stateControy.BeHit();		
		if(FightData.Instance().eBattleResult==EBattleResult.BR_Win)
		{
			NetLogicManager.Instance.GetNetLogic<FightNetLogic>().ReqHurtBoss((int)fHpChange);
		}
		if(CanBeAttack && !m_bDead)
		{
			ShowSpringText(fHpChange, eDamageText, kcaster);
		}
		return fHpChange;
	}

	public override void OnDeathHide()
	{
		m_kArmyPath.enabled = false;
	}

	public void SynchroHp(float fhp)
	{
		bool bCacheDead = IsDead();
		// fChange is taken before clamping, so HP 100 synced to -20 sends -120 while stored HP
		// becomes 0.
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

	public override void OnDestroy()
	{
		LogicEventDispatcher.Instance.RemoveListener(LogicEventType.World_Boss_HPRefresh, OnBossState);
		base.OnDestroy();
	}

}
