/// <summary>
/// Item type text ids: types 3 to 8 share one name, 9 to 11 have their own.
/// </summary>
public enum EToolUseType
{
	Opening1 = 3,
	Opening2 = 4,
	Closing1 = 5,
	Temp = 6,
	Various1 = 7,
	Various2 = 8,
	Sign = 9,
	InnateSkill = 10,
	Title = 11
}
