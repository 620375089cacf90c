/// <summary>
/// Talent operations, with None at 0 and the three actions at 1 to 3.
/// </summary>
public enum TalentOp
{
	None,
	SkillActive,
	AttrActive,
	AttrUpgrade
}
