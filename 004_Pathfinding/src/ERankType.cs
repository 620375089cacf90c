/// <summary>
/// Rank list kind; 1 to 3 and 6 to 8 are the list numbers RankManager.SetRankListData takes.
/// </summary>
public enum ERankType
{
	None = 0,
	FightValue = 1,
	Money = 2,
	LevelStar = 3,
	Hero = 4,
	Equipt = 5,
	FuBenMoney = 6,
	Pvp = 7,
	Lv = 8
}
