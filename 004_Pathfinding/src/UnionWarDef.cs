public static class UnionWarDef
{
	/// <summary>
	/// Union war strategy; also the index of its row in the strategy panel (BALENCE is row 0).
	/// </summary>
	public enum STRATEGY_TYPE
	{
		BALENCE,
		FOCUS,
		ENTIRE
	}
}
