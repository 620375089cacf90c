/*
 * Drives a temporary trap with the same tree type as the supply item, so the trap answers that
 * tree's actions: wait for the fight, idle, check death, trigger a skill and resurrect after a
 * timer. A coroutine ticks the tree once per fixed update, resets it after every result other than
 * Running, and stops when the object goes inactive or a handler throws. When a living enemy army
 * is within attack range, the first one found receives the skill and the trap enters its death
 * state. CanResurrect, a countdown loaded from GetResurrectTime and OnResurrectOriginal then bring
 * it back.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Behave.Runtime;

public class BItemTempTrapBehave : BAMiliBase_MiliBaseBehave {

	public BTempTrap owner;
	protected Tree m_Tree;
	private float resurrectTime;
	
	private void Awake() 
	{
        // Actions of this tree type with no override here fall through to Tick, which logs them
        // and fails.
        m_Tree = BLMiliBase.InstantiateTree(BLMiliBase.TreeType.TreeType_BItemSupplyBehave_Default, this);
	}
	
	private IEnumerator Start()
	{
		while(Application.isPlaying)
		{
			try {
	            if (owner != null && m_Tree.Tick() != global::Behave.Runtime.BehaveResult.Running)
	            {
	                m_Tree.Reset();
	            }
			}catch{
				Debuger.LogError("Exception in action handler. Tick pump exits.",this);
				throw;
			}
			if(!gameObject.activeInHierarchy)
				break;
			yield return new WaitForFixedUpdate();
		}
		yield return null;
	}	
	
    public override BehaveResult Tick(Tree sender)
    {
        Debuger.LogError("Unhandled tick received: " + ((BLMiliBase.ActionType)sender.ActiveID), this);
        return BehaveResult.Failure;
    }
	
	// 检测是否可以开始战斗
	public override BehaveResult TickGameBeginAction(Tree sender) 
	{
		if(FightData.Instance().bStartFighting)
			return BehaveResult.Success;
		return BehaveResult.Failure;
	}
	
	public override BehaveResult TickIdleAction(Tree sender) 
	{
		return BehaveResult.Running;
	}
		
	// IsDead
	public override BehaveResult TickIsDeadAction(Tree sender) 
	{
		if(owner.IsDead())
			return BehaveResult.Success;
		return BehaveResult.Failure;
	}
	
	public override BehaveResult TickSkillAction(Tree sender) 
	{
		// Both conditions gate the skill: nothing triggers before the fight starts or after any
		// battle result is set.
		if(FightData.Instance().bStartFighting && FightData.Instance().eBattleResult == EBattleResult.BR_None)
		{
			List<Army> pArmyList = FightData.Instance().kFightMain.GetArmysBySide(owner.GetEnemySide());
			for(int i = 0;i < pArmyList.Count;i++)
			{
				// Like the supply, dead armies are skipped, so only a living enemy in range triggers
				// the skill.
				if(!pArmyList[i].IsDead() && Vector3.Distance(pArmyList[i].GetPos(),owner.GetPos()) < owner.GetAttackRange())
				{
					owner.SkillAffect(pArmyList[i]);
					owner.OnDeathInit();
					return BehaveResult.Success;
				}
			}
		}
		return BehaveResult.Failure;
	}
	
	public override BehaveResult TickCanResurrectAction(Tree sender) 
	{
		if(owner.CanResurrect())
			return BehaveResult.Success;
		return BehaveResult.Failure;
	}
	
	public override BehaveResult InitResurrectTimerAction(Tree sender)
	{
		// Reloaded every time the timer action is entered, so each resurrect cycle waits the full
		// time again.
		resurrectTime = owner.GetResurrectTime();
        return base.InitResurrectTimerAction(sender);
	}
	
	public override BehaveResult TickResurrectTimerAction(Tree sender) 
	{
		// Counts down by the fixed step because the pump ticks once per fixed update; for example,
		// 2 s at 0.02 s per step ends after about 100 ticks.
		resurrectTime -= Time.fixedDeltaTime;
		if(resurrectTime < 0)
			return BehaveResult.Success;
		return BehaveResult.Running;
	}
	
	public override BehaveResult TickResurrectAction(Tree sender) 
	{
		owner.OnResurrectOriginal();
		return BehaveResult.Success;
	}
}
