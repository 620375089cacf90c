/*
 * Maps behaviour-tree kinds to concrete tree classes and back, and defines the numeric id ranges
 * for action and decorator nodes. A TreeType plus an agent goes into InstantiateTree, which builds
 * the matching BTMiliBase tree. Type runs the same mapping in reverse for a tree that already
 * exists. ActionType ids run from 1 to 96 and the single DecoratorType id is 97, and IsAction and
 * IsDecorator test an int against those two ranges. Alias members in ActionType and TreeType reuse
 * the values of primary members, so either spelling selects the same node or tree.
 */
using System;
using Behave.Runtime;

public class BLMiliBase
{
    /// <summary>
    /// Ids are contiguous from 1 to 96, with Unknown as the highest. IsAction uses Unknown as its
    /// upper bound, so any action numbered above 96 would test false.
    /// </summary>
    public enum ActionType
    {
        Attack = 1,
        AttackBefore = 2,
        AttackCast = 3,
        AttackOrderComplete = 4,
        BeBeatBack = 5,
        BeDrag = 6,
        BeRise = 7,
        BeVertigo = 8,
        BigSkillCast = 9,
        Blinking = 10,
        CanResurrect = 11,
        ChangeTarget = 12,
        ChaosTarget = 13,
        CheckHpMore = 14,
        Concussion = 15,
        Dead = 16,
        Destory = 17,
        Follow = 18,
        FollowOffset = 19,
        GameBegin = 20,
        HasAttackSkill = 21,
        HasEnemyInViewRange = 22,
        HasItemOnPath = 23,
        HasItemTarget = 24,
        hasNextPatrolPoint = 25,
        Hide = 26,
        Idle = 27,
        IsAttackCast = 28,
        IsAuto = 29,
        IsBeBeatBack = 30,
        IsBeDrag = 31,
        IsBeRise = 32,
        IsBeSlient = 33,
        IsBeTaunt = 34,
        IsBigSkillCast = 35,
        IsBlinking = 36,
        IsChaos = 37,
        IsConcussion = 38,
        IsCurrentPatrolPosComplete = 39,
        IsDead = 40,
        IsGameEnd = 41,
        IsHasAttackOrder = 42,
        IsHasMoveAttackOrder = 43,
        IsHasMoveOrder = 44,
        IsHasRetreatOrder = 45,
        IsHold = 46,
        IsInAttackRange = 47,
        IsInExitRange = 48,
        IsInGate = 49,
        IsLifeTimeOut = 50,
        IsMoBa = 51,
        IsNotAutoToAuto = 52,
        IsNPC = 53,
        IsPatrolComplete = 54,
        IsPatrolCompleteHide = 55,
        IsSelfSideNotCurrent = 56,
        IsShowFinish = 57,
        IsSkillAutoCast = 58,
        IsSmallSkillCast = 59,
        IsSummon = 60,
        IsTargetCanAttack = 61,
        IsVertigo = 62,
        IsWin = 63,
        LockTarget = 64,
        Lose = 65,
        MobaStartBegin = 66,
        MobaStartFinish = 67,
        Move = 68,
        MoveAttackOrderComplete = 69,
        MoveOrderComplete = 70,
        MoveToAttack = 71,
        NeedFollow = 72,
        NeedMobaStart = 73,
        NeedPatrol = 74,
        NotAutoToAutoTimer = 75,
        Patrol = 76,
        PatrolStayTimeOver = 77,
        Resurrect = 78,
        ResurrectTimer = 79,
        Retreat = 80,
        SelectTarget = 81,
        SetAttacker = 82,
        SetItemPos = 83,
        SetMobaStartMovePos = 84,
        SetNextPatrolPos = 85,
        SetSupplyPos = 86,
        Show = 87,
        Sink = 88,
        Skill = 89,
        StartSkill = 90,
        UnRetreat = 91,
        UpdateFollowPos = 92,
        UpdateMovePos = 93,
        UpdateTargetPos = 94,
        Win = 95,
        Unknown = 96,
        // The names BTMiliBaseT2 and T15 (suffix Action) and T11 (prefix Army_) use for the same actions.
        AttackBeforeAction = AttackBefore, AttackCastAction = AttackCast,
        ChangeTargetAction = ChangeTarget, FollowAction = Follow, FollowOffsetAction = FollowOffset,
        GameBeginAction = GameBegin, HasAttackSkillAction = HasAttackSkill, HideAction = Hide,
        IdleAction = Idle, IsCurrentPatrolPosCompleteAction = IsCurrentPatrolPosComplete,
        IsHoldAction = IsHold, IsInAttackRangeAction = IsInAttackRange,
        IsPatrolCompleteAction = IsPatrolComplete,
        IsPatrolCompleteHideAction = IsPatrolCompleteHide,
        IsSelfSideNotCurrentAction = IsSelfSideNotCurrent, IsShowFinishAction = IsShowFinish,
        IsTargetCanAttackAction = IsTargetCanAttack, MobaStartBeginAction = MobaStartBegin,
        MobaStartFinishAction = MobaStartFinish, MoveAction = Move,
        MoveToAttackAction = MoveToAttack, NeedFollowAction = NeedFollow,
        NeedMobaStartAction = NeedMobaStart, NeedPatrolAction = NeedPatrol, PatrolAction = Patrol,
        PatrolStayTimeOverAction = PatrolStayTimeOver, SelectTargetAction = SelectTarget,
        SetAttackerAction = SetAttacker, SetMobaStartMovePosAction = SetMobaStartMovePos,
        SetNextPatrolPosAction = SetNextPatrolPos, ShowAction = Show, StartSkillAction = StartSkill,
        UpdateFollowPosAction = UpdateFollowPos, UpdateTargetPosAction = UpdateTargetPos,
        hasNextPatrolPointAction = hasNextPatrolPoint,
        Army_Idle = Idle, Army_IsHold = IsHold, Army_Patrol = Patrol,
    }
    
