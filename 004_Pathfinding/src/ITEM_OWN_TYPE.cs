/// <summary>
/// Item main type 2: a hero's soul stones.
/// </summary>
public enum ITEM_OWN_TYPE
{
	SOUL_STONE = 2
}
