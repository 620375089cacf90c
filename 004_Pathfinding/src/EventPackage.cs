/// <summary>
/// One logic event as listeners receive it: its type and the arguments given to the send call,
/// in the order they were passed (never null; an event sent without arguments has an empty array).
/// </summary>
public class EventPackage
{
    public LogicEventType EventType;
    public object[] EventObject;

    public EventPackage(LogicEventType eventType, params object[] eventObject)
    {
        EventType = eventType;
        EventObject = eventObject ?? new object[0];
    }
}
