/// <summary>
/// Request cost kind: None 0, Coin 1, Gold 2.
/// </summary>
public enum OP_REQ_TYPE
{
	None,
	Coin,
	Gold
}
