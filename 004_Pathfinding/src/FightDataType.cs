/// <summary>
/// Implicit values from zero; DT_ArmyKill is another name for DT_Kill, both 0.
/// </summary>
public enum FightDataType
{
	DT_Kill,
	DT_MonsterDead,
	DT_MonsterKill,
	DT_ArmyDead,
	DT_EnemyDead,
	DT_AllyDead,
	DT_TreasureChest,
	DT_PatrolFinitsh,
	DT_ArmyKill = DT_Kill
}
