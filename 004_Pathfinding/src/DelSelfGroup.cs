/// <summary>
/// Returns the player's own rank group, as an ERankGroup value.
/// </summary>
public delegate int DelSelfGroup();
