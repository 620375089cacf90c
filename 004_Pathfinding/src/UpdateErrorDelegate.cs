/// <summary>
/// Callback that takes one ResourcesUpdater.ErrorState argument and returns nothing.
/// </summary>
public delegate void UpdateErrorDelegate(ResourcesUpdater.ErrorState errorState);
