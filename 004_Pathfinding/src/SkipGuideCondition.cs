/// <summary>
/// Skip conditions numbered from None at 0, rising by one per entry, so DailyTask is 20; inserting
/// an entry shifts every later value.
/// </summary>
public enum SkipGuideCondition
{
	None,
	ExistHero,
	SecondHeroInTeam,
	MaxPlayerLv,
	SecondHeroInTeam_CanHeroRankUp,
	OverEliteLevelOne,
	CheckLuXunLevelUp,
	CarryFightSkill,
	SecondHeroInTeam_CanHeroStarUp,
	IsLuXunInPve,
	SecondHeroSkillOneUp,
	SecondHeroSkillTwoActive,
	Wash,
	SecondHero,
	IsAlreadyStudyInnSkill,
	TrialOver,
	CompleteTask,
	StudyInnerSkill,
	AcceptTask,
	UnAcceptTask,
	DailyTask
}
