/// <summary>
/// Numbering starts at Main = 1, so Daily is 2, Branche 3 and Timer 4, and 0 matches no member.
/// </summary>
public enum TASK_TYPE
{
	Main = 1,
	Daily,
	Branche,
	Timer
}
