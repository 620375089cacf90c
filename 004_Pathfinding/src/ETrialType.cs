/// <summary>
/// Implicit values: Hard is 0 and Normal is 1.
/// </summary>
public enum ETrialType
{
	Hard,
	Normal
}
