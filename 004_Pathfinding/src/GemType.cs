/// <summary>
/// Gem sub type, as enumGemType.
/// </summary>
public enum GemType
{
	PhyAttack = 1,
	MagicAttack,
	PhyDef,
	MagicDef,
	Hp
}
