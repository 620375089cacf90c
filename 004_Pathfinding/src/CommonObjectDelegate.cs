/// <summary>
/// Callback that takes any number of values; the caller and the handler agree on their order.
/// </summary>
public delegate void CommonObjectDelegate(params object[] args);
