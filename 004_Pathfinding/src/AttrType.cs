/// <summary>
/// Loops walk values 0 to 25 and gem slot i adds to value i, so the five gem attributes come first and None is the last value.
/// </summary>
public enum AttrType
{
	phyAttack,
	magicAttack,
	phyDef,
	magicDef,
	maxHp,
	attSpeed,
	moveSpeed,
	hit,
	dodge,
	crit,
	tough,
	hurt,
	hurtPer,
	reduceHurtPer,
	phyAttackPer,
	magicAttackPer,
	phyDefPer,
	magicDefPer,
	maxHpPer,
	attSpeedPer,
	moveSpeedPer,
	hitPer,
	dodgePer,
	critPer,
	toughPer,
	None
}
