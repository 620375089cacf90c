/// <summary>
/// Numbering starts at 1, so the default value 0 matches no member.
/// </summary>
public enum TalkEndFunction
{
	UpLevel = 1,
	FullStar,
	NewMysticalShop
}
