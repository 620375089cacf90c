/// <summary>
/// Same numbers as the hero army types of EMili.
/// </summary>
public enum EBingFaArmyType
{
	Qiang = 1,
	Qi,
	Gong,
	Ce
}
