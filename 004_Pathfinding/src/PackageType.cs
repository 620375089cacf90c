/// <summary>
/// Package kind: FASHION 0, SILVER 1, DIAMOND 2.
/// </summary>
public enum PackageType
{
	FASHION,
	SILVER,
	DIAMOND
}
