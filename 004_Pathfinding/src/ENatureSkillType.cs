/// <summary>
/// Starts at 1, so Innate1 to Innate5 are 1 to 5.
/// </summary>
public enum ENatureSkillType
{
	Innate1 = 1,
	Innate2,
	Innate3,
	Innate4,
	Innate5
}
