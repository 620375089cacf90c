public enum UnfiniteAwardType
{
	Coin = 1,
	Gold
}
