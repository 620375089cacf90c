/// <summary>
/// A single member, null_code, with the implicit value zero.
/// </summary>
public enum EPlayerCode
{
	null_code
}
