/// <summary>
/// Moba is a second name for MOBA; both are 0, and Pvp is 4.
/// </summary>
public enum FightResultType
{
	MOBA = 0,
	Moba = MOBA,
	Rpg = 1,
	MoneyFuBen = 2,
	Trial = 3,
	Pvp = 4
}
