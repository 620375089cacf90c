/// <summary>
/// Two twist modes: Standard, which is 0 and the default, or Pivot.
/// </summary>
public enum TwistMethod
{
	Standard,
	Pivot
}
