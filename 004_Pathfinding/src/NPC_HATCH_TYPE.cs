/// <summary>
/// How an NPC is hatched; its single value, ServerNpc, is 0.
/// </summary>
public enum NPC_HATCH_TYPE
{
	ServerNpc
}
