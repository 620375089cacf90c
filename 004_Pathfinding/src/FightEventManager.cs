/*
 * Runs the scripted events of the current level's scene. The constructor loads the scene's events
 * as unfinished, Init arms each trigger (a timer, a team check or a listener for unit deaths), and
 * a fired trigger moves its event into a running queue. Queued events run one at a time:
 * StartFightEvent may wait a delay, OnStartFightEvent performs the action, and EndFightEvent
 * starts the next event or clears the in-event flag. The constructor reads FightData's m_levelId,
 * so that must be set first.
 */
using System;
using System.Collections.Generic;

public class FightEventManager
{
    private List<LevelSceneDesc.FightEvent> m_RunningList;
    private List<LevelSceneDesc.FightEvent> m_UnFinishList;

    private bool m_IsRunning;
    /// <summary>
    /// Stays true across queued events and drops only when the queue empties, so IsInFightEvent
    /// spans the whole chain.
    /// </summary>
    private bool m_IsInFightEvent;
    private LevelSceneDesc.FightEvent m_CurFightEvent;

    private float m_LastTimeScale = 1.0f;

    public FightEventManager()
    {
        int sceneId  = DataManager.Instance.LevelDescContainer.GetSceneId(FightData.Instance().m_levelId);
        m_RunningList = new List<LevelSceneDesc.FightEvent>();
        m_UnFinishList = new List<LevelSceneDesc.FightEvent>();
        List<LevelSceneDesc.FightEvent> tmpList = DataManager.Instance.LevelSceneDescContainer.GetFightEventList(sceneId);
        if (tmpList != null && tmpList.Count > 0)
        {
            // Copying backwards lets Init and CheckTrigger walk from the end and still visit
            // events in data order. For example, data A, B, C is stored as C, B, A, and a loop
            // from the last index visits A, B, C.
            for (int i = tmpList.Count - 1; i >= 0; i--)
            {
                m_UnFinishList.Add(tmpList[i]);
            }
        }
    }

    public void Init()
    {
        // Walking from the end matters because DoFightEvent removes the event at i; lower indices
        // do not shift, so no event is skipped.
        for (int i = m_UnFinishList.Count - 1; i >= 0; i --)
        {
            InitTrigger(m_UnFinishList[i]);
        }

        if (m_UnFinishList.Count > 0)
        {
            LogicEventDispatcher.Instance.AddListener(LogicEventType.FightData_Change, CheckTrigger);
        }
    }

    public Boolean IsInFightEvent()
    {
        return this.m_IsInFightEvent;
    }

    #region trigger
    private void InitTrigger(LevelSceneDesc.FightEvent fightEvent)
    {
        FE_TRIGGER_TYPE triggerType = (FE_TRIGGER_TYPE)(fightEvent.m_triggerType);
        if (triggerType == FE_TRIGGER_TYPE.CountDown)
        {
            // m_triggerArg is in milliseconds, so 2500 waits 2.5 s; zero or less fires at once.
            if(fightEvent.m_triggerArg>0)
                TimerManager.Instance.AddTimer("FightEvent" + fightEvent.GetHashCode(), fightEvent.m_triggerArg / 1000.0f, OnCountDownTrigger, fightEvent);
            else
                DoFightEvent(fightEvent);
        }
        else if (triggerType == FE_TRIGGER_TYPE.HeroInArray)
        {
            // Checked once here; CheckTrigger has no branch for this type, so an event whose hero
            // is absent stays unfinished.
            if(GamePlayer.Instance.GetHeroManager().IsInPVETeam(fightEvent.m_triggerArg))
                DoFightEvent(fightEvent);
        }
    }

    private void CheckTrigger(EventPackage package)
    {
        // Index 0 is the changed FightDataType as an int, and index 1 is the unit involved.
        FightDataType type = (FightDataType)(int)package.EventObject[0];

        MiliBase mili = package.EventObject[1] as MiliBase;

        if (!(type == FightDataType.DT_ArmyDead || type == FightDataType.DT_AllyDead || type == FightDataType.DT_EnemyDead))
            return;

        for (int i = m_UnFinishList.Count - 1; i >= 0; i--)
        {
            
            if(type == FightDataType.DT_ArmyDead)
            {
                if (m_UnFinishList[i].m_triggerType == (int)FE_TRIGGER_TYPE.ArmyDead_TempId && mili.GetTempId() == m_UnFinishList[i].m_triggerArg)
                {
                    DoFightEvent(m_UnFinishList[i]);
                }
                else if(m_UnFinishList[i].m_triggerType == (int)FE_TRIGGER_TYPE.ArmyRemain && (FightData.Instance().ArmyRemainNum == m_UnFinishList[i].m_triggerArg))
                {
                    DoFightEvent(m_UnFinishList[i]);
                }
            }
            else if (type == FightDataType.DT_EnemyDead)
            {
                if (m_UnFinishList[i].m_triggerType == (int)FE_TRIGGER_TYPE.EnemyDead_TempId && mili.GetTempId() == m_UnFinishList[i].m_triggerArg)
                {
                    DoFightEvent(m_UnFinishList[i]);
                }
                else if (m_UnFinishList[i].m_triggerType == (int)FE_TRIGGER_TYPE.EnemyRemain)
                {
                    // EnemyRemain ignores m_triggerArg: it fires only when no non-summoned enemy
                    // is alive and FightMain reports bEnemyFinish.
                    int numEnemy = FightData.Instance().kFightMain.GetAliveArmiesCountBySideWitoutSummon(ESide.SIDE_Enemy);
                    if (numEnemy == 0 && FightData.Instance().kFightMain.bEnemyFinish)
                    {
                        DoFightEvent(m_UnFinishList[i]);
                    }
                }
                
            }
            else
            {
                if (m_UnFinishList[i].m_triggerType == (int)FE_TRIGGER_TYPE.AllyDead_TempId && mili.GetTempId() == m_UnFinishList[i].m_triggerArg)
                {
                    DoFightEvent(m_UnFinishList[i]);
                }
            }
        }
    }

