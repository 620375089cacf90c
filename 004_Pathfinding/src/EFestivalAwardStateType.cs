/// <summary>
/// Implicit values from zero: CanGet 0, UnFinish 1, Over 2.
/// </summary>
public enum EFestivalAwardStateType
{
	CanGet,
	UnFinish,
	Over
}
