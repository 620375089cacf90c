/// <summary>
/// A recharge kind with a single member, None, valued 0.
/// </summary>
public enum RechargeType
{
	None
}
