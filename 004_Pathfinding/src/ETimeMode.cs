/// <summary>
/// Implicit values: TM_CountDown is 0 and TM_CountUp is 1.
/// </summary>
public enum ETimeMode
{
	TM_CountDown,
	TM_CountUp
}
