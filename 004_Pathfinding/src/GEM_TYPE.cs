/// <summary>
/// Gem sub type as enumGemType; the fusion loop walks PhysicalAttack to MagicalDefence, Random is any type.
/// </summary>
public enum GEM_TYPE
{
	Random = 0,
	PhysicalAttack = 1,
	MagicalDefence = 4
}
