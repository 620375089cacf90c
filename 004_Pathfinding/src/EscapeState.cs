/// <summary>
/// Implicit values from zero: Wait 0, Hide 1, Ignore 2.
/// </summary>
public enum EscapeState
{
	Wait,
	Hide,
	Ignore
}
