/// <summary>
/// Three detection kinds, numbered 0 to 2 in declaration order.
/// </summary>
public enum CHEAT_DECT_TYPE
{
	SpeedHack,
	DllInjection,
	MemoryCheat
}
