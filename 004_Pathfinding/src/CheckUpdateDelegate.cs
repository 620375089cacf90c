/// <summary>
/// Reports the result of the resource check as the updater's own nested ResState value.
/// </summary>
public delegate void CheckUpdateDelegate(ResourcesUpdater.ResState state);
