/// <summary>
/// Bit flags: a hit combines its text kinds with |.
/// </summary>
[System.Flags]
public enum EDamageText
{
	DT_None = 0,
	DT_Recover = 1,
	DT_Vampiric = 2,
	DT_Dodge = 4,
	DT_Critical = 8,
	DT_Backlash = 16,
	DT_BackAttack = 32,
	DT_QunGong = 64,
	DT_YuanShe = 128,
	DT_Tuji = 256,
	DT_DUNSHOU = 512,
	DT_Invincible = 1024,
	DT_Absorb = 2048,
	DT_Buff = 4096
}
