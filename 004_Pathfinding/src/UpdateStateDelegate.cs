/// <summary>
/// Parameterless void callback that carries no data with it.
/// </summary>
public delegate void UpdateStateDelegate();
