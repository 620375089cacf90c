/// <summary>
/// Skill release target as MiliBase.SkillTarget reads it: 0 self, 2 allies in front, 3 and 4 enemies and allies around a position, 7 by HP ratio.
/// </summary>
public enum SkillReleaseType
{
	SRT_Self = 0,
	SRT_Ally = 2,
	SRT_SelfPos = 3,
	SRT_AllyPos = 4,
	SRT_XueLiangZuiDuoHaoYou = 7
}
