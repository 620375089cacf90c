/// <summary>
/// Five item use kinds, numbered 0 to 4 in declaration order.
/// </summary>
public enum ItemUseType
{
	ExpPotionUse,
	InnateSkillUse,
	SoulDecompose,
	SnatchRevenge,
	ExchangeEquip
}
