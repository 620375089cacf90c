/// <summary>
/// Pop kind: PPT_NONE is an alias of NONE at 0, and the others are fixed from 1 to 8.
/// </summary>
public enum POP_TYPE
{
	NONE = 0,
	PPT_NONE = NONE,
	ConsumeGold = 1,
	PolishStar = 2,
	PolishLock = 3,
	ChiBiInspire = 4,
	Materail = 5,
	ForceInspire = 6,
	Unfalse = 7,
	ReSign = 8
}
