/// <summary>
/// Seven implicit values from zero: CountDown 0 through AllyDead_TempId 6.
/// </summary>
public enum FE_TRIGGER_TYPE
{
	CountDown,
	HeroInArray,
	ArmyDead_TempId,
	ArmyRemain,
	EnemyDead_TempId,
	EnemyRemain,
	AllyDead_TempId
}
