/// <summary>
/// Share kinds numbered from None at 0 up to SettingShare2, which sits last at 7.
/// </summary>
public enum ShareType
{
	None,
	GetHero,
	ShareHero,
	SettingShare,
	ResultShare,
	FateEquip,
	DianFeng,
	SettingShare2
}
