/// <summary>
/// Item main type; 1 is gems, 2 hero soul pieces, 3 and 4 skill items, 6 innate skill items, 10 gift bags.
/// </summary>
public enum EProductType
{
	Hero = 2,
	SkillActivateItem = 3,
	SkillLevelUpItem = 4,
	SignItem = 5,
	InnateSkillItem = 6,
	TitleItem = 7,
	Material = 8,
	Func = 9,
	Gift = 10,
	Virtual = 11
}
