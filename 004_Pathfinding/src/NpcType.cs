/// <summary>
/// NPC kind: None 0, CommonNpc 1, BossNpc 2, then ForceFB_Monster jumps to 4, so no member has 3.
/// </summary>
public enum NpcType
{
	None,
	CommonNpc,
	BossNpc,
	ForceFB_Monster = 4
}
