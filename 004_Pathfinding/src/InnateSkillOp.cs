/// <summary>
/// Five operations on an innate skill, numbered 0 to 4 in declaration order.
/// </summary>
public enum InnateSkillOp
{
	Activate,
	LevelUp,
	Reset,
	Pack,
	Off
}
