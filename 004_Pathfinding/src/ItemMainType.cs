/// <summary>
/// EQUIP and ITEM are award types (as ICON_TYPE); SOUL and HERO are item main type 2, whose attribute value is a hero id.
/// </summary>
public enum ItemMainType
{
	EQUIP = 1,
	ITEM = 2,
	SOUL = 2,
	HERO = SOUL
}
