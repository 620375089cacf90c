/// <summary>
/// Skill effect kind as MiliBase reads it: 1 summons a monster, 3 casts another skill.
/// </summary>
public enum eSkillEffectType
{
	SummonMonster = 1,
	BeginSkill = 3
}
