/// <summary>
/// One display line of an exploration log: the source event id, its kind, the rendered text and the
/// timestamp used for newest-first sorting.
/// </summary>
public class DiscoveryLog
{
    public enum EDiscoveryLogType
    {
        None = 0,
        Normal,
        Special,
        FixDrop
    }

    public int m_EventId;

    public DiscoveryLog.EDiscoveryLogType m_Type;

    public string m_Content;

    public long m_Time;

    public DiscoveryLog(int id, long time, string content, DiscoveryLog.EDiscoveryLogType type)
    {
        this.m_EventId = id;
        this.m_Time = time;
        this.m_Content = content;
        this.m_Type = type;
    }
}
