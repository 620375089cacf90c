/// <summary>
/// The table army type (m_armyType) is cast to this; 1 to 4 are the hero army types spear, cavalry, bow and strategist.
/// </summary>
public enum EMili
{
	MT_Qiang = 1,
	MT_Qi,
	MT_Gong,
	MT_Ceshi,
	MT_Cheqi,
	MT_Che,
	MT_Boss,
	MT_Tower,
	MT_Gate,
	MT_Trap,
	MT_TempTrap,
	MT_Trigger,
	MT_Supply,
	MT_Collection,
	MT_Exit
}
