/// <summary>
/// Gift item sub type; the short names are the same values.
/// </summary>
public enum EGiftType
{
	NormalGift = 1,
	Normal = NormalGift,
	RandomGift = 2,
	Random = RandomGift,
	SelectableGift = 3,
	Choice = SelectableGift
}
