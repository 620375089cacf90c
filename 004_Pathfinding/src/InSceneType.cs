/// <summary>
/// City scene table type, in the order CitySceneManager handles them; for type 2 GameCity loads the last town instead.
/// </summary>
public enum InSceneType
{
	City = 1,
	Chapter,
	WorldBoss,
	FBPreFight,
	SLFight
}
