/// <summary>
/// Raffle award type, as ICON_TYPE: 1 equipment, 2 item, 7 hero.
/// </summary>
public enum AwardType
{
	EAT_EQUIP = 1,
	EAT_HEROITEM = 2,
	EAT_HERO = 7
}
