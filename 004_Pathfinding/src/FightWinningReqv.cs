/// <summary>
/// Starts at 1: WR_KillMonster 1 through WR_CalcKillNumAfterAllDead 7.
/// </summary>
public enum FightWinningReqv
{
	WR_KillMonster = 1,
	WR_GetTreasure,
	WR_KillAllEnemy,
	WR_ReachTargetPoint,
	WR_SurvivalTime,
	WR_AllyEscapeNum,
	WR_CalcKillNumAfterAllDead
}
