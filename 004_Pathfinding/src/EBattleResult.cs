/// <summary>
/// BR_None is the result while the battle is still on; BR_Null and BR_In are read in that state, so they are the same value.
/// </summary>
public enum EBattleResult
{
	BR_None = 0,
	BR_Null = BR_None,
	BR_In = BR_None,
	BR_Win = 1,
	BR_Lose = 2
}
