/// <summary>
/// None is 0, then Loot0 through Loot5 take the values 1 through 6.
/// </summary>
public enum SnatchRportType
{
	None,
	Loot0,
	Loot1,
	Loot2,
	Loot3,
	Loot4,
	Loot5
}
