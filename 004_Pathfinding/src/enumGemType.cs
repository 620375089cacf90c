/// <summary>
/// Gem sub type; value - 1 is the gem slot, which adds to AttrType of the same index.
/// </summary>
public enum enumGemType
{
	Atk = 1,
	Ctr = 2,
	Def = 3,
	Cps = 4,
	HPMax = 5
}
