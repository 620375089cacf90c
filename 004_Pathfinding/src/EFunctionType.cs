/// <summary>
/// Implicit values from zero: HeroExpPill 0 through MaxTili 4.
/// </summary>
public enum EFunctionType
{
	HeroExpPill,
	PlayerExpPill,
	PlayerLevelUpPill,
	Tili,
	MaxTili
}
