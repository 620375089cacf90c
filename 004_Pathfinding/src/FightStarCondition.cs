/// <summary>
/// Starts at 1 and counts up in declaration order, from SC_KillMonster 1 to SC_SpecMonsterNeverDead
/// 18; zero names no condition.
/// </summary>
public enum FightStarCondition
{
	SC_KillMonster = 1,
	SC_GetTreasure,
	SC_KillAllEnemy,
	SC_ReachTargetPoint,
	SC_SurvivedTime,
	SC_RemainHeroCount,
	SC_RemainHeroHp,
	SC_WinningTime,
	SC_RemainUnitHp,
	SC_AllHeroRemainHp,
	SC_ContinousKill,
	SC_Ace,
	SC_ProtectAlly,
	SC_HeroTotalDead,
	SC_HeroPerDead,
	SC_NotContainArmyType,
	SC_OnlyContainArmyType,
	SC_SpecMonsterNeverDead
}
