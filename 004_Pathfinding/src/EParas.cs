/// <summary>
/// Implicit values from zero: PT_Percent 0 through PT_SPEED 4.
/// </summary>
public enum EParas
{
	PT_Percent,
	PT_Constent,
	PT_Skill,
	PT_TIME,
	PT_SPEED
}
