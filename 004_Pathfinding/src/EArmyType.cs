/// <summary>
/// Compared with m_armyType; same numbers as EMili.
/// </summary>
public enum EArmyType
{
	ArmyType_Infantry = 1,
	ArmyType_Cavalry,
	ArmyType_Archer,
	ArmyType_Staff
}
