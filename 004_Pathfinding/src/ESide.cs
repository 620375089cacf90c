/// <summary>
/// Bit flags: a wave entry's side is 2^own (own 0 is SIDE_Self), and sides are combined with | and tested with a bitwise and.
/// </summary>
[System.Flags]
public enum ESide
{
	SIDE_NONE = 0,
	SIDE_Self = 1,
	SIDE_Enemy = 2,
	SIDE_Ally = 4,
	SIDE_Neutral = 8,
	SIDE_NPC = 16,
	SIDE_All = 31
}
