/// <summary>
/// Seven implicit values from zero: Time 0 through ItemList 6.
/// </summary>
public enum ForceFubenLogKey
{
	Time,
	KeyStr,
	LeaderName,
	CaptainChapter,
	Star,
	MemberStr,
	ItemList
}
