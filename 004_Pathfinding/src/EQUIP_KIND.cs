/// <summary>
/// The fusion loop walks Type1 to Type6.
/// </summary>
public enum EQUIP_KIND
{
	Type1 = 1,
	Type6 = 6
}
