/// <summary>
/// Four quality steps numbered 0 to 3, from None to Perfect.
/// </summary>
public enum QUALITY_LEVEL
{
	None,
	Medium,
	High,
	Perfect
}
