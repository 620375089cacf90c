/// <summary>
/// Soul stones needed to open a skill slot: 1 for the second, 3 for the third (as SkillActivateOp shows).
/// </summary>
public enum HeroSkillLevevlUpType
{
	SECOND_SKILL_TYPE = 1,
	THIRD_SKILL_TYPE = 3
}
