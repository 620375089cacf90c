/// <summary>
/// Reward kinds; ITEM, the only member, has the value 0.
/// </summary>
public enum eRewardType
{
	ITEM
}
