/// <summary>
/// Holds a task's type, two parameters and progress, defaulting to -1.
/// </summary>
public class TaskContent 
{
    public TASK_C_TYPE m_TaskType;

    //参数1
    public int m_TaskParam1;

    //参数2
    public int m_TaskParam2;

    //进度[可为负数]
    public long m_ProgressNum = -1;
}
