/// <summary>
/// IsFighting is a second name for FuBenIsFighting; both are 0.
/// </summary>
public enum FuBenPopType
{
	FuBenIsFighting = 0,
	IsFighting = FuBenIsFighting,
	FuBenInvited = 1,
	FuBenKicked = 2
}
