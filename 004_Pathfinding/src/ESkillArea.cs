/// <summary>
/// Implicit values from zero: SM_Circle 0, SM_Sector 1, SM_Rector 2.
/// </summary>
public enum ESkillArea
{
	SM_Circle,
	SM_Sector,
	SM_Rector
}
