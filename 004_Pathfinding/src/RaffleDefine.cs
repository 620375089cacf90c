/// <summary>
/// Holds the raffle button numbering. CommonDefine.RaffleDefine is the raffle table row; no file
/// that names this class bare imports CommonDefine's statics.
/// </summary>
public static class RaffleDefine
{
	/// <summary>
	/// Which raffle button started the draw: 0 the free single draw, 1 the draw paid with gold.
	/// </summary>
	public enum RaffleButtonIndex
	{
		RAFFELE_BUTTON_ONCE_FREE,
		RAFFELE_BUTTON_COSTGOLD
	}
}
