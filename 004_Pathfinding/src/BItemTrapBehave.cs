/*
 * Drives a persistent trap's behaviour tree from a fixed-update coroutine that resets the tree
 * after non-Running results. Each skill tick rebuilds the owner's target list from the enemy
 * armies in range and counts down the cooldown. Once the cooldown drops below zero, the trap's
 * skill fires on the whole list.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Behave.Runtime;

public class BItemTrapBehave : BAMiliBase_MiliBaseBehave {

	public BTrap owner;
	protected Tree m_Tree;
	
	private void Awake() 
	{
        m_Tree = BLMiliBase.InstantiateTree(BLMiliBase.TreeType.TreeType_BItemTrapBehave_Default, this);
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
	
	public override BehaveResult TickSkillAction(Tree sender) 
	{
		if(FightData.Instance().bStartFighting && FightData.Instance().eBattleResult == EBattleResult.BR_None)
		{
			List<Army> pArmyList = FightData.Instance().kFightMain.GetArmysBySide(owner.GetEnemySide());
			for(int i = 0;i < pArmyList.Count;i++)
			{
				// Distance is tested before death. An army that is dead or out of range is
				// removed, and one that is inside and alive is added once, so the list holds no
				// duplicates.
				if(Vector3.Distance(pArmyList[i].GetPos(),owner.GetPos()) < owner.GetAttackRange() && !pArmyList[i].IsDead())
				{
					if(!owner.m_kTargetList.Contains(pArmyList[i]))
						owner.m_kTargetList.Add(pArmyList[i]);
				}else{
					if(owner.m_kTargetList.Contains(pArmyList[i]))
						owner.m_kTargetList.Remove(pArmyList[i]);
				}
			}
						
			// The cooldown drops only while the battle is running; a 2 s CD at 0.02 s per step
			// fires after about 100 ticks, and SkillAffect resets it even when the list is empty.
			owner.currentCD -= Time.fixedDeltaTime;
			if(owner.currentCD < 0)
				owner.SkillAffect(owner.m_kTargetList);
		}
		// Succeeds on every tick, also before the fight starts.
		return BehaveResult.Success;
	}
}
