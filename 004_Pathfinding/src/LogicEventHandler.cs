/// <summary>
/// Listener of a logic event; the package carries the event type and the sender's arguments.
/// </summary>
public delegate void LogicEventHandler(EventPackage package);
