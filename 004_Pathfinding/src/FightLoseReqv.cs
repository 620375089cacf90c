/// <summary>
/// Lose trigger slot i is read as value i + 1.
/// </summary>
public enum FightLoseReqv
{
	LR_AllyDead = 1,
	LR_TimeRunOut,
	LR_SelfDead,
	LR_SelfAllDead,
	LR_EscapeNum
}
