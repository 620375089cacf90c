/// <summary>
/// A single member, Normal, with the implicit value zero.
/// </summary>
public enum EQUIP_TYPE
{
	Normal
}
