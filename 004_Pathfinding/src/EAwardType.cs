/// <summary>
/// Explicit values, not in order: Exp is 5 and Gold is 3.
/// </summary>
public enum EAwardType
{
	Exp = 5,
	Gold = 3
}
