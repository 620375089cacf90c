/// <summary>
/// Implicit values: Normal is 0 and Activity is 1.
/// </summary>
public enum EDiscoverAreaType
{
	Normal,
	Activity
}
