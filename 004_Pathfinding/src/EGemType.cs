/// <summary>
/// Gem sub type, as enumGemType.
/// </summary>
public enum EGemType
{
	PhyAttackGem = 1,
	MagicAttackGem,
	PhyDefGem,
	MagicDefGem,
	LifeGem
}
