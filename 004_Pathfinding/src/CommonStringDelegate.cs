/// <summary>
/// Receives the text of a web reply, or an empty string when the request failed.
/// </summary>
public delegate void CommonStringDelegate(string text);
