/// <summary>
/// Implicit values from zero: Lock 0, Free 1, Discovering 2.
/// </summary>
public enum EDiscoverAreaState
{
	Lock,
	Free,
	Discovering
}
