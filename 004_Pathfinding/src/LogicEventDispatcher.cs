using System.Collections.Generic;

/// <summary>
/// Lazily created singleton that passes logic events from the net logic and managers to the views
/// and objects that listen for them. A handler is registered once per event type; a listener
/// removed while an event is being sent is not called for it any more.
/// </summary>
public class LogicEventDispatcher
{
    private Dictionary<LogicEventType, List<LogicEventHandler>> m_ListenerDic = new Dictionary<LogicEventType, List<LogicEventHandler>>();

    private static LogicEventDispatcher m_Instance = null;
    public static LogicEventDispatcher Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new LogicEventDispatcher();
            }
            return m_Instance;
        }
    }

    public void AddListener(LogicEventType eventType, LogicEventHandler handler)
    {
        if (handler == null)
        {
            return;
        }
        List<LogicEventHandler> handlerList = null;
        if (!m_ListenerDic.TryGetValue(eventType, out handlerList))
        {
            handlerList = new List<LogicEventHandler>();
            m_ListenerDic.Add(eventType, handlerList);
        }
        // Views add their listeners on every show; a handler already listed is not added twice.
        if (!handlerList.Contains(handler))
        {
            handlerList.Add(handler);
        }
    }

    public void RemoveListener(LogicEventType eventType, LogicEventHandler handler)
    {
        List<LogicEventHandler> handlerList = null;
        if (m_ListenerDic.TryGetValue(eventType, out handlerList))
        {
            handlerList.Remove(handler);
        }
    }

    /// <summary>
    /// Removes every handler of every event type whose method belongs to target.
    /// </summary>
    public void RemoveListener(object target)
    {
        foreach (List<LogicEventHandler> handlerList in m_ListenerDic.Values)
        {
            handlerList.RemoveAll(handler => handler.Target == target);
        }
    }

    public void SendLogicEvent(LogicEventType eventType, params object[] args)
    {
        List<LogicEventHandler> handlerList = null;
        if (!m_ListenerDic.TryGetValue(eventType, out handlerList) || handlerList.Count == 0)
        {
            return;
        }
        EventPackage package = new EventPackage(eventType, args);
        // A handler may add or remove listeners, so the list is copied first and each handler is
        // checked against the live list before it is called.
        LogicEventHandler[] handlers = handlerList.ToArray();
        for (int i = 0; i < handlers.Length; i++)
        {
            if (handlerList.Contains(handlers[i]))
            {
                handlers[i](package);
            }
        }
    }

    /// <summary>
    /// Sends the event to the view TView itself, opening it first when it is not shown: a hidden or
    /// new view is shown and then receives the package, a visible one receives it at once.
    /// </summary>
    public void SendLogicEventForce<TView>(LogicEventType eventType, params object[] args) where TView : IView
    {
        EventPackage package = new EventPackage(eventType, args);
        if (GUIManager.Instance.IsViewEnabled<TView>())
        {
            GUIManager.Instance.ReceiveLogicEvent<TView>(package);
        }
        else
        {
            GUIManager.Instance.ShowView<TView>(package);
        }
    }
}