    private void OnCountDownTrigger(params object[] args)
    {
        if(args != null && args.Length > 0)
        {
            LevelSceneDesc.FightEvent fightEvent = args[0] as LevelSceneDesc.FightEvent;
            DoFightEvent(fightEvent);
        }
    }

    #endregion

    #region do fight event
    private void DoFightEvent(LevelSceneDesc.FightEvent fightEvent)
    {
        // Acts only on unfinished events, so a trigger that fires twice still runs its event once;
        // if another event is running, this one waits in the queue.
        if (m_UnFinishList.Contains(fightEvent))
        {
            m_UnFinishList.Remove(fightEvent);
            m_RunningList.Add(fightEvent);

            if (!m_IsRunning)
            {
                m_CurFightEvent = fightEvent;
                StartFightEvent();
            }
        }
    }

    private void StartFightEvent()
    {
        m_IsInFightEvent = true;
        m_IsRunning = true;
        // The delay is in milliseconds; its timer name also starts with "FightEvent", so Dispose
        // cancels a pending delay.
        if (m_CurFightEvent.m_delayTime > 0)
            TimerManager.Instance.AddTimer("FightEventDelay", m_CurFightEvent.m_delayTime / 1000.0f, OnStartFightEvent);
        else
            OnStartFightEvent();
    }

    private void OnStartFightEvent()
    {
        FE_TYPE fightEventType = (FE_TYPE)(m_CurFightEvent.m_eventType);

        if(fightEventType == FE_TYPE.ShowTalk)
        {
            // A timeScale of 0 freezes the battle during the talk; OnFinishTalk restores the saved
            // value and ends the event.
            m_LastTimeScale = UnityEngine.Time.timeScale;
            UnityEngine.Time.timeScale = 0;
            int talkId = XmlHelper.GetIntValue(m_CurFightEvent.m_eventArg, 0);
            GamePlayer.Instance.GetTaskManager().StartTalk(talkId, OnFinishTalk);
        }
        else if(fightEventType == FE_TYPE.HatchWave)
        {
            int[] waveArry = XmlHelper.Str2IntArray(m_CurFightEvent.m_eventArg);

            List<int> tmpWareHouse = new List<int>();

            int nextIndex = -1;
            // The chain stops at -1 or at a wave already collected, which also ends a looping
            // chain. Example: arg 1,3 with waves 1→2, 2→-1, 3→2 gives [1, 2, 3].
            for(int i = 0; i < waveArry.Length; i++)
            {
                if (!tmpWareHouse.Contains(waveArry[i]))
                    tmpWareHouse.Add(waveArry[i]);
                nextIndex = GetNextWaveIndex(waveArry[i]);
                while(nextIndex != -1 && !tmpWareHouse.Contains(nextIndex))
                {
                    tmpWareHouse.Add(nextIndex);
                    nextIndex = GetNextWaveIndex(nextIndex);
                }
            }
            FightData.Instance().kFightMain.LoadFightEventWaves(tmpWareHouse);
            // This event ends only when FightMain calls kEventWaveFinish.
            FightData.Instance().kFightMain.kEventWaveFinish = EndFightEvent;
            
        }
        else if(fightEventType == FE_TYPE.CameraPath)
        {

            int cameraType = XmlHelper.GetIntValue(m_CurFightEvent.m_eventArg, 0);
            if (cameraType == 1)
            {
                string pathName = XmlHelper.GetStrValue(m_CurFightEvent.m_eventArg, 1);
                Debuger.Log("TODO.play cameraPath: " + pathName);
            }
            else if (cameraType == 2)
            {
                int mealTempId = XmlHelper.GetIntValue(m_CurFightEvent.m_eventArg, 1);
                MiliBase mili = FightData.Instance().kFightMain.GetMiliByTempId(mealTempId);
                FightData.Instance().kBattleCamera.StoryBegin(mili);
                EndFightEvent();
            }
            
        }
        else if(fightEventType == FE_TYPE.EndCameaPath)
        {
            FightData.Instance().kBattleCamera.StoryEnd();
            EndFightEvent();
        }
    }

    private int GetNextWaveIndex(int index)
    {
        List<netData.WaveData> eventWaveData = FightData.Instance().kEventWave;
        if(eventWaveData != null)
        {
            for(int i = 0; i < eventWaveData.Count; i ++)
            {
                if (eventWaveData[i].index == index)
                    return eventWaveData[i].nextWaveIndex;
            }
        }

        return -1;
    }

    private void OnFinishTalk(params object[] args)
    {
        UnityEngine.Time.timeScale = m_LastTimeScale;
        EndFightEvent();
    }

    private void EndFightEvent()
    {
        if (m_RunningList.Contains(m_CurFightEvent))
            m_RunningList.Remove(m_CurFightEvent);
        m_CurFightEvent = null;
        m_IsRunning = false;
        if(m_RunningList.Count > 0)
        {
            m_CurFightEvent = m_RunningList[0];
            StartFightEvent();
        }
        else
        {
            FinishFightEvent();
        }
    }

    private void FinishFightEvent()
    {
        m_IsInFightEvent = false;
    }
    #endregion

    /// <summary>
    /// The "FightEvent" prefix covers both countdown triggers and the start delay.
    /// </summary>
    public void Dispose()
    {
        m_UnFinishList.Clear();
        m_RunningList.Clear();
        m_CurFightEvent = null;
        m_IsInFightEvent = false;
        TimerManager.Instance.ClearTimerWithPrefix("FightEvent");
    }
}
