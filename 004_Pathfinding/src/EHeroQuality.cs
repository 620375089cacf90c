/// <summary>
/// Quality 0 (white) to 4 (orange), as GetQualityIcon reads it.
/// </summary>
public enum EHeroQuality
{
	White = 0,
	Green = 1,
	Blue = 2,
	Purple = 3,
	Orange = 4
}
