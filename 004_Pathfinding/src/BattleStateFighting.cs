/*
 * Runs the active-combat state of a battle state machine. On entry it clears per-battle
 * bookkeeping, parses the level's win rule, lose rules and three star conditions from delimited
 * strings held in FightData, and turns on player input and battle views. On each update with no
 * result yet, it advances the clock and judges the star, win and lose rules against the kill,
 * death, loot and patrol tallies that TriggerCheck keeps in FightData from FightData_Change
 * events. Once a result exists it finalises stars and their texts, waits two seconds and sends the
 * result once, and CheckTransitions leaves when result data arrives or the activity ends.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections.Generic;
using UnityEngine;

public class BattleStateFighting : FSMState
{
    /// <summary>
    /// Seconds left before the result is sent once a win or loss is decided. Enter sets it to 2,
    /// and Update counts it down only after eBattleResult has left BR_Null.
    /// </summary>
    private float m_fTime;
    /// <summary>
    /// Guards SendFightResult so it runs once per Enter, even though Update keeps running every
    /// frame while the state waits for CheckTransitions to move on.
    /// </summary>
    private bool m_bSendResult;
    /// <summary>
    /// Set after the final stars and their texts are computed, so that work and the hiding of the
    /// fight views happen only on the first frame after the result is decided.
    /// </summary>
    private bool m_bJudgeFinish;
    /// <summary>
    /// Update returns at once until InitReqv has parsed every condition and set this flag, because
    /// all checks index the tables InitReqv fills.
    /// </summary>
    private bool m_bInitReqv;

    /// <summary>
    /// Parsed from m_winnintReq by InitReqv and read only by the JudgeResult branch of the matching
    /// win type. For example, WR_KillMonster needs the summed deaths of tempId
    /// m_WinningReqv_KillMonster to reach m_WinningReqv_KillMonsterNum.
    /// </summary>
    private int m_WinningReqv_KillMonster;
    private int m_WinningReqv_KillMonsterNum;

    private int m_WinningReqv_GetItem;
    private int m_WinningReqv_GetItemCount;

    private int m_WinningReqv_ReachTargetArmy;
    private int m_WinningReqv_ReachTargetArmyNum;

    /// <summary>
    /// Elapsed seconds since m_TimeStart that must be strictly exceeded for WR_SurvivalTime to win.
    /// </summary>
    private float m_WinningReqv_SurvivalTime;

    /// <summary>
    /// For WR_AllyEscapeNum these hold the escaped count needed, the ally tempId that is tracked,
    /// and the number of such ally entries in the wave setup, counted by GetSpecArmyCount.
    /// </summary>
    private int m_WinningReqv_EscapeNum;
    private int m_WinningReqv_EscapeTempId;
    private int m_WinningReqv_EscapeTotalNum;

    /// <summary>
    /// For WR_CalcKillNumAfterAllDead these hold the monster tempId that is counted and how many of
    /// it must have died once the whole enemy side is dead.
    /// </summary>
    private int m_WinningReqv_CalcKillMonsterId;
    private int m_WinningReqv_CalcKillMonsterNum;

    /// <summary>
    /// Holds one flag per lose type, set by InitReqv. JudgeResult turns slot i back into a
    /// FightLoseReqv by casting i + 1, so slot 0 must hold the type whose value is 1, and likewise
    /// for all five slots.
    /// </summary>
    private bool[] m_Lose_Trigger = new bool [5];
    /// <summary>
    /// Has one entry per distinct ally tempId named in the lose rules. A tempId that is repeated
    /// keeps the last limit parsed.
    /// </summary>
    private Dictionary<int, int> m_LoseReqv_AllyDeadNum; //key = tempId, value = num   

    /// <summary>
    /// Read by the LR_SelfDead check, which sums FightData.ArmyDeadNum by tempId and loses as soon
    /// as any limit is reached.
    /// </summary>
    private Dictionary<int, int> m_LoseReqv_SelfDeadNum; //key = tempId, value = num

    /// <summary>
    /// Number of enemy armies with a finished patrol at which LR_EscapeNum loses; reaching the
    /// number counts.
    /// </summary>
    private int m_LoseReqv_EscapeNum;

    /// <summary>
    /// Time.time when fighting started, and every elapsed-time check subtracts it. It is held as an
    /// ObscuredFloat from the anti-cheat library and converts implicitly wherever it is used as a
    /// float.
    /// </summary>
    private ObscuredFloat m_TimeStart;
    /// <summary>
    /// UpdateCheck refreshes the published elapsed time at this step in seconds. m_TimeNext is the
    /// elapsed mark at which the next refresh is due.
    /// </summary>
    private float m_TimeInterval = 1.0f;
    private float m_TimeNext;
    /// <summary>
    /// Copied from FightData.TimeReqv. Only its Value is used: as the seconds sent with the time
    /// mode, and as the limit for LR_TimeRunOut.
    /// </summary>
    private KeyValuePair<int, int> m_TimeMode;

    //key = star condition index ,value = <key = sub condition index ,value = param>
    private Dictionary<int, Dictionary<int, int>> m_ReqvKillMonsterTempID;
    /// <summary>
    /// These tables are filled by InitReqv and read by Judge and GetFinnalStarAccount at
    /// [slot][sub-condition index]. Reading a pair that was never parsed throws
    /// KeyNotFoundException, so the condition type at each index must be the same in both places.
    /// </summary>
    private Dictionary<int, Dictionary<int, int>> m_ReqvKillMonsterNum;
    private Dictionary<int, Dictionary<int, int>> m_ReqvItemGetTempId;
    private Dictionary<int, Dictionary<int, int>> m_ReqvItemGetNum;
    private Dictionary<int, Dictionary<int, float>> m_ReqvTimeSurvival;
    private Dictionary<int, Dictionary<int, float>> m_ReqvHeroRemainNum;
    private Dictionary<int, Dictionary<int, float>> m_ReqvHeroRemainHp;
    private Dictionary<int, Dictionary<int, float>> m_ReqvTimeWinning;
    private Dictionary<int, Dictionary<int, int>> m_ReqvUnitTempId;
    private Dictionary<int, Dictionary<int, float>> m_ReqvUnitHpDeadLine;
    private Dictionary<int, Dictionary<int, MiliBase>> m_ReqvUnit;
    /// <summary>
    /// Snapshot of the self side's non-summon armies, taken by InitReqv for SC_AllHeroRemainHp.
    /// Armies that appear later are not in it.
    /// </summary>
    private List<Army> m_ReqvSelfArmyHp = new List<Army>();
    private Dictionary<int, Dictionary<int, float>> m_ReqvSelfArmyHpDeadLine;
    private Dictionary<int, Dictionary<int, int>> m_ReqvContinueKillNum;
    private Dictionary<int, Dictionary<int, int>> m_ReqvEscortArmyID;
    private Dictionary<int, Dictionary<int, int>> m_ReqvEscortArmyNum;
    private Dictionary<int, Dictionary<int, int>> m_ReqvTotalDeadNum;
    private Dictionary<int, Dictionary<int, int>> m_ReqvPerDeadNum;
    private Dictionary<int, Dictionary<int, int>> m_ReqvNoContainArmy;
    private Dictionary<int, Dictionary<int, int>> m_ReqvOnlyContainArmy;
    private Dictionary<int, Dictionary<int, int>> m_ReqvSpecMonsterNeverDead;

    /// <summary>
    /// Both listeners are added once here rather than in Enter. They stay registered across Enter
    /// and Exit until OnDispose removes them, so FightData_Change events keep reaching
    /// TriggerCheck.
    /// </summary>
    public BattleStateFighting(StateID eID, GameObject kGameObject): base(eID, kGameObject)
    {
        LogicEventDispatcher.Instance.AddListener(LogicEventType.Skill_Cast, OnSkillCast);
        LogicEventDispatcher.Instance.AddListener(LogicEventType.FightData_Change, TriggerCheck);
    }

    public override void Enter()
    {
        // The per-battle flags are reset first, so a state entered again sends its result again
        // and Update waits for InitReqv.
        m_fTime = 2;
        m_bSendResult = false;
        m_bJudgeFinish = false;
        m_bInitReqv = false;

        FightData.Instance().bStartFighting = true;
        Debuger.Log("fight Fight State Enter");
        
        GUIManager.Instance.ShowView<FightFloatingMessageView>();

        // ResetFightData zeroes m_TimeStart and InitReqv sets it again to Time.time, so the clock
        // effectively starts in InitReqv. ResetFightData must run before InitReqv, or the freshly
        // parsed tables would be replaced by empty ones.
        m_TimeStart = Time.time;
        ResetFightData();
        InitReqv();

        // The fight event manager may be absent. When it is present it is initialised here, and
        // JudgeResult later skips judging while it reports an event in progress.
        if (FightData.Instance().kFightEventManager != null)
        {
            FightData.Instance().kFightEventManager.Init();
        }
        FightData.Instance().kBattleEffectCtrl.ActivateNormal();
        FightData.Instance().kBattleCamera.curState = BattleCameraState.BATTLE_CAMERA_SID_NORMAL;
        // activate player inputer
        FightData.Instance().kPlayerOrder.enabled = true;

        // For every battle type except the first battle, the self army that starts under player
        // control becomes the current army.
        if (FightData.Instance().eBattleType != EBattleType.BT_FIRST_BATTLE)
        {
            FightData.Instance().kCurrentArmy = FightData.Instance().kFightMain.FindStartSelfArmyCanControl();
        }


        // World boss and force boss battles each get their own details view on top of the floating
        // message view.
        if (FightData.Instance().eBattleType == EBattleType.BT_WORLD_BOSS)
        {
            //Show WorldBossFightDetailsView
            GUIManager.Instance.ShowView<WorldBossFightDetailsView>();                                            
        }
        else if (FightData.Instance().eBattleType == EBattleType.BT_FORCEBOSS)
        {
            GUIManager.Instance.ShowView<ForceBossFightDetailsView>();
        }
        base.Enter();
    }

    public override void Exit()
    {
        Debuger.Log("fight Fight State Exit");
        // Input is turned off and the pending wait-view timer is destroyed, so the view cannot
        // appear after the state is left. timeScale is put back to 1 so a pause or speed change
        // made during the fight does not carry over.
        base.Exit();
        FightData.Instance().kPlayerOrder.enabled = false;
        TimerManager.Instance.Destroy("WaitToShowFightResultView");
        Time.timeScale = 1;
    }

    /// <summary>
    /// Counterpart of the constructor. Until this runs, the dispatcher still holds both handlers of
    /// this object.
    /// </summary>
    public void OnDispose()
    {
        LogicEventDispatcher.Instance.RemoveListener(LogicEventType.Skill_Cast, OnSkillCast);
        LogicEventDispatcher.Instance.RemoveListener(LogicEventType.FightData_Change, TriggerCheck);
    }

    /// <summary>
    /// Leaves when FightData holds battle result data and a fight main: a taskState of 2 goes to
    /// the finish-talking state and any other value goes to the result state. Without result data,
    /// some activity battles jump to the result state early: world boss and chibi when their
    /// function details report closed (missing details do not count), force boss when no boss
    /// exists, and force fuben when its start time is 0. Otherwise returning its own ID keeps the
    /// state.
    /// </summary>
    public override StateID CheckTransitions()
    {
        if ((FightData.Instance().m_BattleResultData != null) && (FightData.Instance().kFightMain != null))
        {
            if (FightData.Instance().m_BattleResultData.taskState == 2) 
            {
                return StateID.BATTLE_SID_FINISH_TALKING; 
            }
            
            return StateID.BATTLE_SID_RESULT;
        }
        else
        {
            if (FightData.Instance().eBattleType == EBattleType.BT_WORLD_BOSS)
            {
                ActFunctionManager.FunctionDetails functionDetails = GamePlayer.Instance.GetActFunctionManager().GetFunctionDeatils(ActFunctionManager.FUNCTIONTYPE.WORLDBOSS);

                if (functionDetails != null && functionDetails.isOpen == false)
                {
                    return StateID.BATTLE_SID_RESULT;
                }
            }
            else if (FightData.Instance().eBattleType == EBattleType.BT_CHIBI)
            {
                ActFunctionManager.FunctionDetails functionDetails = GamePlayer.Instance.GetActFunctionManager().GetFunctionDeatils(ActFunctionManager.FUNCTIONTYPE.CHIBIZHIZHAN);

                if (functionDetails != null && functionDetails.isOpen == false)
                {
                    return StateID.BATTLE_SID_RESULT;
                }
            }
            else if (FightData.Instance().eBattleType == EBattleType.BT_FORCEBOSS)
            {
                if (!GamePlayer.Instance.GetForceManager().m_bIsExistBoss)
                {
                    return StateID.BATTLE_SID_RESULT;
                }
            }
            else if (FightData.Instance().eBattleType == EBattleType.BT_FORCE_FB_BOSS ||  FightData.Instance().eBattleType == EBattleType.BT_FORCE_FB_NORMAL)
            {
                if (GamePlayer.Instance.GetForceManager().ForceFubenManager.m_startTime == 0)
                {
                    return StateID.BATTLE_SID_RESULT;
                }
            }
        }
       
        return m_eID;
    }

    public override void Update(float fDelta)
    {
        // Nothing is judged until InitReqv has finished, because every check reads the tables it
        // fills.
        if (m_bInitReqv == false)
        {
            return;
        }

        // While the battle is undecided, the elapsed seconds go to the UI, the clock advances, and
        // the star and result checks run. The checks are skipped when timeScale is 0, so a paused
        // game can neither win nor lose.
        if (FightData.Instance().eBattleResult == EBattleResult.BR_Null)
        {
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.FightUI_TIME, (Time.time - m_TimeStart));
            UpdateCheck();
            if (Time.timeScale != 0)
            {
                CheckStarCondition();
                CheckResult();
            }
           
            // This test sits inside the BR_Null branch, so it is true only on the frame in which
            // CheckResult has just set the win, and the effect and sound start once. The last-kill
            // effect needs a kill-type win rule and a current army; the sound is skipped while a
            // battle guide exists.
            if (FightData.Instance().eBattleResult == EBattleResult.BR_Win)
            {
                string strWinningReq = FightData.Instance().m_winnintReq;
                FightWinningReqv swinningReqv = (FightWinningReqv)XmlHelper.GetIntValue(strWinningReq, 0);
                if (swinningReqv == FightWinningReqv.WR_KillAllEnemy || swinningReqv == FightWinningReqv.WR_KillMonster)
                {
                    if (FightData.Instance().kCurrentArmy != null)
                    {
                        FightData.Instance().kBattleEffectCtrl.ActivateLastKill();
                    }
                }
                if (FightData.Instance().kBattleGuide == null)
                {
                    AudioManager.Instance.PlayLoop2DSound("Sound_140004");
                }
            }
        }
        else
        {
            // Once decided, m_fTime (set to 2 in Enter) counts down the delay before the result is
            // sent.
            m_fTime -= fDelta;
            
            // Runs on the first decided frame only. GetFinalResultStars re-checks every condition
            // against the settled result, and GetFinnalStarAccount uses those flags to color its
            // texts, so the two calls must stay in this order.
            if (m_bJudgeFinish == false)
            {
                GetFinalResultStars();
                GetFinnalStarAccount();
                GUIManager.Instance.HideView<FightView>();
                GUIManager.Instance.HideView<FightFloatingMessageView>();
                SpringTextManager.Instance.Hide();
                m_bJudgeFinish = true;
            }

            // After the two-second delay the result is sent once; at 60 frames per second this is
            // about 120 frames. Except in the first battle, a 15-second real-time timer then shows
            // a waiting view, and Exit destroys that timer if the state is left first.
            if (m_fTime < 0 && m_bSendResult == false)
            {
                m_bSendResult = true;
                FightData.Instance().SendFightResult();

                if(FightData.Instance().eBattleType != EBattleType.BT_FIRST_BATTLE)
                {
                    TimerManager.Instance.AddRealTimer("WaitToShowFightResultView", 15.0f, OnShowFightResultWaitView);
                }
               
            }
        }
    }

    /// <summary>
    /// Timer callback. It fires only if the state is still active 15 seconds after the result was
    /// sent, since Exit removes the timer.
    /// </summary>
    private void OnShowFightResultWaitView()
    {
        GUIManager.Instance.ShowView<FightResultWaitView>();
    }

    /// <summary>
    /// The event payload holds the casting army at index 0 and its skill description at index 1.
    /// Each becomes null if its object has another type, and both are passed to the effect
    /// controller.
    /// </summary>
    void OnSkillCast(EventPackage package)
    {
        Army skillArmy = package.EventObject[0] as Army;
        SkillDesc sDesc = package.EventObject[1] as SkillDesc;
        FightData.Instance().kBattleEffectCtrl.ActivateSkillCast(skillArmy, sDesc);
    }

    /// <summary>
    /// With an empty win requirement, JudgeResult is not called at all, so that battle checks
    /// neither win rules nor lose rules here.
    /// </summary>
    private void CheckResult()
    {
        if (FightData.Instance().m_winnintReq != string.Empty)
        {
           JudgeResult();
        }
    }

    /// <summary>
    /// CheckStarCondition runs once more so that conditions depending on the final result, such as
    /// SC_WinningTime or SC_NotContainArmyType, see it. On a win the star total is the sum of the
    /// award counts of the met slots: slots awarding 1, 1 and 2, with slots 0 and 2 met, give 3.
    /// kResultStars gets one flag per configured slot only, so a skipped slot moves the later flags
    /// down one index.
    /// </summary>
    private void GetFinalResultStars()
    {
        CheckStarCondition();

        if (FightData.Instance().eBattleResult == EBattleResult.BR_Win)
        {
            List<bool> bStarResult = new List<bool>();
            int numStars = 0;
            for (int i = 0; i < 3; i++)
            {
                if (FightData.Instance().m_starReq[i].Length != 0)
                {
                    if (FightData.Instance().m_starReq[i][0] == string.Empty)
                    {
                        continue;
                    }
                    bStarResult.Add(FightData.Instance().ifSatisfyCondition[i]);
                    if (FightData.Instance().ifSatisfyCondition[i])
                    {
                        numStars += FightData.Instance().StarReqvAwardCount[i];
                    }
                }
            }
            FightData.Instance().kResultStars = bStarResult;
            FightData.Instance().nResultStars = numStars;
        }
        else if (FightData.Instance().eBattleResult == EBattleResult.BR_Lose)
        {
            // On a loss the star total becomes -1 and every condition flag is cleared, so the
            // result texts built next show every star as unmet.
            FightData.Instance().nResultStars = -1;
            for (int i = 0; i < FightData.Instance().ifSatisfyCondition.Length; i++)
            {
                FightData.Instance().ifSatisfyCondition[i] = false;
            }
        }
    }

    /// <summary>
    /// Win rules are checked first. The rule type is field 0 of m_winnintReq, and its parameters
    /// were parsed by InitReqv. FightData's tallies are keyed by unit object, so each check sums
    /// the values of all units that share the wanted tempId. Nothing is judged while a fight event
    /// is running.
    /// </summary>
    private void JudgeResult()
    {
        if (FightData.Instance().kFightEventManager != null && FightData.Instance().kFightEventManager.IsInFightEvent())
        {
            return;
        }
        string strWinningReq = FightData.Instance().m_winnintReq;
        FightWinningReqv swinningReqv = (FightWinningReqv)XmlHelper.GetIntValue(strWinningReq, 0);
        switch (swinningReqv)
        {
            // Example: a rule needing 5 deaths of tempId 1001, with two such units whose death
            // counts are 3 and 2, sums to 5 and wins.
            case FightWinningReqv.WR_KillMonster:       
                int killNum = 0;
                foreach (KeyValuePair<MiliBase, int> kill in FightData.Instance().MonsterDeadNum)
                {
                    if (kill.Key.GetTempId() == m_WinningReqv_KillMonster)
                    {
                        killNum += kill.Value;
                    }
                }
                if (killNum >= m_WinningReqv_KillMonsterNum)
                {
                    FightData.Instance().eBattleResult = EBattleResult.BR_Win;
                } 
                break;
            case FightWinningReqv.WR_GetTreasure:       
                int itemGetNum = 0;
                foreach (KeyValuePair<MiliBase, int> itemGet in FightData.Instance().ItemObtainNum)
                {
                    if (itemGet.Key.GetTempId() == m_WinningReqv_GetItem)
                    {
                        itemGetNum += itemGet.Value;
                    }
                }
                if (itemGetNum >= m_WinningReqv_GetItemCount)
                {
                    FightData.Instance().eBattleResult = EBattleResult.BR_Win;
                } 
                break;
            // Trial and hanshibaoku battles never win through this rule here. Other battles win
            // only when no non-summon enemy is alive and the fight main reports the enemy side
            // finished, so an empty field between waves does not count.
            case FightWinningReqv.WR_KillAllEnemy:
                if (FightData.Instance().eBattleType != EBattleType.BT_TRIAL && FightData.Instance().eBattleType != EBattleType.BT_FUBEN_HANSHIBAOKU)
                {
                    int count = FightData.Instance().kFightMain.GetAliveArmiesCountBySideWitoutSummon(ESide.SIDE_Enemy);
                    if (count == 0 && FightData.Instance().kFightMain.bEnemyFinish == true)
                    {
                        FightData.Instance().eBattleResult = EBattleResult.BR_Win;
                    }
                }
     
                break;
            // Counts ally armies of the wanted tempId whose patrol is complete, against the
            // required number.
            case FightWinningReqv.WR_ReachTargetPoint:
                int patrolFinishNum = 0;
                List<Army> allyArmyPatrol = FightData.Instance().kFightMain.GetArmysBySide(ESide.SIDE_Ally);
                for (int i = 0; i < allyArmyPatrol.Count; i++)
                {
                    if (allyArmyPatrol[i].GetTempId() == m_WinningReqv_ReachTargetArmy && allyArmyPatrol[i].m_bPatrolComplete)
                    {
                        patrolFinishNum++;
                    }
                }
                if (patrolFinishNum >= m_WinningReqv_ReachTargetArmyNum)
                {
                    FightData.Instance().eBattleResult = EBattleResult.BR_Win;
                }
                break;
            // The comparison is strict: with a limit of 30, a check at exactly 30.0 seconds
            // elapsed does not win yet.
            case FightWinningReqv.WR_SurvivalTime:
                float timeNow = Time.time;
                if (timeNow - m_TimeStart > m_WinningReqv_SurvivalTime)
                {
                    FightData.Instance().eBattleResult = EBattleResult.BR_Win;
                }
                break;
            // Runs only once all self and ally armies exist. Dead and escaped units of the tempId
            // are counted, and the win is tested whenever their sum equals the total from the wave
            // setup. Example: total 3 needing 2, with units escaped, dead, escaped: at the third
            // unit the sum is 1 + 2 = 3 with 2 escaped, which wins. A unit that is both dead and
            // patrol-complete counts in both tallies.
            case FightWinningReqv.WR_AllyEscapeNum:
                if (FightData.Instance().bAllSelfAndAllyArmyCreat)
                {
                    List<Army> allyArmyEscape = FightData.Instance().kFightMain.GetArmysBySide(ESide.SIDE_Ally);
                    int escapeNum = 0;
                    int deadNum = 0;
                    for (int i = 0; i < allyArmyEscape.Count; i++)
                    {
                        if (allyArmyEscape[i].GetTempId() == m_WinningReqv_EscapeTempId)
                        {
                            if (allyArmyEscape[i].IsDead())
                            {
                                deadNum++;
                            }
                            if (allyArmyEscape[i].m_bPatrolComplete)
                            {
                                escapeNum++;
                            }
                            if (deadNum + escapeNum == m_WinningReqv_EscapeTotalNum)
                            {
                                if (escapeNum >= m_WinningReqv_EscapeNum)
                                {
                                    FightData.Instance().eBattleResult = EBattleResult.BR_Win;
                                }
                            }
                        }
                    }
                }

                break;
            // Waits until every enemy is dead, then wins only if enough of the given monster died.
            // Otherwise this rule does not win.
            case FightWinningReqv.WR_CalcKillNumAfterAllDead:
                if (FightData.Instance().bAllSelfAndAllyArmyCreat)
                {
                    if (FightData.Instance().kFightMain.GetIsArmiesAllDeadBySide(ESide.SIDE_Enemy))
                    {
                        int killMonsterNum = 0;
                        foreach (KeyValuePair<MiliBase, int> kill in FightData.Instance().MonsterDeadNum)
                        {
                            if (kill.Key.GetTempId() == m_WinningReqv_CalcKillMonsterId)
                            {
                                killMonsterNum += kill.Value;
                            }
                        }
                        if (killMonsterNum >= m_WinningReqv_CalcKillMonsterNum)
                        {
                            FightData.Instance().eBattleResult = EBattleResult.BR_Win;
                        }
                    }
                }

                break;
            default: break;
        }
       
        // Lose rules run only while the result still holds the enum's value 0, so a win found
        // above in the same call is not turned into a loss. Each rule that hits sets BR_Lose and
        // -1 stars, and later rules that also hit have the same effect.
        if ((int)FightData.Instance().eBattleResult == 0)
        {
            for (int i = 0; i < m_Lose_Trigger.Length; i++)
            {
                if (m_Lose_Trigger[i])
                {
                    switch ((FightLoseReqv)(i + 1))
                    {
                        // Any single tempId reaching its limit loses. Example: a limit of 2 for
                        // tempId 7, with two dead units of that tempId each counted once, sums to
                        // 2 and loses.
                        case FightLoseReqv.LR_AllyDead:
                            {
                                foreach (KeyValuePair<int, int> numDead in m_LoseReqv_AllyDeadNum)
                                {
                                    int deadNum = 0;
                                    
                                    foreach (KeyValuePair<MiliBase, int> ally in FightData.Instance().AllyDeadNum)
                                    {
                                        if (ally.Key.GetTempId() == numDead.Key)
                                        {
                                            deadNum += ally.Value;
                                        }
                                    }
                                    if (deadNum >= numDead.Value)
                                    {
                                        FightData.Instance().eBattleResult = EBattleResult.BR_Lose;
                                        FightData.Instance().nResultStars = -1;
                                    }
                                }
                               
                            }
                            break;
                        case FightLoseReqv.LR_TimeRunOut:
                            {
                                // The comparison is strict, so with a limit of 90 seconds the loss
                                // comes on the first check past 90 seconds.
                                if (Time.time - m_TimeStart > m_TimeMode.Value)
                                {
                                    FightData.Instance().eBattleResult = EBattleResult.BR_Lose;
                                    FightData.Instance().nResultStars = -1;
                                }
                            }
                            break;
                        case FightLoseReqv.LR_SelfDead:
                            {
                                foreach (KeyValuePair<int, int> deadReqv in m_LoseReqv_SelfDeadNum)
                                {
                                    int deadNum = 0;
                                    foreach (KeyValuePair<MiliBase, int> self in FightData.Instance().ArmyDeadNum)
                                    {
                                        if (self.Key.GetTempId() == deadReqv.Key)
                                        {
                                            deadNum += self.Value;
                                        }
                                    }
                                    if (deadNum >= deadReqv.Value)
                                    {
                                        FightData.Instance().eBattleResult = EBattleResult.BR_Lose;
                                        FightData.Instance().nResultStars = -1;
                                    }
                                }
                                
                            }
                            break;
                        case FightLoseReqv.LR_SelfAllDead:
                            {
                                // Runs only once all self and ally armies exist, so a side that
                                // has not spawned yet does not count as all dead.
                                if(FightData.Instance().bAllSelfAndAllyArmyCreat)  
                                {
                                    if (FightData.Instance().kFightMain.GetIsArmiesAllDeadBySide(ESide.SIDE_Self) == true)
                                    {
                                        FightData.Instance().eBattleResult = EBattleResult.BR_Lose;
                                        FightData.Instance().nResultStars = -1;
                                    }
                                } 
                            }
                            break;
                        case FightLoseReqv.LR_EscapeNum:
                            {
                                // Counts every enemy army with a completed patrol, whatever its
                                // tempId, against the parsed limit.
                                int escGetNum = 0;
                                List<Army> enemyArmyEscape = FightData.Instance().kFightMain.GetArmysBySide(ESide.SIDE_Enemy);
                                for (int k = 0; k < enemyArmyEscape.Count; k++)
                                {
                                    if (enemyArmyEscape[k].m_bPatrolComplete)
                                    {
                                        escGetNum++;
                                    }
                                }
                                if (escGetNum >= m_LoseReqv_EscapeNum)
                                {
                                    FightData.Instance().eBattleResult = EBattleResult.BR_Lose;
                                    FightData.Instance().nResultStars = -1;
                                }          
                            }
                            break;
                        default: break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Gives each battle fresh condition tables and lose settings, so nothing parsed for an earlier
    /// battle is read again. Some win parameters, such as the kill and item counts, are not zeroed
    /// here; each is read only by the win type that InitReqv assigns it for.
    /// </summary>
    private void ResetFightData()
    {
        m_TimeStart = 0;
        m_TimeNext = 0;

        m_ReqvKillMonsterTempID = new Dictionary<int, Dictionary<int, int>>();
        m_ReqvKillMonsterNum = new Dictionary<int, Dictionary<int, int>>();
        m_ReqvItemGetTempId = new Dictionary<int, Dictionary<int, int>>();
        m_ReqvItemGetNum = new Dictionary<int, Dictionary<int, int>>();
        m_ReqvTimeSurvival = new Dictionary<int, Dictionary<int, float>>();
        m_ReqvHeroRemainNum = new Dictionary<int, Dictionary<int, float>>();
        m_ReqvHeroRemainHp = new Dictionary<int, Dictionary<int, float>>();
        m_ReqvTimeWinning = new Dictionary<int, Dictionary<int, float>>();
        m_ReqvUnitTempId = new Dictionary<int, Dictionary<int, int>>();
        m_ReqvUnitHpDeadLine = new Dictionary<int, Dictionary<int, float>>();
        m_ReqvUnit = new Dictionary<int, Dictionary<int, MiliBase>>();
        m_ReqvSelfArmyHp = new List<Army>();
        m_ReqvSelfArmyHpDeadLine = new Dictionary<int, Dictionary<int, float>>();
        m_ReqvContinueKillNum = new Dictionary<int, Dictionary<int, int>>();
        m_ReqvEscortArmyID = new Dictionary<int, Dictionary<int, int>>();
        m_ReqvEscortArmyNum = new Dictionary<int, Dictionary<int, int>>();
        m_ReqvTotalDeadNum = new Dictionary<int, Dictionary<int, int>>();
        m_ReqvPerDeadNum = new Dictionary<int, Dictionary<int, int>>();
        m_ReqvNoContainArmy = new Dictionary<int, Dictionary<int, int>>();
        m_ReqvOnlyContainArmy = new Dictionary<int, Dictionary<int, int>>();
        m_ReqvSpecMonsterNeverDead = new Dictionary<int, Dictionary<int, int>>();

        m_WinningReqv_GetItem = 0;
        m_WinningReqv_KillMonster = 0;
        m_WinningReqv_SurvivalTime = 0;
        m_WinningReqv_EscapeNum = 0;
        m_WinningReqv_EscapeTempId = 0;
        m_WinningReqv_EscapeTotalNum = 0;
        m_WinningReqv_CalcKillMonsterId = 0;
        m_WinningReqv_CalcKillMonsterNum = 0;
        m_LoseReqv_AllyDeadNum = new Dictionary<int, int>();
        m_LoseReqv_SelfDeadNum = new Dictionary<int, int>();
        // Every lose flag is cleared here; InitReqv then sets only the ones listed in this
        // battle's lose requirements.
        for (int i = 0; i < m_Lose_Trigger.Length; i++)
        {
            m_Lose_Trigger[i] = false;
        }
    }

    /// <summary>
    /// Refreshes FightData's elapsed time and its whole seconds survived once per m_TimeInterval
    /// step. Example: at 2.3 s elapsed with m_TimeNext at 2, fGameStartTime becomes 2.3,
    /// TimeSurvival becomes ceil(2.3) = 3, and m_TimeNext becomes 3. The mark moves one step per
    /// call, so after a long stall it catches up one step per frame. SC_WinningTime reads this
    /// sampled value.
    /// </summary>
    private void UpdateCheck()
    {
        if (FightData.Instance().eBattleResult == EBattleResult.BR_Null && Time.time - m_TimeStart > m_TimeNext)
        {
            FightData.Instance().fGameStartTime = Time.time - m_TimeStart;
            m_TimeNext += m_TimeInterval;
            FightData.Instance().TimeSurvival = (int)Mathf.Ceil(Time.time - m_TimeStart);
        }
    }

    /// <summary>
    /// In the FightData_Change payload, index 0 is the data type boxed as an int, which is unboxed
    /// and cast to FightDataType. Index 1 is the unit, and it is null if it is not a MiliBase.
    /// </summary>
    private void TriggerCheck(EventPackage package)
    {
        FightDataType eType = (FightDataType)(int)package.EventObject[0];
        MiliBase kArmy = package.EventObject[1] as MiliBase;
        ChangeStarConditionData(eType, kArmy);
    }

    /// <summary>
    /// Copies the unit's own counters into FightData's tally dictionaries, keyed by unit object, so
    /// each unit has one entry that later events overwrite or increment. Judge and JudgeResult then
    /// sum these tables by tempId.
    /// </summary>
    public void ChangeStarConditionData(FightDataType type, MiliBase army)
    {
        if (type == FightDataType.DT_Kill)
        {
            
            // DT_Kill copies the unit's total kills. A streak of exactly 2 adds one to the unit's
            // double-kill count, and a streak above 3 adds one to its triple-kill count, so a
            // streak of 3 adds to neither. Every kill event counts, so a unit whose streak stays
            // above 3 gains one per kill.
            FightData.Instance().ArmyKillNum[army] = army.m_nKillNum;

            if (army.m_nKillNumContinuous == 2)
            {
                if (!FightData.Instance().ArmyDoubleKillNum.ContainsKey(army))
                {
                    FightData.Instance().ArmyDoubleKillNum[army] = 0;
                }
                FightData.Instance().ArmyDoubleKillNum[army]++;

            }
            else
                if (army.m_nKillNumContinuous > 3)
                {
                    if (!FightData.Instance().ArmyTribleKillNum.ContainsKey(army))
                    {
                        FightData.Instance().ArmyTribleKillNum[army] = 0;
                    }
                    FightData.Instance().ArmyTribleKillNum[army]++;
                }

            // Keeps the longest streak seen for each unit; SC_ContinousKill compares these maxima
            // with its threshold.
            if (!FightData.Instance().ArmyContinueKillNum.ContainsKey(army))
            {
                FightData.Instance().ArmyContinueKillNum[army] = 0;
            }
            if (army.m_nKillNumContinuous > FightData.Instance().ArmyContinueKillNum[army])
            {
                FightData.Instance().ArmyContinueKillNum[army] = army.m_nKillNumContinuous;
            }
               
        }
        else if (type == FightDataType.DT_MonsterDead)
        {
            // DT_MonsterDead stores the unit's death count and then adds mode-specific score.
            // Trial battles add boss or normal kill credit, chosen through the monster table.
            // Hanshibaoku battles count boss and normal kills and the multi-kill tally, and send
            // the unit's position for the UI.
            int id = army.GetTempId();
            FightData.Instance().MonsterDeadNum[army] = army.m_nDeadNum;
            if (FightData.Instance().eBattleType == EBattleType.BT_TRIAL)
            {
                if(DataManager.Instance.MonsterDescContainer.GetIsBoss(id))
                {
                    FightData.Instance().kTrialMode.m_nScore += CommonDefine.FightDefine.m_Tirial_Boss_Kill_Credit;
                }
                else
                {
                    FightData.Instance().kTrialMode.m_nScore += CommonDefine.FightDefine.m_Tirial_Normal_Kill_Credit;
                }
                FightData.Instance().kTrialMode.m_nSumKillNum++;
                LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Army_Trail_Score_Change);             
            }
            else if (FightData.Instance().eBattleType == EBattleType.BT_FUBEN_HANSHIBAOKU)
            {
                if (army.GetEMili() == EMili.MT_Boss)
                {
                    FightData.Instance().kTongQianMode.AddKillBossNum();
                }
                else
                {
                    FightData.Instance().kTongQianMode.AddNormalMonsterKillNum();
                }
                FightData.Instance().kTongQianMode.m_nCurMultiKillNum++;
                LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Fuben1_Info_Kill, army.GetPos());
            }

        }
        else if (type == FightDataType.DT_MonsterKill)
        {
            // Only units already present in MonsterKillNum are updated; a unit missing from it is
            // ignored.
            if (FightData.Instance().MonsterKillNum.ContainsKey(army))
            {
                FightData.Instance().MonsterKillNum[army] = army.m_nKillNum;
            }
        }
        else if (type == FightDataType.DT_ArmyDead)
        {
            // DT_ArmyDead recomputes the live self count and HP without summons, so
            // SC_RemainHeroCount and SC_RemainHeroHp read current values. It then stores the
            // unit's death count.
            FightData.Instance().ArmyRemainNum = FightData.Instance().kFightMain.GetAliveArmiesCountBySideWitoutSummon(ESide.SIDE_Self);
            FightData.Instance().ArmyRemainHp = FightData.Instance().kFightMain.GetSelfArmiesTotalHpWithoutSummon();
            FightData.Instance().ArmyDeadNum[army] = army.m_nDeadNum;
            if (FightData.Instance().eBattleType == EBattleType.BT_TRIAL)
            {
                LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Army_Trail_Wave_Change);
            }


        }
        else if (type == FightDataType.DT_EnemyDead)
        {
            
        }
        else if (type == FightDataType.DT_AllyDead)
        {
            FightData.Instance().AllyDeadNum[army] = army.m_nDeadNum;
        }
        else if (type == FightDataType.DT_TreasureChest)
        {
            // DT_TreasureChest adds one pickup per event for the given unit, starting at 1 for a
            // key not seen before.
            if (!FightData.Instance().ItemObtainNum.ContainsKey(army))
            {
                FightData.Instance().ItemObtainNum[army] = 1;
            }
            else
            {
                FightData.Instance().ItemObtainNum[army]++;
            }
           
        }
        else if (type == FightDataType.DT_PatrolFinitsh)
        {
            // DT_PatrolFinitsh counts patrol completions per unit; SC_ProtectAlly sums these by
            // tempId.
            if (!FightData.Instance().PatrolFinishNum.ContainsKey(army))
            {
                FightData.Instance().PatrolFinishNum[army] = 1;
            }
            else
            {
                FightData.Instance().PatrolFinishNum[army]++;
            }
        }
    }

    /// <summary>
    /// Judges each of the three star slots. A slot with no entries, or with an empty first entry,
    /// is skipped and its flag keeps its previous value. The whole flag array is broadcast for the
    /// UI on every call.
    /// </summary>
    private void CheckStarCondition()
    {
        for (int i = 0; i < 3; i++)
        {
            if (FightData.Instance().m_starReq[i].Length != 0)
            {
                if (FightData.Instance().m_starReq[i][0] == string.Empty)
                {
                    continue;
                }
                FightData.Instance().ifSatisfyCondition[i] = Judge(FightData.Instance().m_starReq[i],i);

            }
        }
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.FightData_StarCheck, FightData.Instance().ifSatisfyCondition);
    }

    /// <summary>
    /// Every sub-condition in a slot must hold. ifFinish starts true, and once a sub-condition
    /// fails the rest are skipped; an empty array gives false. Field 0 of each entry selects the
    /// type, and the parameters come from the tables InitReqv filled at [i][j]. A type with no case
    /// here leaves the previous outcome unchanged.
    /// </summary>
    private bool Judge(string[] condition, int i)
    {
        bool ifFinish = true;
        if (condition.Length == 0)
        {
            ifFinish = false;
        }
        for (int j = 0; j < condition.Length; j++)
        {
            if (ifFinish == false)
            {
                continue;
            }
            int reqValue = XmlHelper.GetIntValue(condition[j],0);
            FightStarCondition reqv = (FightStarCondition)reqValue;
            switch (reqv)
            {
                case FightStarCondition.SC_KillMonster:
                                  
                    int num = 0;
                    foreach (KeyValuePair<MiliBase, int> kill in FightData.Instance().MonsterDeadNum)
                    {
                        if (kill.Key.GetTempId() == m_ReqvKillMonsterTempID[i][j])
                        {
                            num += kill.Value;
                        }
                    }
                    if (num >= m_ReqvKillMonsterNum[i][j])
                    {
                        ifFinish = true;
                    }
                    else
                    {
                        ifFinish = false;
                    }
                 
                    break;
                case FightStarCondition.SC_GetTreasure:
                    int getNum = 0;
                    foreach (KeyValuePair<MiliBase, int> itemget in FightData.Instance().ItemObtainNum)
                    {
                        if (itemget.Key.GetTempId() == m_ReqvItemGetTempId[i][j])
                        {
                            getNum += itemget.Value;
                        }
                    }
                    if (getNum >= m_ReqvItemGetNum[i][j])
                    {
                        ifFinish = true;
                    }
                    else
                    {
                        ifFinish = false;
                    }

                    break;
                case FightStarCondition.SC_KillAllEnemy:
                    if (FightData.Instance().kFightMain.bEnemyFinish == true)
                    {
                        int count = FightData.Instance().kFightMain.GetAliveArmiesCountBySideWitoutSummon(ESide.SIDE_Enemy);
                        if (count == 0)
                        {
                            ifFinish = true;
                        }
                        else
                        {
                            ifFinish = false;
                        }
                    }
                    else
                    {
                        ifFinish = false;
                    }
                    break;
                // This type is never met by this check.
                case FightStarCondition.SC_ReachTargetPoint:
                    ifFinish = false;
                    break;
                case FightStarCondition.SC_SurvivedTime:
                    float timeNow = Time.time;
                    if (timeNow - m_TimeStart > m_ReqvTimeSurvival[i][j])
                    {
                        ifFinish = true;
                    }
                    else
                    {
                        ifFinish = false;
                    }
                    break;
                // Uses the share of self non-summon armies still alive. The comparison is strict
                // for any threshold other than 1 and inclusive at exactly 1, so a full-survival
                // star can be reached. Example: 4 of 5 alive against 0.8 fails, because 0.8 is not
                // above 0.8, while 5 of 5 against 1 passes.
                case FightStarCondition.SC_RemainHeroCount:
                    int totalArmyNum = FightData.Instance().kFightMain.GetArmysWithOutSummonBySide(ESide.SIDE_Self).Count;
                    if (m_ReqvHeroRemainNum[i][j] != 1)
                    {
                        if (FightData.Instance().ArmyRemainNum / (float)totalArmyNum > m_ReqvHeroRemainNum[i][j])
                        {
                            ifFinish = true;
                        }
                        else
                        {
                            ifFinish = false;
                        }
                    }
                    else if (m_ReqvHeroRemainNum[i][j] == 1)
                    {
                        if (FightData.Instance().ArmyRemainNum / (float)totalArmyNum >= m_ReqvHeroRemainNum[i][j])
                        {
                            ifFinish = true;
                        }
                        else
                        {
                            ifFinish = false;
                        }
                    }
                    break;
                case FightStarCondition.SC_RemainHeroHp:
                    // Current HP is refreshed here before the ratio is taken, and the same strict
                    // or inclusive rule applies: 730 of 1000 HP against 0.7 passes.
                    FightData.Instance().ArmyRemainHp = FightData.Instance().kFightMain.GetSelfArmyToTalHpCurrntWithoutSummon();
                    float armyTotalHp = FightData.Instance().kFightMain.GetSelfArmyTotalHpInitWithoutSummon();
                    if (m_ReqvHeroRemainHp[i][j] != 1)
                    {
                        if (FightData.Instance().ArmyRemainHp / (float)armyTotalHp > m_ReqvHeroRemainHp[i][j])
                        {
                            ifFinish = true;
                        }
                        else
                        {
                            ifFinish = false;
                        }
                    }
                    else if (m_ReqvHeroRemainHp[i][j] == 1)
                    {
                        if (FightData.Instance().ArmyRemainHp / (float)armyTotalHp >= m_ReqvHeroRemainHp[i][j])
                        {
                            ifFinish = true;
                        }
                        else
                        {
                            ifFinish = false;
                        }
                    }
                    break;
                case FightStarCondition.SC_WinningTime:
                    // Met only on a win whose sampled elapsed time is under the limit. Before the
                    // result is set it reads false, so GetFinalResultStars checks it again.
                    if (FightData.Instance().fGameStartTime < m_ReqvTimeWinning[i][j] && FightData.Instance().eBattleResult == EBattleResult.BR_Win)
                    {
                        ifFinish = true;
                    }
                    else
                    {
                        ifFinish = false;
                    }
                    break;
                case FightStarCondition.SC_RemainUnitHp:
                    // Uses the last self unit in the list that has the wanted tempId, and fails if
                    // none is found. That unit's current HP divided by its initial HP must reach
                    // the deadline.
                    MiliBase reqvUnit = null;
                    List<MiliBase> selfArmyUnit = FightData.Instance().kFightMain.GetMilisBySide(ESide.SIDE_Self);
                    for (int z = 0; z < selfArmyUnit.Count; z++)
                    {
                        if (selfArmyUnit[z].GetTempId() == m_ReqvUnitTempId[i][j]) reqvUnit = selfArmyUnit[z];
                    }
                    ifFinish = false;
                    if (reqvUnit != null)
                    {
                        if ((reqvUnit.GetMiliData().fHP / reqvUnit.GetHpInit()) >= m_ReqvUnitHpDeadLine[i][j]) ifFinish = true;
                    }
                    break;
                case FightStarCondition.SC_AllHeroRemainHp:
                    // Takes the lowest HP share among the armies captured by InitReqv, starting
                    // from 1. Shares of 0.9 and 0.4 give 0.4, which fails a 0.5 deadline; with no
                    // captured armies the minimum stays 1.
                    int selfArmyCount = m_ReqvSelfArmyHp.Count;
                    float minHp = 1;
                    for (int z = 0; z < selfArmyCount; z++)
                    {
                        float hpRate = m_ReqvSelfArmyHp[z].GetMiliData().fHP / m_ReqvSelfArmyHp[z].GetHpInit();
                        if (hpRate < minHp) minHp = hpRate;
                    }
                    if (minHp >= m_ReqvSelfArmyHpDeadLine[i][j]) ifFinish = true;
                    else ifFinish = false;
                    break;
                case FightStarCondition.SC_ContinousKill:
                    // Met when at least one unit's longest streak reaches the threshold.
                    int continuousKill = 0;
                    foreach (int continuousKillNum in FightData.Instance().ArmyContinueKillNum.Values)
                    {
                        if (continuousKillNum >= m_ReqvContinueKillNum[i][j]) continuousKill++;
                    }
                    if (continuousKill > 0) ifFinish = true;
                    else ifFinish = false;
                    break;
                case FightStarCondition.SC_Ace:
                    // Latches: the first time the enemy side is all dead, AceTime is raised, and
                    // the condition then holds while AceTime stays nonzero, even if more enemies
                    // appear.
                    if (FightData.Instance().AceTime == 0)
                    {
                        if (FightData.Instance().kFightMain.GetIsArmiesAllDeadBySide(ESide.SIDE_Enemy))
                        {
                            FightData.Instance().AceTime++;
                            ifFinish = true;
                        }
                        else ifFinish = false;
                    }
                    else
                    {
                        ifFinish = true;
                    }
                    break;
                case FightStarCondition.SC_ProtectAlly:
                    // Sums the patrol completions of units with the escorted tempId and compares
                    // the total with the required number.
                    int escortArmySuccessNum = 0;
                    foreach (KeyValuePair<MiliBase, int> escortArmy in FightData.Instance().PatrolFinishNum)
                    {
                        if (escortArmy.Key.GetTempId() == m_ReqvEscortArmyID[i][j])
                        {
                            escortArmySuccessNum += escortArmy.Value;
                        }
                    }
                    if (escortArmySuccessNum >= m_ReqvEscortArmyNum[i][j]) ifFinish = true;
                    else ifFinish = false;
                    break;
                case FightStarCondition.SC_HeroTotalDead:
                    // Total deaths across army-type self units must stay strictly below the limit;
                    // for example, 2 deaths against a limit of 3 passes.
                    int selfTotalDeadNum = 0;
                    foreach (KeyValuePair<MiliBase, int> selfDead in FightData.Instance().ArmyDeadNum)
                    {
                        if (selfDead.Key.IsArmyType())
                        {
                            selfTotalDeadNum += selfDead.Value;
                        }

                    }
                    if (selfTotalDeadNum < m_ReqvTotalDeadNum[i][j]) ifFinish = true;
                    else ifFinish = false;
                    break;
                case FightStarCondition.SC_HeroPerDead:
                    // The highest death count of any single army-type unit must stay below the
                    // limit. Starting at -1 means that with no entries, any limit of 0 or more
                    // passes.
                    int selfDeadNum = -1;
                    foreach (KeyValuePair<MiliBase, int> selfDead in FightData.Instance().ArmyDeadNum)
                    {
                        if (selfDead.Key.IsArmyType() && selfDeadNum < selfDead.Value)
                        {
                            selfDeadNum = selfDead.Value;
                        }
                    }
                    if (selfDeadNum < m_ReqvPerDeadNum[i][j]) ifFinish = true;
                    else ifFinish = false;
                    break;
                case FightStarCondition.SC_NotContainArmyType:
                    // Can pass only on a win. It fails if any non-summon self army has the
                    // excluded type, compared as the int value of GetEMili.
                    ifFinish = true;
                    if (FightData.Instance().eBattleResult == EBattleResult.BR_Win)
                    {
                        List<Army> selfArmy = FightData.Instance().kFightMain.GetArmysWithOutSummonBySide(ESide.SIDE_Self);
                        for (int k = 0; k < selfArmy.Count; k++)
                        {
                            if ((int)selfArmy[k].GetEMili() == m_ReqvNoContainArmy[i][j]) ifFinish = false;
                        }
                    }
                    else ifFinish = false;
                    break;
                case FightStarCondition.SC_OnlyContainArmyType:
                    // Can pass only on a win. It holds when every non-summon self army has the
                    // given type, and also when there are no such armies.
                    ifFinish = true;
                    if (FightData.Instance().eBattleResult == EBattleResult.BR_Win)
                    {
                        List<Army> selfArmy = FightData.Instance().kFightMain.GetArmysWithOutSummonBySide(ESide.SIDE_Self);
                        for (int k = 0; k < selfArmy.Count; k++)
                        {
                            if ((int)selfArmy[k].GetEMili() != m_ReqvOnlyContainArmy[i][j]) ifFinish = false;
                        }
                    }
                    else ifFinish = false;
                    break;
                case FightStarCondition.SC_SpecMonsterNeverDead:
                    // Can pass only on a win. Deaths of the given tempId are summed across the
                    // self, monster and ally tallies, skipping any tally that is null, and a
                    // single death fails the condition.
                    if (FightData.Instance().eBattleResult == EBattleResult.BR_Win)
                    {
                        int archerDeadNum = 0;
                        if (FightData.Instance().ArmyDeadNum != null)
                        {
                            foreach (KeyValuePair<MiliBase, int> selfDead in FightData.Instance().ArmyDeadNum)
                            {
                                if (selfDead.Key.GetTempId() == m_ReqvSpecMonsterNeverDead[i][j])
                                {
                                    archerDeadNum += selfDead.Value;
                                }
                            }
                        }
                        if (FightData.Instance().MonsterDeadNum != null)
                        {
                            foreach (KeyValuePair<MiliBase, int> enemyDead in FightData.Instance().MonsterDeadNum)
                            {
                                if (enemyDead.Key.GetTempId() == m_ReqvSpecMonsterNeverDead[i][j])
                                {
                                    archerDeadNum += enemyDead.Value;
                                }
                            }
                        }
                        if (FightData.Instance().AllyDeadNum != null)
                        {
                            foreach (KeyValuePair<MiliBase, int> allyDead in FightData.Instance().AllyDeadNum)
                            {
                                if (allyDead.Key.GetTempId() == m_ReqvSpecMonsterNeverDead[i][j])
                                {
                                    archerDeadNum += allyDead.Value;
                                }
                            }
                        }
                        if (archerDeadNum > 0) ifFinish = false;
                        else ifFinish = true;
                    }
                    else ifFinish = false;
                    break;
                default: break;
            }
        }
        return ifFinish;
    }

    /// <summary>
    /// Parses each star entry as fields: field 0 is the condition type, and the other fields hold
    /// its parameters plus, at an index that depends on the type, the slot's award count. Each
    /// sub-condition writes StarReqvAwardCount[i], so in a multi-part slot the last entry parsed
    /// sets the slot's award. The win rule and lose rules are parsed after the stars.
    /// </summary>
    private void InitReqv()
    {
        m_TimeStart = Time.time;
        m_TimeMode = FightData.Instance().TimeReqv;

        if (FightData.Instance().eBattleType == EBattleType.BT_FORCE_FB_NORMAL ||
            FightData.Instance().eBattleType == EBattleType.BT_FORCE_FB_BOSS)
        {
            // Force fuben battles show a countdown of the team's time left minus the time since
            // the run started. Example: timeLeft 600 with a start 120 s ago gives 480, truncated
            // to an int. Other battles send their own time mode with the configured seconds.
            float startTime = Time.realtimeSinceStartup - GamePlayer.Instance.GetForceManager().ForceFubenManager.m_startTime;

            int countDown = (int)(GamePlayer.Instance.GetForceManager().ForceFubenManager.TeamData.timeLeft - startTime);

            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.FightData_TimeMode, ETimeMode.TM_CountDown, countDown);
        }
        else
        {
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.FightData_TimeMode, FightData.Instance().eTimeMode, m_TimeMode.Value);
        }
       
        for (int i = 0; i < 3; i++)
        {
            if (FightData.Instance().m_starReq[i].Length != 0)
            {
                if (FightData.Instance().m_starReq[i][0] == string.Empty)
                {
                    continue;
                }
                for (int j = 0; j < FightData.Instance().m_starReq[i].Length; j++)
                {
                    string reqValueStr = FightData.Instance().m_starReq[i][j];
                    int reqValue = XmlHelper.GetIntValue(reqValueStr, 0);
                    FightStarCondition reqv = (FightStarCondition)reqValue;
                    switch (reqv)
                    {
                        case FightStarCondition.SC_KillMonster:
                            //KillSomeEnemy(enemyTempId,killNum,awardValue)
                            if (!m_ReqvKillMonsterTempID.ContainsKey(i))
                            {
                                m_ReqvKillMonsterTempID[i] = new Dictionary<int, int>();
                            }
                            if (!m_ReqvKillMonsterNum.ContainsKey(i))
                            {
                                m_ReqvKillMonsterNum[i] = new Dictionary<int, int>();
                            }
                            m_ReqvKillMonsterTempID[i][j] = XmlHelper.GetIntValue(reqValueStr, 1);
                            m_ReqvKillMonsterNum[i][j] = XmlHelper.GetIntValue(reqValueStr, 2);
                            // This entry's fields are the type, the monster tempId, the death
                            // count needed, and the award count.
                            FightData.Instance().StarReqvAwardCount[i] = XmlHelper.GetIntValue(reqValueStr, 3);
                            break;
                        case FightStarCondition.SC_GetTreasure:
                            //GetSomeItem(treasureId,getNum,awardValue)
                            if (!m_ReqvItemGetTempId.ContainsKey(i))
                            {
                                m_ReqvItemGetTempId[i] = new Dictionary<int, int>();
                            }
                            if (!m_ReqvItemGetNum.ContainsKey(i))
                            {
                                m_ReqvItemGetNum[i] = new Dictionary<int, int>();
                            }
                            m_ReqvItemGetTempId[i][j] = XmlHelper.GetIntValue(reqValueStr, 1);
                            m_ReqvItemGetNum[i][j] = XmlHelper.GetIntValue(reqValueStr, 2);
                            FightData.Instance().StarReqvAwardCount[i] = XmlHelper.GetIntValue(reqValueStr, 3);
                            break;
                        case FightStarCondition.SC_KillAllEnemy:
                            //KillAllEnemy(awardValue)
                            FightData.Instance().StarReqvAwardCount[i] = XmlHelper.GetIntValue(reqValueStr, 1);
                            break;
                        case FightStarCondition.SC_ReachTargetPoint:
                            FightData.Instance().StarReqvAwardCount[i] = XmlHelper.GetIntValue(reqValueStr, 1);
                            break;
                        case FightStarCondition.SC_SurvivedTime:
                            //SurvivedForSomeTime(time,awardValue)
                            if (!m_ReqvTimeSurvival.ContainsKey(i))
                            {
                                m_ReqvTimeSurvival[i] = new Dictionary<int, float>();
                            }
                            m_ReqvTimeSurvival[i][j] = XmlHelper.GetFloatValue(reqValueStr, 1);
                            FightData.Instance().StarReqvAwardCount[i] = XmlHelper.GetIntValue(reqValueStr, 2);
                            break;
                        case FightStarCondition.SC_RemainHeroCount:
                            //KeepSomeHero(num,awardValue)
                            if (!m_ReqvHeroRemainNum.ContainsKey(i))
                            {
                                m_ReqvHeroRemainNum[i] = new Dictionary<int, float>();
                            }
                            // Seeds the live self count now, so the ratio is valid before any
                            // DT_ArmyDead event arrives.
                            m_ReqvHeroRemainNum[i][j] = XmlHelper.GetFloatValue(reqValueStr, 1);
                            FightData.Instance().ArmyRemainNum = FightData.Instance().kFightMain.GetAliveArmiesCountBySideWitoutSummon(ESide.SIDE_Self);
                            FightData.Instance().StarReqvAwardCount[i] = XmlHelper.GetIntValue(reqValueStr, 2);
                            break;
                        case FightStarCondition.SC_RemainHeroHp:
                            //KeepInSomeHpRatio(value,awardValue)
                            if (!m_ReqvHeroRemainHp.ContainsKey(i))
                            {
                                m_ReqvHeroRemainHp[i] = new Dictionary<int, float>();
                            }
                            m_ReqvHeroRemainHp[i][j] = XmlHelper.GetFloatValue(reqValueStr, 1);
                            // Seeds the current self HP now, so it has a value before the first
                            // check refreshes it.
                            FightData.Instance().ArmyRemainHp = FightData.Instance().kFightMain.GetSelfArmyToTalHpCurrntWithoutSummon();
                            FightData.Instance().StarReqvAwardCount[i] = XmlHelper.GetIntValue(reqValueStr, 2);
                            break;
                        case FightStarCondition.SC_WinningTime:
                            //WinningInSomeTime(time,awardValue)
                            if (!m_ReqvTimeWinning.ContainsKey(i))
                            {
                                m_ReqvTimeWinning[i] = new Dictionary<int, float>();
                            }
                            m_ReqvTimeWinning[i][j] = XmlHelper.GetFloatValue(reqValueStr, 1);
                            FightData.Instance().StarReqvAwardCount[i] = XmlHelper.GetIntValue(reqValueStr, 2);
                            break;
                        case FightStarCondition.SC_RemainUnitHp:
                            //生存某个士兵
                            if (!m_ReqvUnitTempId.ContainsKey(i))
                            {
                                m_ReqvUnitTempId[i] = new Dictionary<int, int>();
                            }
                            if (!m_ReqvUnitHpDeadLine.ContainsKey(i))
                            {
                                m_ReqvUnitHpDeadLine[i] = new Dictionary<int, float>();
                            }
                            m_ReqvUnitTempId[i][j] = XmlHelper.GetIntValue(reqValueStr, 1);
                            m_ReqvUnitHpDeadLine[i][j] = XmlHelper.GetFloatValue(reqValueStr, 2);
                            // Caches each self unit with the tempId in m_ReqvUnit; when several
                            // units match, the last one is kept.
                            for (int m = 0; m < FightData.Instance().kFightMain.GetMilisBySide(ESide.SIDE_Self).Count; m++)
                            {
                                if (m_ReqvUnitTempId[i][j] == FightData.Instance().kFightMain.GetMilisBySide(ESide.SIDE_Self)[m].GetTempId())
                                {
                                    if (!m_ReqvUnit.ContainsKey(i))
                                    {
                                        m_ReqvUnit[i] = new Dictionary<int, MiliBase>();
                                    }
                                    m_ReqvUnit[i][j] = FightData.Instance().kFightMain.GetMilisBySide(ESide.SIDE_Self)[m];
                                }
                            }
                            FightData.Instance().StarReqvAwardCount[i] = XmlHelper.GetIntValue(reqValueStr, 3);
                            break;
                        case FightStarCondition.SC_AllHeroRemainHp:
                            // The list is replaced on every SC_AllHeroRemainHp entry, so all slots
                            // that use this type share one snapshot.
                            m_ReqvSelfArmyHp = FightData.Instance().kFightMain.GetArmysWithOutSummonBySide(ESide.SIDE_Self);
                            if (!m_ReqvSelfArmyHpDeadLine.ContainsKey(i))
                            {
                                m_ReqvSelfArmyHpDeadLine[i] = new Dictionary<int, float>();
                            }
                            m_ReqvSelfArmyHpDeadLine[i][j] = XmlHelper.GetFloatValue(reqValueStr, 1);
                            FightData.Instance().StarReqvAwardCount[i] = XmlHelper.GetIntValue(reqValueStr, 2);
                            break;
                        case FightStarCondition.SC_ContinousKill:
                            if (!m_ReqvContinueKillNum.ContainsKey(i))
                            {
                                m_ReqvContinueKillNum[i] = new Dictionary<int, int>();
                            }
                            m_ReqvContinueKillNum[i][j] = XmlHelper.GetIntValue(reqValueStr, 1);
                            FightData.Instance().StarReqvAwardCount[i] = XmlHelper.GetIntValue(reqValueStr, 2);
                            break;
                        case FightStarCondition.SC_Ace:
                            FightData.Instance().StarReqvAwardCount[i] = XmlHelper.GetIntValue(reqValueStr, 1);
                            break;
                        case FightStarCondition.SC_ProtectAlly:
                            // For this type the award count is at field 3, after the escorted
                            // tempId and the number required.
                            FightData.Instance().StarReqvAwardCount[i] = XmlHelper.GetIntValue(reqValueStr, 3);
                            if (!m_ReqvEscortArmyID.ContainsKey(i))
                            {
                                m_ReqvEscortArmyID[i] = new Dictionary<int, int>();
                            }
                            if (!m_ReqvEscortArmyNum.ContainsKey(i))
                            {
                                m_ReqvEscortArmyNum[i] = new Dictionary<int, int>();
                            }
                            m_ReqvEscortArmyID[i][j] = XmlHelper.GetIntValue(reqValueStr, 1);
                            m_ReqvEscortArmyNum[i][j] = XmlHelper.GetIntValue(reqValueStr, 2);
                            break;
                        case FightStarCondition.SC_HeroTotalDead:
                            FightData.Instance().StarReqvAwardCount[i] = XmlHelper.GetIntValue(reqValueStr, 2);
                            if (!m_ReqvTotalDeadNum.ContainsKey(i))
                            {
                                m_ReqvTotalDeadNum[i] = new Dictionary<int, int>();
                            }
                            m_ReqvTotalDeadNum[i][j] = XmlHelper.GetIntValue(reqValueStr, 1);
                            break;
                        case FightStarCondition.SC_HeroPerDead:
                            FightData.Instance().StarReqvAwardCount[i] = XmlHelper.GetIntValue(reqValueStr, 2);
                            if (!m_ReqvPerDeadNum.ContainsKey(i))
                            {
                                m_ReqvPerDeadNum[i] = new Dictionary<int, int>();
                            }
                            m_ReqvPerDeadNum[i][j] = XmlHelper.GetIntValue(reqValueStr, 1);
                            break;
                        case FightStarCondition.SC_NotContainArmyType:
                            FightData.Instance().StarReqvAwardCount[i] = XmlHelper.GetIntValue(reqValueStr, 2);
                            if (!m_ReqvNoContainArmy.ContainsKey(i))
                            {
                                m_ReqvNoContainArmy[i] = new Dictionary<int, int>();
                            }
                            m_ReqvNoContainArmy[i][j] = XmlHelper.GetIntValue(reqValueStr, 1);
                            break;
                        case FightStarCondition.SC_OnlyContainArmyType:
                            FightData.Instance().StarReqvAwardCount[i] = XmlHelper.GetIntValue(reqValueStr, 2);
                            if (!m_ReqvOnlyContainArmy.ContainsKey(i))
                            {
                                m_ReqvOnlyContainArmy[i] = new Dictionary<int, int>();
                            }
                            m_ReqvOnlyContainArmy[i][j] = XmlHelper.GetIntValue(reqValueStr, 1);
                            break;
                        case FightStarCondition.SC_SpecMonsterNeverDead:
                            FightData.Instance().StarReqvAwardCount[i] = XmlHelper.GetIntValue(reqValueStr, 2);
                            if (!m_ReqvSpecMonsterNeverDead.ContainsKey(i))
                            {
                                m_ReqvSpecMonsterNeverDead[i] = new Dictionary<int, int>();
                            }
                            m_ReqvSpecMonsterNeverDead[i][j] = XmlHelper.GetIntValue(reqValueStr, 1);
                            break;
                        default: break;
                    }
                }
            }
        }

        // The win rule is parsed only when one is configured; JudgeResult is skipped otherwise.
        if (FightData.Instance().m_winnintReq != string.Empty)
        {
            string strWinningReq = FightData.Instance().m_winnintReq;
            FightWinningReqv swinningReqv = (FightWinningReqv)XmlHelper.GetIntValue(strWinningReq, 0);
            switch (swinningReqv)
            {
                case FightWinningReqv.WR_KillMonster:
                    m_WinningReqv_KillMonster = XmlHelper.GetIntValue(strWinningReq, 1);
                    m_WinningReqv_KillMonsterNum = XmlHelper.GetIntValue(strWinningReq, 2);
                    break;
                case FightWinningReqv.WR_GetTreasure:
                    m_WinningReqv_GetItem = XmlHelper.GetIntValue(strWinningReq, 1);
                    m_WinningReqv_GetItemCount = XmlHelper.GetIntValue(strWinningReq, 2);
                    break;
                case FightWinningReqv.WR_KillAllEnemy:
                    break;
                case FightWinningReqv.WR_ReachTargetPoint:
                    m_WinningReqv_ReachTargetArmy = XmlHelper.GetIntValue(strWinningReq, 1);
                    m_WinningReqv_ReachTargetArmyNum = XmlHelper.GetIntValue(strWinningReq, 2);
                    break;
                case FightWinningReqv.WR_SurvivalTime:
                    m_WinningReqv_SurvivalTime = XmlHelper.GetFloatValue(strWinningReq, 1);
                    break;
                case FightWinningReqv.WR_AllyEscapeNum:
                    m_WinningReqv_EscapeTempId = XmlHelper.GetIntValue(strWinningReq, 1);
                    m_WinningReqv_EscapeNum = XmlHelper.GetIntValue(strWinningReq, 2);
                    // The total is counted from the wave setup here, once, so later spawns do not
                    // change it.
                    m_WinningReqv_EscapeTotalNum = GetSpecArmyCount(m_WinningReqv_EscapeTempId);
                    break;
                case FightWinningReqv.WR_CalcKillNumAfterAllDead:
                    m_WinningReqv_CalcKillMonsterId = XmlHelper.GetIntValue(strWinningReq, 1);
                    m_WinningReqv_CalcKillMonsterNum = XmlHelper.GetIntValue(strWinningReq, 2);
                    break;
                default: break;

            }
        }

        // Each non-empty lose entry turns on its flag slot. AllyDead and SelfDead entries also add
        // a tempId limit, so several entries can watch different tempIds.
        if (FightData.Instance().m_loseReq.Count != 0)
        {
            for (int i = 0; i < FightData.Instance().m_loseReq.Count; i++)
            {
                string strLoseReqv = FightData.Instance().m_loseReq[i];
                if (strLoseReqv == string.Empty)
                {
                    continue;
                }
                FightLoseReqv sloseReqv = (FightLoseReqv)XmlHelper.GetIntValue(strLoseReqv, 0);
                switch (sloseReqv)
                {                  
                    case FightLoseReqv.LR_AllyDead:
                        m_Lose_Trigger[0] = true;
                        int tempId = XmlHelper.GetIntValue(strLoseReqv, 1);
                        int num = XmlHelper.GetIntValue(strLoseReqv, 2);
                        m_LoseReqv_AllyDeadNum[tempId] = num;
                        break;
                    case FightLoseReqv.LR_TimeRunOut:
                        m_Lose_Trigger[1] = true;
                        break;
                    case FightLoseReqv.LR_SelfDead:
                        m_Lose_Trigger[2] = true;
                        int tempIdSelf = XmlHelper.GetIntValue(strLoseReqv, 1);
                        int numSelf = XmlHelper.GetIntValue(strLoseReqv, 2);
                        m_LoseReqv_SelfDeadNum[tempIdSelf] = numSelf;
                        break;
                    case FightLoseReqv.LR_SelfAllDead:
                        m_Lose_Trigger[3] = true;
                        break;
                    case FightLoseReqv.LR_EscapeNum:
                        m_Lose_Trigger[4] = true;
                        m_LoseReqv_EscapeNum = XmlHelper.GetIntValue(strLoseReqv, 1);
                        break;

                    default: break;
                }


            }
        }
        // Set last, so Update starts judging only when every table is in place.
        m_bInitReqv = true;
    }

    /// <summary>
    /// Counts the team entries in both the self and other waves that are on the ally side and have
    /// the tempId. The own field is used as a bit position: own n becomes the side value 2 to the
    /// power n (own 1 gives 2), which is then compared with SIDE_Ally.
    /// </summary>
    private int GetSpecArmyCount(int id)
    {
        int num = 0;
        for (int i = 0; i < FightData.Instance().kSelfWave.Count; i++)
        {
            for (var j = FightData.Instance().kSelfWave[i].team.Count - 1; j >= 0; --j)
            {
                var side = (ESide)Mathf.Pow(2, FightData.Instance().kSelfWave[i].team[j].own);
                if (side == ESide.SIDE_Ally)
                {
                    if (FightData.Instance().kSelfWave[i].team[j].tempID == id)
                    {
                        num++;
                    }
                }
            }
        }
        for (int i = 0; i < FightData.Instance().kOtherWave.Count; i++)
        {
            for (var j = FightData.Instance().kOtherWave[i].team.Count - 1; j >= 0; --j)
            {
                var side = (ESide)Mathf.Pow(2, FightData.Instance().kOtherWave[i].team[j].own);
                if (side == ESide.SIDE_Ally)
                {
                    if (FightData.Instance().kOtherWave[i].team[j].tempID == id)
                    {
                        num++;
                    }
                }
            }
        }
        return num;
    }

    /// <summary>
    /// Builds the result text for each configured star slot from the level's description for that
    /// slot, followed by a colored progress tag: [00ff00] when met, [ff0000] when unmet, closed by
    /// [-]. Green needs both the recomputed check and the stored flag, so after a loss, which
    /// cleared the flags, every text is red.
    /// </summary>
    private void GetFinnalStarAccount()
    {
        LevelDesc levelConfigInfo = DataManager.Instance.LevelDescContainer.GetData(FightData.Instance().m_levelId);
        string scrString = string.Empty;
        string reqvMessage = string.Empty;

        for (int i = 0; i < 3; i++)
        {
            if (FightData.Instance().m_starReq[i].Length != 0)
            {
                if (FightData.Instance().m_starReq[i][0] == string.Empty)
                {
                    continue;
                }
                if (i == 0)
                {
                    reqvMessage = levelConfigInfo.m_starReq1Desc;
                }
                else if(i == 1)
                {
                    reqvMessage = levelConfigInfo.m_starReq2Desc;
                }
                else if (i == 2)
                {
                    reqvMessage = levelConfigInfo.m_starReq3Desc;
                }

                // Multi-part slots show only 1/1 or 0/1, while single-part slots show the measured
                // progress.
                if (FightData.Instance().m_starReq[i].Length > 1)
                {

                    if (FightData.Instance().ifSatisfyCondition[i])
                    {
                        scrString = string.Format("{0}[00ff00]({1}/{2})[-]", reqvMessage, 1, 1);
                    }
                    else
                    {
                        scrString = string.Format("{0}[ff0000]({1}/{2})[-]", reqvMessage, 0, 1);
                    }
                   
                }
                else if (FightData.Instance().m_starReq[i].Length == 1)
                {
                    int reqValue = XmlHelper.GetIntValue(FightData.Instance().m_starReq[i][0], 0);
                    FightStarCondition reqv = (FightStarCondition)reqValue;
                    switch (reqv)
                    {
                        case FightStarCondition.SC_KillMonster:
                            // Example: 4 of 5 required deaths produces the description followed by
                            // a red (4/5).
                            int reqNum = m_ReqvKillMonsterNum[i][0];
                            int killNum = 0;
                            foreach (KeyValuePair<MiliBase, int> kill in FightData.Instance().MonsterDeadNum)
                            {
                                if (kill.Key.GetTempId() == m_ReqvKillMonsterTempID[i][0])
                                {
                                    killNum += kill.Value;
                                }
                            }
                            if (killNum >= reqNum && FightData.Instance().ifSatisfyCondition[i])
                            {
                                scrString = string.Format("{0}[00ff00]({1}/{2})[-]", reqvMessage, killNum, reqNum);
                            }
                            else
                            {
                                scrString = string.Format("{0}[ff0000]({1}/{2})[-]", reqvMessage, killNum, reqNum);
                            }
                            break;
                        case FightStarCondition.SC_GetTreasure:
                            int reqGetNum = m_ReqvItemGetNum[i][0];
                            int getNum = 0;
                            foreach (KeyValuePair<MiliBase, int> itemget in FightData.Instance().ItemObtainNum)
                            {
                                if (itemget.Key.GetTempId() == m_ReqvItemGetTempId[i][0])
                                {
                                    getNum += itemget.Value;
                                }
                            }
                            if (getNum >= reqGetNum && FightData.Instance().ifSatisfyCondition[i])
                            {
                                scrString = string.Format("{0}[00ff00]({1}/{2})[-]", reqvMessage, getNum, reqGetNum);
                            }
                            else
                            {
                                scrString = string.Format("{0}[ff0000]({1}/{2})[-]", reqvMessage, getNum, reqGetNum);
                            }
                            break;
                        case FightStarCondition.SC_KillAllEnemy:
                            int enemyCount = FightData.Instance().kFightMain.GetAliveArmiesCountBySideWitoutSummon(ESide.SIDE_Enemy);
                            int kValue = 0;
                            int allValue = 1;
                            if (enemyCount == 0 && FightData.Instance().ifSatisfyCondition[i])
                            {
                                kValue = 1;
                                scrString = string.Format("{0}[00ff00]({1}/{2})[-]", reqvMessage, kValue, allValue);
                            }
                            else
                            {
                                scrString = string.Format("{0}[ff0000]({1}/{2})[-]", reqvMessage, kValue, allValue);
                            }
                            break;
                        case FightStarCondition.SC_ReachTargetPoint:
                            break;
                        case FightStarCondition.SC_SurvivedTime:
                            // Shows the whole seconds survived, rounded down, against the
                            // configured limit.
                            float timeNow = Time.time;
                            if (timeNow - m_TimeStart >= m_ReqvTimeSurvival[i][0] && FightData.Instance().ifSatisfyCondition[i])
                            {
                                scrString = string.Format("{0}[00ff00]({1}/{2})[-]", reqvMessage, Mathf.FloorToInt(timeNow - m_TimeStart), m_ReqvTimeSurvival[i][0]);
                            }
                            else
                            {
                                scrString = string.Format("{0}[ff0000]({1}/{2})[-]", reqvMessage, Mathf.FloorToInt(timeNow - m_TimeStart), m_ReqvTimeSurvival[i][0]);
                            }
                            break;
                        case FightStarCondition.SC_RemainHeroCount:
                            int totalArmyNum = FightData.Instance().kFightMain.GetArmysWithOutSummonBySide(ESide.SIDE_Self).Count;
                            if (((m_ReqvHeroRemainNum[i][0] != 1 && FightData.Instance().ArmyRemainNum / (float)totalArmyNum > m_ReqvHeroRemainNum[i][0]) ||
                                (m_ReqvHeroRemainNum[i][0] == 1 && FightData.Instance().ArmyRemainNum / (float)totalArmyNum >= m_ReqvHeroRemainNum[i][0])) &&
                                FightData.Instance().ifSatisfyCondition[i])
                            {
                                scrString = string.Format("{0}[00ff00]({1}/{2})[-]", reqvMessage, FightData.Instance().ArmyRemainNum, totalArmyNum);
                            }
                            else
                            {
                                scrString = string.Format("{0}[ff0000]({1}/{2})[-]", reqvMessage, FightData.Instance().ArmyRemainNum, totalArmyNum);
                            }
                            break;
                        case FightStarCondition.SC_RemainHeroHp:
                            float armyTotalHp = FightData.Instance().kFightMain.GetSelfArmyTotalHpInitWithoutSummon();
                            // Shows a floored percentage of the initial HP: 730 of 1000 shows 73%.
                            int hpRatio = Mathf.FloorToInt(100 * FightData.Instance().ArmyRemainHp / armyTotalHp);
                            if (((m_ReqvHeroRemainHp[i][0] != 1 && FightData.Instance().ArmyRemainHp / (float)armyTotalHp > m_ReqvHeroRemainHp[i][0]) ||
                                (m_ReqvHeroRemainHp[i][0] == 1 && FightData.Instance().ArmyRemainHp / (float)armyTotalHp >= m_ReqvHeroRemainHp[i][0])) &&
                                FightData.Instance().ifSatisfyCondition[i])
                            {
                                scrString = string.Format("{0}[00ff00]({1}%)[-]", reqvMessage, hpRatio);
                            }
                            else
                            {
                                scrString = string.Format("{0}[ff0000]({1}%)[-]", reqvMessage, hpRatio);
                            }
                            break;
                        case FightStarCondition.SC_WinningTime:
                            if (FightData.Instance().fGameStartTime < m_ReqvTimeWinning[i][0] && FightData.Instance().ifSatisfyCondition[i])
                            {
                                // Elapsed time is rounded up for display, so 44.2 seconds shows as
                                // 45.
                                scrString = string.Format("{0}[00ff00]({1}/{2})[-]", reqvMessage, Mathf.CeilToInt(FightData.Instance().fGameStartTime), m_ReqvTimeWinning[i][0]);
                            }
                            else
                            {
                                scrString = string.Format("{0}[ff0000]({1}/{2})[-]", reqvMessage, Mathf.CeilToInt(FightData.Instance().fGameStartTime), m_ReqvTimeWinning[i][0]);
                            }
                            break;
                        case FightStarCondition.SC_RemainUnitHp:
                            MiliBase reqvUnit = null;
                            List<MiliBase> selfArmyUnit = FightData.Instance().kFightMain.GetMilisBySide(ESide.SIDE_Self);
                            for (int z = 0; z < selfArmyUnit.Count; z++)
                            {
                                if (selfArmyUnit[z].GetTempId() == m_ReqvUnitTempId[i][0]) reqvUnit = selfArmyUnit[z];
                            }
                            if (reqvUnit != null)
                            {
                                int reqvUnitHpRatio = Mathf.FloorToInt(100 * reqvUnit.GetMiliData().fHP / reqvUnit.GetHpInit());
                                if ((reqvUnit.GetMiliData().fHP / reqvUnit.GetHpInit()) >= m_ReqvUnitHpDeadLine[i][0] && FightData.Instance().ifSatisfyCondition[i])
                                {
                                    scrString = string.Format("{0}[00ff00]({1}%)[-]", reqvMessage, reqvUnitHpRatio);
                                }
                                else
                                {
                                    scrString = string.Format("{0}[ff0000]({1}%)[-]", reqvMessage, reqvUnitHpRatio);
                                }
                            }
                            else
                            {
                                // No self unit with the tracked tempId is found here, so an error
                                // is logged and this case writes no text.
                                Debuger.LogError("The reqv remainUnit is not exist!!");
                            }
                            break;
                        case FightStarCondition.SC_AllHeroRemainHp:
                            int selfArmyCount = m_ReqvSelfArmyHp.Count;
                            float minHp = 1;
                            for (int z = 0; z < selfArmyCount; z++)
                            {
                                float hpRate = m_ReqvSelfArmyHp[z].GetMiliData().fHP / m_ReqvSelfArmyHp[z].GetHpInit();
                                if (hpRate < minHp) minHp = hpRate;
                            }
                            int allHeroHpRatio = Mathf.FloorToInt(100 * minHp);
                            if (minHp >= m_ReqvSelfArmyHpDeadLine[i][0] && FightData.Instance().ifSatisfyCondition[i])
                            {
                                scrString = string.Format("{0}[00ff00]({1}%)[-]", reqvMessage, allHeroHpRatio);
                            }
                            else
                            {
                                scrString = string.Format("{0}[ff0000]({1}%)[-]", reqvMessage, allHeroHpRatio);
                            }
                            break;
                        case FightStarCondition.SC_ContinousKill:
                            int continuousKill = 0;
                            foreach (int continuousKillNum in FightData.Instance().ArmyContinueKillNum.Values)
                            {
                                if (continuousKillNum >= m_ReqvContinueKillNum[i][0]) continuousKill++;
                            }
                            if (continuousKill > 0 && FightData.Instance().ifSatisfyCondition[i])
                            {
                                scrString = string.Format("{0}[00ff00]({1}/{2})[-]", reqvMessage, continuousKill, 1);
                            }
                            else
                            {
                                scrString = string.Format("{0}[ff0000]({1}/{2})[-]", reqvMessage, continuousKill, 1);
                            }
                            break;
                        case FightStarCondition.SC_Ace:
                            if (FightData.Instance().ifSatisfyCondition[i])
                            {
                                scrString = string.Format("{0}[00ff00]({1}/{2})[-]", reqvMessage, 1, 1);
                            }
                            else
                            {
                                scrString = string.Format("{0}[ff0000]({1}/{2})[-]", reqvMessage, 0, 1);
                            }
                            break;
                        case FightStarCondition.SC_ProtectAlly:
                            int escortArmySuccessNum = 0;
                            foreach (KeyValuePair<MiliBase, int> escortArmy in FightData.Instance().PatrolFinishNum)
                            {
                                if (escortArmy.Key.GetTempId() == m_ReqvEscortArmyID[i][0])
                                {
                                    escortArmySuccessNum += escortArmy.Value;
                                }
                            }
                            if (FightData.Instance().ifSatisfyCondition[i])
                            {
                                scrString = string.Format("{0}[00ff00]({1}/{2})[-]", reqvMessage, escortArmySuccessNum, m_ReqvEscortArmyNum[i][0]);
                            }
                            else
                            {
                                scrString = string.Format("{0}[ff0000]({1}/{2})[-]", reqvMessage, escortArmySuccessNum, m_ReqvEscortArmyNum[i][0]);
                            }
                            break;
                        case FightStarCondition.SC_HeroTotalDead:
                            int selfTotalDeadNum = 0;
                            foreach (KeyValuePair<MiliBase, int> selfDead in FightData.Instance().ArmyDeadNum)
                            {
                                if (selfDead.Key.IsArmyType())
                                {
                                    selfTotalDeadNum += selfDead.Value;
                                }
                            }
                            if (selfTotalDeadNum < m_ReqvTotalDeadNum[i][0] && FightData.Instance().ifSatisfyCondition[i])
                            {
                                scrString = string.Format("{0}[00ff00]({1}/{2})[-]", reqvMessage, selfTotalDeadNum, m_ReqvTotalDeadNum[i][0]);
                            }
                            else
                            {
                                scrString = string.Format("{0}[ff0000]({1}/{2})[-]", reqvMessage, selfTotalDeadNum, m_ReqvTotalDeadNum[i][0]);
                            }
                            break;
                        case FightStarCondition.SC_HeroPerDead:
                            // This count starts at 0, so with no deaths the text shows 0.
                            int selfDeadNum = 0;
                            foreach (KeyValuePair<MiliBase, int> selfDead in FightData.Instance().ArmyDeadNum)
                            {
                                if (selfDead.Key.IsArmyType() && selfDeadNum < selfDead.Value)
                                {
                                    selfDeadNum = selfDead.Value;
                                }
                            }
                            if (selfDeadNum < m_ReqvPerDeadNum[i][0] && FightData.Instance().ifSatisfyCondition[i])
                            {
                                scrString = string.Format("{0}[00ff00]({1}/{2})[-]", reqvMessage, selfDeadNum, m_ReqvPerDeadNum[i][0]);
                            }
                            else
                            {
                                scrString = string.Format("{0}[ff0000]({1}/{2})[-]", reqvMessage, selfDeadNum, m_ReqvPerDeadNum[i][0]);
                            }
                            break;
                        case FightStarCondition.SC_NotContainArmyType:
                            if (FightData.Instance().ifSatisfyCondition[i])
                            {
                                scrString = string.Format("{0}[00ff00]({1}/{2})[-]", reqvMessage, 1, 1);
                            }
                            else
                            {
                                scrString = string.Format("{0}[ff0000]({1}/{2})[-]", reqvMessage, 0, 1);
                            }
                            break;
                        case FightStarCondition.SC_OnlyContainArmyType:
                            if (FightData.Instance().ifSatisfyCondition[i])
                            {
                                scrString = string.Format("{0}[00ff00]({1}/{2})[-]", reqvMessage, 1, 1);
                            }
                            else
                            {
                                scrString = string.Format("{0}[ff0000]({1}/{2})[-]", reqvMessage, 0, 1);
                            }
                            break;
                        case FightStarCondition.SC_SpecMonsterNeverDead:
                            if (FightData.Instance().ifSatisfyCondition[i])
                            {
                                scrString = string.Format("{0}[00ff00]({1}/{2})[-]", reqvMessage, 1, 1);
                            }
                            else
                            {
                                scrString = string.Format("{0}[ff0000]({1}/{2})[-]", reqvMessage, 0, 1);
                            }
                            break;
                        default: break;
                    }
                }
                if (scrString != string.Empty)
                {
                    FightData.Instance().StrStarConditionAccount[i] = scrString;
                }
            }
        }
    }
}
