/*
 * Runs a tower's behaviour tree: once the fight starts it locks onto the nearest enemy in range,
 * checks that the target is still attackable and in range, and plays its skill's attack motion.
 * The motion's "Affect1" event fires a tower bullet toward the target, and the bullet's collision
 * callback deals the skill's damage to whatever MiliBase it hits. The attack action stays Running
 * until the motion's finish callback sets attackFinish, and attackSkill keeps the skill chosen at
 * the attack's start for those later callbacks. A coroutine ticks the tree each fixed update;
 * death plays sound and motion and hides the tower after three seconds.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Behave.Runtime;

public class BItemTowerBehave : BAMiliBase_MiliBaseBehave {

	public BTower owner;
	protected Tree m_Tree;
	/// <summary>
	/// Set only by MotionFinish and cleared in InitAttackAction; this is how the attack action
	/// learns that the motion has ended.
	/// </summary>
	private bool attackFinish;
	private MiliBase.Skill attackSkill;
	/// <summary>
	/// Bullets start 5 units above the tower's position.
	/// </summary>
	private Vector3 fireOffest = new Vector3(0,5f,0);
	private float deathTime;
	
	private void Awake() 
	{
        m_Tree = BLMiliBase.InstantiateTree(BLMiliBase.TreeType.TreeType_BItemTowerBehave_Default, this);
	}
	
	private IEnumerator Start()
	{
		while(Application.isPlaying)
		{
			try {
	            // A non-Running result resets the tree, so the next tick starts it over.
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
		
	public override BehaveResult TickLockTargetAction(Tree sender) 
	{
		float range = owner.GetAttackRange();
		// Picks the nearest candidate within range on the enemy side, filtered by the tower's
		// attack bias list; null means nothing qualifies, and the action fails.
		MiliBase targetMili = FightData.Instance().kFightMain.FindNearestMiliBaseInRange(owner.m_lsAttackBias,owner.GetPos(),range,owner.GetEnemySide());
		if(targetMili != null)
		{						
			owner.SetTargetMili(targetMili);
			return BehaveResult.Success;
		}else{
			return BehaveResult.Failure;
		}
	}
	
	public override BehaveResult TickIsTargetCanAttackAction(Tree sender) 
	{
		if(owner.IsTargetCanAttack())
			return BehaveResult.Success;
		return BehaveResult.Failure;
	}
	
	public override BehaveResult TickIsInAttackRangeAction(Tree sender) 
	{
		if(owner.IsInAttackRange())
			return BehaveResult.Success;
		return BehaveResult.Failure;
	}
	
	public override BehaveResult TickIdleAction(Tree sender) 
	{
		return BehaveResult.Running;
	}
	
	public override BehaveResult TickIsWinAction(Tree sender) 
	{
		// Any result other than BR_None succeeds, whether the battle was won or lost.
		if(FightData.Instance().eBattleResult != EBattleResult.BR_None)
			return BehaveResult.Success;
		return BehaveResult.Failure;
	}
	
	public override BehaveResult InitAttackAction(Tree sender)
	{
		attackFinish = false;
		attackSkill = owner.GetSkill();
		// AttackMotionFunction receives the motion's events and MotionFinish its end; until
		// MotionFinish runs, TickAttackAction keeps returning Running.
		owner.PlayCurMotion(attackSkill.GetSkillDesc().m_strAction,AttackMotionFunction,MotionFinish);
         return base.InitAttackAction(sender);			
	}
	
	public override BehaveResult TickAttackAction(Tree sender) 
	{
		if(attackFinish)
			return BehaveResult.Success;
		return BehaveResult.Running;
	}
	
	public override void ResetAttackAction(Tree sender)
	{
		// Stopping the motion when the action is reset keeps an interrupted attack animation from
		// playing on.
		owner.StopMotion();
	}
	
	private void AttackMotionFunction(string function,float factor)
	{
		// Only the "Affect1" event fires a shot, and not if the target has become unattackable
		// since the lock; other events are ignored.
		if(function == "Affect1" && owner.IsTargetCanAttack())
		{
			float speed = attackSkill.GetSkillDesc().m_fBulletSpeed;
			Vector3 start_pos = owner.GetPos() + fireOffest;
			GameObject target = owner.GetTargetMili().GetObj();
			TrajectoryControl bullet = EffectManager.Instance.FireBulletFx("bullet_tower", start_pos, target, speed,owner.GetBulletLayer());
			bullet.Skill = attackSkill;
			bullet.Owner = owner;
			bullet.mainTarget = owner.GetTargetMili();
			// Each shot subscribes its own handler, so damage is decided when the bullet collides,
			// not when it is fired.
			bullet.OnCollisionEvent += BulletHit;
		}
	}
	
	private void MotionFinish()
	{
		attackFinish = true;
	}
	
	void BulletHit(TrajectoryControl e, GameObject hit, int phase)
	{
		MiliBase target = MiliBinding.GetOwner(hit);
		// Damage goes to the MiliBase bound to the hit object, which may differ from mainTarget;
		// hits on objects without an owner do nothing.
		if(target != null)
			owner.MakeDamage(target, e.Skill,EState.S_MakeDamage,EDamageText.DT_None);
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
