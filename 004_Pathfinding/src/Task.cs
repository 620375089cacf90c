using netData;

/// <summary>
/// One task of the player as the server reports it (id, state), with its row of the task
/// table. The guide shown on the main screen points at the NPC of the task's current step: the
/// trigger NPC before acceptance, the battle of the task while it runs, the finish NPC once done.
/// </summary>
public class Task
{
    /// <summary>
    /// Stamina gained by the last task reward that gives stamina, recorded when it is claimed.
    /// </summary>
    public static int m_EnergyGet = 0;

    private int m_TempId;
    private TASK_STATE m_State;
    private TaskDesc m_BaseData;

    public Task(TaskData data)
    {
        m_TempId = data.id;
        m_BaseData = DataManager.Instance.TaskDescContainer.GetData(data.id);
        Update(data);
    }

    public int TempId
    {
        get { return m_TempId; }
    }

    public TASK_STATE State
    {
        get { return m_State; }
    }

    public TaskDesc BaseData
    {
        get { return m_BaseData; }
    }

    public TASK_TYPE Type
    {
        get { return m_BaseData != null ? (TASK_TYPE)m_BaseData.m_type : 0; }
    }

    public void Update(TaskData data)
    {
        m_State = (TASK_STATE)data.state;
    }

    /// <summary>
    /// True before the task is accepted.
    /// </summary>
    public bool IsAcceptable()
    {
        return m_State == TASK_STATE.Avaliable;
    }

    /// <summary>
    /// The NPC the player has to reach next, or 0 while the task's battle is the next step.
    /// </summary>
    public int GetGuideNpcId()
    {
        if (m_BaseData == null)
        {
            return 0;
        }
        if (IsAcceptable())
        {
            return m_BaseData.m_triggerNpc;
        }
        if (m_State == TASK_STATE.Finished)
        {
            return m_BaseData.m_finishNpc;
        }
        if (m_State == TASK_STATE.Accepted && m_BaseData.m_fightLevel == 0)
        {
            return m_BaseData.m_finishNpc;
        }
        return 0;
    }

    /// <summary>
    /// Icon of the NPC to reach next; empty while the task's battle is the next step.
    /// </summary>
    public string GetGuidNpcIcon()
    {
        int npcId = GetGuideNpcId();
        if (npcId == 0)
        {
            return string.Empty;
        }
        NpcDesc npcDesc = DataManager.Instance.NpcDescContainer.GetData(npcId);
        return npcDesc != null ? npcDesc.m_icon : string.Empty;
    }

    public string GetGuideName()
    {
        return m_BaseData != null ? m_BaseData.m_name : string.Empty;
    }
}
