/*
 * Runs one army unit in battle from a behavior tree. Awake builds the tree for this component, and
 * a coroutine ticks it once per physics step, starting it again from the root whenever a pass ends
 * with anything but Running. The tree calls the Tick, Init and Reset overrides below as its
 * condition and action nodes; they read and write state on the owner army and on the shared
 * FightData singleton, and they start paths, motions, bullets and damage. Several actions only set
 * up fields that FixedUpdate then uses each physics step: blink dashes, concussion shuttles,
 * knock-up height, beat-back, drag and the run after a defeat. Motion and bullet callbacks set the
 * finish flags and apply the damage that the running actions wait on.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Pathfinding;
using Behave.Runtime;
using Tree = Behave.Runtime.Tree;

public class ArmyBehave : BAMiliBase_MiliBaseBehave
{
    /// <summary>
    /// Army this component steers. The tick pump skips the tree while this is null, and nearly
    /// every method below reads it.
    /// </summary>
    public Army owner;
    /// <summary>
    /// Tree built in Awake; Start ticks it, and it routes each node back into the Init, Tick and
    /// Reset overrides of this class.
    /// </summary>
    protected Tree m_Tree;
    #region AI开关
    /// <summary>
    /// Once true, the tree is no longer ticked, but the coroutine keeps looping. InitDestoryAction,
    /// InitHideAction and TickLoseAction set it, and no method here sets it back to false.
    /// </summary>
    private bool AIStop = false;
    #endregion
    #region Attack with sub tree
    /// <summary>
    /// Set by the AttackMotionFinish callback and polled by TickAttackAction. ResetAttackAction
    /// stops the motion only while this is still false, so an interrupted attack does not leave its
    /// animation playing.
    /// </summary>
    private bool attackFinish = false;
    /// <summary>
    /// Normal-attack skill picked by InitAttackAction. The motion callback writes its damageFactor,
    /// and bullets fired for this attack carry a reference to it.
    /// </summary>
    private MiliBase.Skill attackSkill = null;
    /// <summary>
    /// Target captured when the attack starts. TickAttackAction ends the attack as soon as the
    /// owner's live target no longer matches it.
    /// </summary>
    private MiliBase m_currentAttackTarget = null;
    #endregion
    #region Skill with sub tree
    /// <summary>
    /// Counterpart of attackFinish for the skill action. SkillMotionFinish sets it, InitSkillAction
    /// clears it, and ResetSkillAction reads it.
    /// </summary>
    private bool skillFinish = false;
    /// <summary>
    /// Skill returned by owner.GetCurrentSkill() in InitSkillAction. TickConcussionAction also
    /// reads the bullet settings of whatever skill is stored here.
    /// </summary>
    private MiliBase.Skill skillSkill = null;
    /// <summary>
    /// Main target of the current skill, taken from owner.GetSkillTarget() when the skill starts.
    /// </summary>
    private MiliBase m_currentSkillTarget = null;
    #endregion
    #region Rise 浮起参数信息
    /// <summary>
    /// Vertical speed of the model during a knock-up. FixedUpdate lowers it by gravity times the
    /// step, so it starts positive, crosses zero at the top of the arc and then turns negative.
    /// </summary>
    private float riseSpeed;
    /// <summary>
    /// Seconds left before TickBeRiseAction removes the rise buff. InitBeRiseAction sets it to the
    /// full flight time.
    /// </summary>
    private float riseTime;
    #endregion
    #region Blinking 闪烁参数信息
    /// <summary>
    /// Pause between blinks. FixedUpdate sets it to 0.1 s after each arrival, and
    /// TickBlinkingAction counts it down before choosing the next target.
    /// </summary>
    private float blinkIntervalTime = 0f;
    /// <summary>
    /// True while a dash toward currentBlinkTarget is in progress. FixedUpdate only moves the owner
    /// while both this and owner.m_bIsBlinking are set.
    /// </summary>
    private bool beginBlink = false;
    /// <summary>
    /// Army the current dash is heading to. FixedUpdate reads its position every step.
    /// </summary>
    private Army currentBlinkTarget;
    /// <summary>
    /// Every army already blinked to in this blinking action. The target-switching modes skip
    /// these, and ResetBlinkingAction clears the list.
    /// </summary>
    private List<Army> m_blinkTarget = new List<Army>();
    /// <summary>
    /// Blink buff read in InitBlinkingAction. Its parameters give the count, the time or speed and
    /// the target mode, and its caster skill supplies the damage.
    /// </summary>
    private BuffMgr.Buff blinkBuff;
    //剩余闪烁次数
    private int nBlinkTime;
    //参数启用时存储参数
    private float fBlinkParas;
    /// <summary>
    /// PT_TIME means fBlinkParas is the seconds left to reach the target. PT_SPEED means
    /// fBlinkParas is a speed in units per second.
    /// </summary>
    private EParas eBlinkParasType;
    //是否切换目标
    private int changeTarget;
    //目标闪烁到将其杀死
    private bool blinkKill;
    #endregion
    #region Concussion 眩晕参数信息
    /// <summary>
    /// Pause between concussion legs. FixedUpdate sets it to 0.1 s when a leg ends, and
    /// TickConcussionAction counts it down before starting the next leg.
    /// </summary>
    private float concussionIntervalTime = 0f;
    /// <summary>
    /// True while a concussion leg is moving. FixedUpdate moves the owner only while both this and
    /// owner.m_bIsConcussion are set.
    /// </summary>
    private bool beginConcussion = false;
    /// <summary>
    /// Seconds left in the current leg: distance divided by speed, counted down in FixedUpdate.
    /// </summary>
    private float concussionTime;
    /// <summary>
    /// Legs finished so far. Even counts go out to concussionTarget and odd counts come back to
    /// concussionOriginal.
    /// </summary>
    private int concussionCount;
    /// <summary>
    /// Far end of the shuttle, chosen in InitConcussionAction as the farthest sampled point not
    /// over an obstacle.
    /// </summary>
    private Vector3 concussionTarget;
    /// <summary>
    /// Position when the concussion started, which is the near end of the shuttle.
    /// </summary>
    private Vector3 concussionOriginal;
    /// <summary>
    /// End point of the leg in progress; FixedUpdate snaps the owner onto it when the leg time runs
    /// out.
    /// </summary>
    private Vector3 concussionPos;
    #endregion
    #region Dead 死亡等待
    //死亡动作播放等待时间
    private float deathTime;
    #endregion
    #region Sink 下沉等待
    //下沉过程等待时间
    private float sinkTime = 3f;
    #endregion
    #region Skill Simulate Effect 技能播放模拟施法动作显示效果
    /// <summary>
    /// Set by InitLoseAction for units that run from the field. FixedUpdate then pushes them
    /// forward every step while they are alive and no knock-up, beat-back or drag is active.
    /// </summary>
    private bool startRunning;
    /// <summary>
    /// Whether TickLoseAction should hide the unit and stop the AI after 5 seconds of running.
    /// </summary>
    private bool needDeath;
    /// <summary>
    /// Seconds since InitLoseAction, counted up in TickLoseAction.
    /// </summary>
    private float loseTime;
    #endregion
    #region NotAutoToAuto 不是自动模式转变为自动模式的时间间隔
    /// <summary>
    /// One-second countdown in TickNotAutoToAutoTimerAction. When it ends, owner.NotAutoToAuto is
    /// set.
    /// </summary>
    private float notAutoToAutoTime;
    #endregion
    #region SegmentedSummon 分段召唤显示延迟
    //分段召唤显示延迟
    private float fShowDelayTime = 0.5f;
    #endregion
    #region Patrol 巡逻
    /// <summary>
    /// Index into owner.m_kPatrolPath of the point being walked to. With looping patrol it wraps to
    /// 0 after the last point.
    /// </summary>
    private int currentPatrolIndex = 0;
    /// <summary>
    /// Wait at the current patrol point: the point's w component, plus m_fPatrolCircleTime at index
    /// 0.
    /// </summary>
    private float patrolStayTime = 0;
    #endregion
    #region Follow 跟随
    /// <summary>
    /// Time until TickFollowOffsetAction picks a new random follow offset; it is refilled to 1 s
    /// each time.
    /// </summary>
    private float followOffsetTimeInterval = 0;
    /// <summary>
    /// Offset in the leader's local space. TickUpdateFollowPosAction turns it into world space with
    /// the leader's TransformPoint.
    /// </summary>
    public Vector3 followOffset;
    /// <summary>
    /// Time until the next random flee point is picked while confused; it restarts at 2 s.
    /// </summary>
    private float chaosTargetChange = 2f;
    #endregion

    #region Logic Tree Init
    /// <summary>
    /// The tree is created here rather than in Start, so it already exists when the Start coroutine
    /// first ticks it or when Reset is called.
    /// </summary>
    void Awake()
    {
        m_Tree = BLMiliBase.InstantiateTree(BLMiliBase.TreeType.TT_Army, this);
    }

    #region 逻辑执行

    /// <summary>
    /// Runs as a Unity coroutine. Start runs once per component, so when this loop exits the tree
    /// is no longer ticked by it.
    /// </summary>
    IEnumerator Start()
    {
        while (Application.isPlaying)
        {
            try
            {
                // Running means a node is still working, so the next step continues from it.
                // Success or Failure ends the pass, and Reset makes the next step start again at
                // the root. When owner is null or AIStop is true, the tree is neither ticked nor
                // reset.
                if (owner != null && !AIStop && m_Tree.Tick() != BehaveResult.Running)
                {
                    m_Tree.Reset();
                }
            }
            catch
            {
                Debuger.LogError("Exception in action handler. Tick pump exits.", this);
                // Rethrowing out of the iterator ends the coroutine, so one exception in any
                // action stops this unit's AI.
                throw;
            }

            // The check comes after the tick, so a unit deactivated during a tick still finishes
            // that tick before the loop exits.
            if (!this.gameObject.activeInHierarchy)
            {
                break;
            }

            // One tick per physics step keeps the countdowns in the actions, which subtract
            // Time.fixedDeltaTime, in step with real time.
            yield return new WaitForFixedUpdate();
        }

        yield return null;
    }
    #endregion
    #endregion
    /// <summary>
    /// Lets other code restart the tree from its root outside the tick pump.
    /// </summary>
    public void Reset()
    {
        m_Tree.Reset();
    }
    /// <summary>
    /// Applies the physics-step movement for states that the tree actions set up. Blinking and
    /// concussion are checked on their own. Knock-up, beat-back, drag and fleeing form one else-if
    /// chain, so at most one of those four moves the unit in a step, and knock-up comes first.
    /// </summary>
    void FixedUpdate()
    {
        //闪烁移动类型
        if (owner.m_bIsBlinking && beginBlink)
        {
            if (currentBlinkTarget != null)
            {
                // Points from the target toward the owner. Both modes land on the owner's side of
                // the target and turn the owner to face -moveDir, toward the target.
                Vector3 moveDir = (owner.GetTrans().position - currentBlinkTarget.GetPos()).normalized;
                if (eBlinkParasType == EParas.PT_TIME)
                {
                    // A zero time means an instant blink: the owner is placed 2 units from the
                    // target centre, and the arrival block below runs in the same step.
                    if (fBlinkParas == 0)
                    {
                        owner.GetTrans().position = currentBlinkTarget.GetPos() + moveDir * 2;
                    }
                    else
                    {
                        // The owner stops closing in once within 2 units plus the target's bound
                        // radius, but the timer keeps running down until arrival is handled.
                        if (Vector3.Distance(owner.GetTrans().position, currentBlinkTarget.GetPos()) > 2 + currentBlinkTarget.m_fboundRadios)
                        {
                            owner.GetTrans().forward = -moveDir;
                            Vector3 blinkTargetPos = currentBlinkTarget.GetPos() + moveDir * 2;
                            if (fBlinkParas > 0)
                            {
                                // Lerping by dt over the time left moves the owner on a straight
                                // line, so it arrives as the timer ends. Example: with 0.5 s left
                                // and a 0.02 s step, it covers 4% of the remaining gap.
                                owner.GetTrans().position = Vector3.Lerp(owner.GetTrans().position, blinkTargetPos, Time.fixedDeltaTime / fBlinkParas);
                            }
                            else
                            {
                                owner.GetTrans().position = Vector3.Lerp(owner.GetTrans().position, blinkTargetPos, 1f);
                            }
                        }
                        // Counts down even when no movement happens, so arrival is decided by time
                        // and not by distance.
                        fBlinkParas -= Time.fixedDeltaTime;
                    }
                    //闪烁到达目标
                    if (fBlinkParas <= 0)
                    {
                        //判定预击杀
                        bool targetDeath = currentBlinkTarget.IsDead();
                        // One blink is used. beginBlink is cleared so the tree picks the next
                        // target, and the 0.1 s gap is what TickBlinkingAction waits before that.
                        nBlinkTime -= 1;
                        beginBlink = false;
                        blinkIntervalTime = 0.1f;
                        EDamageText damageTextStyle = EDamageText.DT_None;
                        BuffMgr.Buff tuji_Buff = owner.GetBuffMgr().GetTujiBuff();
                        // The damage text gets the Tuji style only when the blink came from the
                        // same caster skill as the owner's current Tuji buff.
                        if (tuji_Buff != null && blinkBuff.GetCasterSkill() == tuji_Buff.GetCasterSkill())
                        {
                            damageTextStyle |= EDamageText.DT_Tuji;
                        }
                        //对闪烁目标造成伤害
                        if (blinkBuff.GetCasterSkill().skillId == 1000048)
                        {
                            // Skill id 1000048 damages every enemy found in a 15-unit circle
                            // around the owner, up to 999 armies, instead of only the blink
                            // target.
                            List<Army> list = FightData.Instance().kFightMain.SkillFindArmysByArea(owner.GetEnemySide(), owner.GetPos(), Vector3.zero, 15.0f, 0f, 999, ESkillArea.SM_Circle);
                            for (int i = 0; i < list.Count; i++)
                            {
                                owner.MakeDamage(list[i], blinkBuff.GetCasterSkill(), EState.S_MakeDamage, damageTextStyle);
                            }
                        }
                        else
                        {
                            owner.MakeDamage(currentBlinkTarget, blinkBuff.GetCasterSkill(), EState.S_MakeDamage, damageTextStyle);
                        }

                        //判断单击杀
                        bool targetDeath2 = currentBlinkTarget.IsDead();
                        AudioManager.Instance.Play3DSound("Sound_110015", owner.GetTrans());
                        if (nBlinkTime > 0)
                        {
                            if (targetDeath2
                                && !targetDeath)
                            {
                                blinkKill = true;
                            }
                            // Reloading the buff parameter gives the next blink its full travel
                            // time.
                            fBlinkParas = blinkBuff.GetParas();
                        }
                    }
                }
                else if (eBlinkParasType == EParas.PT_SPEED)
                {
                    // In speed mode the owner walks the gap at fBlinkParas units per second. It
                    // stops at 3 units plus the bound radius, one unit farther out than in time
                    // mode.
                    float distance = Vector3.Distance(owner.GetTrans().position, currentBlinkTarget.GetPos());
                    if (distance > 3f + currentBlinkTarget.m_fboundRadios)
                    {
                        owner.GetTrans().forward = -moveDir;
                        // Capping the step at the remaining distance avoids overshooting. Example:
                        // a speed of 20 and a 0.02 s step give 0.4 units per step.
                        float move = Mathf.Min(fBlinkParas * Time.fixedDeltaTime, distance);
                        // Translate uses local space by default, so Vector3.forward follows the
                        // facing set just above.
                        owner.GetTrans().Translate(Vector3.forward * move);
                    }
                    //闪烁到达目标
                    if (distance <= 3f + currentBlinkTarget.m_fboundRadios)
                    {
                        nBlinkTime -= 1;
                        beginBlink = false;
                        blinkIntervalTime = 0.1f;
                        //判定预击杀
                        bool targetLive = currentBlinkTarget.IsDead();
                        EDamageText damageTextStyle = EDamageText.DT_None;
                        BuffMgr.Buff tuji_Buff = owner.GetBuffMgr().GetTujiBuff();
                        if (tuji_Buff != null && blinkBuff.GetCasterSkill() == tuji_Buff.GetCasterSkill())
                        {
                            damageTextStyle |= EDamageText.DT_Tuji;
                        }
                        //对闪烁目标造成伤害
                        owner.MakeDamage(currentBlinkTarget, blinkBuff.GetCasterSkill(), EState.S_MakeDamage, damageTextStyle);

                        //判断单击杀
                        bool targetLive2 = currentBlinkTarget.IsDead();
                        AudioManager.Instance.Play3DSound("Sound_110015", owner.GetTrans());
                        // In speed mode the kill flag is set whether or not blinks remain.
                        if (targetLive2 && !targetLive)
                        {
                            blinkKill = true;
                        }
                    }
                }
            }
            else
            {
                // A lost target still uses up a blink, so the blink count keeps falling and the
                // action ends.
                nBlinkTime -= 1;
                beginBlink = false;
            }
            // Moves the unit's formation along with the dash.
            owner.UpdateFormationPosition();
        }
        //眩晕时的移动类型
        if (owner.m_bIsConcussion && beginConcussion)
        {
            // Moves at m_fConcussionSpeed toward concussionPos. The facing change is skipped on a
            // zero vector, which would give a zero forward.
            Vector3 moveDir = concussionPos - owner.GetPos();
            owner.GetTrans().position += moveDir.normalized * owner.m_fConcussionSpeed * Time.fixedDeltaTime;
            if (moveDir != Vector3.zero)
            {
                owner.GetTrans().forward = moveDir;
            }
            concussionTime -= Time.fixedDeltaTime;
            // When the leg time runs out, the position is snapped to the exact end point to remove
            // the error left by stepping. The count then chooses the direction of the next leg.
            if (concussionTime < 0)
            {
                owner.GetTrans().position = concussionPos;
                beginConcussion = false;
                concussionIntervalTime = 0.1f;
                concussionCount++;
            }
            owner.UpdateFormationPosition();
        }
        //击飞时的移动类型 
        if (owner.m_bIsBeRise)
        {
            // Simple gravity: the speed falls by m_GV per second, and the model's local height
            // rises or falls by speed times the step.
            riseSpeed -= Time.fixedDeltaTime * CommonDefine.FightDefine.m_GV;
            float x = owner.GetCurrentModelObj().transform.localPosition.x;
            float z = owner.GetCurrentModelObj().transform.localPosition.z;
            float y = owner.GetCurrentModelObj().transform.localPosition.y;
            // Height is clamped at 0, so the model lands on its parent's origin instead of sinking
            // once the speed turns negative.
            owner.GetCurrentModelObj().transform.localPosition = new Vector3(x, Mathf.Max(0, y + riseSpeed * Time.fixedDeltaTime), z);

        }
        //击退时的移动类型
        else if (owner.m_bIsBeatBack && owner.GetArmyPath().controller.enabled)
        {
            // Beat-back and drag move through the path's controller, and only while it is enabled.
            owner.GetArmyPath().controller.Move(owner.m_kBeBeatBackDir * Time.fixedDeltaTime * owner.m_fBeatBackSpeed);
        }
        //拉拽时的移动类型
        else if (owner.m_bIsBeDrag && owner.GetArmyPath().controller.enabled)
        {
            owner.UpdateFormationPosition();
            Vector3 moveDir = owner.m_kBeDragTarget - owner.GetPos();
            // The pull stops moving the unit once it is within 4 units of the drag point, which
            // stops it short of the puller.
            if (moveDir.magnitude > 4)
            {
                owner.GetArmyPath().controller.Move(moveDir.normalized * Time.fixedDeltaTime * owner.m_fBeDragSpeed);
            }
        }
        //战败逃跑时的移动
        else if (startRunning)
        {
            if (!owner.IsDead())
            {
                // Fleeing units run along their facing at 1.3 times their speed until they die or
                // TickLoseAction hides them.
                owner.GetTrans().position += owner.GetTrans().forward * owner.GetSpeed() * 1.3f * Time.fixedDeltaTime;
            }
        }
    }
    #region 子弹生成时需要调用的处理函数 AttackBulletHit SkillBulletHit
    //常规子弹处理
    private void AttackBulletHit(TrajectoryControl e, GameObject hit, int phase)
    {
        // Collision callback for normal-attack bullets. It gathers a damage-text style and two
        // factors from buffs, range, facing and bounce count. It then multiplies them into the
        // skill's damageFactor before dealing damage, and it may fire the same bullet on to
        // another enemy.
        MiliBase hitTarget = MiliBinding.GetOwner(hit);
        if (hitTarget == null || !hitTarget.CanBeAttack)
        {
            return;
        }
        #region 伤害子弹个数部分 (QunGong,YuanShe,NormalBulletEjection,DunShou,BeiCi,DeBuff(Buff和yuanchengHuiFu))
        // bulletNumsFactor adds to 1 and angleFactor adds to 1. When no case applies, both stay 0
        // and leave the multiplier at 1.
        EDamageText damageTextStyle = EDamageText.DT_None;
        float angleFactor = 0f;
        float bulletNumsFactor = 0f;
        if (hitTarget.IsArmyType() && hitTarget.IsEMiliCanBeSkillTarget())
        {
            Army target = hitTarget as Army;
            // Zero bounces means this is the first impact, either on the main target or on one of
            // the side targets of a QunShang volley.
            if (e.CurrentEjectionTimes == 0)
            {
                // Side targets of a volley only trigger the owner's QunShang caster skill on that
                // target and get the QunGong text. The range and facing rules below apply only to
                // the main target.
                if (target != e.mainTarget)//计算群攻
                {
                    //检测自身是否有群攻buff	
                    BuffMgr.Buff qunShangBuff = owner.GetBuffMgr().GetQunShangBuff();
                    if (qunShangBuff != null)
                    {
                        damageTextStyle |= EDamageText.DT_QunGong;
                        owner.SkillAffect(target, qunShangBuff.GetCasterSkill(), EState.S_MakeDamage);
                    }
                }
                else
                {
                    //检测是否处于技能目标的夹角内 如果处于则激活盾守和远程盾守
                    Vector3 dirToMe = owner.GetPos();
                    dirToMe.y = 0;
                    dirToMe -= target.GetPos();
                    // The angle is measured from the target's forward to the direction toward the
                    // attacker. Below 60 degrees the shot comes from in front of the target.
                    float angle = Vector3.Angle(target.GetTrans().forward, dirToMe);
                    if (angle < 60)
                    {
                        //激活盾守
                        BuffMgr.Buff dunshouBuff = target.GetBuffMgr().GetDunShouBuff();
                        BuffMgr.Buff yuanchengDunshouBuff = target.GetBuffMgr().GetYuanChengDunShouBuff();
                        // For bullets, DunShou needs both the DunShou buff and the
                        // YuanChengDunShou buff on the target.
                        if (dunshouBuff != null && yuanchengDunshouBuff != null)
                        {
                            AttackDunShou(ref damageTextStyle, dunshouBuff, target);
                        }
                    }
                    //判断是否处于远程攻击范围内
                    float distance = Vector3.Distance(owner.GetPos(), target.GetPos());
                    // Shooting from melee range halves the damage: a factor of -0.5 gives a
                    // multiplier of 0.5.
                    if (distance <= CommonDefine.FightDefine.m_Melee_Attack_Range)
                    {
                        bulletNumsFactor = -0.5f;
                        //考虑对方远程近战克制的buff
                        BuffMgr.Buff yuanchengMeleeFactorBuff = target.GetBuffMgr().GetYuanchengMeleeFactorBuff();
                        if (yuanchengMeleeFactorBuff != null)
                        {
                            // The target's buff shrinks that penalty. Example: a parameter of 0.4
                            // gives -0.5 × 0.6 = -0.3, so the multiplier is 0.7. A parameter of 1
                            // or more removes the penalty.
                            bulletNumsFactor *= Mathf.Clamp(1.0f - yuanchengMeleeFactorBuff.GetParas(), 0, 1);
                        }
                    }
                    else if (e.Skill.GetSkillDesc().m_fEffectRange - CommonDefine.FightDefine.m_Yuanshe_Range >= distance && distance > CommonDefine.FightDefine.m_Melee_Attack_Range)
                    {
                        // Between melee range and m_fEffectRange minus m_Yuanshe_Range there is no
                        // adjustment.
                        bulletNumsFactor = 0f;
                    }
                    else
                    {
                        // Beyond that band, and only with a Yuanshe buff, the factor rises
                        // linearly from 0.5 at the band edge to 1 at the full effect range.
                        // Example: with Yuanshe range 10 and effect range 25, a shot at 15 gives
                        // 0.5 and a shot at 25 gives 1. The distance is capped at the effect range
                        // first, so the factor cannot go above 1.
                        distance = Mathf.Min(distance, e.Skill.GetSkillDesc().m_fEffectRange);
                        //检测自身是否有远程加成buff	
                        BuffMgr.Buff yuanSheBuff = owner.GetBuffMgr().GetYuansheBuff();
                        if (yuanSheBuff != null)
                        {
                            for (int i = 0; i < owner.GetPassiveSkills().Count; i++)
                            {
                                owner.SkillAffect(hitTarget, owner.GetPassiveSkills()[i], EState.S_Yuanshe);
                            }
                            damageTextStyle |= EDamageText.DT_YuanShe;
                            owner.SkillAffect(target, yuanSheBuff.GetCasterSkill(), EState.S_MakeDamage);
                            //远程攻击在最大射程时伤害削减50% 近战时削减
                            bulletNumsFactor = 0.5f / CommonDefine.FightDefine.m_Yuanshe_Range * distance + 1f - 0.5f / CommonDefine.FightDefine.m_Yuanshe_Range * e.Skill.GetSkillDesc().m_fEffectRange;
                        }
                    }
                    // The main target's passive skills react to being shot, with the owner as
                    // their target.
                    for (int i = 0; i < target.GetPassiveSkills().Count; i++)
                    {
                        target.SkillAffect(owner, target.GetPassiveSkills()[i], EState.S_BeAttack);
                    }
                }
            }
            // For bouncing bullets, every hit re-checks the melee penalty against the army now
            // hit.
            if (e.EjectionTimes > 0)
            {
                //判断是否处于远程攻击范围内
                float distance = Vector3.Distance(owner.GetPos(), target.GetPos());
                if (distance <= CommonDefine.FightDefine.m_Melee_Attack_Range)
                {
                    bulletNumsFactor = -0.5f;
                    //考虑对方远程近战克制的buff
                    BuffMgr.Buff yuanchengMeleeFactorBuff = target.GetBuffMgr().GetYuanchengMeleeFactorBuff();
                    if (yuanchengMeleeFactorBuff != null)
                    {
                        bulletNumsFactor *= Mathf.Clamp(1.0f - yuanchengMeleeFactorBuff.GetParas(), 0, 1);
                    }
                }
                //检测自身是否有普攻子弹弹射次数加成buff			
                BuffMgr.Buff normalBulletEjectionBuff = owner.GetBuffMgr().GetNormalBulletEjectionBuff();
                // The bonus grows with each bounce. Example: with parameter2 0.1 and parameter3
                // 0.2, the hit after one bounce gets 1 × 0.1 + 0.2 = 0.3, so the multiplier is
                // 1.3. It is read before the counter is raised below.
                if (normalBulletEjectionBuff != null)
                {
                    //子弹倍数加成计算
                    angleFactor = e.CurrentEjectionTimes * normalBulletEjectionBuff.GetBuffParas2() + normalBulletEjectionBuff.GetBuffParas3();
                }
                // The counter is raised before the limit check, so EjectionTimes counts every hit
                // including the first.
                e.CurrentEjectionTimes += 1;
                if (e.CurrentEjectionTimes < e.EjectionTimes)
                {
                    // The next army is the first one in the returned list within 15 units of the
                    // army just hit, other than that army itself. The same controller is fired on
                    // with its counters kept.
                    List<Army> armys = FightData.Instance().kFightMain.FindArmyInRangeBySide(owner.GetEnemySide(), hitTarget.GetPos(), 15f);
                    target = null;
                    for (int i = 0; i < armys.Count; i++)
                    {
                        if (armys[i] != hitTarget)
                        {
                            // target starts as null here. If every nearby army is hitTarget
                            // itself, target stays null and the else branch below ends the chain.
                            target = armys[i];
                            break;
                        }
                    }
                    if (target != null)
                    {
                        EffectManager.Instance.FireBulletFx(e, hitTarget.GetPos(), target.GetObj(), e.MoveSpeed, owner.GetBulletLayer());
                    }
                    else
                    {
                        // With no other army nearby, the count is pushed to the limit so the chain
                        // ends.
                        e.CurrentEjectionTimes = e.EjectionTimes;
                    }
                }
            }

        }
        //自己被动技能调用
        for (int i = 0; i < owner.GetPassiveSkills().Count; i++)
        {
            // The owner's passive skills react to a normal attack on every army hit, including
            // ones that are not army types.
            owner.SkillAffect(hitTarget, owner.GetPassiveSkills()[i], EState.S_NormalAttack);
        }
        // The range and bounce multipliers are both applied to the skill's current damageFactor.
        // Example: 1.5 × 1.3 turns a factor of 1 into 1.95. MakeDamage is called after this write.
        e.Skill.damageFactor = (1 + bulletNumsFactor) * e.Skill.damageFactor * (1 + angleFactor);
        #endregion
        owner.MakeDamage(hitTarget, e.Skill, EState.S_MakeDamage, damageTextStyle);
        // m_bNormalAttackTwice repeats the damage with the same skill and text style.
        if (owner.m_bNormalAttackTwice)
        {
            owner.MakeDamage(hitTarget, e.Skill, EState.S_MakeDamage, damageTextStyle);
        }
    }
    //技能子弹处理 第一个参数为当时匹配到的特效发射器
    public void SkillBulletHit(TrajectoryControl e, GameObject hit, int phase)
    {
        // Collision callback for skill bullets. Phase 0 hits can bounce on to nearby enemies;
        // other phases deal buff-event damage only. Hits on anything that is not an attackable
        // army that can be targeted by skills are ignored.
        MiliBase target = MiliBinding.GetOwner(hit);
        if (target == null || !target.CanBeAttack || !target.IsArmyType() || !target.IsEMiliCanBeSkillTarget())
        {
            return;
        }
        if (phase == 0)
        {
            e.CurrentEjectionTimes += 1;
            float factor = e.Skill.damageFactor;
            // Skill 300103 gains 20% per hit, using the counter already raised. Example: the first
            // hit is 1.2 times the stored factor. The result is written back, so the next hit
            // builds on this value.
            if (e.Skill.skillId == 300103)
            {
                factor = (e.CurrentEjectionTimes * 0.2f + 1) * e.Skill.damageFactor;
            }
            e.Skill.damageFactor = factor;
            owner.MakeDamage(target, e.Skill, EState.S_MakeDamage, EDamageText.DT_None);
            // Bouncing works the same as for normal bullets: the first other army within 15 units
            // becomes the next target, and when there is none the counter is set to the limit.
            if (e.CurrentEjectionTimes < e.EjectionTimes)
            {
                MiliBase nextTarget = null;
                List<Army> armys = FightData.Instance().kFightMain.FindArmyInRangeBySide(owner.GetEnemySide(), target.GetPos(), 15f);
                for (int i = 0; i < armys.Count; i++)
                {
                    if (armys[i] != target)
                    {
                        nextTarget = armys[i];
                        break;
                    }
                }
                if (nextTarget != null)
                {
                    EffectManager.Instance.FireBulletFx(e, target.GetPos(), nextTarget.GetObj(), e.MoveSpeed, owner.GetBulletLayer());
                }
                else
                {
                    e.CurrentEjectionTimes = e.EjectionTimes;
                }
            }
        }
        else
        {
            // Phases other than 0 deal damage in the S_BuffEvent state and do not bounce.
            owner.MakeDamage(target, e.Skill, EState.S_BuffEvent, EDamageText.DT_None);
        }
    }
    /// <summary>
    /// Runs when a skill bullet is deactivated. killEventFinish limits the after-skill event to the
    /// first bullet that ends, so a skill that fired several bullets reports kill or no-kill once.
    /// </summary>
    private void SkillBulletEnd(object obj, System.EventArgs args)
    {
        TrajectoryControl e = obj as TrajectoryControl;
        if (!e.Skill.killEventFinish)
        {
            e.Skill.killEventFinish = true;
            // killNums above zero chooses S_AfterSkillKill, otherwise S_AfterSkillNoKill; both are
            // applied to the owner.
            if (e.Skill.killNums > 0)
            {
                owner.SkillAffect(owner, e.Skill, EState.S_AfterSkillKill);
            }
            else
            {
                owner.SkillAffect(owner, e.Skill, EState.S_AfterSkillNoKill);
            }
        }
    }
    #endregion
    /// <summary>
    /// This is the lowest level interface into all tickable nodes. All
    ///  tickable types are funneled through this root selector for each
    ///  pump of the tree.
    /// </summary>
    /// <param name="sender"> The tickable node. </param>
    /// <returns> The result of the behavior. </returns>
    public override BehaveResult Tick(Tree sender)
    {
        // Fallback for any node whose action has no override here; it logs the node id and fails.
        Debuger.LogError("Unhandled tick received: " + ((BLMiliBase.ActionType)sender.ActiveID).ToString(), this);
        return BehaveResult.Failure;
    }
    #region 条件、顺序、动作节点

    #region 攻击动作

    public override BehaveResult TickAttackBeforeAction(Tree sender)
    {
        // Silence or confusion skips the auto-cast loop and lets the attack go ahead.
        if (!owner.m_bIsSilented && !owner.m_bIsChaos)
        {
            foreach (Army.ActiveSkill activeSkill in owner.GetActiveSkills())
            {
                //有技能不能同时放出
                if (activeSkill.IsColdDownFinish() && activeSkill.skillIndex != 1)
                {
                    // Skills are tried in list order, skipping skillIndex 1. The loop stops at the
                    // first one that puts the owner into a small-skill cast.
                    owner.ActiveSkillAutoCast(activeSkill);
                    if (owner.IsSmallSkillCast())
                    {
                        break;
                    }
                }
            }
            // Failing here hands control to the skill branch of the tree, so the normal attack
            // does not overlap a small skill.
            if (owner.IsSmallSkillCast())
            {
                return BehaveResult.Failure;
            }
        }
        return BehaveResult.Success;
    }

    /// <summary>
    /// Starts one normal attack: it picks melee or ranged grouping by distance, picks the attack
    /// skill for the current index, plays its motion and moves the index on. It fails when there is
    /// no target or no skill at that index.
    /// </summary>
    public override BehaveResult InitAttackAction(Tree sender)
    {
        attackFinish = false;
        m_currentAttackTarget = owner.GetTargetMili();
        if (m_currentAttackTarget == null)
        {
            return BehaveResult.Failure;
        }
        // Below m_Melee_Attack_Range the unit uses the melee group action and registers the
        // target. Otherwise it uses the ranged action and restarts the ranged attack timer.
        if (Vector3.Distance(m_currentAttackTarget.GetPos(), owner.GetPos()) < CommonDefine.FightDefine.m_Melee_Attack_Range)
        {
            owner.SetAction(Army.eGroupAction.GA_ATTACK);
            owner.SetAttackTargetMgrTarget(m_currentAttackTarget);
        }
        else
        {
            owner.SetAction(Army.eGroupAction.GA_ATTACKLONG);
            owner.ResetLongAttackTime();
        }
        // Shape-changed units use the attack indices 2 higher. Example: index 0 becomes 2 when
        // shape-changed, and index 3 drops back to 1 when not. Index 2 itself is left as is.
        if (owner.m_bShapeChange)
        {
            if (owner.m_nNormalAttackIndex < 2)
            {
                owner.m_nNormalAttackIndex += 2;
            }
        }
        else
        {
            if (owner.m_nNormalAttackIndex > 2)
            {
                owner.m_nNormalAttackIndex -= 2;
            }
        }
        attackSkill = owner.GetAttackSkillsByIndex(owner.m_nNormalAttackIndex);
        if (attackSkill == null)
        {
            Debuger.LogError(owner.GetName() + " " + owner.GetTempId() + "攻击技能个数超限");
            return BehaveResult.Failure;
        }
        // The motion's "Affect1" event deals the hit through AttackMotionFunction, and its end
        // sets attackFinish.
        owner.PlayCurMotion(attackSkill.GetSkillDesc().m_strAction, AttackMotionFunction, AttackMotionFinish);
        AudioManager.Instance.Play3DSound("Sound_110025", owner.GetTrans());
        owner.m_nNormalAttackIndex += 1;
        // The index advances cyclically. Example: with 4 attack skills, index 3 goes to 4, which
        // wraps to 0.
        owner.m_nNormalAttackIndex = owner.m_nNormalAttackIndex % owner.GetAttackSkillsCount();
        return base.InitAttackAction(sender);
    }

    /// <summary>
    /// Runs however the attack ends. It restores attack animation speed and tells the army the cast
    /// is over.
    /// </summary>
    public override void ResetAttackAction(Tree sender)
    {
        if (!attackFinish)
        {
            owner.StopMotion();
        }
        owner.SetAttackAnimSpeed(1f);
        owner.AttackCastEnd();
    }

    public override BehaveResult TickAttackAction(Tree sender)
    {
        // The extra attack speed multiple is applied on every tick, so speed buffs gained
        // mid-swing take effect at once.
        owner.SetAttackAnimSpeed(owner.GetExtraAttackSpeedMultiple());
        if (owner.IsTargetCanAttack())
        {
            owner.GetTrans().forward = m_currentAttackTarget.GetPos() - owner.GetPos();
        }
        owner.UpdateFormationPosition();
        if (attackFinish)
        {
            return BehaveResult.Success;
        }
        // Retargeting by another node ends the attack early, so the next pass starts a fresh swing
        // on the new target.
        if (m_currentAttackTarget != owner.GetTargetMili())
        {
            return BehaveResult.Success;
        }
        return BehaveResult.Running;
    }

    /// <summary>
    /// Only the "Affect1" motion event deals damage. The motion passes a factor that replaces the
    /// skill's damageFactor before each hit.
    /// </summary>
    private void AttackMotionFunction(string function, float factor)
    {
        if (function == "Affect1")
        {
            attackSkill.damageFactor = factor;
            owner.SkillAffect(m_currentAttackTarget, attackSkill, EState.S_MoitonAffect);
            if (m_currentAttackTarget != null && m_currentAttackTarget.CanBeAttack && attackSkill.GetSkillDesc()!=null)
            {
                // A skill with a bullet name shoots. One with an empty bullet name hits in melee
                // at once.
                if (attackSkill.GetSkillDesc().m_strBullet != string.Empty)
                {
                    //远程子弹逻辑
                    AttackBulletDamage();
                }
                else
                {
                    //近战逻辑
                    AttackMeleeDamage();
                }
            }
        }
    }
    #region 远程发射子弹
    private void AttackBulletDamage()
    {
        #region 子弹数目指针函数
        float bulletSpeed = attackSkill.GetSkillDesc().m_fBulletSpeed;
        // Bullets leave 1.8 units above the owner's position, scaled by the model's vertical
        // scale.
        Vector3 startPos = owner.GetPos() + new Vector3(0, 1.8f, 0) * owner.GetMotionControl().GetScale().y;
        BuffMgr.Buff qunShangBuff = owner.GetBuffMgr().GetQunShangBuff();
        // QunShang volleys need an army target that can be targeted by skills; anything else gets
        // a single bullet.
        if (m_currentAttackTarget.IsArmyType() && m_currentAttackTarget.IsEMiliCanBeSkillTarget()
            && qunShangBuff != null)
        {
            AttackQunShangBullet(qunShangBuff, startPos, bulletSpeed);
        }
        else
        {
            AttackNormalBullet(startPos, bulletSpeed);
        }
        #endregion
    }
    /// <summary>
    /// Fires one bullet at each army that SkillTarget returns for the QunShang caster skill. The
    /// range multiplier is 1 plus the range-add buff parameter, for example 1.3 with a parameter of
    /// 0.3.
    /// </summary>
    private void AttackQunShangBullet(BuffMgr.Buff qunShangBuff, Vector3 startPos, float speed)
    {
        BuffMgr.Buff qunShangAddBuff = owner.GetBuffMgr().GetQunShangRangeAddBuff();
        float range = 1.0f;
        if (qunShangAddBuff != null)
        {
            range += qunShangAddBuff.GetParas();
        }
        List<MiliBase> list = owner.SkillTarget(qunShangBuff.GetCasterSkill(), m_currentAttackTarget, range);

        for (int i = 0; i < list.Count; i++)
        {
            GameObject target = list[i].GetObj();
            TrajectoryControl go = EffectManager.Instance.FireBulletFx(attackSkill.GetSkillDesc().m_strBullet, startPos
            , target, speed, owner.GetBulletLayer());
            go.CurrentEjectionTimes = 0;
            go.mainTarget = m_currentAttackTarget;
            go.Skill = attackSkill;
            go.Owner = owner;
            go.OnCollisionEvent += AttackBulletHit;
            // Only the bullet aimed at the main target receives the bounce count, so side bullets
            // never bounce.
            if (list[i] == m_currentAttackTarget)
            {
                //检测是否有弹射次数加成buff
                BuffMgr.Buff normalBulletEjectionBuff = owner.GetBuffMgr().GetNormalBulletEjectionBuff();
                if (normalBulletEjectionBuff != null)
                {
                    go.EjectionTimes = (int)normalBulletEjectionBuff.GetParas();
                }
            }
        }
    }
    /// <summary>
    /// Fires one bullet at the current target. Its bounce count comes from the ejection buff when
    /// the owner has one.
    /// </summary>
    private void AttackNormalBullet(Vector3 startPos, float speed)
    {
        GameObject target = m_currentAttackTarget.GetObj();
        TrajectoryControl go = EffectManager.Instance.FireBulletFx(attackSkill.GetSkillDesc().m_strBullet, startPos
            , target, speed, owner.GetBulletLayer());
        go.Skill = attackSkill;
        go.Owner = owner;
        go.mainTarget = m_currentAttackTarget;
        go.OnCollisionEvent += AttackBulletHit;
        go.CurrentEjectionTimes = 0;
        //检测是否有弹射次数加成buff
        BuffMgr.Buff normalBulletEjectionBuff = owner.GetBuffMgr().GetNormalBulletEjectionBuff();
        if (normalBulletEjectionBuff != null)
        {
            go.EjectionTimes = (int)normalBulletEjectionBuff.GetParas();
        }
    }
    #endregion
    #region 近战子弹
    /// <summary>
    /// Melee counterpart of AttackBulletHit. It applies QunShang splash, DunShou and BeiCi against
    /// army targets, runs the passive skills, adds the facing bonus to damageFactor and deals the
    /// hit once or twice.
    /// </summary>
    private void AttackMeleeDamage()
    {
        #region 伤害子弹个数部分 (QunGong,YuanShe,NormalBulletEjection,DunShou,BeiCi,DeBuff(Buff和yuanchengHuiFu))
        EDamageText damageTextStyle = EDamageText.DT_None;
        float angleFactor = 0f;
        if (m_currentAttackTarget.IsArmyType() && m_currentAttackTarget.IsEMiliCanBeSkillTarget())
        {
            Army target = m_currentAttackTarget as Army;
            //检测自身是否有群攻buff	
            BuffMgr.Buff qunShangBuff = owner.GetBuffMgr().GetQunShangBuff();
            //检测是否处于技能目标的背关角内
            BuffMgr.Buff beiCiBuff = owner.GetBuffMgr().GetBeiCiBuff();
            // QunShang splash damages the nearby armies directly here before the main hit.
            if (qunShangBuff != null)
            {
                AttackMeleeQunShang(ref damageTextStyle, qunShangBuff, target);
            }
            Vector3 dirToMe = owner.GetPos();
            dirToMe.y = 0;
            dirToMe -= target.GetPos();
            // The angle is taken between the target's forward and the direction toward the
            // attacker. Below 60 degrees the attacker is in front, above 120 degrees it is behind.
            float angle = Vector3.Angle(target.GetTrans().forward, dirToMe);
            //检测是否处于技能目标的夹角内 如果处于则激活盾守
            if (angle < 60)
            {
                BuffMgr.Buff dunshouBuff = target.GetBuffMgr().GetDunShouBuff();
                if (dunshouBuff != null)
                {
                    AttackDunShou(ref damageTextStyle, dunshouBuff, target);
                }
            }
            // BeiCi applies only to hits from behind, above 120 degrees. Standing exactly on the
            // target's position gives a zero direction and is excluded.
            if (beiCiBuff != null && dirToMe != Vector3.zero && Mathf.Max((angle - 120f), 0) != 0)
            {
                for (int i = 0; i < owner.GetPassiveSkills().Count; i++)
                {
                    owner.SkillAffect(target, owner.GetPassiveSkills()[i], EState.S_BeiciAttack);
                }
                AttackMeleeBeiCi(ref damageTextStyle, ref angleFactor, beiCiBuff, target, angle);
            }

            //自己这个时候接收被攻击的被动技能
            for (int i = 0; i < target.GetPassiveSkills().Count; i++)
            {
                target.SkillAffect(owner, target.GetPassiveSkills()[i], EState.S_BeAttack);
            }
        }
        for (int i = 0; i < owner.GetPassiveSkills().Count; i++)
        {
            owner.SkillAffect(m_currentAttackTarget, owner.GetPassiveSkills()[i], EState.S_NormalAttack);
        }
        // The BeiCi bonus is added to the factor, not multiplied. Example: a factor of 1 with a
        // hit from directly behind becomes 2.
        attackSkill.damageFactor = attackSkill.damageFactor + angleFactor;
        #endregion
        owner.MakeDamage(m_currentAttackTarget, attackSkill, EState.S_MakeDamage, damageTextStyle);
        if (owner.m_bNormalAttackTwice)
        {
            owner.MakeDamage(m_currentAttackTarget, attackSkill, EState.S_MakeDamage, damageTextStyle);
        }
    }
    #region 近战子弹带来的群攻，盾守 背击伤害修正
    private void AttackMeleeQunShang(ref EDamageText text, BuffMgr.Buff qunShangBuff, Army target)
    {
        BuffMgr.Buff qunShangAddBuff = owner.GetBuffMgr().GetQunShangRangeAddBuff();
        float range = 1.0f;
        if (qunShangAddBuff != null)
        {
            range += qunShangAddBuff.GetParas();
        }
        List<MiliBase> list = owner.SkillTarget(qunShangBuff.GetCasterSkill(), target, range);
        // With any splash target besides the main one, the QunGong text is added to the style used
        // by the main hit too.
        if (list.Count > 1)
        {
            text |= EDamageText.DT_QunGong;
        }
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i] != target)
            {
                text |= EDamageText.DT_QunGong;
                // Each splash target gets the QunShang caster skill's effect and then the normal
                // attack's damage.
                owner.SkillAffect(list[i], qunShangBuff.GetCasterSkill(), EState.S_MakeDamage);
                owner.MakeDamage(list[i], attackSkill, EState.S_MakeDamage, text);
            }
        }
    }
    /// <summary>
    /// Adds the DUNSHOU text and lets the defender's DunShou skill react with the attacker as its
    /// target.
    /// </summary>
    private void AttackDunShou(ref EDamageText text, BuffMgr.Buff dunshouBuff, Army target)
    {
        text |= EDamageText.DT_DUNSHOU;
        target.SkillAffect(owner, dunshouBuff.GetCasterSkill(), EState.S_BeAttack);
    }
    private void AttackMeleeBeiCi(ref EDamageText text, ref float angleFactor, BuffMgr.Buff beiciBuff, Army target, float angle)
    {
        text |= EDamageText.DT_BackAttack;
        owner.SkillAffect(target, beiciBuff.GetCasterSkill(), EState.S_MakeDamage);
        // The bonus rises linearly from 0.5 just past 120 degrees to 1.0 at 180. Example: 150
        // degrees gives 30/60 × 0.5 + 0.5 = 0.75.
        angleFactor = (Mathf.Max(angle - 120f, 0) / 60) * 0.5f + 0.5f;
    }
    #endregion
    #endregion
    /// <summary>
    /// Motion end callback; TickAttackAction reports Success on its next tick.
    /// </summary>
    private void AttackMotionFinish()
    {
        attackFinish = true;
    }
    #endregion
    #region 常规寻路移动


    /// <summary>
    /// Lets the path component move and plays the run motion. The path target is set by other
    /// nodes, such as TickUpdateMovePosAction.
    /// </summary>
    public override BehaveResult InitMoveAction(Tree sender)
    {
        owner.GetArmyPath().canMove = true;
        owner.PlayCurMotion("run", null, null);
        owner.SetAction(Army.eGroupAction.GA_MOVE);
        return base.InitMoveAction(sender);
    }

    /// <summary>
    /// Stops path movement, re-enables cut, restores animation and path speed, and clears the path,
    /// so the next action starts from a standing unit.
    /// </summary>
    public override void ResetMoveAction(Tree sender)
    {
        owner.GetArmyPath().canMove = false;
        owner.GetArmyPath().cut.enabled = true;
        owner.SetMoveAnimSpeed(1f);
        owner.SetSpeed(owner.GetSpeed());
        owner.GetArmyPath().ResetPath();
        owner.StopMotion();
    }

    public override BehaveResult TickMoveAction(Tree sender)
    {
        float speedLevel2 = owner.GetSpeed();
        float speedLevel2Base = owner.GetMiliData().fSpeed;
        // Animation speed follows movement speed at half strength. Example: at the base speed it
        // is 1.0, and at half the base speed it is 0.75.
        owner.SetMoveAnimSpeed(0.5f * speedLevel2 / speedLevel2Base + 0.5f);
        owner.SetSpeed(owner.GetSpeed());
        owner.UpdateFormationPosition();
        // Succeeds only when the path reports both that the target is reached and that the path
        // search is done.
        if (owner.GetArmyPath().TargetReached && owner.GetArmyPath().SeekIsDone())
        {
            return BehaveResult.Success;
        }
        return BehaveResult.Running;
    }
    #endregion
    #region 巡逻移动

    /// <summary>
    /// Same start as InitMoveAction; the patrol speed is applied on each tick.
    /// </summary>
    public override BehaveResult InitPatrolAction(Tree sender)
    {
        owner.GetArmyPath().canMove = true;
        owner.PlayCurMotion("run", null, null);
        owner.SetAction(Army.eGroupAction.GA_MOVE);
        return base.InitMoveAction(sender);
    }

    public override void ResetPatrolAction(Tree sender)
    {
        owner.GetArmyPath().canMove = false;
        owner.GetArmyPath().cut.enabled = true;
        owner.SetMoveAnimSpeed(1f);
        owner.SetSpeed(owner.GetSpeed());
        owner.GetArmyPath().ResetPath();
        owner.StopMotion();
    }

    public override BehaveResult TickPatrolAction(Tree sender)
    {
        // Patrol uses m_fPatrolSpeed instead of the army's current speed, and the animation speed
        // is scaled to it the same way.
        float speed = owner.m_fPatrolSpeed;
        float speedBase = owner.GetMiliData().fSpeed;
        owner.SetMoveAnimSpeed(0.5f * speed / speedBase + 0.5f);
        owner.SetSpeed(speed);
        owner.UpdateFormationPosition();
        if (owner.GetArmyPath().TargetReached && owner.GetArmyPath().SeekIsDone())
        {
            return BehaveResult.Success;
        }
        return BehaveResult.Running;
    }
    #endregion
    #region 跟随
    public override BehaveResult TickUpdateFollowPosAction(Tree sender)
    {
        if (FightData.Instance().kCurrentArmy != null)
        {
            Transform followTarget = FightData.Instance().kCurrentArmy.GetTrans();
            // The follow point is followOffset moved into the current leader's local frame, so it
            // turns with the leader. Without a current army the path target is left alone.
            Vector3 f = followTarget.TransformPoint(followOffset);
            ArmyPath aip = owner.GetArmyPath();
            aip.SetTarget(f);
        }
        return BehaveResult.Success;
    }

    public override BehaveResult InitFollowAction(Tree sender)
    {
        owner.GetArmyPath().canMove = true;
        owner.PlayCurMotion("run", null, null);
        owner.SetAction(Army.eGroupAction.GA_MOVE);
        return base.InitMoveAction(sender);
    }

    public override void ResetFollowAction(Tree sender)
    {
        owner.GetArmyPath().canMove = false;
        owner.GetArmyPath().cut.enabled = true;
        owner.SetMoveAnimSpeed(1f);
        owner.SetSpeed(owner.GetSpeed());
        owner.GetArmyPath().ResetPath();
        owner.StopMotion();
    }

    public override BehaveResult TickFollowAction(Tree sender)
    {
        // Followers move at a fixed speed of 8 with a 1.5 animation speed, whatever their own
        // stats.
        owner.SetMoveAnimSpeed(1.5f);
        owner.SetSpeed(8f);
        owner.UpdateFormationPosition();
        if (owner.GetArmyPath().TargetReached && owner.GetArmyPath().SeekIsDone())
        {
            return BehaveResult.Success;
        }
        return BehaveResult.Running;
    }
    #endregion
    #region Idle
    public override BehaveResult InitIdleAction(Tree sender)
    {
        owner.SetAction(Army.eGroupAction.GA_IDLE);
        owner.PlayCurMotion("stand", null, null);
        return base.InitIdleAction(sender);
    }

    public override void ResetIdleAction(Tree sender)
    {
        owner.StopMotion();
    }

    /// <summary>
    /// Idle never ends by itself; another branch of the tree must take over.
    /// </summary>
    public override BehaveResult TickIdleAction(Tree sender)
    {
        owner.UpdateFormationPosition();
        return BehaveResult.Running;
    }
    #endregion
    #region 技能释放相关

    //检查是否有大招需要释放
    public override BehaveResult TickIsBigSkillCastAction(Tree sender)
    {
        // Condition node: whether the owner is currently casting a big skill.
        if (owner.IsBigSkillCast())
        {
            return BehaveResult.Success;
        }
        return BehaveResult.Failure;
    }

    //检查是否有小招需要释放
    public override BehaveResult TickIsSmallSkillCastAction(Tree sender)
    {
        if (owner.IsSmallSkillCast())
        {
            return BehaveResult.Success;
        }
        return BehaveResult.Failure;
    }

    /// <summary>
    /// Starts the current skill's motion. In the first battle, a big skill cast by the self side
    /// sends the full Skill_Cast event and anything else sends Skill_Cast_Small.
    /// </summary>
    public override BehaveResult InitSkillAction(Tree sender)
    {
        skillSkill = owner.GetCurrentSkill();
        if (FightData.Instance().eBattleType == EBattleType.BT_FIRST_BATTLE)
        {
            if (owner.GetSide() == ESide.SIDE_Self &&
                skillSkill.GetSkillDesc().m_nIsBig == 1)
            {
                LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Skill_Cast, owner, skillSkill.GetSkillDesc());
            }
            else
            {
                LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Skill_Cast_Small, owner);
            }
        }
        else
        {
            // In other battles the full event needs all of these: the owner is the current army,
            // the skill is big, control is not CT_Auto, semi-auto is not in auto mode, the battle
            // is neither HANSHIBAOKU nor TRIAL, and the focus-effect setting is on. Every other
            // case sends Skill_Cast_Small.
            if (owner == FightData.Instance().kCurrentArmy
                && skillSkill.GetSkillDesc().m_nIsBig == 1
                 && FightData.Instance().eControlType != EControlType.CT_Auto)
            {
                if (FightData.Instance().eControlType == EControlType.CT_SemiAuto && FightData.Instance().bIsAuto)
                {
                    LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Skill_Cast_Small, owner);
                }
                else
                {
                    if (FightData.Instance().eBattleType == EBattleType.BT_FUBEN_HANSHIBAOKU
                        || FightData.Instance().eBattleType == EBattleType.BT_TRIAL)
                    {
                        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Skill_Cast_Small, owner);
                    }
                    else
                    {
                        if (PlayerPrefsManager.Instance.GetFocusEffect())
                        {
                            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Skill_Cast, owner, skillSkill.GetSkillDesc());
                        }
                        else
                        {
                            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Skill_Cast_Small, owner);
                        }
                    }
                }
            }
            else
            {
                LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Skill_Cast_Small, owner);
            }
        }
        // Big skills play no 3D sound here; only small skills do.
        if (skillSkill.GetSkillDesc().m_nIsBig != 1)
        {
            AudioManager.Instance.Play3DSound(skillSkill.GetSkillDesc().m_strAudio, owner.GetTrans());
        }
        // The target is captured once, so later motion events keep hitting it even if the army
        // retargets.
        m_currentSkillTarget = owner.GetSkillTarget();
        skillFinish = false;
        owner.PlayCurMotion(skillSkill.GetSkillDesc().m_strAction, SkillMotionFunction, SkillMotionFinish);
        return base.InitSkillAction(sender);
    }
    /// <summary>
    /// Stops an unfinished motion and ends the big or small cast. Skills without a bullet fire
    /// their after-skill event here, because SkillBulletEnd never runs for them.
    /// </summary>
    public override void ResetSkillAction(Tree sender)
    {
        if (!skillFinish)
        {
            owner.StopMotion();
        }
        if (skillSkill.GetSkillDesc().m_nIsBig == 1)//big
        {
            owner.BigSkillCastEnd();
        }
        else//small
        {
            owner.SmallSkillCastEnd();
        }
        if (skillSkill.GetSkillDesc().m_strBullet == string.Empty)
        {
            if (!skillSkill.killEventFinish)
            {
                skillSkill.killEventFinish = true;
                if (skillSkill.killNums > 0)
                {
                    owner.SkillAffect(owner, skillSkill, EState.S_AfterSkillKill);
                }
                else
                {
                    owner.SkillAffect(owner, skillSkill, EState.S_AfterSkillNoKill);
                }
            }
        }
    }
    public override BehaveResult TickSkillAction(Tree sender)
    {
        if (skillFinish)
        {
            return BehaveResult.Success;
        }
        return BehaveResult.Running;
    }
    /// <summary>
    /// Handles the skill motion's events. Affect1 applies the main effect, deals direct damage or
    /// fires bullets. Affect2 and Affect3 add special-damage effects only for skills without a
    /// bullet.
    /// </summary>
    private void SkillMotionFunction(string function, float factor)
    {
        if (function == "Affect1")
        {
            skillSkill.damageFactor = factor;
            owner.SkillAffect(m_currentSkillTarget, skillSkill, EState.S_MoitonAffect);
            // SkillTarget returns the skill's area targets around the main target. Each of them
            // gets the motion effect before any damage.
            List<MiliBase> armys = owner.SkillTarget(skillSkill, m_currentSkillTarget);
            for (int i = 0; i < armys.Count; i++)
            {
                owner.SkillAffect(armys[i], skillSkill, EState.S_MoitonAffect);
            }
            //闪烁阶段伤害改为boom时触发伤害
            if (owner.GetBuffMgr().GetBlinkBuff() != null)
            {
                // While a blink buff is active, the damage is dealt on blink arrival in
                // FixedUpdate, so this event stops after the effects.
                return;
            }
            string bullet = skillSkill.GetSkillDesc().m_strBullet;
            // Without a bullet, every area target is damaged at once.
            if (bullet == string.Empty)
            {
                for (int i = 0; i < armys.Count; i++)
                {
                    Vector3 dirToMe = owner.GetPos();
                    dirToMe.y = 0;
                    dirToMe -= armys[i].GetPos();
                    owner.MakeDamage(armys[i], skillSkill, EState.S_MakeDamage, EDamageText.DT_None);
                }
                // S_HitNumEqualTwo fires when the area held three or more armies.
                if (armys.Count > 2)
                {
                    owner.SkillAffect(m_currentSkillTarget, skillSkill, EState.S_HitNumEqualTwo);
                }
            }
            else
            {
                // Bullet skills need a main target, because every release mode below aims from its
                // position.
                if (m_currentSkillTarget == null)
                {
                    return;
                }
                Vector3 target = m_currentSkillTarget.GetPos();
                GameObject go = null;
                float bulletSpeed = skillSkill.GetSkillDesc().m_fBulletSpeed;
                // Self-release bullets follow the main target's object. With a speed of 0 the
                // bullet appears on the target; otherwise it flies from chest height at the
                // absolute speed.
                if (skillSkill.GetSkillDesc().m_eSkillReleaseTarget == (int)ESkillReleaseTarget.SRT_Self)
                {
                    go = m_currentSkillTarget.GetObj();
                    TrajectoryControl obj;
                    if (bulletSpeed == 0)
                    {
                        obj = EffectManager.Instance.FireBulletFx(bullet, m_currentSkillTarget.GetPos()
                            , go, 0f, owner.GetBulletLayer());
                    }
                    else
                    {
                        obj = EffectManager.Instance.FireBulletFx(bullet, owner.GetPos() + new Vector3(0, 1.8f, 0) * owner.GetMotionControl().GetScale().y
                            , go, Mathf.Abs(bulletSpeed), owner.GetBulletLayer());
                    }
                    obj.CurrentEjectionTimes = 0;
                    obj.mainTarget = m_currentSkillTarget;
                    obj.Skill = skillSkill;
                    obj.Owner = owner;
                    obj.OnCollisionEvent += SkillBulletHit;
                    obj.OnDeactivatedEvent += SkillBulletEnd;
                }
                else if (skillSkill.GetSkillDesc().m_eSkillReleaseTarget == (int)ESkillReleaseTarget.SRT_Exploit)
                {
                    // Exploit bullets fly to a point, not an object. A move distance of -1 starts
                    // the bullet at the target point; any other value launches it from the owner.
                    if (bulletSpeed >= 0)
                    {
                        float bulletMoveDistance = skillSkill.GetSkillDesc().m_fBulletMoveDistance;
                        Vector3 startPos;
                        if (bulletMoveDistance == -1f)
                        {
                            startPos = target;
                        }
                        else
                        {
                            startPos = owner.GetPos();
                        }
                        TrajectoryControl obj = EffectManager.Instance.FireBulletFx(bullet, startPos
                                 , target, Mathf.Abs(bulletSpeed), bulletMoveDistance, owner.GetBulletLayer());
                        obj.CurrentEjectionTimes = 0;
                        obj.mainTarget = m_currentSkillTarget;
                        obj.Skill = skillSkill;
                        obj.Owner = owner;
                        obj.OnCollisionEvent += SkillBulletHit;
                        obj.OnDeactivatedEvent += SkillBulletEnd;
                    }
                    else
                    {
                        float bulletMoveDistance = skillSkill.GetSkillDesc().m_fBulletMoveDistance;
                        Vector3 startPos = owner.GetPos();
                        // A negative speed reverses the flight. The bullet starts
                        // m_fBulletMoveDistance along the line from the owner toward the target
                        // and flies back to the owner. Example: owner at the origin, target at
                        // (10,0,0), distance 6 gives a start at (6,0,0).
                        target = startPos + (target - startPos).normalized * bulletMoveDistance;
                        TrajectoryControl obj = EffectManager.Instance.FireBulletFx(bullet, target
                                 , startPos, Mathf.Abs(bulletSpeed), bulletMoveDistance, owner.GetBulletLayer());
                        obj.CurrentEjectionTimes = 0;
                        obj.mainTarget = m_currentSkillTarget;
                        obj.Skill = skillSkill;
                        obj.Owner = owner;
                        obj.OnCollisionEvent += SkillBulletHit;
                        obj.OnDeactivatedEvent += SkillBulletEnd;
                    }
                }
                else
                {
                    // Any other release mode places a still bullet on each area target.
                    for (int i = 0; i < armys.Count; i++)
                    {
                        go = armys[i].GetObj();
                        TrajectoryControl obj = EffectManager.Instance.FireBulletFx(bullet, armys[i].GetPos()
                            , go, 0f, owner.GetBulletLayer());
                        obj.mainTarget = m_currentSkillTarget;
                        obj.CurrentEjectionTimes = 0;
                        obj.Skill = skillSkill;
                        obj.Owner = owner;
                        obj.OnCollisionEvent += SkillBulletHit;
                        obj.OnDeactivatedEvent += SkillBulletEnd;
                    }
                }
            }
        }
        else if (function == "Affect2")
        {
            //range和effect结合
            string bullet2 = skillSkill.GetSkillDesc().m_strBullet;
            // Affect2 applies special damage to all area targets, and only for skills without a
            // bullet.
            if (bullet2 == string.Empty)
            {
                List<MiliBase> armys = owner.SkillTarget(skillSkill, m_currentSkillTarget);
                for (int i = 0; i < armys.Count; i++)
                {
                    owner.SkillAffect(armys[i], skillSkill, EState.S_MakeDamageSpecial);
                }
            }
        }
        else if (function == "Affect3")
        {
            //targetEffect
            string bullet3 = skillSkill.GetSkillDesc().m_strBullet;
            // Affect3 applies special damage to the main target alone, again only for skills
            // without a bullet.
            if (bullet3 == string.Empty)
            {
                owner.SkillAffect(m_currentSkillTarget, skillSkill, EState.S_MakeDamageSpecial);
            }
        }
    }

    private void SkillMotionFinish()
    {
        skillFinish = true;
    }
    #endregion
    #region Resist
    /// <summary>
    /// A unit counts as holding when flagged, or when its base speed in data is 0, so units with no
    /// speed never take the move branches.
    /// </summary>
    public override BehaveResult TickIsHoldAction(Tree sender)
    {
        if (owner.m_bIsHold || owner.GetMiliData().fSpeed == 0)
        {
            return BehaveResult.Success;
        }
        return BehaveResult.Failure;
    }
    #endregion
    #region BeatBack
    public override BehaveResult TickIsBeBeatBackAction(Tree sender)
    {
        if (owner.m_bIsBeatBack)
        {
            return BehaveResult.Success;
        }
        return BehaveResult.Failure;
    }

    public override BehaveResult InitBeBeatBackAction(Tree sender)
    {
        owner.GetArmyPath().ResetPath();
        owner.SetAction(Army.eGroupAction.GA_BEBEATBACK);
        owner.PlayCurMotion("flight", null, null);
        // Turning cut off while beat back keeps the path component from interfering with the
        // pushed movement; the reset turns it back on.
        owner.GetArmyPath().cut.enabled = false;
        return base.InitBeBeatBackAction(sender);
    }

    public override BehaveResult TickBeBeatBackAction(Tree sender)
    {
        if (!owner.m_bIsBeatBack)
        {
            return BehaveResult.Success;
        }
        return BehaveResult.Running;
    }

    public override void ResetBeBeatBackAction(Tree sender)
    {
        owner.StopMotion();
        owner.GetArmyPath().cut.enabled = true;
    }
    #endregion

    #region Rise
    public override BehaveResult TickIsBeRiseAction(Tree sender)
    {
        if (owner.m_bIsBeRise)
        {
            return BehaveResult.Success;
        }
        return BehaveResult.Failure;
    }

    public override BehaveResult InitBeRiseAction(Tree sender)
    {
        riseSpeed = CommonDefine.FightDefine.m_RiseSpeed;
        // 2v/g is the time for the model to go up and come back down. Example: a rise speed of 10
        // and gravity of 20 give 1 second.
        riseTime = riseSpeed / CommonDefine.FightDefine.m_GV * 2;
        owner.SetAction(Army.eGroupAction.GA_BERISE);
        owner.PlayCurMotion("flight", null, null);
        return base.InitBeRiseAction(sender);
    }

    public override BehaveResult TickBeRiseAction(Tree sender)
    {
        // When the flight time runs out, the rise buff is removed; clearing m_bIsBeRise stops
        // FixedUpdate's vertical motion.
        riseTime -= Time.fixedDeltaTime;
        if (riseTime < 0)
        {
            owner.GetBuffMgr().RemoveRiseBuff();
            return BehaveResult.Success;
        }
        return BehaveResult.Running;
    }

    public override void ResetBeRiseAction(Tree sender)
    {
        owner.StopMotion();
    }
    #endregion

    #region Drag
    public override BehaveResult TickIsBeDragAction(Tree sender)
    {
        if (owner.m_bIsBeDrag)
        {
            return BehaveResult.Success;
        }
        return BehaveResult.Failure;
    }

    public override BehaveResult InitBeDragAction(Tree sender)
    {
        owner.GetArmyPath().ResetPath();
        owner.SetAction(Army.eGroupAction.GA_BEDRAG);
        owner.PlayCurMotion("stand", null, null);
        // Like beat-back: the path is cleared, and cut is off while FixedUpdate pulls the unit.
        owner.GetArmyPath().cut.enabled = false;
        return base.InitBeDragAction(sender);
    }

    public override BehaveResult TickBeDragAction(Tree sender)
    {
        if (!owner.m_bIsBeDrag)
        {
            return BehaveResult.Success;
        }
        return BehaveResult.Running;
    }

    public override void ResetBeDragAction(Tree sender)
    {
        owner.StopMotion();
        owner.GetArmyPath().cut.enabled = true;
    }
    #endregion

    #region Vertigo
    public override BehaveResult TickIsVertigoAction(Tree sender)
    {
        if (owner.m_bIsVertigo)
        {
            return BehaveResult.Success;
        }
        return BehaveResult.Failure;
    }

    public override BehaveResult InitBeVertigoAction(Tree sender)
    {
        owner.SetAction(Army.eGroupAction.GA_IDLE);
        owner.PlayCurMotion("stand", null, null);
        return base.InitBeVertigoAction(sender);
    }
    public override BehaveResult TickBeVertigoAction(Tree sender)
    {
        if (!owner.m_bIsVertigo)
        {
            return BehaveResult.Success;
        }
        return BehaveResult.Running;
    }

    public override void ResetBeVertigoAction(Tree sender)
    {
        owner.StopMotion();
    }
    #endregion

    #region Taunt
    public override BehaveResult TickIsBeTauntAction(Tree sender)
    {
        if (owner.m_bIsBeTaunt)
        {
            // The check also forces the target to the taunt caster whenever the unit is taunted.
            owner.SetTargetMili(owner.m_kTauntCaster);
            return BehaveResult.Success;
        }
        return BehaveResult.Failure;
    }
    #endregion

    #region Blinking
    public override BehaveResult TickIsBlinkingAction(Tree sender)
    {
        if (owner.m_bIsBlinking)
        {
            return BehaveResult.Success;
        }
        return BehaveResult.Failure;
    }

    /// <summary>
    /// Loads the blink parameters from the buff and starts the first dash at owner.m_kBlinkTarget.
    /// FixedUpdate does the movement and damage, and TickBlinkingAction picks the following
    /// targets.
    /// </summary>
    public override BehaveResult InitBlinkingAction(Tree sender)
    {
        blinkIntervalTime = 0f;
        blinkKill = false;
        blinkBuff = owner.GetBuffMgr().GetBlinkBuff();
        // Buff parameter 2 is the number of blinks. It is cast to int, so a value of 2.9 gives 2.
        nBlinkTime = (int)blinkBuff.GetBuffParas2();
        fBlinkParas = blinkBuff.GetParas();
        eBlinkParasType = blinkBuff.GetParasType();
        //是否是突击冲锋 增加冲锋次数buff检测
        if (blinkBuff.GetCasterSkill().skillId == InnateType.TUJI)
        {
            BuffMgr.Buff tujiTimeAddBuff = owner.GetBuffMgr().GetTujiTimeAddBuff();
            if (tujiTimeAddBuff != null)
            {
                //冲锋次数+1 
                float rateTemp = Random.Range(0f, 100f);
                // For the TUJI skill, Random.Range(0,100) below the buff parameter grants one more
                // blink. Example: a parameter of 30 gives a 30% chance.
                if (rateTemp < tujiTimeAddBuff.GetParas())
                {
                    nBlinkTime++;
                }
            }
        }
        owner.GetArmyPath().ResetPath();
        // Buff parameter 3 chooses how targets change. -1 stays on one target, 0 moves on after a
        // kill, 1 prefers the given target and then new ones. Any other value finds no next
        // target.
        changeTarget = (int)blinkBuff.GetBuffParas3();
        owner.SetAction(Army.eGroupAction.GA_MOVE);
        currentBlinkTarget = owner.m_kBlinkTarget as Army;
        beginBlink = true;
        // The first target goes into the visited list, so modes 0 and 1 will not pick it again.
        m_blinkTarget.Add(currentBlinkTarget);
        return base.InitBlinkingAction(sender);
    }

    public override BehaveResult TickBlinkingAction(Tree sender)
    {
        // The action ends only between dashes, after the last blink has landed.
        if (nBlinkTime <= 0 && !beginBlink)
        {
            owner.GetBuffMgr().RemoveBlinkBuff();
            return BehaveResult.Success;
        }

        Army target = null;
        if (!beginBlink)
        {
            // The next target is chosen only after the 0.1 s gap that FixedUpdate set on arrival.
            blinkIntervalTime -= Time.fixedDeltaTime;
            if (blinkIntervalTime <= 0)
            {
                Army temp = owner.m_kBlinkTarget as Army;
                // Mode -1 repeats on owner.m_kBlinkTarget while it is alive and not vanished. Once
                // it is gone, no target is found and blinking ends.
                if (changeTarget == -1)
                {
                    //持续对同一个人起作用
                    if (temp != null && !temp.IsDead() && !temp.m_bIsDisappear)
                    {
                        target = temp;
                    }
                }
                else if (changeTarget == 0)
                {
                    //是否借助单击杀寻找可能可以继续击杀的目标
                    if (blinkKill || blinkBuff.GetCasterSkill().skillId == 1000048)
                    {
                        // Mode 0 searches only after a kill, or always for skill 1000048. The
                        // search radius is 15, or unlimited for that skill, and it takes the first
                        // army not yet visited.
                        float viewRange = 15f;
                        if (blinkBuff.GetCasterSkill().skillId == 1000048)
                        {
                            viewRange = float.PositiveInfinity;
                        }
                        List<Army> findResult = FightData.Instance().kFightMain.FindArmyInRangeBySide(owner.GetEnemySide(), owner.GetPos(), viewRange);
                        for (int i = 0; i < findResult.Count; i++)
                        {
                            if (!m_blinkTarget.Contains(findResult[i]))
                            {
                                target = findResult[i];
                                break;
                            }
                        }
                        // Skill 1000048 may return to an already visited army, the first one
                        // found, when no new one is left.
                        if (target == null && blinkBuff.GetCasterSkill().skillId == 1000048 && findResult.Count > 0)
                        {
                            target = findResult[0];
                        }
                        //当找到新的目标时才会简单完成逻辑 不然只是逻辑先相关检索再判断相关判定导致逻辑改变
                        if (target != null)
                        {
                            // The caster skill's motion is replayed only when mode 0 actually
                            // found a new target.
                            owner.PlayCurMotion(blinkBuff.GetCasterSkill().GetSkillDesc().m_strAction, null, null);
                        }
                    }
                }
                else if (changeTarget == 1)
                {
                    //优先目标有效且没有没闪烁过则继续击杀，否则寻找新目标闪烁
                    if (temp != null && !temp.IsDead() && !temp.m_bIsDisappear && !m_blinkTarget.Contains(temp))
                    {
                        // Mode 1 keeps the given target while it is valid and not yet visited.
                        // Otherwise it takes the first unvisited enemy within 15 units.
                        target = temp;
                    }
                    else
                    {
                        List<Army> findResult = FightData.Instance().kFightMain.FindArmyInRangeBySide(owner.GetEnemySide(), owner.GetPos(), 15f);
                        for (int i = 0; i < findResult.Count; i++)
                        {
                            if (!m_blinkTarget.Contains(findResult[i]))
                            {
                                target = findResult[i];
                                break;
                            }
                        }
                    }
                }
                if (target != null)
                {
                    beginBlink = true;
                    m_blinkTarget.Add(target);
                    currentBlinkTarget = target;
                }
                else
                {
                    // With no target, the remaining count is set to zero, so the next tick removes
                    // the buff and succeeds.
                    nBlinkTime = 0;
                }
            }
        }
        return BehaveResult.Running;
    }

    /// <summary>
    /// Clears the visited list and the target, and removes the blink buff however the action ended.
    /// </summary>
    public override void ResetBlinkingAction(Tree sender)
    {
        m_blinkTarget.Clear();
        currentBlinkTarget = null;
        owner.GetBuffMgr().RemoveBlinkBuff();
    }
    #endregion

    #region Concussion
    public override BehaveResult TickIsConcussionAction(Tree sender)
    {
        if (owner.m_bIsConcussion)
        {
            return BehaveResult.Success;
        }
        return BehaveResult.Failure;
    }

    /// <summary>
    /// Picks the far end of the shuttle and resets the leg counter. TickConcussionAction starts the
    /// legs, and FixedUpdate moves them.
    /// </summary>
    public override BehaveResult InitConcussionAction(Tree sender)
    {
        owner.GetArmyPath().ResetPath();
        owner.SetAction(Army.eGroupAction.GA_MOVE);
        beginConcussion = false;
        concussionOriginal = owner.GetPos();
        concussionCount = 0;
        concussionIntervalTime = 0f;
        float stepLen = 0.2f;
        // Sampling every 0.2 units. Example: a distance of 1.0 gives 5 samples, at 1.0, 0.8, 0.6,
        // 0.4 and 0.2 along the direction.
        int stepNum = Mathf.FloorToInt(owner.m_fConcussionDistance / stepLen);
        concussionTarget = concussionOriginal;
        Vector3 temp = concussionOriginal + owner.m_fConcussionDistance * owner.m_kConcussionDir;
        owner.GetTrans().forward = owner.m_kConcussionDir;
        for (int i = 0; i < stepNum; i++)
        {
            Vector3 stepConcussionTarget = temp - i * owner.m_kConcussionDir * stepLen;
            RaycastHit hit;
            // A vertical sphere cast of radius 1.5, from 200 below through 600 units, looks for
            // the Obstacle layer. The first sample with no hit, starting from the far end, becomes
            // the target. If every sample hits, the target stays at the starting position.
            if (!Physics.SphereCast(stepConcussionTarget - Vector3.up * 200, 1.5f
                , Vector3.up, out hit, 600f, 1 << LayerMask.NameToLayer("Obstacle")))
            {
                concussionTarget = stepConcussionTarget;
                break;
            }
        }
        return base.InitConcussionAction(sender);
    }

    public override BehaveResult TickConcussionAction(Tree sender)
    {
        // The action ends after owner.m_nConcussionCount legs. Example: a count of 3 goes out,
        // back, out again, and then removes the buff.
        if (concussionCount >= owner.m_nConcussionCount)
        {
            owner.GetBuffMgr().RemoveConcussionBuff();
            return BehaveResult.Success;
        }
        if (!beginConcussion)
        {
            concussionIntervalTime -= Time.fixedDeltaTime;
            if (concussionIntervalTime <= 0)
            {
                // Even legs go out to the target, and every outward leg after the first fires the
                // current skill's bullet from the start point to the target.
                if (concussionCount % 2 == 0)
                {
                    concussionPos = concussionTarget;
                    if (concussionCount != 0)//新的下一段，发射子弹
                    {
                        // These bullets use the skill stored in skillSkill by the last
                        // InitSkillAction.
                        float bulletSpeed = skillSkill.GetSkillDesc().m_fBulletSpeed;
                        float bulletMoveDistance = skillSkill.GetSkillDesc().m_fBulletMoveDistance;
                        TrajectoryControl obj = EffectManager.Instance.FireBulletFx(skillSkill.GetSkillDesc().m_strBullet, concussionOriginal
                                 , concussionPos, bulletSpeed, bulletMoveDistance, owner.GetBulletLayer());
                        obj.Skill = skillSkill;
                        obj.Owner = owner;
                        obj.mainTarget = null;
                        obj.OnCollisionEvent += SkillBulletHit;
                        obj.OnDeactivatedEvent += SkillBulletEnd;
                    }
                }
                else
                {
                    // Odd legs go back to the starting position, firing a bullet from the far end
                    // toward it.
                    concussionPos = concussionOriginal;
                    float bulletSpeed = skillSkill.GetSkillDesc().m_fBulletSpeed;
                    float bulletMoveDistance = skillSkill.GetSkillDesc().m_fBulletMoveDistance;
                    TrajectoryControl obj = EffectManager.Instance.FireBulletFx(skillSkill.GetSkillDesc().m_strBullet, concussionTarget
                                 , concussionPos, bulletSpeed, bulletMoveDistance, owner.GetBulletLayer());
                    obj.Skill = skillSkill;
                    obj.Owner = owner;
                    obj.mainTarget = null;
                    obj.OnCollisionEvent += SkillBulletHit;
                    obj.OnDeactivatedEvent += SkillBulletEnd;
                }
                beginConcussion = true;
                // Every leg is timed by the full concussion distance over speed, even when the
                // obstacle check shortened the target.
                concussionTime = owner.m_fConcussionDistance / owner.m_fConcussionSpeed;
            }
        }
        return BehaveResult.Running;
    }

    /// <summary>
    /// Returns the unit to idle grouping; the concussion buff itself is removed in
    /// TickConcussionAction.
    /// </summary>
    public override void ResetConcussionAction(Tree sender)
    {
        owner.SetAction(Army.eGroupAction.GA_IDLE);
    }
    #endregion

    #region 死亡、复活
    public override BehaveResult TickIsDeadAction(Tree sender)
    {
        if (owner.IsDead())
        {
            return BehaveResult.Success;
        }
        return BehaveResult.Failure;
    }

    public override BehaveResult InitDeadAction(Tree sender)
    {
        deathTime = 0f;
        // Falls back to a generic death sound when the unit has no death audio or it fails to
        // load.
        if (string.IsNullOrEmpty(owner.m_strDeathAudio) || ResourcesManager.Instance.LoadAudio(owner.m_strDeathAudio) == null)
        {
            AudioManager.Instance.Play3DSound("Sound_death_none", owner.GetTrans());
        }
        else
        {
            AudioManager.Instance.Play3DSound(owner.m_strDeathAudio, owner.GetTrans());
        }
        owner.SetAction(Army.eGroupAction.GA_DEAD);
        owner.OnDeathInit();
        owner.PlayCurMotion("death", null, null);
        // Che units show a carriage effect; enemies in HANSHIBAOKU battles show a gold effect
        // where they died.
        if (owner.GetEMili() == EMili.MT_Che)
        {
            EffectManager.Instance.ShowEffectAtTrans(owner.GetTrans(), "effect_Carriage");
        }
        if (FightData.Instance().eBattleType == EBattleType.BT_FUBEN_HANSHIBAOKU && owner.GetSide() == ESide.SIDE_Enemy)
        {
            EffectManager.Instance.ShowEffectAtPos(owner.GetPos(), "effect_gold");
        }
        return base.InitDeadAction(sender);
    }

    public override BehaveResult TickDeadAction(Tree sender)
    {
        deathTime += Time.fixedDeltaTime;
        // Death waits one second of physics time before the next node runs.
        if (deathTime > 1f)
        {
            return BehaveResult.Success;
        }
        return BehaveResult.Running;
    }

    public override void ResetDeadAction(Tree sender)
    {
        //动作需要在墓碑插入后释放
        owner.StopMotion();
    }

    public override BehaveResult TickCanResurrectAction(Tree sender)
    {
        // Resurrection is allowed only while the battle result is still BR_None.
        if (owner.CanResurrect() && FightData.Instance().eBattleResult == EBattleResult.BR_None)
        {
            return BehaveResult.Success;
        }
        return BehaveResult.Failure;
    }
    public override BehaveResult InitResurrectTimerAction(Tree sender)
    {
        // A resurrection buff shortens the wait to 2 seconds.
        if (owner.HasResurrectionBuff())
        {
            owner.m_fCurrentResurrectTime = 2f;
        }
        else
        {
            owner.m_fCurrentResurrectTime = owner.GetResurrectTime();
            if (FightData.Instance().ePlayMode == EPlayMode.PM_MOBA)
            {
                // In MOBA mode, each earlier death adds to the wait. Example: a base of 10, 3
                // deaths and an add of 5 give 25 seconds.
                owner.m_fCurrentResurrectTime += owner.m_nDeadNum * CommonDefine.FightDefine.m_Moba_Resurrect_Time_Add;
            }
        }
        return base.InitResurrectTimerAction(sender);
    }
    public override BehaveResult TickResurrectTimerAction(Tree sender)
    {
        owner.m_fCurrentResurrectTime -= Time.fixedDeltaTime;
        // The remaining time is broadcast every step, for a countdown display.
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Army_Resurrect_Time, owner);
        // Once the battle has a result, the timer keeps running and never succeeds.
        if (owner.m_fCurrentResurrectTime < 0 && FightData.Instance().eBattleResult == EBattleResult.BR_None)
        {
            return BehaveResult.Success;
        }
        return BehaveResult.Running;
    }
    public override BehaveResult TickResurrectAction(Tree sender)
    {
        BuffMgr.Buff resurrectionBuff = owner.GetBuffMgr().GetResurrectionBuff();
        if (resurrectionBuff != null)
        {
            // When the buff's effect succeeds, the unit revives where it fell, with the caster
            // skill's show effect. Otherwise it falls back to the play-mode rule below.
            if (owner.GetBuffMgr().ResurrectionBuffEffect(resurrectionBuff))
            {
                owner.OnResurrectOriginal();
                owner.ResetResurrectPos();
                EffectManager.Instance.ShowEffectAtPos(owner.GetPos(), resurrectionBuff.GetCasterSkill().GetSkillDesc().m_strTargetShowA);
            }
            else
            {
                // PVE, SPECIAL and DUICHONG modes revive at the spawn point; all other modes
                // revive at the exit.
                if (FightData.Instance().ePlayMode == EPlayMode.PM_PVE
                     || FightData.Instance().ePlayMode == EPlayMode.PM_SPECIAL
                     || FightData.Instance().ePlayMode == EPlayMode.PM_DUICHONG)
                {
                    owner.OnResurrectAtSpawnPoint();
                }
                else
                {
                    owner.OnResurrectAtExit();
                }
            }
        }
        else
        {
            if (FightData.Instance().ePlayMode == EPlayMode.PM_PVE
                 || FightData.Instance().ePlayMode == EPlayMode.PM_SPECIAL
                 || FightData.Instance().ePlayMode == EPlayMode.PM_DUICHONG)
            {
                owner.OnResurrectAtSpawnPoint();
            }
            else
            {
                owner.OnResurrectAtExit();
            }
        }
        return BehaveResult.Success;
    }
    #endregion
    #region 消失 下沉
    public override BehaveResult InitSinkAction(Tree sender)
    {
        sinkTime = 3f;
        return base.InitSinkAction(sender);
    }
    public override BehaveResult TickSinkAction(Tree sender)
    {
        sinkTime -= Time.fixedDeltaTime;
        if (sinkTime < 0)
        {
            return BehaveResult.Success;
        }
        return BehaveResult.Running;
    }
    public override BehaveResult InitDestoryAction(Tree sender)
    {
        // The unit is hidden on destroy unless its template id is 500001. The AI stops either way.
        if (owner.GetTempId() != 500001)
        {
            owner.OnDeathHide();
        }
        AIStop = true;
        return base.InitDestoryAction(sender);
    }
    public override BehaveResult TickDestoryAction(Tree sender)
    {
        // Stays Running so the tree holds here; AIStop already keeps it from being ticked.
        return BehaveResult.Running;
    }
    #endregion
    #region 模拟技能  庆功宴
    public override BehaveResult TickIsGameEndAction(Tree sender)
    {
        // Any battle result ends play. Self-side units also drop their order and hide their order
        // arrow.
        if (FightData.Instance().eBattleResult != EBattleResult.BR_None)
        {
            if (owner.GetSide() == ESide.SIDE_Self)
            {
                owner.m_eArmyOrder = Army.eArmyOrder.None;
                LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Army_OrderArrow_Hide, owner);
            }
            return BehaveResult.Success;
        }
        return BehaveResult.Failure;
    }
    public override BehaveResult TickIsWinAction(Tree sender)
    {
        // Success picks the celebrating side: self and ally units when the battle is won, enemy
        // units when it is lost.
        if (FightData.Instance().eBattleResult == EBattleResult.BR_Win)
        {
            if (owner.GetSide() == ESide.SIDE_Self || owner.GetSide() == ESide.SIDE_Ally)
            {
                return BehaveResult.Success;
            }
        }
        else if (FightData.Instance().eBattleResult == EBattleResult.BR_Lose)
        {
            if (owner.GetSide() == ESide.SIDE_Enemy)
            {
                return BehaveResult.Success;
            }
        }
        return BehaveResult.Failure;
    }

    public override BehaveResult InitWinAction(Tree sender)
    {
        owner.SetAction(Army.eGroupAction.GA_WIN);
        owner.PlayCurMotion("shengli", null, null);
        return base.InitWinAction(sender);
    }
    public override BehaveResult TickWinAction(Tree sender)
    {
        return BehaveResult.Running;
    }

    public override BehaveResult InitLoseAction(Tree sender)
    {
        // Self-side units, and every unit in the listed battle types, just stand idle after a
        // defeat.
        if (owner.GetSide() == ESide.SIDE_Self
            || FightData.Instance().eBattleType == EBattleType.BT_FUBEN_HANSHIBAOKU
            || FightData.Instance().eBattleType == EBattleType.BT_TRIAL
            || FightData.Instance().eBattleType == EBattleType.BT_FUBEN_2
            || FightData.Instance().eBattleType == EBattleType.BT_FUBEN_3
            )
        {
            owner.SetAction(Army.eGroupAction.GA_IDLE);
            owner.PlayCurMotion("stand", null, null);
            needDeath = false;
        }
        else
        {
            // All other losers run forward, driven by FixedUpdate, with their flag object hidden,
            // and they are removed after 5 seconds.
            startRunning = true;
            owner.SetAction(Army.eGroupAction.GA_LOSE);
            owner.PlayCurMotion("run", null, null);
            if (owner.m_kQiziObj != null)
            {
                owner.m_kQiziObj.SetActive(false);
            }
            needDeath = true;
        }
        loseTime = 0f;
        return base.InitLoseAction(sender);
    }
    public override BehaveResult TickLoseAction(Tree sender)
    {
        loseTime += Time.fixedDeltaTime;
        // Five seconds after the run starts, the unit is hidden and its AI stopped. Standing
        // losers stay Running for good.
        if (needDeath && loseTime > 5.0f)
        {
            owner.OnDeathHide();
            AIStop = true;
        }
        return BehaveResult.Running;
    }

    #endregion
    #region 寻找目标
    public override BehaveResult TickChangeTargetAction(Tree sender)
    {
        float viewRange = owner.GetViewRange();
        // Searches the owner's view range with its attack bias list, and keeps the old target when
        // nothing is found. This node always succeeds.
        MiliBase target = FightData.Instance().kFightMain.FindNearestMiliBaseInRange(owner.m_lsAttackBias, owner.GetPos(), viewRange, owner.GetEnemySide());
        if (target != null)
        {
            owner.SetTargetMili(target);
        }
        return BehaveResult.Success;
    }
    #endregion

    public override BehaveResult TickGameBeginAction(Tree sender)
    {
        if (FightData.Instance().bStartFighting)
        {
            return BehaveResult.Success;
        }
        return BehaveResult.Failure;
    }

    #region 存在攻击移动命令
    public override BehaveResult TickIsHasAttackOrderAction(Tree sender)
    {
        if (owner.m_eArmyOrder == Army.eArmyOrder.AttackOrder)
        {
            return BehaveResult.Success;
        }
        return BehaveResult.Failure;
    }
    #endregion

    #region 存在移动命令

    public override BehaveResult TickIsHasMoveOrderAction(Tree sender)
    {
        if (owner.m_eArmyOrder == Army.eArmyOrder.MoveOrder)
        {
            return BehaveResult.Success;
        }
        return BehaveResult.Failure;
    }
    #endregion

    //当前目标是否可被攻击
    public override BehaveResult TickIsTargetCanAttackAction(Tree sender)
    {
        if (owner.IsTargetCanAttack())
        {
            return BehaveResult.Success;
        }
        return BehaveResult.Failure;
    }

    public override BehaveResult TickHasAttackSkillAction(Tree sender)
    {
        if (owner.GetAttackSkillsCount() > 0)
        {
            return BehaveResult.Success;
        }
        return BehaveResult.Failure;
    }

    //判断是否在攻击范围内
    public override BehaveResult TickIsInAttackRangeAction(Tree sender)
    {
        if (owner.IsInAttackRange())
        {
            return BehaveResult.Success;
        }
        return BehaveResult.Failure;
    }

    public override BehaveResult TickMoveOrderCompleteAction(Tree sender)
    {
        owner.m_eArmyOrder = Army.eArmyOrder.None;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Army_OrderArrow_Hide, owner);
        return BehaveResult.Success;
    }
    public override BehaveResult TickAttackOrderCompleteAction(Tree sender)
    {
        owner.SetTargetMili(null);
        owner.m_eArmyOrder = Army.eArmyOrder.None;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Army_OrderArrow_Hide, owner);
        return BehaveResult.Success;
    }

    public override BehaveResult TickSelectTargetAction(Tree sender)
    {
        MiliBase target = null;
        // Units not on the self side always search their own view range.
        if (owner.GetSide() != ESide.SIDE_Self)
        {
            //自动状态下 自己会根据自己技能距离搜索并攻击目标
            float viewRange = owner.GetViewRange();
            Vector3 finderPos = owner.GetPos();
            target = FightData.Instance().kFightMain.FindNearestMiliBaseInRange(owner.m_lsAttackBias, finderPos, viewRange, owner.GetEnemySide());
        }
        else
        {
            // In the first battle, or under CT_Auto, self-side units search with unlimited range.
            if (FightData.Instance().eBattleType == EBattleType.BT_FIRST_BATTLE
                || FightData.Instance().eControlType == EControlType.CT_Auto)
            {
                //如果是自动状态或者特殊战斗 则无论如何都使用常规规则
                float viewRange = float.PositiveInfinity;
                Vector3 finderPos = owner.GetPos();
                target = FightData.Instance().kFightMain.FindNearestMiliBaseInRange(owner.m_lsAttackBias, finderPos, viewRange, owner.GetEnemySide());
            }
            else
            {
                if (FightData.Instance().eControlType != EControlType.CT_SemiAuto || !FightData.Instance().bIsAuto)
                {
                    //非半自动托管状态下 如果自己是当前角色或未开启跟随 则使用自己视野范围内的目标 否则使用当前角色的目标
                    if (owner == FightData.Instance().kCurrentArmy || !PlayerPrefsManager.Instance.GetAutoFollow())
                    {
                        // With manual control, the current army, or any unit when auto-follow is
                        // off, searches its own view range.
                        float viewRange = owner.GetViewRange();
                        Vector3 finderPos = owner.GetPos();
                        target = FightData.Instance().kFightMain.FindNearestMiliBaseInRange(owner.m_lsAttackBias, finderPos, viewRange, owner.GetEnemySide());
                    }
                    else
                    {
                        if (FightData.Instance().kCurrentArmy != null)
                        {
                            // Followers share the leader's target when it is attackable and within
                            // the leader's view range of the leader.
                            MiliBase currentTarget = FightData.Instance().kCurrentArmy.GetTargetMili();
                            if (currentTarget != null && currentTarget.CanBeAttack)
                            {
                                float distanceToTarget = Vector3.Distance(FightData.Instance().kCurrentArmy.GetPos(), currentTarget.GetPos());
                                if (distanceToTarget < FightData.Instance().kCurrentArmy.GetViewRange())
                                {
                                    target = currentTarget;
                                }
                            }
                        }
                        // Failing that, a follower only searches its own attack range, so it does
                        // not wander off from the leader.
                        if (target == null)
                        {
                            float viewRange = owner.GetAttackRange();
                            Vector3 finderPos = owner.GetPos();
                            target = FightData.Instance().kFightMain.FindNearestMiliBaseInRange(owner.m_lsAttackBias, finderPos, viewRange, owner.GetEnemySide());
                        }
                    }
                }
                else
                {
                    //半自动托管状态下 自己会无条件搜索攻击目标
                    float viewRange = float.PositiveInfinity;
                    Vector3 finderPos = owner.GetPos();
                    // Semi-auto in auto mode searches with unlimited range, like full auto.
                    target = FightData.Instance().kFightMain.FindNearestMiliBaseInRange(owner.m_lsAttackBias, finderPos, viewRange, owner.GetEnemySide());
                }
            }
        }
        // Failure leaves the current target as it was.
        if (target != null)
        {
            owner.SetTargetMili(target);
            return BehaveResult.Success;
        }
        return BehaveResult.Failure;
    }

    public override BehaveResult TickUpdateMovePosAction(Tree sender)
    {
        ArmyPath aip = owner.GetArmyPath();
        aip.SetTarget(owner.movePos);
        return BehaveResult.Success;
    }

    public override BehaveResult TickUpdateTargetPosAction(Tree sender)
    {
        ArmyPath aip = owner.GetArmyPath();
        Vector3 dir = owner.GetPos() - owner.GetTargetMili().GetPos();
        // The path target is 1.5 units short of the target, on the owner's side of it.
        aip.SetTarget(owner.GetTargetMili().GetPos() + dir.normalized * 1.5f);
        // The Tuji check is skipped while an assault buff is already active.
        if (owner.GetBuffMgr().GetAssaultBuff() == null)
        {
            BuffMgr.Buff tujiBuff = owner.GetBuffMgr().GetTujiBuff();
            BuffMgr.Buff tujiRange = owner.GetBuffMgr().GetTujiRangeAddBuff();
            float tujiRangeFactor = 1.0f;
            if (tujiRange != null)
            {
                tujiRangeFactor += tujiRange.GetParas();
            }
            if (tujiBuff != null && owner.GetTargetMili().IsArmyType() && owner.GetTargetMili().IsEMiliCanBeSkillTarget())
            {
                float distance = Vector3.Distance(owner.GetPos(), owner.GetTargetMili().GetPos());
                // Within the Tuji band the charge skill and the passive skills fire, and the node
                // fails so the normal approach stops. Example: a maximum of 20 with a range buff
                // of 0.5 allows up to 30.
                if (distance < CommonDefine.FightDefine.m_Tuji_Max_Range * tujiRangeFactor && distance > CommonDefine.FightDefine.m_Tuji_Min_Range)
                {
                    owner.SkillAffect(owner.GetTargetMili(), tujiBuff.GetCasterSkill(), EState.S_ChangeTargetAndInRange);
                    for (int i = 0; i < owner.GetPassiveSkills().Count; i++)
                    {
                        owner.SkillAffect(owner.GetTargetMili(), owner.GetPassiveSkills()[i], EState.S_ChangeTargetAndInRange);
                    }
                    return BehaveResult.Failure;
                }
            }
        }
        return BehaveResult.Success;
    }

    public override BehaveResult TickHasItemOnPathAction(Tree sender)
    {
        BSupply target;
        List<BSupply> temp = owner.FindSupplyOnPath(out target);
        // owner.FindSupplyOnPath returns the supplies found and sets target through its out
        // parameter; target is stored as the locked item.
        if (temp.Count > 0)
        {
            owner.m_kLockSupplyItem = target;
            return BehaveResult.Success;
        }
        return BehaveResult.Failure;
    }

    public override BehaveResult TickHasItemTargetAction(Tree sender)
    {
        if (owner.m_kLockSupplyItem != null && !owner.m_kLockSupplyItem.IsDead())
        {
            return BehaveResult.Success;
        }
        return BehaveResult.Failure;
    }

    public override BehaveResult TickSetItemPosAction(Tree sender)
    {
        ArmyPath aip = owner.GetArmyPath();
        aip.SetTarget(owner.m_kLockSupplyItem.GetPos());
        return BehaveResult.Success;
    }


    public override BehaveResult TickCheckHpMoreAction(Tree sender)
    {
        // The float parameter on the tree node is a fraction of the initial HP. Example: 0.3 with
        // an initial HP of 1000 needs at least 300.
        if (owner.GetMiliData().fHP >= owner.GetHpInit() * sender.ActiveFloatParameter)
        {
            return BehaveResult.Success;
        }
        return BehaveResult.Failure;
    }

    public override BehaveResult TickSetSupplyPosAction(Tree sender)
    {
        ArmyPath aip = owner.GetArmyPath();
        // Setting the retreat order here makes TickIsHasRetreatOrderAction succeed from then on.
        owner.m_eArmyOrder = Army.eArmyOrder.ReteatOrder;
        aip.SetTarget(owner.GetSideExit().GetPos());
        return BehaveResult.Success;
    }

    #region 自动寻路相关 主要有七种主流程 武将受到事件减速 武将停止 武将追击 原地攻击 武将受到事件击退 武将吃道具 （混乱是随机目标前进 单个目标攻击后会触发搜寻大范围单体目标）

    public override BehaveResult TickIsAutoAction(Tree sender)
    {
        //敌方无任何限制 指令优先
        if (owner.GetSide() != ESide.SIDE_Self)
        {
            // Units not on the self side always take the automatic branch.
            return BehaveResult.Success;
        }
        // Under CT_Auto, only the army selected for control by the battle guide in the first
        // battle is kept out.
        if (FightData.Instance().eControlType == EControlType.CT_Auto)
        {
            //开场引导 如果新手引导英雄状态下 禁止自动寻路
            if (FightData.Instance().eBattleType == EBattleType.BT_FIRST_BATTLE
                && FightData.Instance().kBattleGuide.selectCanControl
                && owner == FightData.Instance().kBattleGuide.selectArmy)
            {
                return BehaveResult.Failure;
            }
            return BehaveResult.Success;
        }
        else if (FightData.Instance().eControlType == EControlType.CT_SemiAuto
            && FightData.Instance().bIsAuto)
        {
            //手动转自动 如果指令不是停止指令 则自动转换失效
            if (owner.m_eArmyOrder != Army.eArmyOrder.None)
            {
                // In semi-auto with auto on, any pending order blocks the automatic branch. With
                // no order, the NotAutoToAuto flag is set at once.
                return BehaveResult.Failure;
            }
            owner.m_eArmyOrder = Army.eArmyOrder.None;
            owner.NotAutoToAuto = true;
            return BehaveResult.Success;
        }
        return BehaveResult.Failure;
    }

    public override BehaveResult TickIsMoBaAction(Tree sender)
    {
        if (FightData.Instance().ePlayMode == EPlayMode.PM_MOBA)
        {
            return BehaveResult.Success;
        }
        return BehaveResult.Failure;
    }

    #region 召唤
    public override BehaveResult TickIsSummonAction(Tree sender)
    {
        if (owner.m_bIsSummon)
        {
            return BehaveResult.Success;
        }
        return BehaveResult.Failure;
    }

    public override BehaveResult TickIsShowFinishAction(Tree sender)
    {
        // The first check triggers the summon effect and succeeds; after that, owner.m_bSummonShow
        // makes it fail.
        if (!owner.m_bSummonShow)
        {
            owner.OnSummonEffectShow();
            return BehaveResult.Success;
        }
        return BehaveResult.Failure;
    }
    public override BehaveResult TickShowAction(Tree sender)
    {
        owner.UpdateFormationPosition();
        // The 0.5 s delay counts down across ticks before the summoned unit is shown.
        fShowDelayTime -= Time.fixedDeltaTime;
        if (fShowDelayTime < 0)
        {
            owner.OnSummonShow();
            return BehaveResult.Success;
        }
        return BehaveResult.Running;
    }
    #endregion
    public override BehaveResult TickIsLifeTimeOutAction(Tree sender)
    {
        float loginTime = Time.fixedTime - owner.m_fCreatTime;
        // A negative lifetime means the unit never times out. Example: created at time 10 with a
        // life of 30, it times out once fixed time passes 40.
        if (owner.m_fLifeTime < loginTime && owner.m_fLifeTime >= 0)
        {
            return BehaveResult.Success;
        }
        return BehaveResult.Failure;
    }

    public override BehaveResult InitHideAction(Tree sender)
    {
        // Stops the AI first; summons and normal units use different hide routines.
        AIStop = true;
        if (owner.m_bIsSummon)
        {
            owner.OnSummonHide();
        }
        else
        {
            owner.OnHide();
        }
        return base.InitHideAction(sender);
    }

    public override BehaveResult TickHideAction(Tree sender)
    {
        return BehaveResult.Running;
    }
    #region 非自动切自动 过渡计时器
    public override BehaveResult InitNotAutoToAutoTimerAction(Tree sender)
    {
        notAutoToAutoTime = 1f;
        return base.InitNotAutoToAutoTimerAction(sender);
    }
    /// <summary>
    /// Stays Running after setting the flag. TickIsNotAutoToAutoAction in another branch reads it
    /// and takes over.
    /// </summary>
    public override BehaveResult TickNotAutoToAutoTimerAction(Tree sender)
    {
        notAutoToAutoTime -= Time.fixedDeltaTime;
        if (notAutoToAutoTime < 0)
        {
            owner.NotAutoToAuto = true;
        }
        return BehaveResult.Running;
    }

    public override BehaveResult TickIsNotAutoToAutoAction(Tree sender)
    {
        //过渡计时器完成 自动转换生效
        if (owner.NotAutoToAuto)
        {
            return BehaveResult.Success;
        }
        else
        {
            //官方意思为原地待机自动待机攻击目标 但是在半自动状态下希望当队长在不移动的情况下可以制造原地主动发动攻击 让队伍更加活跃
            float viewRange = owner.GetAttackRange();
            Vector3 finderPos = owner.GetPos();
            // Without the flag, an enemy within attack range is enough to let the unit act on its
            // own.
            MiliBase owerAttackTarget = FightData.Instance().kFightMain.FindNearestMiliBaseInRange(owner.m_lsAttackBias, finderPos, viewRange, owner.GetEnemySide());
            if (owerAttackTarget != null)
            {
                return BehaveResult.Success;
            }
        }
        return BehaveResult.Failure;
    }
    #endregion
    #region 大招释放（朝某个目标释放）
    public override BehaveResult TickBigSkillCastAction(Tree sender)
    {
        // Casts the big skill when it has cooled down. The result reports whether the owner is now
        // casting it.
        Army.ActiveSkill activeSkill = owner.GetBigActiveSkill();
        if (activeSkill != null && activeSkill.IsColdDownFinish())
        {
            owner.ActiveSkillAutoCast(activeSkill);
            //新手引导的施法记录状态
            if (FightData.Instance().eBattleType == EBattleType.BT_FIRST_BATTLE
                && owner.IsBigSkillCast()
                && owner.GetTempId() == 500001
                && activeSkill.skillId == 1000053)
            {
                FightData.Instance().kBattleGuide.zhangjiaoFirstBigSkill = true;
            }
        }
        if (owner.IsBigSkillCast())
        {
            return BehaveResult.Success;
        }
        return BehaveResult.Failure;
    }
    #endregion

    #region 具备撤退指令

    public override BehaveResult TickIsHasRetreatOrderAction(Tree sender)
    {
        if (owner.m_eArmyOrder == Army.eArmyOrder.ReteatOrder)
        {
            return BehaveResult.Success;
        }
        return BehaveResult.Failure;
    }
    #endregion
    #region 禁魔判定
    public override BehaveResult TickIsBeSlientAction(Tree sender)
    {
        if (owner.m_bIsSilented)
        {
            return BehaveResult.Success;
        }
        return BehaveResult.Failure;
    }
    #endregion
    #region 混乱击飞
    public override BehaveResult TickIsChaosAction(Tree sender)
    {
        if (owner.m_bIsChaos)
        {
            return BehaveResult.Success;
        }
        return BehaveResult.Failure;
    }
    //初始化后先移动一段时间确保移动到混乱目标点
    public override BehaveResult InitChaosTargetAction(Tree sender)
    {
        // The first new flee point is picked 2 seconds after confusion starts.
        chaosTargetChange = 2f;
        return base.InitChaosTargetAction(sender);
    }
    public override BehaveResult TickChaosTargetAction(Tree sender)
    {
        if (owner.m_bIsChaos)
        {
            chaosTargetChange -= Time.fixedDeltaTime;
            if (chaosTargetChange < 0)
            {
                chaosTargetChange = 2f;
                ArmyPath aip = owner.GetArmyPath();
                // The flee point lies 15 units away from the confusion caster, plus a sideways
                // offset along (dir.z, 0, dir.x). Random.Range with int arguments excludes the
                // upper bound, so the offset multiplier is an integer from -4 to 3.
                Vector3 Skydir = (owner.GetPos() - owner.m_kChaosCaster.GetPos()).normalized;
                Vector3 SkyNormal = new Vector3(Skydir.z, 0, Skydir.x);
                aip.SetTarget(Skydir * 15f + owner.GetPos() + SkyNormal * Random.Range(-4, 4));
            }
            return BehaveResult.Success;
        }
        return BehaveResult.Failure;
    }
    #endregion
    #region 大英雄半手动状态下小招自动施放判定
    public override BehaveResult TickIsSkillAutoCastAction(Tree sender)
    {
        // Small skills cast themselves for units not on the self side, and for self-side units in
        // auto or semi-auto mode.
        if (owner.GetSide() != ESide.SIDE_Self)
        {
            return BehaveResult.Success;
        }
        if (FightData.Instance().bIsAuto || FightData.Instance().eControlType == EControlType.CT_Auto)
        {
            return BehaveResult.Success;
        }
        return BehaveResult.Failure;
    }
    #endregion
    #region Moba启动
    public override BehaveResult TickNeedMobaStartAction(Tree sender)
    {
        if (FightData.Instance().bNeedMobaStart)
        {
            return BehaveResult.Success;
        }
        return BehaveResult.Failure;
    }

    public override BehaveResult TickMobaStartFinishAction(Tree sender)
    {
        if (FightData.Instance().fMobaStartTime < 0)
        {
            return BehaveResult.Success;
        }
        return BehaveResult.Failure;
    }

    public override BehaveResult TickSetMobaStartMovePosAction(Tree sender)
    {
        // The MOBA start march heads 100 units ahead along the unit's facing, flattened to height
        // 0.
        Vector3 targetPos = owner.GetPos() + owner.GetTrans().forward * 100f;
        targetPos.y = 0;
        ArmyPath aip = owner.GetArmyPath();
        aip.SetTarget(targetPos);
        return BehaveResult.Success;
    }

    public override BehaveResult TickMobaStartBeginAction(Tree sender)
    {
        if (FightData.Instance().bMobaStartBegin)
        {
            return BehaveResult.Success;
        }
        return BehaveResult.Failure;
    }

    public override BehaveResult TickStartSkillAction(Tree sender)
    {
        // Each listed army type casts one fixed level-1 skill on itself; other types do nothing.
        if (owner.GetEMili() == EMili.MT_Qi)
        {
            MiliBase.Skill skill = new MiliBase.Skill(400001, 1);
            owner.SkillAffect(owner, skill, EState.S_MoitonAffect);
        }
        else if (owner.GetEMili() == EMili.MT_Qiang)
        {
            MiliBase.Skill skill = new MiliBase.Skill(500001, 1);
            owner.SkillAffect(owner, skill, EState.S_MoitonAffect);
        }
        else if (owner.GetEMili() == EMili.MT_Gong)
        {
            MiliBase.Skill skill = new MiliBase.Skill(600001, 1);
            owner.SkillAffect(owner, skill, EState.S_MoitonAffect);
        }
        else if (owner.GetEMili() == EMili.MT_Ceshi)
        {
            MiliBase.Skill skill = new MiliBase.Skill(700001, 1);
            owner.SkillAffect(owner, skill, EState.S_MoitonAffect);
        }
        return BehaveResult.Success;
    }
    #endregion

    #region 突击

    public override BehaveResult TickMoveToAttackAction(Tree sender)
    {
        if (owner.m_bIsAssault && owner.GetTargetMili() != null
            && owner.GetTargetMili().IsArmyType()
            && owner.GetTargetMili().IsEMiliCanBeSkillTarget()
            && owner.GetTargetMili().CanBeAttack)
        {
            Army target = owner.GetTargetMili() as Army;
            MiliBase.Skill assaultSkill = null;
            // The assault buff is removed, and the removal hands back its skill, which deals the
            // charge damage.
            owner.GetBuffMgr().RemoveAssaultBuff(out assaultSkill);
            if (assaultSkill != null)
            {
                owner.MakeDamage(target, assaultSkill, EState.S_MakeDamage, EDamageText.DT_None);
                if (owner.GetEMili() == EMili.MT_Qi || owner.GetEMili() == EMili.MT_Qiang)
                {
                    AudioManager.Instance.Play3DSound("Sound_110015", owner.GetTrans());
                }
                // A surviving target that is aimed at the owner strikes back with its own assault
                // skill, but only when both sides are Qi or Qiang types.
                if (!target.IsDead() && target.GetTargetMili() == owner)
                {
                    if (target.GetEMili() == EMili.MT_Qi || target.GetEMili() == EMili.MT_Qiang)
                    {
                        if (owner.GetEMili() == EMili.MT_Qi || owner.GetEMili() == EMili.MT_Qiang)
                        {
                            MiliBase.Skill skill = null;
                            target.GetBuffMgr().RemoveAssaultBuff(out skill);
                            if (skill != null)
                            {
                                AudioManager.Instance.Play3DSound("Sound_110015", target.GetTrans());
                                target.MakeDamage(owner, skill, EState.S_MakeDamage, EDamageText.DT_None);
                            }
                        }
                    }
                }
            }
        }
        // This node always fails, so the tree moves on to its next option after the assault
        // damage.
        return BehaveResult.Failure;
    }

    #endregion
    #region 撤退
    //判断能否撤退
    public override BehaveResult TickRetreatAction(Tree sender)
    {
        // Only a damaged unit retreats. At full HP the retreat order is dropped instead.
        if (owner.GetMiliData().fHP < owner.GetHpInit())
        {
            owner.OnRetreat();
            return BehaveResult.Success;
        }
        owner.m_eArmyOrder = Army.eArmyOrder.None;
        return BehaveResult.Failure;
    }
    public override BehaveResult TickUnRetreatAction(Tree sender)
    {
        owner.UnRetreat();
        return BehaveResult.Success;
    }
    #endregion
    #region 撤退区域
    //判定自己是否在撤退区域
    public override BehaveResult TickIsInExitRangeAction(Tree sender)
    {
        BExit exit = owner.GetSideExit();
        // Inside the exit's attack range counts as being at the exit.
        if (Vector3.Distance(exit.GetPos(), owner.GetPos()) < exit.GetAttackRange())
        {
            return BehaveResult.Success;
        }
        return BehaveResult.Failure;
    }
    #endregion
    #region 搜索传送门部分
    public override BehaveResult TickIsInGateAction(Tree sender)
    {
        if (owner.m_bIsDisappear)
        {
            return BehaveResult.Success;
        }
        return BehaveResult.Failure;
    }
    #endregion
    #region 收到攻击命令
    public override BehaveResult TickSetAttackerAction(Tree sender)
    {
        // The unit switches to its attacker only when the current target cannot be attacked, so it
        // does not drop a valid target.
        if (owner.Attacker != null && owner.Attacker.CanBeAttack && !owner.IsTargetCanAttack())
        {
            owner.SetTargetMili(owner.Attacker);
            return BehaveResult.Success;
        }
        return BehaveResult.Failure;
    }
    #endregion
    #region 需要巡逻
    public override BehaveResult TickNeedPatrolAction(Tree sender)
    {
        if (owner.m_bNeedPatrol)
        {
            return BehaveResult.Success;
        }
        return BehaveResult.Failure;
    }

    public override BehaveResult TickIsPatrolCompleteAction(Tree sender)
    {
        if (owner.m_bPatrolComplete)
        {
            return BehaveResult.Success;
        }
        return BehaveResult.Failure;
    }

    public override BehaveResult TickIsPatrolCompleteHideAction(Tree sender)
    {
        if (owner.m_bPatrolCompleteHide)
        {
            return BehaveResult.Success;
        }
        return BehaveResult.Failure;
    }

    public override BehaveResult TickhasNextPatrolPointAction(Tree sender)
    {
        // More points remain while patrol is unfinished and the index is inside the path list.
        if (!owner.m_bPatrolComplete && currentPatrolIndex < owner.m_kPatrolPath.Count)
        {
            return BehaveResult.Success;
        }
        return BehaveResult.Failure;
    }

    public override BehaveResult TickPatrolStayTimeOverAction(Tree sender)
    {
        // Counts down the wait set by TickSetNextPatrolPosAction, and succeeds when it runs out.
        patrolStayTime -= Time.fixedDeltaTime;
        if (patrolStayTime < 0)
        {
            return BehaveResult.Success;
        }
        return BehaveResult.Failure;
    }

    public override BehaveResult TickIsCurrentPatrolPosCompleteAction(Tree sender)
    {
        float x = owner.m_kPatrolPath[currentPatrolIndex].x;
        float y = owner.m_kPatrolPath[currentPatrolIndex].y;
        float z = owner.m_kPatrolPath[currentPatrolIndex].z;
        Vector3 pos = new Vector3(x, y, z);

        // A patrol point counts as reached within 10 units. The index moves on, and looping patrol
        // wraps from the last point to 0.
        if (Vector3.Distance(owner.GetPos(), pos) < 10f)
        {
            owner.m_finishPatrolPointNums++;
            if (owner.m_bPatrolLoop)
            {
                if (currentPatrolIndex >= owner.m_kPatrolPath.Count - 1)
                {
                    currentPatrolIndex = 0;
                }
                else
                {
                    currentPatrolIndex++;
                }
            }
            else
            {
                //如果是最后一个点了 并且不是无限巡逻模式 巡逻结束
                if (currentPatrolIndex >= owner.m_kPatrolPath.Count - 1)
                {
                    // A patrol that does not loop finishes on its last point, sets the complete
                    // flag and sends the patrol-finish event. The index stays on that point.
                    owner.m_bPatrolComplete = true;
                    LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.FightData_Change, FightDataType.DT_PatrolFinitsh,owner);
                }
                else
                {
                    currentPatrolIndex++;
                }
            }
            return BehaveResult.Success;
        }
        // While the point is not reached, it is set as the path target and the node fails.
        ArmyPath aip = owner.GetArmyPath();
        aip.SetTarget(pos);
        return BehaveResult.Failure;
    }

    public override BehaveResult TickSetNextPatrolPosAction(Tree sender)
    {
        ArmyPath aip = owner.GetArmyPath();
        float x = owner.m_kPatrolPath[currentPatrolIndex].x;
        float y = owner.m_kPatrolPath[currentPatrolIndex].y;
        float z = owner.m_kPatrolPath[currentPatrolIndex].z;
        // The w component of a patrol point is its wait time; point 0 also adds the time for a
        // full circuit.
        patrolStayTime = owner.m_kPatrolPath[currentPatrolIndex].w;
        //巡逻一圈时间需要增加
        if (currentPatrolIndex == 0)
        {
            patrolStayTime += owner.m_fPatrolCircleTime;
        }
        Vector3 pos = new Vector3(x, y, z);
        aip.SetTarget(pos);
        return BehaveResult.Success;
    }
    #endregion

    #region 锁定目标移动攻击
    public override BehaveResult TickLockTargetAction(Tree sender)
    {
        float viewRange = owner.GetAttackRange();
        Vector3 finderPos = owner.GetPos();
        // Searches only the attack range and keeps the old target when nothing is found; this node
        // always succeeds.
        MiliBase target = FightData.Instance().kFightMain.FindNearestMiliBaseInRange(owner.m_lsAttackBias, finderPos, viewRange, owner.GetEnemySide());
        if (target != null)
        {
            owner.SetTargetMili(target);
        }
        return BehaveResult.Success;
    }

    public override BehaveResult TickIsHasMoveAttackOrderAction(Tree sender)
    {
        if (owner.m_eArmyOrder == Army.eArmyOrder.MoveAttackOrder)
        {
            return BehaveResult.Success;
        }
        return BehaveResult.Failure;
    }

    public override BehaveResult TickMoveAttackOrderCompleteAction(Tree sender)
    {
        owner.m_eArmyOrder = Army.eArmyOrder.None;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Army_OrderArrow_Hide, owner);
        return BehaveResult.Success;
    }
    #endregion
    #region 跟随部分
    public override BehaveResult TickIsSelfSideNotCurrentAction(Tree sender)
    {
        // Succeeds for self-side units other than the current army when control is manual, meaning
        // neither CT_Auto nor semi-auto in auto mode.
        if (FightData.Instance().eControlType!=EControlType.CT_Auto)
        {
            if (FightData.Instance().eControlType==EControlType.CT_SemiAuto
                && FightData.Instance().bIsAuto)
            {
            }
            else
            {
                if (FightData.Instance().kCurrentArmy != null && owner != FightData.Instance().kCurrentArmy && owner.GetSide() == ESide.SIDE_Self)
                {
                    return BehaveResult.Success;
                }
            }
        }
        return BehaveResult.Failure;
    }

    public override BehaveResult TickNeedFollowAction(Tree sender)
    {
        if (PlayerPrefsManager.Instance.GetAutoFollow()
            && FightData.Instance().eControlType != EControlType.CT_Auto)
        {
            if (FightData.Instance().eControlType == EControlType.CT_SemiAuto
                && FightData.Instance().bIsAuto)
            {
            }
            else
            {
                if (FightData.Instance().kCurrentArmy != null && owner != FightData.Instance().kCurrentArmy && owner.GetSide() == ESide.SIDE_Self)
                {
                    float distance = Vector3.Distance(owner.GetPos(), FightData.Instance().kCurrentArmy.GetPos());
                    // Beyond the checks above, following starts when the follower is over 15 units
                    // from the leader, or when the leader's path velocity is not zero.
                    if (distance > 15f
                        || FightData.Instance().kCurrentArmy.GetArmyPath().kCurrentVelocity != Vector3.zero)
                    {
                        return BehaveResult.Success;
                    }

                }
            }
        }
        return BehaveResult.Failure;
    }

    public override BehaveResult TickFollowOffsetAction(Tree sender)
    {
        followOffsetTimeInterval -= Time.fixedDeltaTime;
        if (followOffsetTimeInterval < 0)
        {
            // The slot offset is the difference in side index. A gap larger than 1 is flipped to
            // the opposite side. Example: leader index 3 and follower 0 give 3, which becomes -1,
            // so x is -4.
            int num = FightData.Instance().kCurrentArmy.m_nSideIndex - owner.m_nSideIndex;
            if (num > 1)
            {
                num = -1;
            }
            else if (num < -1)
            {
                num = 1;
            }
            // With a Qiang or Qi leader, Gong, Ceshi and Qi followers go 5 to 7 units behind and
            // the others 5 to 7 units ahead. With any other leader, Qiang and Qi followers go
            // ahead and the rest go behind.
            if (FightData.Instance().kCurrentArmy.GetEMili() == EMili.MT_Qiang || FightData.Instance().kCurrentArmy.GetEMili() == EMili.MT_Qi)
            {
                //后衣
                if (owner.GetEMili() == EMili.MT_Gong
                    || owner.GetEMili()==EMili.MT_Ceshi
                    || owner.GetEMili() == EMili.MT_Qi)
                {
                    followOffset = new Vector3(num * 4, 0, Random.Range(-7f, -5f));
                }
                else
                {
                    followOffset = new Vector3(num * 4, 0, Random.Range(5f, 7f));
                }
            }
            else
            {
                if (owner.GetEMili() == EMili.MT_Qiang || owner.GetEMili() == EMili.MT_Qi)
                {
                    followOffset = new Vector3(num * 4, 0, Random.Range(5f, 7f));
                }
                else
                {
                    followOffset = new Vector3(num * 4, 0, Random.Range(-7f, -5f));
                }
            }
            // A new random offset is drawn once per second, so followers shift slightly over time.
            followOffsetTimeInterval = 1f;
        }
        return BehaveResult.Success;
    }

    #endregion

    public override BehaveResult TickIsNPCAction(Tree sender)
    {
        if (owner.GetSide() == ESide.SIDE_NPC)
        {
            return BehaveResult.Success;
        }
        return BehaveResult.Failure;
    }

    #region 有没有敌人在视野范围内

    public override BehaveResult TickHasEnemyInViewRangeAction(Tree sender)
    {
        float viewRange = owner.GetViewRange();
        // Condition only: it searches like TickChangeTargetAction but does not change the target.
        MiliBase target = FightData.Instance().kFightMain.FindNearestMiliBaseInRange(owner.m_lsAttackBias, owner.GetPos(), viewRange, owner.GetEnemySide());
        if (target != null)
        {
            return BehaveResult.Success;
        }
        return BehaveResult.Failure;
    }
    #endregion

    public override BehaveResult TickAttackCastAction(Tree sender)
    {
        // Marks the army as attack-casting; ResetAttackAction ends the mark through AttackCastEnd.
        owner.AttackCast();
        return BehaveResult.Success;
    }
    public override BehaveResult TickIsAttackCastAction(Tree sender)
    {
        if (owner.IsAttackCast())
        {
            return BehaveResult.Success;
        }
        return BehaveResult.Failure;
    }
    #endregion
    #endregion
}
