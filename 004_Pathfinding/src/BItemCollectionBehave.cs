/*
 * Drives a collectable item's behaviour tree: Awake builds the tree, and Start runs a coroutine
 * that ticks it once per fixed update and resets it whenever a tick ends in anything but Running.
 * The tree calls back into the overridden action handlers, which read the battle state from
 * FightData and act through owner. While fighting, a living self-side army inside the attack range
 * triggers the item's skill and marks it dead. The death handlers then play sound and animation
 * and hide the item after three seconds.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Behave.Runtime;

public class BItemCollectionBehave : BAMiliBase_MiliBaseBehave {

	public BCollection owner;
	protected Tree m_Tree;
	private float deathTime;
	
	private void Awake() 
	{
        m_Tree = BLMiliBase.InstantiateTree(BLMiliBase.TreeType.TreeType_BItemCollectionBehave_Default, this);
	}
	
	private IEnumerator Start()
	{
		while(Application.isPlaying)
		{
			try {
	            // A null owner skips the tick but keeps the loop alive; a Success or Failure
	            // result resets the tree so the next tick starts over.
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
	
    /// <summary>
    /// Fallback for any action the tree ticks that has no override here: logs the active action ID
    /// as an ActionType name and fails.
    /// </summary>
    public override BehaveResult Tick(Tree sender)
    {
        Debuger.LogError("Unhandled tick received: " + ((BLMiliBase.ActionType)sender.ActiveID), this);
        return BehaveResult.Failure;
    }
	
	// action
	public override BehaveResult TickSkillAction(Tree sender) 
	{
		if(FightData.Instance().bStartFighting && FightData.Instance().eBattleResult == EBattleResult.BR_None)
		{
			List<Army> pArmyList = FightData.Instance().kFightMain.GetArmysBySide(ESide.SIDE_Self);
			for(int i = 0;i < pArmyList.Count;i++)
			{
				// Armies come from the self side, and only the first living one in range, in list
				// order, is affected before the item dies.
				if(!pArmyList[i].IsDead() && Vector3.Distance(pArmyList[i].GetPos(),owner.GetPos()) < owner.GetAttackRange())
				{
					owner.SkillAffect(pArmyList[i]);
					owner.SetDead();
					return BehaveResult.Success;
				}
			}
		}
		return BehaveResult.Failure;
	}
		
	// IsDead
	public override BehaveResult TickIsDeadAction(Tree sender) 
	{
		if(owner.IsDead())
			return BehaveResult.Success;
		return BehaveResult.Failure;
	}
	
	public override BehaveResult InitDeadAction(Tree sender)
	{
		AudioManager.Instance.Play3DSound(owner.m_strDeathAudio,owner.GetTrans());
		owner.PlayCurMotion("death",null,null);
		owner.OnDeathInit();
		deathTime = 0;
        return base.InitDeadAction(sender);
	}
	
	public override BehaveResult TickDeadAction(Tree sender)
	{
		deathTime += Time.fixedDeltaTime;
		// Never finishes: once 3 seconds of fixed steps have passed, OnDeathHide is called again
		// on every later tick.
		if(deathTime > 3)
		{
			owner.OnDeathHide();
		}
        return BehaveResult.Running;
	}
	
	public override void ResetDeadAction(Tree sender)
	{
		owner.StopMotion();
	}
}
