using System.Collections.Generic;
using netData;

/// <summary>
/// The player's tasks as the server keeps them, and the task side of talks: the NPC talks that
/// accept and hand in the main task, the talks before and after the main task's battle, and the
/// guide to the main task's next step. Main task ids grow along the story, so the main task id is
/// also the story progress that decides which town NPCs are present.
/// </summary>
public class TaskManager
{
    private Dictionary<int, Task> m_TaskDic = new Dictionary<int, Task>();

    public void Init(List<TaskData> taskList)
    {
        m_TaskDic.Clear();
        for (int i = 0; i < taskList.Count; i++)
        {
            m_TaskDic[taskList[i].id] = new Task(taskList[i]);
        }
    }

    /// <summary>
    /// The current task of the main story, or null once the story has no task left.
    /// </summary>
    public Task MainTask
    {
        get
        {
            foreach (Task task in m_TaskDic.Values)
            {
                if (task.Type == TASK_TYPE.Main)
                {
                    return task;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// True while a daily task is finished and its reward not yet claimed.
    /// </summary>
    public bool isDailyTaskFinish
    {
        get
        {
            foreach (Task task in m_TaskDic.Values)
            {
                if (task.Type == TASK_TYPE.Daily && task.State == TASK_STATE.Finished)
                {
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// The daily tasks (type 2) in id order, as the daily task tab of DailyView lists them.
    /// </summary>
    public List<Task> GetDailyTasks()
    {
        List<Task> taskList = new List<Task>();
        foreach (Task task in m_TaskDic.Values)
        {
            if (task.Type == TASK_TYPE.Daily)
            {
                taskList.Add(task);
            }
        }
        taskList.Sort((a, b) => a.TempId.CompareTo(b.TempId));
        return taskList;
    }

    public void AddTaskList(List<TaskData> addList)
    {
        for (int i = 0; i < addList.Count; i++)
        {
            m_TaskDic[addList[i].id] = new Task(addList[i]);
        }
        SendTaskChanged();
    }

    public void UpdateTaskList(List<TaskData> updateList)
    {
        for (int i = 0; i < updateList.Count; i++)
        {
            Task task = null;
            if (m_TaskDic.TryGetValue(updateList[i].id, out task))
            {
                task.Update(updateList[i]);
            }
            else
            {
                m_TaskDic.Add(updateList[i].id, new Task(updateList[i]));
            }
        }
        SendTaskChanged();
    }

    public void DeleteTaskList(List<int> delList)
    {
        for (int i = 0; i < delList.Count; i++)
        {
            m_TaskDic.Remove(delList[i]);
        }
        SendTaskChanged();
    }

    private void SendTaskChanged()
    {
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Main_Task_Update);
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Day_Task_Update);
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Npc_Life_Update);
    }

    /// <summary>
    /// The highest story level the main task lets the player fight: the battle of the main task,
    /// or of the nearest earlier task that has one. 0 means no limit (no main task).
    /// </summary>
    public int GetMaxLimitLevel()
    {
        Task mainTask = MainTask;
        if (mainTask == null)
        {
            return 0;
        }
        TaskDesc desc = mainTask.BaseData;
        // Talk-only tasks have no battle; the limit stays at the last battle of the story so far.
        while (desc != null && desc.m_fightLevel == 0 && desc.m_preId != 0)
        {
            desc = DataManager.Instance.TaskDescContainer.GetData(desc.m_preId);
        }
        return desc != null ? desc.m_fightLevel : 0;
    }

    /// <summary>
    /// A town NPC is present from the main task m_lifeStartTask up to and including the main task
    /// m_lifeEndTask (0 means no bound). With no main task left the story counts as finished.
    /// </summary>
    public bool IsNpcLife(int npcId)
    {
        NpcDesc npcDesc = DataManager.Instance.NpcDescContainer.GetData(npcId);
        if (npcDesc == null)
        {
            return false;
        }
        Task mainTask = MainTask;
        int progress = mainTask != null ? mainTask.TempId : int.MaxValue;
        if (npcDesc.m_lifeStartTask != 0 && progress < npcDesc.m_lifeStartTask)
        {
            return false;
        }
        if (npcDesc.m_lifeEndTask != 0 && progress > npcDesc.m_lifeEndTask)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// On entering the town: a finished main task leads the player straight to its finish NPC to
    /// hand it in. True when that guide started, so the caller skips restoring its screen.
    /// </summary>
    public bool CheckTaskComplete()
    {
        Task mainTask = MainTask;
        if (mainTask == null || mainTask.State != TASK_STATE.Finished || mainTask.GetGuideNpcId() == 0)
        {
            return false;
        }
        GUIManager.Instance.ShowView<MainUI>();
        GuideMainTask();
        return true;
    }

    /// <summary>
    /// Walks the player to the NPC of the main task's next step, or leads to its battle.
    /// </summary>
    public void GuideMainTask()
    {
        Task mainTask = MainTask;
        if (mainTask == null || mainTask.BaseData == null)
        {
            GUIManager.Instance.ShowPopView("NoTask");
            return;
        }
        int npcId = mainTask.GetGuideNpcId();
        if (npcId != 0)
        {
            int sceneId = DataManager.Instance.NpcDescContainer.GetNpcSceneId(npcId);
            if (sceneId != 0)
            {
                GamePlayer.Instance.GetSceneManager().CrossScenePathing(sceneId, CSPathingType.Npc, npcId);
            }
        }
        else
        {
            FunctionGuide.Instance.GuideFightLevel(mainTask.BaseData.m_fightLevel, true);
        }
    }

    /// <summary>
    /// Player levels come from battles, so the level-up guide leads to the story levels.
    /// </summary>
    public void GuideToPlayerLevelUp()
    {
        FunctionGuide.Instance.GuideFightLevel();
    }

    /// <summary>
    /// Opens the talk view on talkId with npcId speaking; finished is called with the NPC id and the
    /// talk id when the talk ends.
    /// </summary>
    public void StartTalk(int npcId, int talkId, CommonObjectDelegate finished)
    {
        LogicEventDispatcher.Instance.SendLogicEventForce<TalkView>(LogicEventType.Start_Talk, npcId, talkId, finished);
    }

    public void StartTalk(int talkId, CommonObjectDelegate finished)
    {
        StartTalk(0, talkId, finished);
    }

    public void StartTalk(int talkId)
    {
        StartTalk(0, talkId, null);
    }

    /// <summary>
    /// The player reached an NPC: the talk plays, then accepts the main task at its trigger NPC,
    /// hands in a finished main task at its finish NPC, or completes a talk-only task there.
    /// </summary>
    public void TalkWithNpc(int npcId, int talkId)
    {
        StartTalk(npcId, talkId, OnTalkWithNpcFinished);
    }

    private void OnTalkWithNpcFinished(params object[] args)
    {
        int npcId = (int)args[0];
        Task mainTask = MainTask;
        if (mainTask == null || mainTask.BaseData == null)
        {
            return;
        }
        PlayerNetLogic netLogic = NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>();
        if (mainTask.IsAcceptable() && mainTask.BaseData.m_triggerNpc == npcId)
        {
            netLogic.ReqAcceptTask(mainTask.TempId);
        }
        else if (mainTask.State == TASK_STATE.Finished && mainTask.BaseData.m_finishNpc == npcId)
        {
            netLogic.ReqFinishTask(mainTask.TempId);
        }
        else if (mainTask.State == TASK_STATE.Accepted && mainTask.BaseData.m_fightLevel == 0 && mainTask.BaseData.m_finishNpc == npcId)
        {
            netLogic.ReqChangeTaskState(mainTask.TempId);
        }
    }

    /// <summary>
    /// Plays the main task's talk before its battle when the current battle is that battle; else
    /// finished is called at once.
    /// </summary>
    public void TalkInBattleStart(CommonObjectDelegate finished)
    {
        TaskDesc desc = GetFightTaskDesc();
        if (desc != null && desc.m_fightStartTalk != 0)
        {
            StartTalk(desc.m_fightStartNpc, desc.m_fightStartTalk, finished);
        }
        else
        {
            finished();
        }
    }

    /// <summary>
    /// Plays the main task's talk after its battle when the current battle is that battle; else
    /// finished is called at once.
    /// </summary>
    public void TalkInBattleEnd(CommonObjectDelegate finished)
    {
        TaskDesc desc = GetFightTaskDesc();
        if (desc != null && desc.m_fightEndTalk != 0)
        {
            StartTalk(desc.m_fightEndNpc, desc.m_fightEndTalk, finished);
        }
        else
        {
            finished();
        }
    }

    private TaskDesc GetFightTaskDesc()
    {
        Task mainTask = MainTask;
        if (mainTask == null || mainTask.BaseData == null || mainTask.BaseData.m_fightLevel == 0)
        {
            return null;
        }
        if (mainTask.BaseData.m_fightLevel != FightData.Instance().m_levelId)
        {
            return null;
        }
        return mainTask.BaseData;
    }
}
