/// <summary>
/// PVE chapter the player must reach to open a skill slot.
/// </summary>
public enum HeroSkillBattleLevelType
{
	SECOND_SKILL_TYPE = 2,
	THIRD_SKILL_TYPE = 4
}
