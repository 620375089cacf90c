/// <summary>
/// Implicit values from zero: FM_TowerDestory 0 through FM_KillContinue 4.
/// </summary>
public enum FightFloatingMessage
{
	FM_TowerDestory,
	FM_KillEnemy,
	FM_FirstBlood,
	FM_KillWhenNeverDie,
	FM_KillContinue
}
