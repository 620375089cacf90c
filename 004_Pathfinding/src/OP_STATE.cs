/// <summary>
/// State numbered 0 to 4, where NONE is an alias of None, so both read as 0.
/// </summary>
public enum OP_STATE
{
	None = 0,
	NONE = None,
	PreOpen = 1,
	Opening = 2,
	End = 3,
	Close = 4
}
