/// <summary>
/// Two backpack operations: Add is 0 and Del is 1, by declaration order.
/// </summary>
public enum BackpackOp
{
	Add,
	Del
}