    public enum ContextType
    {
        Unknown = 1,
    }
    
        public enum DecoratorType
        {
            /// <summary>
            /// 97 starts right after ActionType.Unknown = 96, so the ranges tested by IsAction and
            /// IsDecorator never overlap.
            /// </summary>
            Unknown = 97,
        }
    
    public enum PriorityType
    {
        Unknown = 0,
    }
    
    public enum TreeType
    {
        /// <summary>
        /// Values 0 to 18 match the numeric suffix of the tree class built for them; for example,
        /// Army_Patrol = 11 builds BTMiliBaseT11. Unknown = 19 has no tree.
        /// </summary>
        Army_AutoCore = 0,
        Army_AutoCoreSimple = 1,
        Army_AutoNPC = 2,
        Army_AutoSummon = 3,
        Army_Behave = 4,
        Army_Common = 5,
        Army_Dead = 6,
        Army_Follow = 7,
        Army_InGate = 8,
        Army_Move = 9,
        Army_NotAutoCore = 10,
        Army_Patrol = 11,
        Army_Retreat = 12,
        Collection = 13,
        Gate = 14,
        Start = 15,
        Supply = 16,
        Tower = 17,
        Trap = 18,
        Unknown = 19,
        // The names the agents in ArmyBehave and BItem*Behave ask for.
        TT_Army = Army_Behave,
        TreeType_BItemCollectionBehave_Default = Collection, TreeType_BItemGateBehave_Default = Gate,
        TreeType_BItemSupplyBehave_Default = Supply, TreeType_BItemTowerBehave_Default = Tower,
        TreeType_BItemTrapBehave_Default = Trap,
    }

    /// <summary>
    /// Overload for the concrete agent type. It builds nine tree types directly, each with the same
    /// class the IAgent overload would pick for it, and passes every other type on.
    /// </summary>
    public static Tree InstantiateTree(TreeType treeType, BAMiliBase_MiliBaseBehave agent)
    {
        switch (treeType)
        {
            case TreeType.Gate: return new BTMiliBaseT14(agent);
            case TreeType.Tower: return new BTMiliBaseT17(agent);
            case TreeType.Army_NotAutoCore: return new BTMiliBaseT10(agent);
            case TreeType.Start: return new BTMiliBaseT15(agent);
            case TreeType.Trap: return new BTMiliBaseT18(agent);
            case TreeType.Supply: return new BTMiliBaseT16(agent);
            case TreeType.Army_AutoCore: return new BTMiliBaseT0(agent);
            case TreeType.Army_Behave: return new BTMiliBaseT4(agent);
            case TreeType.Army_AutoCoreSimple: return new BTMiliBaseT1(agent);

            default:
                // The cast to IAgent makes overload resolution pick the general overload. Without
                // it, the call would bind to this method again and recurse until the stack
                // overflows. Types with no tree here, such as Unknown, end up as null.
                return InstantiateTree(treeType, (IAgent)agent);
        }
    }
    
