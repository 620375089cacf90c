/// <summary>
/// Starts at 1, so EFP_ForceGeneral is 1 and EFP_ForceManager 2; zero names no member.
/// </summary>
public enum EForcePos
{
	EFP_ForceGeneral = 1,
	EFP_ForceManager
}
