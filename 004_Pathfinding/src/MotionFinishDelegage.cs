/// <summary>
/// Called when a motion closes.
/// </summary>
public delegate void MotionFinishDelegage();
