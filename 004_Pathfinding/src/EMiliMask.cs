/// <summary>
/// An item's required-army mask: one bit per hero army type, in EMili order.
/// </summary>
[System.Flags]
public enum EMiliMask
{
	MT_Qiang = 1,
	MT_Qi = 2,
	MT_Gong = 4,
	MT_Ceshi = 8
}
