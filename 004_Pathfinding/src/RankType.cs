/// <summary>
/// Rank list numbers as RankManager.SetRankListData takes them; the same values as ERankType.
/// </summary>
public static class RankType
{
	public const int FuBenMoney = (int)ERankType.FuBenMoney;
}
