/// <summary>
/// Award currency kinds; Coin is 3, so Gold, unnumbered, is 4.
/// </summary>
public enum UnfiniteAwardType
{
	Coin = 3,
	Gold
}
