/// <summary>
/// Implicit values from zero: SkillUp 0 through DoubleAward 3.
/// </summary>
public enum EDiscoverySpecialEventType
{
	SkillUp,
	SkillActive,
	NewHero,
	DoubleAward
}
