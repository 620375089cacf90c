/// <summary>
/// A single member, EquipLvUp, with the implicit value zero.
/// </summary>
public enum FusionType
{
	EquipLvUp
}
