/// <summary>
/// Callback without arguments (finished moves, waves, recordings, data loading).
/// </summary>
public delegate void CommonVoidDelegate();
