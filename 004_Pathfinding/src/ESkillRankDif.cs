/// <summary>
/// Innate skill level thresholds of each colour; 10 is the top level.
/// </summary>
public enum ESkillRankDif
{
	ESkillRankDifGreen = 3,
	ESkillRankDifBlue = 6,
	ESkillRankDifPurple = 9,
	ESkillRankDifOrange = 10
}
