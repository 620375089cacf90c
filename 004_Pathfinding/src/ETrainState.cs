/// <summary>
/// Implicit values from zero: Locking 0 through Waiting 3.
/// </summary>
public enum ETrainState
{
	Locking,
	Trainning,
	GettingExp,
	Waiting
}
