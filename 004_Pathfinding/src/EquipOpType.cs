/// <summary>
/// Nine implicit values from zero: Upgrade 0 through PolichAbandon 8.
/// </summary>
public enum EquipOpType
{
	Upgrade,
	Refine,
	Inlay,
	GemRemove,
	GemUpgrade,
	Idetify,
	Polish,
	PolishConfirm,
	PolichAbandon
}
