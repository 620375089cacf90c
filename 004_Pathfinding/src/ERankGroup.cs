/// <summary>
/// Rank group: 0 is no group (all), 1 to 6 are the PVP groups (1 the top), 7 the personal level board.
/// </summary>
public enum ERankGroup
{
	All = 0,
	Dudu = 1,
	PERSONAL_LEVEL_RANK = 7
}
