/// <summary>
/// Award kinds; Item, the only member, is 2, so 0 names none.
/// </summary>
public enum enAwardType
{
	Item = 2
}
