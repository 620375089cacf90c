/// <summary>
/// Compared with m_armyType; Magic is the strategist army type (EMili.MT_Ceshi).
/// </summary>
public enum ArmyType
{
	Magic = 4
}
