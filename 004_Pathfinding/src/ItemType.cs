/// <summary>
/// Backpack sort type; item main types keep their numbers (as EProductType), Equip and Hero come after them.
/// </summary>
public enum ItemType
{
	Gem = 1,
	Soul = 2,
	SkillActive = 3,
	SkillLevelUp = 4,
	Sign = 5,
	InnateSkill = 6,
	Title = 7,
	Material = 8,
	ExpPotion = 9,
	Gift = 10,
	Equip = 11,
	Hero = 12
}
