/// <summary>
/// Starts at 1: Hero 1, Equip 2, up to Various2 at 6.
/// </summary>
public enum EPieceType
{
	Hero = 1,
	Equip,
	RankUpPill,
	PolishStone,
	Various1,
	Various2
}
