/// <summary>
/// Equipment colour, numbered as EHeroQuality.
/// </summary>
public enum EquipColor
{
	White = 0,
	Green = 1,
	Blue = 2,
	Purple = 3
}