    /// <summary>
    /// Builds one tree per concrete TreeType value from 0 to 18. Unknown, or any int cast to
    /// TreeType outside that range, returns null, so callers get no tree for those values.
    /// </summary>
    public static Tree InstantiateTree(TreeType treeType, IAgent agent)
    {
        switch (treeType)
        {
            case TreeType.Army_AutoCore: return new BTMiliBaseT0(agent);
            case TreeType.Army_AutoCoreSimple: return new BTMiliBaseT1(agent);
            case TreeType.Army_AutoNPC: return new BTMiliBaseT2(agent);
            case TreeType.Army_AutoSummon: return new BTMiliBaseT3(agent);
            case TreeType.Army_Behave: return new BTMiliBaseT4(agent);
            case TreeType.Army_Common: return new BTMiliBaseT5(agent);
            case TreeType.Army_Dead: return new BTMiliBaseT6(agent);
            case TreeType.Army_Follow: return new BTMiliBaseT7(agent);
            case TreeType.Army_InGate: return new BTMiliBaseT8(agent);
            case TreeType.Army_Move: return new BTMiliBaseT9(agent);
            case TreeType.Army_NotAutoCore: return new BTMiliBaseT10(agent);
            case TreeType.Army_Patrol: return new BTMiliBaseT11(agent);
            case TreeType.Army_Retreat: return new BTMiliBaseT12(agent);
            case TreeType.Collection: return new BTMiliBaseT13(agent);
            case TreeType.Gate: return new BTMiliBaseT14(agent);
            case TreeType.Start: return new BTMiliBaseT15(agent);
            case TreeType.Supply: return new BTMiliBaseT16(agent);
            case TreeType.Tower: return new BTMiliBaseT17(agent);
            case TreeType.Trap: return new BTMiliBaseT18(agent);

            default:
                return null;
        }
    }

    /// <summary>
    /// Reverse of InstantiateTree: it tests the runtime class in order and returns the first match.
    /// A null tree, or a tree of any class not listed, gives TreeType.Unknown, because an is test
    /// never matches null.
    /// </summary>
    public static TreeType Type(Tree tree)
    {
        if (tree is BTMiliBaseT0) return TreeType.Army_AutoCore;
        if (tree is BTMiliBaseT1) return TreeType.Army_AutoCoreSimple;
        if (tree is BTMiliBaseT2) return TreeType.Army_AutoNPC;
        if (tree is BTMiliBaseT3) return TreeType.Army_AutoSummon;
        if (tree is BTMiliBaseT4) return TreeType.Army_Behave;
        if (tree is BTMiliBaseT5) return TreeType.Army_Common;
        if (tree is BTMiliBaseT6) return TreeType.Army_Dead;
        if (tree is BTMiliBaseT7) return TreeType.Army_Follow;
        if (tree is BTMiliBaseT8) return TreeType.Army_InGate;
        if (tree is BTMiliBaseT9) return TreeType.Army_Move;
        if (tree is BTMiliBaseT10) return TreeType.Army_NotAutoCore;
        if (tree is BTMiliBaseT11) return TreeType.Army_Patrol;
        if (tree is BTMiliBaseT12) return TreeType.Army_Retreat;
        if (tree is BTMiliBaseT13) return TreeType.Collection;
        if (tree is BTMiliBaseT14) return TreeType.Gate;
        if (tree is BTMiliBaseT15) return TreeType.Start;
        if (tree is BTMiliBaseT16) return TreeType.Supply;
        if (tree is BTMiliBaseT17) return TreeType.Tower;
        if (tree is BTMiliBaseT18) return TreeType.Trap;

        return TreeType.Unknown;
    }
    
    /// <summary>
    /// Inclusive range check: 1 and 96 return true, while 0 and 97 return false. Alias ids always
    /// fall inside the range because they reuse primary values.
    /// </summary>
    public static bool IsAction(int id)
    {
        return id >= 1 && id <= (int)ActionType.Unknown;
    }
    
        /// <summary>
        /// The range runs from 97 to DecoratorType.Unknown, which is also 97, so only id 97 passes.
        /// An id of 96 is an action, and 98 is neither an action nor a decorator.
        /// </summary>
        public static bool IsDecorator(int id)
        {
            return id >= 97 && id <= (int)DecoratorType.Unknown;
        }
}
