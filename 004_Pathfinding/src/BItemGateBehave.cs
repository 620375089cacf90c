/*
 * Runs a gate's behaviour tree from a fixed-update coroutine: Awake builds the tree, Start ticks
 * it each physics step and resets it after any non-Running result, and the loop stops when the
 * object leaves the active hierarchy or a handler throws. The gate only waits for the fight to
 * start and idles. When its owner is dead, it plays the death sound and motion and hides itself
 * once three seconds have passed.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Behave.Runtime;

public class BItemGateBehave : BAMiliBase_MiliBaseBehave {

	public BGate owner;
	protected Tree m_Tree;
	private float deathTime;
	
	private void Awake() 
	{
        m_Tree = BLMiliBase.InstantiateTree(BLMiliBase.TreeType.TreeType_BItemGateBehave_Default, this);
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
				// Rethrowing ends the coroutine, so the tree is no longer ticked after the first
				// exception.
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
		// Always Running, so this action never ends on its own.
		return BehaveResult.Running;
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
		// Time is counted in fixed steps because the pump ticks once per fixed update; at 0.02 s
		// per step the hide starts around the 150th tick.
		deathTime += Time.fixedDeltaTime;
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
