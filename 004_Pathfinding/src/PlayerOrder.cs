/*
 * Turns player taps on the battlefield into selection, move and attack orders for the player's own
 * armies, and draws a line from each ordered army to its goal. Own armies register through the
 * Army_Create event, which fills two dictionaries keyed by army: armysOrders holds the last order
 * goal (false, a Vector3 point or a target Transform) and lineRenderUtils holds that army's line.
 * Each frame Update redraws or hides those lines, counts down the lock mark on tapped enemies and
 * picks a new current army in FightData when the old one is gone. Taps also set progress flags on
 * whichever battle guide objects FightData holds.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerOrder : MonoBehaviour
{
    //移动标志
    private GameObject moveTarget;
    //移动攻击标志
    private GameObject moveAttackTarget;
    //指挥官指向线
    public Dictionary<Army, System.Object> armysOrders = new Dictionary<Army, System.Object>();

    //敌方技能单位
    private List<MiliBase> enemys = new List<MiliBase>();
    //敌方技能单位锁定时间
    private List<float> enemyTimes = new List<float>();
    /// <summary>
    /// While true, OnTap and OnDoubleTap ignore every tap.
    /// </summary>
    public bool hasBattleGuide = false;
    public int battleGuideStep = -1;
    /// <summary>
    /// Filled in step with armysOrders by CreatArmy, so every key in armysOrders also has a line
    /// here; the other methods index this dictionary with those keys.
    /// </summary>
    private Dictionary<Army, LineRenderUtils1> lineRenderUtils = new Dictionary<Army, LineRenderUtils1>();

    /// <summary>
    /// Radius used for every search around a tap point, whether picking an own army or a target.
    /// </summary>
    private float LockTargetDistance = 5;

    /// <summary>
    /// When nonzero, tap selection of an own army is limited to the army whose GetTempId equals
    /// this value; 0 means no limit.
    /// </summary>
    public int m_nGuideNeedArmyId = 0;

    private void Awake()
    {

        moveTarget = ResourcesManager.Instance.GetPrefab("MoveTarget");
        // Parking the marker at 9999 on each axis keeps it out of view until NotAutoOrder moves it
        // to a tap point.
        NsEffectManager.SetReplayEffect(moveTarget);
        //隐藏
        moveTarget.transform.position = Vector3.one * 9999;

        moveAttackTarget = ResourcesManager.Instance.GetPrefab("MoveAttack");
        NsEffectManager.SetReplayEffect(moveAttackTarget);
        //隐藏
        moveAttackTarget.transform.position = Vector3.one * 9999;

        hasBattleGuide = false;
        m_nGuideNeedArmyId = 0;

        // OnDestroy removes these same two listeners.
        LogicEventDispatcher.Instance.AddListener(LogicEventType.Army_Create, CreatArmy);
        LogicEventDispatcher.Instance.AddListener(LogicEventType.Army_OrderArrow_Hide, OrderArrowHide);
    }

    private void OnDestroy()
    {
        LogicEventDispatcher.Instance.RemoveListener(LogicEventType.Army_Create, CreatArmy);
        LogicEventDispatcher.Instance.RemoveListener(LogicEventType.Army_OrderArrow_Hide, OrderArrowHide);
    }
    private void OnEnable()
    {
        InputManager.Instance.RegisterInput(OnTap);

        InputManager.Instance.SetTapMoveTolerance(2);

        //注册双击无缩放功能
        InputManager.Instance.RegisterDoubleTapInput(OnDoubleTap);
    }
    /// <summary>
    /// Besides dropping the tap handlers, hides each army's order line; the null checks cover a
    /// line component or object that is already destroyed.
    /// </summary>
    private void OnDisable()
    {
        InputManager.Instance.UnRegisterInput(OnTap);
        InputManager.Instance.UnRegisterDoubleTapInput(OnDoubleTap);
        foreach (var item in armysOrders)
        {
            if (lineRenderUtils[item.Key] != null && lineRenderUtils[item.Key].gameObject != null)
            {
                lineRenderUtils[item.Key].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// In auto control every line is hidden each frame; otherwise the lines follow the armies and
    /// their goals.
    /// </summary>
    private void Update()
    {
        if (FightData.Instance().eControlType == EControlType.CT_Auto)
        {
            DisableArrow();
        }
        else
        {
            UpdateArrow();
        }

        // enemys and enemyTimes are parallel lists: entry i is an enemy tapped for attack and the
        // seconds left on its lock mark, 3 when added. Walking from the end lets RemoveAt drop an
        // entry without skipping the next one. A dead enemy is released at once; a live one is
        // released when its time reaches 0 and otherwise gets OnBeLocked again this frame. The
        // same enemy can sit in the list twice, each entry timing out on its own.
        for (int i = enemys.Count - 1; i >= 0; i--)
        {
            if (enemys[i].IsDead() == true)
            {
                enemys[i].OnUnBeLocked();
                enemys.RemoveAt(i);
                enemyTimes.RemoveAt(i);
            }
            else
            {
                enemyTimes[i] -= Time.deltaTime;
                if (enemyTimes[i] <= 0)
                {
                    enemys[i].OnUnBeLocked();
                    enemys.RemoveAt(i);
                    enemyTimes.RemoveAt(i);
                }
                else
                {
                    enemys[i].OnBeLocked();
                }
            }
        }

        // Checked every frame, so a dead current army is replaced on the frame this sees it dead.
        ChangeCurrentArmy();
    }

    void ChangeCurrentArmy()
    {
        // In the first battle, a guide whose selectCanControl is false freezes the selection.
        if (FightData.Instance().eBattleType == EBattleType.BT_FIRST_BATTLE)
        {
            if (FightData.Instance().kBattleGuide != null)
            {
                if (FightData.Instance().kBattleGuide.selectCanControl == false)
                {
                    return;
                }
            }
        }
        if (FightData.Instance().kBattleCamera.curState == BattleCameraState.BATTLE_CAMERA_SID_NORMAL
            || FightData.Instance().kBattleCamera.curState == BattleCameraState.BATTLE_CAMERA_SID_FOLLOW)
        {
            // A current army that is dead or can no longer be attacked is replaced by the own army
            // nearest its position that can be controlled; an empty selection takes the first
            // controllable one.
            if (FightData.Instance().kCurrentArmy != null)
            {
                if (FightData.Instance().kCurrentArmy.IsDead()
                    || FightData.Instance().kCurrentArmy.CanBeAttack == false)
                {
                    Army nearestArmy = FightData.Instance().kFightMain.FindNearestSelfArmyCanCtrl(FightData.Instance().kCurrentArmy.GetPos());
                    FightData.Instance().kCurrentArmy = nearestArmy;
                }
            }
            else
            {
                FightData.Instance().kCurrentArmy = FightData.Instance().kFightMain.FindFirstSelfArmyCanControl();
            }

            // If neither search found an army, the camera falls back to its normal state.
            if (FightData.Instance().kCurrentArmy == null)
            {
                FightData.Instance().kBattleCamera.curState = BattleCameraState.BATTLE_CAMERA_SID_NORMAL;
            }
        }
    }

    /// <summary>
    /// Only own-side armies get an entry: the goal starts as false, which UpdateArrow draws nothing
    /// for, and the line object stays hidden until an order is given. Dictionary.Add throws if the
    /// same army is created twice.
    /// </summary>
    void CreatArmy(EventPackage package)
    {
        ///创建Army
        MiliBase mili = package.EventObject[0] as MiliBase;
        if (mili.GetSide() == ESide.SIDE_Self && mili.IsArmyType())
        {
            Army army = mili as Army;
            armysOrders.Add(army, false);
            GameObject lineRenderPrefab = ResourcesManager.Instance.GetPrefab("LineRender1");
            lineRenderPrefab.SetActive(false);
            lineRenderUtils.Add(army, lineRenderPrefab.GetComponent<LineRenderUtils1>());
        }
    }

    void OrderArrowHide(EventPackage package)
    {
        Army army = package.EventObject[0] as Army;
        if (army.GetSide() == ESide.SIDE_Self)
        {
            armysOrders[army] = false;
            lineRenderUtils[army].gameObject.SetActive(false);
        }
        // Runs for armies of any side, after the goal of an own army is cleared to false so
        // UpdateArrow stops drawing it until a new order.
        JudgeGuideReachTarget();
    }

    /// <summary>
    /// Marks a guide's reach-target step only after JudgeGuideMoveClick has set its move-click
    /// step, so the tap near the target must come before the arrow hide event. The fourth guide
    /// counts it only when the current army is its m_selfOtherArmy; the early return for a null
    /// m_curArmy in the first guide also skips the fourth guide check.
    /// </summary>
    void JudgeGuideReachTarget()
    {
        if (FightData.Instance().kFirstBattleGuide != null)
        {
            if (FightData.Instance().kFirstBattleGuide.m_curArmy == null)
            {
                return;
            }
            if (FightData.Instance().kFirstBattleGuide.m_bIfClickMove && FightData.Instance().kFirstBattleGuide.m_bIfReachTarget == false)
            {
                FightData.Instance().kFirstBattleGuide.m_bIfReachTarget = true;
            }
        }
        if (FightData.Instance().kFourthBattleGuide != null)
        {
            if (FightData.Instance().kFourthBattleGuide.m_selfOtherArmy != FightData.Instance().kCurrentArmy)
            {
                return;
            }
            if (FightData.Instance().kFourthBattleGuide.m_bIfOtherMoveClick && FightData.Instance().kFourthBattleGuide.m_bIfOtherReachTarget == false)
            {
                FightData.Instance().kFourthBattleGuide.m_bIfOtherReachTarget = true;
            }
        }
    }
    
    /// <summary>
    /// Ignores taps with no hit object, taps while hasBattleGuide is set and taps on any layer but
    /// Default; the hit point then goes to the auto or manual handler.
    /// </summary>
    void OnTap(TapGesture gesture)
    {
        if (gesture.Selection == null)
        {
            return;
        }

        if (hasBattleGuide == true)
        {
            return;
        }

        if (gesture.Selection.layer == LayerMask.NameToLayer("Default"))
        {
            Vector3 pos = gesture.Raycast.Hit3D.point;
            if (FightData.Instance().eControlType == EControlType.CT_Auto)
            {
                AutoOrder(pos);
   
            }
            else
            {
                 NotAutoOrder(pos);
            }
        }
    }

    /// <summary>
    /// Focus attack for the whole own side: if the nearest unit within LockTargetDistance of the
    /// hit point is an enemy, it becomes the attack target of the current army and of every other
    /// own army that CanBeAttack, each getting the enemy's Transform as goal and a reset line, and
    /// the enemy is locked for 3 seconds. Nothing happens when the double focus preference is off,
    /// a guide is running, there is no current army or control is automatic.
    /// </summary>
    void OnDoubleTap(TapGesture gesture)
    {
        if (PlayerPrefsManager.Instance.GetDoubleFocus() == false)
        {
            return;
        }
        if (FightData.Instance().IsBattleGuiding == true)
        {
            return;
        }
        if (gesture.Selection == null)
        {
            return;
        }

        if (hasBattleGuide == true)
        {
            return;
        }

        if (FightData.Instance().eControlType == EControlType.CT_Auto)
        {
            return;
        }

        if (gesture.Selection.layer == LayerMask.NameToLayer("Default"))
        {
            Vector3 pos = gesture.Raycast.Hit3D.point;

            if (FightData.Instance().kCurrentArmy != null)
            {
                // The search covers all sides, so a nearer own or ally unit shadows an enemy and
                // no order is given.
                MiliBase mili = FightData.Instance().kFightMain.FindNearestMiliBaseInRangeNotPriority(pos, LockTargetDistance, ESide.SIDE_All);

                if (mili != null && mili.GetSide() == ESide.SIDE_Enemy)
                {

                    AudioManager.Instance.PlayBlockSound("Sound_110022", FightData.Instance().kCurrentArmy.GetTrans());

                    FightData.Instance().kCurrentArmy.AttackOrder(mili);
                    armysOrders[FightData.Instance().kCurrentArmy] = mili.GetTrans();
                    lineRenderUtils[FightData.Instance().kCurrentArmy].ResetLine();

                    List<Army> armys = FightData.Instance().kFightMain.GetArmysBySide(ESide.SIDE_Self);

                    for (int i = 0; i < armys.Count; i++)
                    {
                        // The current army is skipped here because it was ordered above.
                        if (armys[i] != FightData.Instance().kCurrentArmy && armys[i].CanBeAttack)
                        {
                            armys[i].AttackOrder(mili);
                            armysOrders[armys[i]] = mili.GetTrans();
                            lineRenderUtils[armys[i]].ResetLine();
                        }
                    }

                    enemys.Add(mili);
                    enemyTimes.Add(3);
                }
            }
        }
    }

    /// <summary>
    /// In auto control a tap only changes which own army is current; summoned armies can't be
    /// chosen and no order is issued.
    /// </summary>
    void AutoOrder(Vector3 pos)
    {
        Army nearArmy = FightData.Instance().kFightMain.FindNearestArmyBySideInRange(ESide.SIDE_Self, pos, LockTargetDistance, false, null);

        if (nearArmy != null && nearArmy.m_bIsSummon == false)
        {
            FightData.Instance().kCurrentArmy = nearArmy;
        }
    }

    /// <summary>
    /// With no current army a tap can only select one. With a current army, the nearest unit of any
    /// side within LockTargetDistance decides the action: nothing, an ally or an own summon gives a
    /// move order to the tap point; an enemy gives an attack order and a lock; another own army
    /// becomes the current army.
    /// </summary>
    void NotAutoOrder(Vector3 pos)
    {
        if (FightData.Instance().kCurrentArmy == null)
        {
            Army nearArmy = FightData.Instance().kFightMain.FindNearestArmyBySideInRange(ESide.SIDE_Self, pos, LockTargetDistance, false, null);
            // The guide limit only rejects a found army with the wrong id; with no army found, the
            // check below selects nothing anyway.
            if (m_nGuideNeedArmyId != 0)
            {
                if (nearArmy != null && nearArmy.GetTempId() != m_nGuideNeedArmyId)
                {
                    return;
                }
            }

            if (nearArmy != null && nearArmy.m_bIsSummon == false)
            {
                FightData.Instance().kCurrentArmy = nearArmy;
            }
        }
        else
        {
            MiliBase mili = FightData.Instance().kFightMain.FindNearestMiliBaseInRangeNotPriority(pos, LockTargetDistance, ESide.SIDE_All);
            // For example, a tap 3 units from an ally unit, with no nearer unit, counts as ground
            // and moves the current army to the tap point.
            if (mili == null || mili.GetSide() == ESide.SIDE_Ally || (mili.GetSide() == ESide.SIDE_Self && mili.m_bIsSummon))
            {
                FightData.Instance().kCurrentArmy.MoveOrder(pos);
                JudgeGuideMoveClick(pos);
                moveTarget.transform.position = pos;
                NsEffectManager.RunReplayEffect(moveTarget, true);
                // A Vector3 goal makes UpdateArrow draw a green line from the army to this point
                // while its order stays MoveOrder.
                armysOrders[FightData.Instance().kCurrentArmy] = pos;
                lineRenderUtils[FightData.Instance().kCurrentArmy].ResetLine();
            }
            else if (mili.GetSide() == ESide.SIDE_Enemy)
            {

                FightData.Instance().kCurrentArmy.AttackOrder(mili);
                // A Transform goal makes the red line follow the enemy as it moves.
                armysOrders[FightData.Instance().kCurrentArmy] = mili.GetTrans();
                lineRenderUtils[FightData.Instance().kCurrentArmy].ResetLine();

                // Lock mark of 3 seconds, counted down in Update.
                enemys.Add(mili);
                enemyTimes.Add(3);
                JudgeGuideClickArmy(mili);
            }
            else if (mili.IsArmyType())
            {
                // Switching to another own army obeys the same guide id limit as selection with no
                // current army.
                if (m_nGuideNeedArmyId != 0)
                {
                    if (mili.GetTempId() != m_nGuideNeedArmyId)
                    {
                        return;
                    }
                }
                FightData.Instance().kCurrentArmy = mili as Army;
            }
        }
    }

    /// <summary>
    /// Each guide step counts as done when the tap lands within 5 units of its target; a tap at
    /// distance 4.9 sets the flag, one at exactly 5 does not. A return inside the fourth guide
    /// block, when its flag is already set or the current army is not its m_selfOtherArmy, also
    /// skips the fifth guide check.
    /// </summary>
    void JudgeGuideMoveClick(Vector3 pos)
    {
        if (FightData.Instance().kFirstBattleGuide != null)
        {
            if (FightData.Instance().kFirstBattleGuide.m_bIfClickMove == false)
            {
                if (Vector3.Distance(pos, FightData.Instance().kFirstBattleGuide.m_nMoveTarget) < 5)
                {
                    FightData.Instance().kFirstBattleGuide.m_bIfClickMove = true;
                }
            }
        }
        if (FightData.Instance().kThirdBattleGuide != null)
        {
            if (FightData.Instance().kThirdBattleGuide.m_bIfClickMove == false)
            {
                if (Vector3.Distance(pos, FightData.Instance().kThirdBattleGuide.m_nMoveTarget) < 5)
                {
                    FightData.Instance().kThirdBattleGuide.m_bIfClickMove = true;
                }
            }
        }
        if (FightData.Instance().kFourthBattleGuide != null)
        {
            if (FightData.Instance().kFourthBattleGuide.m_bIfOtherMoveClick == true)
            {
                return;
            }
            if (FightData.Instance().kCurrentArmy != FightData.Instance().kFourthBattleGuide.m_selfOtherArmy)
            {
                return;
            }
            if (Vector3.Distance(pos, FightData.Instance().kFourthBattleGuide.m_nMoveTarget) < 5)
            {
                FightData.Instance().kFourthBattleGuide.m_bIfOtherMoveClick = true;
            }
        }
        if (FightData.Instance().kFifthBattleGuide != null)
        {
            if (FightData.Instance().kFifthBattleGuide.m_bExistSupply == false)
            {
                return;
            }
            if (FightData.Instance().kFifthBattleGuide.m_bClickSupply == true)
            {
                return;
            }
            if (Vector3.Distance(pos, FightData.Instance().kFifthBattleGuide.m_nSupplyTarget) < 5)
            {
                FightData.Instance().kFifthBattleGuide.m_bClickSupply = true;
            }
        }
    }

    /// <summary>
    /// Called only for enemy taps from NotAutoOrder, so the own-side returns below do not fire from
    /// there. Guides are checked in a fixed order and any return ends the whole method, so a tap
    /// that fails an earlier guide's check never reaches the later guides.
    /// </summary>
    void JudgeGuideClickArmy(MiliBase mili)
    {
        if (FightData.Instance().kBattleGuide != null)
        {
            if (mili.GetSide() == ESide.SIDE_Self)
            {
                return;
            }
            if (FightData.Instance().kBattleGuide.selectArmy == null)
            {
                return;
            }
            // yingdao1Finish is set only when a selectArmy exists and the tapped enemy has the
            // same temp id as zhangjiaoArmy.
            if (FightData.Instance().kBattleGuide.yingdao1Finish == false)
            {
                if (mili.GetTempId() != FightData.Instance().kBattleGuide.zhangjiaoArmy.GetTempId())
                {
                    return;
                }

                FightData.Instance().kBattleGuide.yingdao1Finish = true;
            }
        }
        if (FightData.Instance().kFirstBattleGuide != null)
        {
            if (mili != null && mili.GetSide() == ESide.SIDE_Self)
            {
                return;
            }
            if (FightData.Instance().kFirstBattleGuide.m_bIfReachTarget == false)
            {
                return;
            }
            // m_nClickEnemyIndex walks a fixed target order: 0 the first army, 1 the third army, 2
            // the doctor, 3 the boss, and only after m_bIfReachTarget is true. At index 1, tapping
            // the boss matches nothing and returns; tapping the third army sets its flag and moves
            // the index to 2.
            if (FightData.Instance().kFirstBattleGuide.m_nClickEnemyIndex == 0 && mili == FightData.Instance().kFirstBattleGuide.m_firstArmy)
            {
                FightData.Instance().kFirstBattleGuide.m_bClickFirstEnemy = true;
                FightData.Instance().kFirstBattleGuide.m_nClickEnemyIndex++;
            }
            else if (FightData.Instance().kFirstBattleGuide.m_nClickEnemyIndex == 1 && mili == FightData.Instance().kFirstBattleGuide.m_thirdArmy)
            {
                FightData.Instance().kFirstBattleGuide.m_bClickThirdEnemy = true;
                FightData.Instance().kFirstBattleGuide.m_nClickEnemyIndex++;
            }
            else if (FightData.Instance().kFirstBattleGuide.m_nClickEnemyIndex == 2 && mili == FightData.Instance().kFirstBattleGuide.m_armyDoctor)
            {
                FightData.Instance().kFirstBattleGuide.m_bClickDoctor = true;
                FightData.Instance().kFirstBattleGuide.m_nClickEnemyIndex++;
            }
            else if (FightData.Instance().kFirstBattleGuide.m_nClickEnemyIndex == 3 && mili == FightData.Instance().kFirstBattleGuide.m_armyBoss)
            {
                FightData.Instance().kFirstBattleGuide.m_bClickBoss = true;
                FightData.Instance().kFirstBattleGuide.m_nClickEnemyIndex++;
            }
            else
            {
                return;
            }
        }
        if (FightData.Instance().kSecondBattleGuide != null)
        {
            if (mili != null && mili.GetSide() == ESide.SIDE_Self)
            {
                return;
            }

            // Niufu must be tapped before the boss: until m_bIfClickNiufu is set any other target
            // returns, and in the same call where Niufu is tapped the boss check below then
            // returns because the target is not the boss.
            if (FightData.Instance().kSecondBattleGuide.m_bIfClickNiufu == false)
            {
                if (FightData.Instance().kSecondBattleGuide.m_armyNiuFu == null)
                {
                    return;
                }
                if (mili != FightData.Instance().kSecondBattleGuide.m_armyNiuFu)
                {
                    return;
                }

                FightData.Instance().kSecondBattleGuide.m_bIfClickNiufu = true;
            }

            if (FightData.Instance().kSecondBattleGuide.m_bIfClickTarget == false)
            {
                if (FightData.Instance().kSecondBattleGuide.m_targetBoss == null)
                {
                    return;
                }
                if (mili != FightData.Instance().kSecondBattleGuide.m_targetBoss)
                {
                    return;
                }
                FightData.Instance().kSecondBattleGuide.m_bIfClickTarget = true;
            }

        }
        if (FightData.Instance().kThirdBattleGuide != null)
        {
            if (mili != null && mili.GetSide() == ESide.SIDE_Self)
            {
                return;
            }
            // Counts the counsellor tap only while m_nFightFocusTime is 1.
            if (FightData.Instance().kThirdBattleGuide.m_nFightFocusTime == 1 && mili == FightData.Instance().kThirdBattleGuide.m_armyCounSellor)
            {
                FightData.Instance().kThirdBattleGuide.m_bIfClickHero_1 = true;
            }
        }
        if (FightData.Instance().kFourthBattleGuide != null)
        {
            if (mili != null && mili.GetSide() == ESide.SIDE_Self)
            {
                return;
            }

            if (mili != FightData.Instance().kFourthBattleGuide.m_enemyBoss)
            {
                return;
            }

            // Both fourth-guide flags need the enemy boss as target; which one is set depends on
            // which own army is current, and the back-stab flag also needs the other army's
            // reach-target step done first.
            if (FightData.Instance().kFourthBattleGuide.m_bIfTankAttackBoss == false && FightData.Instance().kCurrentArmy == FightData.Instance().kFourthBattleGuide.m_selfTankArmy)
            {
                FightData.Instance().kFourthBattleGuide.m_bIfTankAttackBoss = true;
            }

            if (FightData.Instance().kFourthBattleGuide.m_bIfOtherBackStab == false && FightData.Instance().kCurrentArmy == FightData.Instance().kFourthBattleGuide.m_selfOtherArmy && FightData.Instance().kFourthBattleGuide.m_bIfOtherReachTarget == true)
            {
                FightData.Instance().kFourthBattleGuide.m_bIfOtherBackStab = true;
            }

        }

        if (FightData.Instance().kLvBuBattleGuide != null)
        {
            if (mili != null && mili.GetSide() == ESide.SIDE_Self)
            {
                return;
            }

            if (mili != FightData.Instance().kLvBuBattleGuide.m_armyLvBu)
            {
                return;
            }

            // Set when the enemy Lv Bu army is tapped while m_armyGuanyu is the current army.
            if (FightData.Instance().kLvBuBattleGuide.m_bGuanYuBeiXi == false && FightData.Instance().kCurrentArmy == FightData.Instance().kLvBuBattleGuide.m_armyGuanyu)
            {
                FightData.Instance().kLvBuBattleGuide.m_bGuanYuBeiXi = true;
            }
        }

        //董卓引导
        if (FightData.Instance().kDongZhuoBattleGuide != null)
        {
            if (mili != null && mili.GetSide() == ESide.SIDE_Self)
            {
                return;
            }
            if (mili != FightData.Instance().kDongZhuoBattleGuide.m_armyDongZhuo)
            {
                return;
            }

            // Set when the enemy Dong Zhuo army is tapped while this guide's m_armyLvBu is the
            // current army.
            if (FightData.Instance().kDongZhuoBattleGuide.m_bSelectDongZhuo == false && FightData.Instance().kCurrentArmy == FightData.Instance().kDongZhuoBattleGuide.m_armyLvBu)
            {
                FightData.Instance().kDongZhuoBattleGuide.m_bSelectDongZhuo = true;
            }
        }
    }

    /// <summary>
    /// Per army: dead, or no current order, hides the line. A Vector3 goal draws a green line only
    /// while the order is MoveOrder and hides it for MoveAttackOrder; a Transform goal draws a red
    /// line to the target's position this frame. A false goal, or a Vector3 with any other order
    /// kind, leaves the line as it was.
    /// </summary>
    void UpdateArrow()
    {
        Dictionary<Army, System.Object>.Enumerator it = armysOrders.GetEnumerator();
        while (it.MoveNext())
        {
            if (it.Current.Key.IsDead())
            {
                lineRenderUtils[it.Current.Key].gameObject.SetActive(false);
                continue;
            }

            if (it.Current.Key.m_eArmyOrder == Army.eArmyOrder.None)
            {
                lineRenderUtils[it.Current.Key].gameObject.SetActive(false);
                continue;
            }

            if (it.Current.Value.GetType() == typeof(Vector3) && (it.Current.Key.m_eArmyOrder == Army.eArmyOrder.MoveOrder))
            {
                Vector3 temp = (Vector3)it.Current.Value;
                lineRenderUtils[it.Current.Key].gameObject.SetActive(true);
                lineRenderUtils[it.Current.Key].SetPosition(it.Current.Key.GetPos(), temp, Color.green);
            }
            else if (it.Current.Value.GetType() == typeof(Vector3) && (it.Current.Key.m_eArmyOrder == Army.eArmyOrder.MoveAttackOrder))
            {
                 lineRenderUtils[it.Current.Key].gameObject.SetActive(false);
            }
            else if (it.Current.Value.GetType() == typeof(Transform))
            {
                Transform temp = it.Current.Value as Transform;
                Vector3 tempPos = temp.position;
                lineRenderUtils[it.Current.Key].gameObject.SetActive(true);
                lineRenderUtils[it.Current.Key].SetPosition(it.Current.Key.GetPos(), tempPos, Color.red);
            }
        }
    }

    /// <summary>
    /// Uses the same null guards as OnDisable and runs every frame while control is automatic.
    /// </summary>
    void DisableArrow()
    {
        Dictionary<Army, System.Object>.Enumerator it = armysOrders.GetEnumerator();
        while (it.MoveNext())
        {
            if (lineRenderUtils[it.Current.Key] != null)
            {
                if (lineRenderUtils[it.Current.Key].gameObject != null)
                {
                    lineRenderUtils[it.Current.Key].gameObject.SetActive(false);
                }
            }
        }
    }
}
