/// <summary>
/// NPC fight state: NotFight 0, Fighting 1, Dead 2.
/// </summary>
public enum NPC_STATE
{
	NotFight,
	Fighting,
	Dead
}
