/// <summary>
/// Two implicit values: Equip is 0 and Item is 1.
/// </summary>
public enum DropSearchType
{
	Equip,
	Item
}
