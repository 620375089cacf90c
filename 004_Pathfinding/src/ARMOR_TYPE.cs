/// <summary>
/// Compared with m_armyType; same numbers as EMili.
/// </summary>
public enum ARMOR_TYPE
{
	ARMOR_SPEAR = 1,
	ARMOR_HORSE,
	ARMOR_BOW,
	ARMOR_WIZARD
}
