/// <summary>
/// Three implicit values from zero: Pvp 0, KuaFu 1, ShowOther 2.
/// </summary>
public enum EAdjustType
{
	Pvp,
	KuaFu,
	ShowOther
}
