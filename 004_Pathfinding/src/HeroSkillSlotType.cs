/// <summary>
/// Skill slot as SkillDesc.m_nIsBig holds it (1 is the big skill).
/// </summary>
public enum HeroSkillSlotType
{
	SECOND_SKILL = 2,
	THIRD_SKILL = 3
}
