/// <summary>
/// A single member, Null, which takes the implicit value zero.
/// </summary>
public enum EArmy
{
	Null
}
