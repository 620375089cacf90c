/// <summary>
/// Called when a load finishes, with the arguments that were handed to the load request.
/// </summary>
public delegate void LoadCallBack(params object[] args);
