/// <summary>
/// Hero cultivate operation, numbered from 1: Level is 1, and SkillLevel ends it at 5.
/// </summary>
public enum OP_CULTIVATE_HERO
{
	Level = 1,
	Star,
	Color,
	SkillAct,
	SkillLevel
}
