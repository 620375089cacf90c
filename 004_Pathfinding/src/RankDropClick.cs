/// <summary>
/// Called with the rank group picked in a rank dropdown.
/// </summary>
public delegate void RankDropClick(ERankGroup group);
