/*
 * Loads the TaskConfig XML into a dictionary keyed by m_id and answers task lookups from it.
 * Unknown ids return null or an empty string instead of throwing. Load creates the dictionary and
 * must run first.
 */
using System.Collections.Generic;

public class TaskDescContainer : DescContianer
{
    private Dictionary<int, TaskDesc> m_TaskDescDic;

    public TaskDescContainer()
    {
    }

    public TaskDesc GetData(int id)
    {
        TaskDesc taskDesc = null;
        m_TaskDescDic.TryGetValue(id, out taskDesc);
        return taskDesc;
    }

    /// <summary>
    /// Returns the entry's m_reward array itself, not a copy, or null when the task is unknown.
    /// </summary>
    public string[] GetTaskReward(int id)
    {
        TaskDesc taskDesc = GetData(id);
        if (taskDesc != null)
        {
            return taskDesc.m_reward;
        }
        return null;
    }

    /// <summary>
    /// Returns the entry's m_name, or an empty string when the task is unknown.
    /// </summary>
    public string GetTaskName(int id)
    {
        TaskDesc taskDesc = GetData(id);
        if (taskDesc != null)
        {
            return taskDesc.m_name;
        }
        return string.Empty;
    }

    /// <summary>
    /// Repeated ids keep the first row and log a warning.
    /// </summary>
    public override void Load()
    {
        m_TaskDescDic = new Dictionary<int, TaskDesc>();
        string xml = ResourcesManager.Instance.LoadConfigXML("TaskConfig");
        TaskDesc[] list = TaskDesc.Parse(xml);
        for (int i = 0; i < list.Length; i++)
        {
            if (!m_TaskDescDic.ContainsKey(list[i].m_id))
            {
                m_TaskDescDic.Add(list[i].m_id, list[i]);
            }
            else
            {
                Debuger.LogWarning("TaskConfig :id is repeated: " + list[i].m_id);
            }
        }
    }
}
