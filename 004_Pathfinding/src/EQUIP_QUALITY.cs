/// <summary>
/// Equipment colour, numbered as EHeroQuality.
/// </summary>
public enum EQUIP_QUALITY
{
	White = 0,
	Green = 1,
	Blue = 2
}
